/*
 * Holds the app's quote list and current position as static state shared by every screen.
 * PopulateDefaultQuotes must run first: it fills the list from a local SQLite file, creating and
 * seeding the table if reading fails. CheckForQuotes can then replace both the file's rows and the
 * in-memory list with quotes fetched over HTTP as JSON. The navigation methods move the index with
 * wraparound and save it to shared preferences under the same file and key that MainActivity reads
 * at startup, so the position survives restarts.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using QuotesApp.Entities;
using SQLite;
using RestSharp;
using Newtonsoft.Json;
using Android.Graphics;

namespace QuotesApp.Utilities
{
	public class QuotesService
	{				
		/// <summary>
		/// Null until PopulateDefaultQuotes or CheckForQuotes assigns it; every member that reads
		/// it assumes it is set.
		/// </summary>
		private static Quote[] quotes;
		/// <summary>
		/// Index into quotes. It is set from the saved preference and changed only by the
		/// navigation methods and the CurrentQuote getter.
		/// </summary>
		private static int currentQuoteIndex;

		public QuotesService ()
		{			
		}

		/// <summary>
		/// Stores the value as given, with no range check; CurrentQuote corrects an index that is
		/// too large.
		/// </summary>
		public static void InitializeCurrentQuoteIndex(int newQuoteIndex) {
			currentQuoteIndex = newQuoteIndex;
		}

		public static Quote CurrentQuote
		{
			get { 
				// Wraps a stale saved index back to 0, for example 35 left from a longer list when
				// only 30 quotes are loaded now.
				if (currentQuoteIndex >= quotes.Length) {
					currentQuoteIndex = 0;
				}

				return quotes[currentQuoteIndex]; 
			}
		}

		/// <summary>
		/// Wraps from the last quote to the first: with 30 quotes, index 29 becomes 0. The new
		/// index is committed synchronously, so the next launch resumes here.
		/// </summary>
		public static void NextQuote() {
			if (currentQuoteIndex == quotes.Length - 1) {
				currentQuoteIndex = 0;
			} else {
				currentQuoteIndex = currentQuoteIndex + 1;
			}

			ISharedPreferences prefs = Application.Context.GetSharedPreferences("TeamBuildingQuotes", FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit ();
			editor.PutInt ("CurrentQuoteIndex", currentQuoteIndex);
			editor.Commit ();
		}

		/// <summary>
		/// Mirror of NextQuote: with 30 quotes, index 0 becomes 29.
		/// </summary>
		public static void PreviousQuote() {
			if (currentQuoteIndex == 0) {
				currentQuoteIndex = quotes.Length - 1;
			} else {
				currentQuoteIndex = currentQuoteIndex - 1;
			}

			ISharedPreferences prefs = Application.Context.GetSharedPreferences("TeamBuildingQuotes", FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit ();
			editor.PutInt ("CurrentQuoteIndex", currentQuoteIndex);
			editor.Commit ();
		}

		/// <summary>
		/// Draws indexes until one differs from the starting index, so refresh always shows a
		/// different quote when there are at least two. With one quote the loop never runs and the
		/// index is saved unchanged. Example with 3 quotes at index 1: draws of 1 repeat the loop,
		/// and a draw of 2 ends it.
		/// </summary>
		public static void RandomQuote() {
			var tempQuoteIndex = currentQuoteIndex;

			// Seeded from the low 32 bits of the current tick count.
			Random rand = new Random((int) DateTime.Now.Ticks);			
			while(quotes.Length > 1 && currentQuoteIndex == tempQuoteIndex) {		
				currentQuoteIndex = rand.Next(quotes.Length);
			}

			ISharedPreferences prefs = Application.Context.GetSharedPreferences("TeamBuildingQuotes", FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit ();
			editor.PutInt ("CurrentQuoteIndex", currentQuoteIndex);
			editor.Commit ();
		}

		/// <summary>
		/// Opens the database file in the user's personal folder; the using declaration disposes
		/// the connection when the method returns, including after the seeding path.
		/// </summary>
		public static void PopulateDefaultQuotes() {
			string personalFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.MyDocuments);
			string path = Path.Combine(personalFolder, "QuotesDatabase.db3");
			using var database = new SQLiteConnection(path, false);				

			try {
				// Reading fails when the table does not exist yet, such as on first run; the catch
				// block then creates the table and seeds it.
				List<Quote> resultQuotes = database.Query<Quote>("select * from quote");					
				quotes = resultQuotes.ToArray();
			}	
			catch {
				database.CreateTable<Quote>();
				database.Insert(new Quote() { 								
					QuoteText = "None of us is as smart as all of us.",
					Author = "Ken Blanchard",
				});
				
				database.Insert(new Quote() {								
					QuoteText = "People have been known to achieve more as a result of working with others than against them.",
					Author = " Dr. Allan Fromme"
				});
			
				database.Insert(new Quote() {                    				
					QuoteText = "A boat doesn’t go forward if each one is rowing their own way.",
					Author = "Swahili proverb"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "A team is more than a collection of people. It is a process of give and take.",
					Author = "Barbara Glacel & Emile Robert Jr."
				});
			
				database.Insert(new Quote() {								
					QuoteText = "The basic building block of good teambuilding is for a leader to promote the feeling that every human being is unique and adds value.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Interdependent people combine their own efforts with the efforts of others to achieve their greatest success.",
					Author = "Stephen Covey"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "A group becomes a team when each member is sure enough of himself and his contribution to praise the skill of the others.",
					Author = "Norman S Hidle"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Teamwork doesn’t tolerate the inconvenience of distance.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "It is amazing how much people get done if they do not worry about who gets the credit.",
					Author = "Swahili proverb"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Teamwork divides the task and double the success.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "None of us, including me, ever do great things. But we can all do small things, with great love, and together we can do something wonderful.",
					Author = "Mother Teresa"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Teamplayer: One who unites others toward a shared destiny through sharing information and ideas, empowering others and developing trust.",
					Author = "Dennis Kinlaw"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "There are few, if any, jobs in which ability alone is sufficient. Needed, also, are loyalty, sincerity, enthusiasm and team play.",
					Author = "William B. Given, Jr."
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Build for your team a feeling of oneness, of dependence on one another and of strength to be derived by unity.",
					Author = "Vince Lombardi"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Individual commitment to a group effort, that is what makes a team work, a company work, a society work, a civilization work.",
					Author = "Vince Lombardi"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Coming together is a beginning. Keeping together is progress. Working together is success.",
					Author = "Henry Ford"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Teamwork: Simply stated, it is less me and more we.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Teamwork is the fuel that allows common people to attain uncommon results.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Never doubt that a small group of thoughtful, committed people can change the world. Indeed, it is the only thing that ever has.",
					Author = "Margaret Mead"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "It is better to have one person working with you than three people working for you.",
					Author = "Dwight D. Eisenhower"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Light is the task where many share the toil.",
					Author = "Homer"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Cooperation is the thorough conviction that nobody can get there unless everybody gets there.",
					Author = "Virginia Burden"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "T.E.A.M. – Together Everyone Achieves More.",
					Author = "Unknown"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Unity is strength... when there is teamwork and collaboration, wonderful things can be achieved.",
					Author = "Mattie Stepanek"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Alone we can do so little; together we can do so much",
					Author = "Helen Keller"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Only by binding together as a single force will we remain strong and unconquerable.",
					Author = "Chris Bradford, The Way of the Dragon"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "The greater the loyalty of a group toward the group, the greater is the motivation among the members to achieve the goals of the group, and the greater the probability that the group will achieve its goals.",
					Author = "Rensis Likert"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Collaboration, it turns out, is not a gift from the gods but a skill that requires effort and practice.",
					Author = "Douglas B. Reeves, Transforming Professional Development Into Student Results"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "Competition has been shown to be useful up to a certain point and no further, but cooperation, which is the thing we must strive for today, begins where competition leaves off.",
					Author = "Franklin D. Roosevelt"
				});
			
				database.Insert(new Quote() {								
					QuoteText = "No man is an island, entire of itself; every man is a piece of the continent.",
					Author = "John Donne"
				});

				// Re-reads after seeding so the in-memory array carries the Ids the database
				// assigned.
				List<Quote> resultQuotes = database.Query<Quote>("select * from quote");
				quotes = resultQuotes.ToArray();			
			}
		}

		/// <summary>
		/// Fetches quotes for application id 1 and, only if the JSON yields at least one, replaces
		/// the local table and the in-memory list. Any exception, such as a network or parse error,
		/// is written to the console and leaves the in-memory list unchanged.
		/// </summary>
		public static void CheckForQuotes() {
			try {
				Quote[] allQuotes = null;

				var client = new RestClient("http://quoteservice.quoteprovider.example/QuotesService.QuoteService.svc");	
				var request = new RestRequest("/quotes");
				request.AddParameter("appId", 1);
				var response = client.Execute(request);
				
				// deserialize list of quotes
				allQuotes = JsonConvert.DeserializeObject<Quote[]>(response.Content);
				// A missing or empty result leaves the current data untouched.
				if (allQuotes == null || allQuotes.Length == 0) {
					return;
				}

				// update local sqlite db...
				string personalFolder = System.Environment.GetFolderPath( System.Environment.SpecialFolder.MyDocuments);
				string path = Path.Combine(personalFolder, "QuotesDatabase.db3");
				using var database = new SQLiteConnection(path, false);
				// All existing rows are removed first, so the table ends up holding only the
				// downloaded set.
				database.DeleteAll<Quote>();
				// insert into local db
				foreach(Quote newQuote in allQuotes) {
					// Only text and author are copied, so the database assigns fresh Ids rather
					// than keeping the ones sent by the service.
					database.Insert(new Quote() {								
						QuoteText = newQuote.QuoteText,
						Author = newQuote.Author,
					});	
				}

				// The in-memory list uses the downloaded objects directly, so their Ids are the
				// service's, not those just stored. The current index is not reset here.
				quotes = allQuotes;
			}
			catch (Exception ex) {
				Console.WriteLine(ex.Message);
			}
		}
	}
}
