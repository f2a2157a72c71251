/*
 * Drives the app through the example's Device. Each test gets a fresh temporary folder as its
 * personal folder and checks the printed screens and the quotes stored in SQLite. The quote
 * service is reached through one shared WebProxy whose address every Launch re-points. By default
 * the proxy points at a loopback port with no listener, so downloads fail and the seeded quotes
 * stay. QuoteServiceTests runs the replacement service in this process and points the proxy at it.
 * Tests run one at a time, which the shared proxy, the environment variable and the static
 * started-intent list need.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using QuotesApp.Entities;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuotesApp.Tests
{
	public class AppTests
	{
		const string First = "quoteText: \"None of us is as smart as all of us.\"\nauthorText: Ken Blanchard \n";
		const string Second = "quoteText: \"People have been known to achieve more as a result of working with others than against them.\"";
		const string Last = "quoteText: \"No man is an island, entire of itself; every man is a piece of the continent.\"\nauthorText: John Donne \n";

		/// <summary>
		/// Found free once and never listened on, so requests through a proxy at this port fail to
		/// connect unless another process has taken it.
		/// </summary>
		static readonly int ClosedPort = FreePort();

		/// <summary>
		/// RestSharp keeps the HttpClient it made for the service's address, so the proxy that
		/// client reads is pointed elsewhere rather than replaced.
		/// </summary>
		static readonly WebProxy Proxy = new WebProxy();

		static AppTests()
		{
			HttpClient.DefaultProxy = Proxy;
		}

		/// <summary>
		/// Binding port 0 lets the system choose a free port, which is read and then released;
		/// another process may take it before it is used.
		/// </summary>
		internal static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint) listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Starts the app as the example does, on the given personal folder, with the quote
		/// service asked through a proxy on that loopback port (none listening by default).
		/// </summary>
		internal static Device Launch(string folder, int proxyPort = 0)
		{
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", folder);
			// A proxyPort of 0 selects ClosedPort, so the service cannot be reached.
			Proxy.Address = new Uri("http://127.0.0.1:" + (proxyPort == 0 ? ClosedPort : proxyPort));
			return new Device();
		}

		internal static string NewFolder()
		{
			return Directory.CreateTempSubdirectory().FullName;
		}

		internal static TableQuery<Quote> StoredQuotes(string folder)
		{
			// Opens the database file the app writes in the personal folder, to count or list what
			// it stored.
			return new SQLiteConnection(Path.Combine(folder, "QuotesDatabase.db3")).Table<Quote>();
		}

		[Fact]
		public void FirstStartShowsTabsAndFirstSeededQuote()
		{
			var folder = NewFolder();
			// A fresh folder gets 30 seeded quotes and opens on the first.
			Assert.StartsWith("tabs: *Quotes | About\n" + First, Launch(folder).Screen());
			Assert.Equal(30, StoredQuotes(folder).Count());
		}

		[Fact]
		public void BrowsingWrapsBothWaysAndIsSaved()
		{
			var folder = NewFolder();
			var device = Launch(folder);
			// Previous from the first wraps to the last, and next from the last wraps to the
			// first; the relaunch on the same folder shows Second, so the position survives a
			// restart.
			Assert.Contains(Last, device.Run("tap previousButton"));
			Assert.Contains(First, device.Run("tap nextButton"));
			Assert.Contains(Second, device.Run("tap nextButton"));
			Assert.Contains(Second, Launch(folder).Screen());
		}

		[Fact]
		public void SwipesMoveOnlyWhenLongFastAndLevel()
		{
			var device = Launch(NewFolder());
			// The first swipe moves 300 pixels left and 10 down and shows the next quote, and the
			// second goes back to First. The third also drops 300 pixels and the fourth covers
			// only 100; neither one moves.
			Assert.Contains(Second, device.Run("swipe tableLayout 400 300 100 310"));
			Assert.Contains(First, device.Run("swipe tableLayout 100 300 400 310"));
			Assert.Contains(First, device.Run("swipe tableLayout 400 0 100 300"));
			Assert.Contains(First, device.Run("swipe tableLayout 200 300 100 300"));
		}

		[Fact]
		public void RandomShowsAnotherQuote()
		{
			// "Another quote" means only that the quote is no longer the first one.
			Assert.DoesNotContain(First, Launch(NewFolder()).Run("tap refreshButton"));
		}

		[Fact]
		public void EmailMenuSendsOrCopiesTheQuoteShown()
		{
			var device = Launch(NewFolder());
			device.Run("tap nextButton");
			const string text = "\"People have been known to achieve more as a result of working with others than against them.\" -  Dr. Allan Fromme";
			// The two spaces after CHOOSER come from the chooser's null Type. Cancel starts
			// nothing and leaves no menu open.
			Assert.Contains("menu: Email | SMS | Copy | Cancel\n", device.Run("tap emailButton"));
			Assert.Contains("started: android.intent.action.CHOOSER  {android.intent.extra.TITLE=Email; android.intent.extra.INTENT=android.intent.action.SEND message/rfc822 {android.intent.extra.SUBJECT=Team Building Quote; android.intent.extra.TEXT=" + text + "}}\n", device.Run("menu Email"));
			device.Run("tap emailButton");
			Assert.Contains("started: android.intent.action.CHOOSER  {android.intent.extra.TITLE=SMS; android.intent.extra.INTENT=android.intent.action.VIEW vnd.android-dir/mms-sms {sms_body=" + text + "}}\n", device.Run("menu SMS"));
			device.Run("tap emailButton");
			Assert.Contains("clipboard: " + text + "\n", device.Run("menu Copy"));
			device.Run("tap emailButton");
			var screen = device.Run("menu Cancel");
			Assert.DoesNotContain("started:", screen);
			Assert.DoesNotContain("menu:", screen);
		}

		[Fact]
		public void ShareMenuOpensFacebookAndTwitter()
		{
			var device = Launch(NewFolder());
			const string text = "\"None of us is as smart as all of us.\" - Ken Blanchard";
			Assert.Contains("menu: Facebook | Twitter | Cancel\n", device.Run("tap shareButton"));
			// The action "Facebook" is the service class name without "Service"; the share intent
			// has no Type, hence the two spaces.
			Assert.Contains("started: Facebook  {android.intent.extra.TEXT=" + text + "; links=http://www.quotecompany.example/services}\n", device.Run("menu Facebook"));
			device.Run("tap shareButton");
			Assert.Contains("started: Twitter  {android.intent.extra.TEXT=" + text + " via @quotecompany}\n", device.Run("menu Twitter"));
		}

		[Fact]
		public void AboutBackButtonFollowsThePageHistory()
		{
			var device = Launch(NewFolder());
			// With one page in the history, the back button is shown as disabled.
			const string about = "tabs: Quotes | *About\nwebView: http://www.quotecompany.example/about\nbackButton: disabled\n";
			Assert.StartsWith(about, device.Run("tab 1"));
			// Back with nothing earlier in the history leaves the page as it was.
			Assert.StartsWith(about, device.Run("tap backButton"));
			var team = device.Run("link http://www.quotecompany.example/team");
			Assert.StartsWith("tabs: Quotes | *About\nwebView: http://www.quotecompany.example/team\n", team);
			Assert.DoesNotContain("disabled", team);
			Assert.StartsWith(about, device.Run("tap backButton"));
			// Leaving and returning to the About tab keeps its page, because TabHost starts each
			// tab's activity only once.
			Assert.Contains(First, device.Run("tab 0"));
			Assert.StartsWith(about, device.Run("tab 1"));
		}
	}

	public class QuoteServiceTests
	{
		/// <summary>
		/// Rewritten by each test; the service reads it on every request.
		/// </summary>
		static readonly string QuotesFile = Path.GetTempFileName();
		/// <summary>
		/// Static initialization starts the service once for all tests in this class.
		/// </summary>
		static readonly int Port = StartService();

		/// <summary>
		/// Runs the replacement service in this process on a free loopback port.
		/// </summary>
		static int StartService()
		{
			int port = AppTests.FreePort();
			// Made here: the thread may not read this class's statics while they are being set.
			var args = new object[] { new[] { QuotesFile, "--urls", "http://127.0.0.1:" + port } };
			// The entry point takes a single string[] parameter, hence the wrapping array; a
			// background thread keeps the service from holding the test process open.
			new Thread(() => Assembly.Load("QuoteService").EntryPoint.Invoke(null, args)) { IsBackground = true }.Start();
			// Polls up to 100 times at 100 ms intervals, about 10 seconds, until the port accepts
			// a connection; the port is returned even if it never does.
			for (int i = 0; i < 100; i++) {
				try {
					new TcpClient("127.0.0.1", port).Close();
					break;
				} catch (SocketException) {
					Thread.Sleep(100);
				}
			}
			return port;
		}

		[Fact]
		public void DownloadedQuotesReplaceTheStoredOnesAndOpenOnTheFirst()
		{
			// Only the two AppId 1 quotes are answered. The first launch has no service, so it
			// seeds 30 quotes and moves to the last one. The relaunch with the service then shows
			// Q1, and exactly Q1 and Q2 remain stored.
			File.WriteAllText(QuotesFile, "[{\"AppId\":2,\"QuoteText\":\"Other app\",\"Author\":\"X\"},{\"AppId\":1,\"QuoteText\":\"Q1\",\"Author\":\"A1\"},{\"AppId\":1,\"QuoteText\":\"Q2\",\"Author\":\"A2\"}]");
			var folder = AppTests.NewFolder();
			AppTests.Launch(folder).Run("tap previousButton");
			Assert.Contains("quoteText: \"Q1\"\nauthorText: A1 \n", AppTests.Launch(folder, Port).Screen());
			Assert.Equal(new[] { "Q1 A1", "Q2 A2" }, AppTests.StoredQuotes(folder).ToList().Select(q => q.QuoteText + " " + q.Author));
		}

		[Fact]
		public void AnEmptyAnswerKeepsTheLocalQuotes()
		{
			// The file holds no AppId 1 quote, so the answer is empty and the 30 seeded quotes
			// remain.
			File.WriteAllText(QuotesFile, "[{\"AppId\":2,\"QuoteText\":\"Other app\",\"Author\":\"X\"}]");
			var folder = AppTests.NewFolder();
			Assert.Contains("quoteText: \"None of us is as smart as all of us.\"", AppTests.Launch(folder, Port).Screen());
			Assert.Equal(30, AppTests.StoredQuotes(folder).Count());
		}
	}
}
