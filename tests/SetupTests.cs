/*
 * Checks the program's start, the Setup tab's database and Flow URL buttons, the saved preferences
 * and File › Exit against the flowtest database and the served Flow instance. Most tests reset the
 * tables with Hosts.Reset, often with Maps, save fresh preferences with App.Prefs, start App and
 * then inspect the window, the message boxes, the log and preferences.txt. Preferences reads that
 * file from the dataDir that the last App.Prefs call chose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ReaderUtils;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The start, Setup's buttons, the preferences and File › Exit.
	/// </summary>
	[Collection("Hosts")]
	public class SetupTests
	{
		/// <summary>
		/// An event with a hub and one without, mapped to the Flow instance stand-in.
		/// </summary>
		public const string Maps = "INSERT INTO flow_instance VALUES (1, '" + Hosts.FlowURL + "'); INSERT INTO sr_users_hub VALUES (1, 'North'); INSERT INTO elc_event VALUES (7, 'Town Election', 1), (8, 'Referendum', NULL); INSERT INTO flow_map VALUES (1, 70, 7, 'electionevent'), (1, 80, 8, 'electionevent');";

		static string Preferences()
		{
			return File.ReadAllText(Path.Combine(Globals.dataDir, "preferences.txt"));
		}

		[Fact]
		public void Start_ListsHubAndGlobalEventsWithAGreenLight()
		{
			// Event 7 is mapped from a second instance too, which gives its key twice.
			Hosts.Reset(Maps + "INSERT INTO flow_instance VALUES (2, 'http://127.0.0.1:8093'); INSERT INTO flow_map VALUES (2, 71, 7, 'electionevent');");
			App.Prefs();
			string logs = Directory.CreateDirectory(Path.Combine(Globals.dataDir, "logs")).FullName;
			string oldLog = Path.Combine(logs, "old.log");
			string recentLog = Path.Combine(logs, "recent.log");
			// The two logs fall on either side of the cutoff the test expects the start to use:
			// the one written 31 days ago should be deleted and the one written 29 days ago should
			// stay.
			File.WriteAllText(oldLog, "old");
			File.SetLastWriteTime(oldLog, DateTime.Now.AddDays(-31));
			File.WriteAllText(recentLog, "recent");
			File.SetLastWriteTime(recentLog, DateTime.Now.AddDays(-29));

			using (App app = new App())
			{
				Assert.Equal("green", app.Light());
				// The list is expected sorted by label, with events that lack a hub labelled
				// Global, and event 7 is listed once although two instances map it.
				Assert.Equal(new[] { "Global:Referendum", "North:Town Election" }, app.Events());
				Assert.Equal("Global:Referendum", app.Text("comboBoxElectionEvents"));
				// The four boxes are expected to show the values App.Prefs saved.
				Assert.Equal("127.0.0.1|flowtest|flow|flowpass", string.Join("|", app.Text("textBoxMysqlServer"), app.Text("textBoxMysqlDatabase"), app.Text("textBoxMysqlUserid"), app.Text("textBoxMysqlPassword")));
				Assert.Equal("About Community Elections Sync...", app.Ui(() => app.Get<ToolStripMenuItem>("aboutToolStripMenuItem").Text));
				Assert.Contains("Application Launched", App.Log());
				Assert.False(File.Exists(oldLog));
				Assert.True(File.Exists(recentLog));
			}
		}

		[Fact]
		public void Start_DatabaseDown_ShowsARedLightAndLogsTheFailure()
		{
			Hosts.Reset(Maps);
			// No MySQL server listens on port 1, so the connection at start fails.
			App.Prefs(port: "1");
			using (App app = new App())
			{
				Assert.Equal("red", app.Light());
				Assert.Empty(app.Events());
				Assert.Contains("Error: Error connecting to the database", App.Log());
			}
		}

		[Fact]
		public void TestConnection_FillsOrEmptiesTheListAndSavesThePreferences()
		{
			Hosts.Reset(Maps);
			// The wrong saved password makes the start fail. The test then shows that Test
			// Connection uses the typed password without a restart.
			App.Prefs(password: "wrong");
			using (App app = new App())
			{
				Assert.Equal("red", app.Light());
				app.Type("textBoxMysqlPassword", "flowpass");
				app.Click("buttonTestDBConnect");
				Assert.Equal("Successful connection to database.", app.Message());
				Assert.Equal("green", app.Light());
				// These are Referendum and Town Election from Maps.
				Assert.Equal(2, app.Events().Length);

				app.Type("textBoxMysqlPassword", "wrong");
				app.Click("buttonTestDBConnect");
				Assert.Equal("Could not connect to database.", app.Message());
				Assert.Equal("red", app.Light());
				// A failed connection is expected to empty the list rather than keep the events
				// loaded before.
				Assert.Empty(app.Events());
				// The typed password is saved even though the connection failed.
				Assert.Contains("MySQLPassword=wrong", Preferences());
			}
		}

		[Fact]
		public void GetDbInfo_FillsServerAndDatabaseFromTheInstanceAndConnects()
		{
			Hosts.Reset(Maps);
			// The database name 'nodb' makes the start fail, so a green light afterwards can only
			// come from the values the button fetched.
			App.Prefs(database: "nodb");
			// FlowConnect appends /blade/preferences to the typed URL, so this file answers the
			// URL ending in /info.
			Hosts.Write(Hosts.FlowDir, "info/blade/preferences", "<Preferences><DBLocation>127.0.0.1</DBLocation><DBName>flowtest</DBName></Preferences>");
			using (App app = new App())
			{
				Assert.Equal("red", app.Light());
				app.Type("textBoxFlowURL", Hosts.FlowURL + "/info");
				app.Click("buttonURL");
				Assert.Equal("Successful connection to database.", app.Message());
				Assert.Equal("flowtest", app.Text("textBoxMysqlDatabase"));
				Assert.Equal("green", app.Light());
				Assert.Contains("flowURL=" + Hosts.FlowURL + "/info", Preferences());
			}
		}

		[Fact]
		public void GetDbInfo_NoUrlOrNoAttributes_SaysSo()
		{
			App.Prefs();
			// Only DBLocation is given, so DBName is missing.
			Hosts.Write(Hosts.FlowDir, "partial/blade/preferences", "<Preferences><DBLocation>127.0.0.1</DBLocation></Preferences>");
			using (App app = new App())
			{
				app.Type("textBoxFlowURL", "");
				app.Click("buttonURL");
				Assert.Equal("Please enter a Flow URL", app.Message());
				app.Type("textBoxFlowURL", Hosts.FlowURL + "/partial");
				app.Click("buttonURL");
				Assert.Equal("Couldn't get attributes from that url", app.Message());
				// Nothing listens on port 1. FlowConnect turns that failure into empty
				// preferences, so the message is the same as for missing values.
				app.Type("textBoxFlowURL", "http://127.0.0.1:1");
				app.Click("buttonURL");
				Assert.Equal("Couldn't get attributes from that url", app.Message());
			}
		}

		[Fact]
		public void Preferences_EditsReachGlobalsAndShowAtTheNextStart()
		{
			App.Prefs();
			using (App app = new App())
			{
				app.Type("textBoxMysqlServer", "localhost");
				app.Type("textBoxMysqlDatabase", "otherdb");
				app.Type("textBoxMysqlUserid", "someone");
				app.Type("textBoxMysqlPassword", "secret");
				// Typing alone is expected to reach Globals, with no button pressed.
				Assert.Equal("localhost|otherdb|someone|secret", string.Join("|", Globals.MySQLServer, Globals.DatabaseName, Globals.MySQLUserid, Globals.MySQLPassword));
			}

			// Globals is cleared, so the second start can only show what it reads back from the
			// same dataDir's preferences.txt.
			Globals.MySQLServer = Globals.DatabaseName = Globals.MySQLUserid = Globals.MySQLPassword = string.Empty;
			using (App app = new App())
			{
				Assert.Equal("localhost|otherdb|someone|secret", string.Join("|", app.Text("textBoxMysqlServer"), app.Text("textBoxMysqlDatabase"), app.Text("textBoxMysqlUserid"), app.Text("textBoxMysqlPassword")));
			}
		}

		[Fact]
		public void Exit_ClosesTheWindowAndSavesThePreferences()
		{
			App.Prefs();
			using (App app = new App())
			{
				app.Type("textBoxMysqlUserid", "leaving");
				// The file is deleted, so finding it again afterwards shows that Exit wrote it.
				File.Delete(Path.Combine(Globals.dataDir, "preferences.txt"));
				app.Click("exitToolStripMenuItem");
				Assert.True(app.Exited());
				Assert.Contains("MySQLUserid=leaving", Preferences());
			}
		}
	}
}
