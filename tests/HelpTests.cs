/*
 * Drives the Help menu and the status bar of the running program against the update service's
 * record, which each test rewrites before it starts the program. Record writes or deletes the
 * record file, Starter builds a shell script that leaves a marker file when it runs, and Status
 * reads the status label's text and link flag together. Each test writes the record, saves fresh
 * preferences with App.Prefs and then starts App, so the program finds the record when it starts.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Help menu and the status bar, with the update service stand-in serving this
	/// program's record.
	/// </summary>
	[Collection("Hosts")]
	public class HelpTests
	{
		/// <summary>
		/// Writes this program's record in the update service, or deletes it when version is null.
		/// </summary>
		static void Record(string version, string installer = "", string notes = "")
		{
			// File.Delete does not throw when the file is absent, so a null version leaves no
			// record whether or not one existed.
			File.Delete(Hosts.Record);
			if (version != null)
			{
				File.WriteAllText(Hosts.Record, "<Product><Version>" + version + "</Version><InstallerURL>" + installer + "</InstallerURL><ReleaseNotesURL>" + notes + "</ReleaseNotesURL></Product>");
			}
		}

		/// <summary>
		/// A program that leaves the file marker when it is started: an installer or release notes
		/// address that Mono can start, where it can't hand a URL to a browser.
		/// </summary>
		static string Starter(out string marker)
		{
			string dir = Hosts.NewDir();
			marker = Path.Combine(dir, "started");
			string script = Path.Combine(dir, "start.sh");
			// The marker path is single-quoted in the script, so a temporary folder whose path has
			// spaces still works.
			File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
			// The script must be executable before the program can start it, and waiting makes
			// sure its mode is set before its path goes into the record.
			Process.Start("chmod", "+x '" + script + "'").WaitForExit();
			return script;
		}

		static string Status(App app)
		{
			// Text and IsLink are read in one UI call and joined with '|', for example "Community
			// Elections Sync is up-to-date|False".
			return app.Ui(() => app.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text + "|" + app.Get<ToolStripStatusLabel>("toolStripStatusLabel1").IsLink);
		}

		[Theory]
		[InlineData("1.0.0", "Community Elections Sync is up-to-date", false)]
		[InlineData("1.0.1", "An update is available for Community Elections Sync", true)]
		[InlineData(null, "Community Elections Sync is not in the Check For Updates database", false)]
		public void CheckForUpdates_TellsTheStatusAtStartAndOnRequest(string version, string status, bool link)
		{
			Record(version);
			App.Prefs();
			using (App app = new App())
			{
				Assert.Equal(status + "|" + link, Status(app));
				// The label is blanked, so the next assertion shows that the menu click set it
				// again and not the start.
				app.Ui(() => app.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text = string.Empty);
				app.Click("checkForUpdatesToolStripMenuItem");
				Assert.Equal(status, app.Message());
				Assert.Equal(status + "|" + link, Status(app));
			}
		}

		[Fact]
		public void ReleaseNotes_OpenTheRecordsAddressOrAreUnavailable()
		{
			Record("1.0.0");
			App.Prefs();
			using (App app = new App())
			{
				app.Click("openReleaseNotesToolStripMenuItem");
				Assert.Equal("Release notes are unavailable.", app.Message());

				string marker;
				Record("1.0.0", notes: Starter(out marker));
				// ClickAndWait is used because opening the notes shows no message box. The script
				// runs in its own process, so WaitFor polls for its marker.
				app.ClickAndWait("openReleaseNotesToolStripMenuItem");
				App.WaitFor(() => File.Exists(marker));
			}
		}

		[Fact]
		public void UpdateLink_StartsTheInstallerOrTellsTheTrouble()
		{
			string marker;
			Record("1.0.1", installer: Starter(out marker));
			App.Prefs();
			using (App app = new App())
			{
				app.ClickAndWait("toolStripStatusLabel1");
				App.WaitFor(() => File.Exists(marker));

				// Starting a path that does not exist fails, and the test expects that failure to
				// be reported in a message box.
				Record("1.0.1", installer: Path.Combine(Hosts.NewDir(), "missing"));
				app.Click("toolStripStatusLabel1");
				Assert.StartsWith("Trouble downloading new build: ", app.Message());
			}
		}

		[Fact]
		public void TodaysLog_ShowsWhatWasLoggedUntilCleared()
		{
			Record("1.0.0");
			App.Prefs();
			using (App app = new App())
			{
				app.Click("readTodaysLogToolStripMenuItem");
				Assert.Contains("Application Launched", app.Message());
				// Clearing empties today's file without deleting it, so the next read gives an
				// empty message.
				app.ClickAndWait("clearTodaysLogToolStripMenuItem");
				app.Click("readTodaysLogToolStripMenuItem");
				Assert.Equal(string.Empty, app.Message());
			}
		}

		[Fact]
		public void SupportContactAndAbout_UseTheConfiguredAddressesAndTheProduct()
		{
			Record("1.0.0");
			App.Prefs();
			using (App app = new App())
			{
				app.Click("reportABugToolStripMenuItem");
				// The test expects opening each address to fail, so the message shows which
				// setting each item uses.
				Assert.StartsWith("Could not open " + Hosts.Setting("SupportURL") + ": ", app.Message());
				app.Click("contactElrofenLakeToolStripMenuItem");
				Assert.StartsWith("Could not open " + Hosts.Setting("ContactURL") + ": ", app.Message());
				app.Click("aboutToolStripMenuItem");
				Assert.Equal("Community Elections Sync version 1.0.0", app.Message());
			}
		}
	}
}
