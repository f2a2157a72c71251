/*
 * Stores one quote per SQLite row, with an auto-increment key and length-capped text and author.
 */
using SQLite;

namespace QuotesApp.Entities
{		
	public class Quote
	{
		[AutoIncrement,PrimaryKey]
		public int Id { get; set; }
		
		[MaxLength(1000)]
		public string QuoteText { get; set; }
		
		[MaxLength(100)]
		public string Author { get; set; }
	}
}
