/*
 * Checks Run › Refresh and Run › Sync. The tests seed the flowtest tables, serve an election event
 * feed as XML from the Flow folder, sync it and compare the tables row by row. Contest, Choice and
 * Media build the feed's elements and Png makes a small real image. Sync writes the feed for
 * source 70, starts the program, checks that the event is selected, clicks Sync and returns the
 * closing message. Every test resets the tables itself, because Sync does not.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Run › Refresh and Run › Sync, against the feed that the Flow instance stand-in serves.
	/// </summary>
	[Collection("Hosts")]
	public class SyncTests
	{
		/// <summary>
		/// One event, mapped to source 70 of the Flow instance stand-in.
		/// </summary>
		const string Event = "INSERT INTO flow_instance VALUES (1, '" + Hosts.FlowURL + "'); INSERT INTO sr_users_hub VALUES (1, 'North'); INSERT INTO elc_event VALUES (7, 'Town Election', 1); INSERT INTO flow_map VALUES (1, 70, 7, 'electionevent');";

		/// <summary>
		/// The area is passed as ready XML, or as an empty string for a contest without one. The
		/// choices are concatenated in the order given.
		/// </summary>
		static string Contest(int id, int positions, string notes, string area, params string[] choices)
		{
			return "<Contest><Id>" + id + "</Id><Positions>" + positions + "</Positions><Notes>" + notes + "</Notes>" + area + "<Choices>" + string.Concat(choices) + "</Choices></Contest>";
		}

		static string Choice(int id, string name, bool incumbent, bool acclaimed, string notes, string media)
		{
			// The name is split at spaces into first and last name, so it needs at least two
			// words, and a third word would be dropped.
			return "<Choice><Id>" + id + "</Id><FirstName>" + name.Split(' ')[0] + "</FirstName><LastName>" + name.Split(' ')[1] + "</LastName><Acclaimed>" + (acclaimed ? "true" : "false") + "</Acclaimed><Incumbent>" + (incumbent ? "true" : "false") + "</Incumbent><Notes>" + notes + "</Notes><HeadShot>" + media + "</HeadShot></Choice>";
		}

		static string Media(string file, string size)
		{
			// LocalUrl points at the file in the served Flow folder. Width and Height are optional
			// and come in as ready XML through size.
			return "<Media><LocalUrl>" + Hosts.FlowURL + "/" + file + "</LocalUrl><Name>" + file + "</Name><Extension>png</Extension>" + size + "</Media>";
		}

		static byte[] Png()
		{
			using (Bitmap bitmap = new Bitmap(2, 2))
			using (MemoryStream png = new MemoryStream())
			{
				// This is a real 2×2 PNG, and the tests compare the stored blob with the bytes of
				// another call.
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}

		/// <summary>
		/// Starts the program, serves the feed, syncs the event and gives the closing message.
		/// </summary>
		static string Sync(params string[] contests)
		{
			// The feed's path ends in source 70, which Event maps to event 7 on the instance at
			// FlowURL.
			Hosts.Write(Hosts.FlowDir, "blade/election/event/70", "<ElectionEvent><Contests>" + string.Concat(contests) + "</Contests></ElectionEvent>");
			App.Prefs();
			using (App app = new App())
			{
				Assert.Equal("North:Town Election", app.Text("comboBoxElectionEvents"));
				app.Click("buttonSync");
				return app.Message();
			}
		}

		[Fact]
		public void Refresh_ShowsAnEventAddedAfterStart()
		{
			Hosts.Reset(SetupTests.Maps);
			App.Prefs();
			using (App app = new App())
			{
				// The event is added directly in the database after the start, so only Refresh can
				// bring it into the list.
				Hosts.Sql("INSERT INTO elc_event VALUES (9, 'Byelection', 1); INSERT INTO flow_map VALUES (1, 90, 9, 'electionevent');");
				app.ClickAndWait("buttonRefreshElectionEvents");
				Assert.Equal(new[] { "Global:Referendum", "North:Byelection", "North:Town Election" }, app.Events());
			}
		}

		[Fact]
		public void Sync_UpdatesTheChangedRowsAndAddsAHeadshot()
		{
			// The last column of elc_contest and elc_choice holds the feed Id that each row is
			// matched on. Feed contest 103 and choice 1003 have no row.
			Hosts.Reset(Event +
				"INSERT INTO elc_area VALUES (1, 'Old Town', 'OT', NULL), (2, 'Ward 1', 'W1', NULL);" +
				"INSERT INTO elc_contest VALUES (11, 7, 1, 1, NULL, '101'), (12, 7, 2, 3, 'Three seats', '102');" +
				"INSERT INTO elc_candidate VALUES (21, 'Ann', 'Lee', NULL, NULL), (22, 'Bob', 'Ray', '', NULL);" +
				"INSERT INTO elc_choice VALUES (31, 11, 21, 0, 0, '1001'), (32, 12, 22, 0, 0, '1002');");
			File.WriteAllBytes(Path.Combine(Hosts.FlowDir, "ann.png"), Png());

			Assert.Equal("Election event has been synchronized", Sync(
				Contest(101, 2, "Two seats", "<Area><Name>Lakeside</Name><NameShort>LS</NameShort><Notes>Whole town</Notes></Area>",
					Choice(1001, "Ann Lee", true, false, "Mayor", Media("ann.png", "<Width>16</Width><Height>24</Height>"))),
				Contest(102, 3, "Three seats", "<Area><Name>Ward 1</Name><NameShort>W1</NameShort></Area>",
					Choice(1002, "Bob Roy", false, true, "", "")),
				Contest(103, 1, "Not in the database", "", Choice(1003, "Cy Dee", false, false, "", ""))));

			Assert.Equal(new[] { "11|2|Two seats", "12|3|Three seats" }, Hosts.Rows("SELECT ID, positions, notes FROM elc_contest ORDER BY ID"));
			// Area 1 takes the feed's name, short name and notes. Area 2's feed entry has no
			// Notes, and its notes stay null.
			Assert.Equal(new[] { "1|Lakeside|LS|Whole town", "2|Ward 1|W1|null" }, Hosts.Rows("SELECT * FROM elc_area ORDER BY ID"));
			// Incumbent and acclaimed follow the feed: Ann is incumbent and Bob is acclaimed.
			Assert.Equal(new[] { "31|True|False", "32|False|True" }, Hosts.Rows("SELECT ID, incumbent, acclaimed FROM elc_choice ORDER BY ID"));
			// The blob is compared with the PNG bytes in SQL, which gives 1 on a match. The
			// generated ID is cut off before the comparison.
			string[] media = Hosts.Rows("SELECT ID, width, height, ext, name, media = x'" + System.BitConverter.ToString(Png()).Replace("-", "") + "' FROM media");
			Assert.Equal("16|24|png|ann.png|1", Assert.Single(media).Substring(media[0].IndexOf('|') + 1));
			// Bob's last name changes to Roy and his notes stay empty. Ann gets the feed's notes
			// and the new media row's ID.
			Assert.Equal(new[] { "21|Ann|Lee|Mayor|" + media[0].Split('|')[0], "22|Bob|Roy||null" }, Hosts.Rows("SELECT * FROM elc_candidate ORDER BY ID"));
		}

		[Fact]
		public void Sync_LeavesAloneTheRowsTheRulesSkipAndStoresOnlyImages()
		{
			// The test expects sync to leave these rows alone. Contests 13–15 and choices 33–35
			// have a null, zero or non-numeric feed Id, choice 36 points at candidate 0, and
			// candidate 27 already has headshot 99.
			Hosts.Reset(Event +
				"INSERT INTO elc_area VALUES (1, 'Area', 'A', NULL);" +
				"INSERT INTO elc_contest VALUES (13, 7, 1, 1, NULL, NULL), (14, 7, 1, 1, NULL, '0'), (15, 7, 1, 1, NULL, 'abc'), (16, 7, 1, 1, NULL, '106');" +
				"INSERT INTO elc_candidate VALUES (0, 'No', 'One', NULL, NULL), (23, 'A', 'B', NULL, NULL), (27, 'Has', 'Headshot', NULL, 99), (28, 'No', 'Size', NULL, NULL), (29, 'Not', 'Image', NULL, NULL);" +
				"INSERT INTO elc_choice VALUES (33, 16, 23, 0, 0, NULL), (34, 16, 23, 0, 0, '0'), (35, 16, 23, 0, 0, 'x'), (36, 16, 0, 0, 0, '1006'), (37, 16, 27, 0, 0, '1007'), (38, 16, 28, 0, 0, '1008'), (39, 16, 29, 0, 0, '1009');");
			File.WriteAllBytes(Path.Combine(Hosts.FlowDir, "face.png"), Png());
			// The file has a .png name but holds text, and the test expects it not to be stored.
			File.WriteAllText(Path.Combine(Hosts.FlowDir, "text.png"), "not an image");

			// Contest 0 and choice 0 carry feed Id zero, which no row is matched on, even though
			// the feed changes every field.
			Sync(Contest(0, 5, "Changed", "<Area><Name>Changed</Name><NameShort>C</NameShort></Area>",
					Choice(0, "Changed Name", true, true, "Changed", Media("face.png", ""))),
				Contest(106, 1, "", "<Area><Name>Area</Name><NameShort>A</NameShort></Area>",
					Choice(1006, "Changed Name", true, true, "Changed", Media("face.png", "")),
					Choice(1007, "Has Headshot", false, false, "", Media("face.png", "")),
					Choice(1008, "No Size", false, false, "", Media("face.png", "<Width>16</Width>")),
					Choice(1009, "Not Image", false, false, "", Media("text.png", ""))));

			// Contest 16 matches feed contest 106, but the feed's empty notes leave its notes
			// null.
			Assert.Equal(new[] { "13|1|null", "14|1|null", "15|1|null", "16|1|null" }, Hosts.Rows("SELECT ID, positions, notes FROM elc_contest ORDER BY ID"));
			Assert.Equal(new[] { "1|Area|A|null" }, Hosts.Rows("SELECT * FROM elc_area"));
			Assert.Equal(new[] { "False|False", "False|False", "False|False", "False|False", "False|False", "False|False", "False|False" }, Hosts.Rows("SELECT incumbent, acclaimed FROM elc_choice ORDER BY ID"));
			string[] media = Hosts.Rows("SELECT ID, width, height, name FROM media");
			// Only choice 1008's headshot is stored. A width without a height stores neither size,
			// so both stay null.
			Assert.EndsWith("|null|null|face.png", Assert.Single(media));
			Assert.Equal(new[] { "0|No|One|null|null", "23|A|B|null|null", "27|Has|Headshot|null|99", "28|No|Size|null|" + media[0].Split('|')[0], "29|Not|Image|null|null" }, Hosts.Rows("SELECT * FROM elc_candidate ORDER BY ID"));
		}

		[Fact]
		public void Sync_AnUnreadableFeedOrAFailingUpdate_SaysSoAndChangesNothing()
		{
			Hosts.Reset(Event + "INSERT INTO elc_area VALUES (1, 'Area', 'A', NULL); INSERT INTO elc_contest VALUES (11, 7, 1, 1, NULL, '101');");

			// The contest is read before its choice, which lacks its HeadShot.
			Assert.StartsWith("Could not read election event: ", Sync(Contest(101, 2, "Two seats", "", "<Choice><Id>1001</Id><Acclaimed>false</Acclaimed><Incumbent>false</Incumbent></Choice>")));
			// The contest is updated before its area, whose missing name can't be written.
			Assert.StartsWith("Could not synchronize election event: ", Sync(Contest(101, 2, "Two seats", "<Area><NameShort>A</NameShort></Area>")));
			// The second sync failed after updating the contest, and the test expects no part of
			// that update to remain.
			Assert.Equal(new[] { "11|1|null" }, Hosts.Rows("SELECT ID, positions, notes FROM elc_contest"));
		}

		[Fact]
		public void Sync_DatabaseDown_SaysItCouldNotConnect()
		{
			Hosts.Reset(Event);
			App.Prefs();
			using (App app = new App())
			{
				// Typing reaches Globals at once, so Sync's own connection uses the wrong password
				// even though the start connected.
				app.Type("textBoxMysqlPassword", "wrong");
				app.Click("buttonSync");
				Assert.Equal("Could not connect to database", app.Message());
			}
		}
	}
}
