/*
 * A Windows Forms tool that copies election data from a Flow XML feed into existing MySQL election
 * rows. On load a background worker opens the database and checks for updates. The completion
 * handler then lights the status image and fills the event combo from flow_map. Sync reads the
 * chosen event from the feed into dictionaries, reads the matching contests and choices from the
 * database, and writes only the fields that differ, in one transaction. Connection settings live
 * in Globals, which the Setup text boxes update as they change. DBInit must run before DBConnect,
 * and every query needs an open connection.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ReaderUtils;
using BLSoft;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using RestSharp;

namespace dummyReader
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Lists each mapped election event with its flow instance URL and feed source ID. The
		/// first half of the UNION takes events tied to a hub, and the second labels events with no
		/// hub as 'Global'. RefreshElectionEvents reads the columns by position, so their order
		/// must not change.
		/// </summary>
		private const string GET_MAPS = "SELECT I.url, F.sourceID, F.topicID, E.name, H.hub_name FROM flow_map F JOIN flow_instance I ON F.instanceID = I.id JOIN elc_event E ON E.ID= F.topicID JOIN sr_users_hub H ON E.hubID= H.ID AND sourceType = 'electionevent' UNION SELECT I.url, F.sourceID, F.topicID, E.name, 'Global' AS hub_name FROM flow_map F JOIN flow_instance I ON F.instanceID = I.id JOIN elc_event E ON E.ID= F.topicID WHERE E.hubID IS NULL AND sourceType= 'electionevent'";
		/// <summary>
		/// Columns by position are contest ID, positions, notes, datafeedChar, area ID, area name,
		/// short name and area notes. The event ID is put in with String.Format.
		/// </summary>
		private const string GET_CONTESTS = "SELECT C.ID, C.positions, C.notes, C.datafeedChar, A.ID, A.name, A.nameShort, A.notes FROM elc_contest C JOIN elc_area A ON C.areaID=A.ID WHERE eventID={0}";
		/// <summary>
		/// Columns by position are choice ID, incumbent, acclaimed, datafeedChar, candidate ID,
		/// first name, last name, candidate notes and headshotMediaID. buttonSync_Click reads
		/// column 8 only for NULL, to tell whether a headshot already exists.
		/// </summary>
		private const string GET_CHOICES = "SELECT CHOICE.ID, CHOICE.incumbent, CHOICE.acclaimed, CHOICE.datafeedChar, CAND.ID, CAND.firstname, CAND.lastname, CAND.notes, CAND.headshotMediaID FROM elc_choice CHOICE JOIN elc_contest CONTEST ON choice.contestID=CONTEST.ID JOIN elc_candidate CAND ON CHOICE.candidateID= CAND.ID WHERE CONTEST.eventID={0}";
		/// <summary>
		/// Filled with the flow instance URL and the event's sourceID to build the XML feed address
		/// that buttonSync_Click loads.
		/// </summary>
		private const string URL_ELECTION = "{0}/blade/election/event/{1}";

		/// <summary>
		/// Written by the background worker and read by its completion handler to choose the status
		/// strip text.
		/// </summary>
		bool m_upToDate = true;
		string m_currentVersion = string.Empty;
		string m_errMsg = string.Empty;

		/// <summary>
		/// True while FormMain_Load fills the Setup boxes, so their TextChanged handlers do not
		/// copy the values back into Globals.
		/// </summary>
		bool m_ignoreEvents = false;
		bool m_dbOK = false;
		/// <summary>
		/// DBInit replaces this connection on every call. m_dbCommand is shared by every query and
		/// update, and is pointed at the newest connection each time.
		/// </summary>
		MySqlConnection m_dbConn;
		MySqlCommand m_dbCommand;

		/// <summary>
		/// One row of GET_MAPS. The url and sourceID locate the feed, and eventID selects the
		/// database rows to update.
		/// </summary>
		class Map
		{
			public string url;
			public string hub;
			public string eventName;
			public int eventID;
			public int sourceID;
		}

		readonly object locker = new object();

		/// <summary>
		/// Keyed by "hub:eventName". The same strings fill the combo, so the selected combo text
		/// finds its Map directly.
		/// </summary>
		Dictionary<string, Map> maps = new Dictionary<string, Map>();

		/// <summary>
		/// Holds a contest from either source. From the feed, datafeedID is the feed Id. From the
		/// database, ID and areaID are row keys and datafeedID is parsed from datafeedChar.
		/// </summary>
		public class Contest
		{
			public int ID;
			public int datafeedID;
			public int areaID;
			public int positions = 1;
			public string areaName = string.Empty;
			public string areaNameShort = string.Empty;
			public string areaNotes = string.Empty;
			public string notes = string.Empty;
			public string datafeedChar = string.Empty;
		}

		/// <summary>
		/// Holds a choice from either source. From the feed, ID is the feed Id and the headshot
		/// fields describe the media to download. From the database, hasHeadshot only means
		/// headshotMediaID is set.
		/// </summary>
		public class Choice
		{
			public int ID;
			public int candidateID;
			public int datafeedID;
			public bool incumbent = false;
			public bool acclaimed = false;			
			public bool hasHeadshot = false;
			public int width;
			public int height;
			public string fname = string.Empty;
			public string lname = string.Empty;
			public string notes = string.Empty;
			public string headshotURL = string.Empty;
			public string datafeedChar = string.Empty;
			public string ext = string.Empty;
			public string mediaName = string.Empty;
		}

		public FormMain()
		{			
			InitializeComponent();
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Passes a cutoff of 30 days before now to the log library.
			ErrorLog.FlushOldLogs(DateTime.Now.AddDays(-30));

			ErrorLog.Log("Application Launched");

			aboutToolStripMenuItem.Text += " " + Application.ProductName + "...";
			Globals.ReadPreferences();

			m_ignoreEvents = true;
			textBoxMysqlServer.Text = Globals.MySQLServer;
			textBoxMysqlDatabase.Text = Globals.DatabaseName;
			textBoxMysqlUserid.Text = Globals.MySQLUserid;
			textBoxMysqlPassword.Text = Globals.MySQLPassword;
			m_ignoreEvents = false;

			// The loading panel is 0 by 0 in the designer. Enlarging it here covers the form while
			// the background worker runs, and the completion handler hides it.
			panelLoading.Size = new Size(1000, 1000);

			// Placeholder objects so that DBInit and the completion handler have non-null
			// instances. DBInit then replaces the connection with a configured one.
			m_dbConn = new MySqlConnection();
			m_dbCommand = new MySqlCommand();

			textBoxFlowURL.Text = Globals.flowURL;

			// Runs DBInit, DBConnect and the update check off the UI thread. The connection opened
			// there is inspected and closed in bgWorkerLoading_RunWorkerCompleted.
			bgWorkerLoading.RunWorkerAsync();
		}

		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			Globals.WritePreferences();
		}

		private void DBInit()
		{
			// Built from whatever Globals holds at call time, so callers must copy the Setup boxes
			// into Globals first. The charset is utf8mb4 and the timeouts are 30 and 60 seconds.
			string connStr = "data source=" + Globals.MySQLServer +
				";user id=" + Globals.MySQLUserid +
				";password=" + Globals.MySQLPassword +
				";database=" + Globals.DatabaseName +
				";port=" + Globals.MySQLPort +
				";Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4";
			m_dbConn = new MySqlConnection(connStr);
			m_dbCommand.CommandType = System.Data.CommandType.Text;
			m_dbCommand.Connection = m_dbConn;
		}

		/// <summary>
		/// Opens only when not already open, so repeated calls are harmless. On failure it returns
		/// false and leaves the message in m_errMsg.
		/// </summary>
		private bool DBConnect()
		{
			try
			{
				if (m_dbConn.State != System.Data.ConnectionState.Open)
				{
					m_dbConn.Open();
				}
			}
			catch (Exception e)
			{
				m_errMsg = "Error connecting to the database: " + e.Message;
				ErrorLog.Log(ErrorLogType.Error, m_errMsg);
				return false;
			}
			return true;
		}

		public bool DBDisconnect()
		{
			try
			{
				m_dbConn.Close();
			}
			catch (Exception e)
			{
				ErrorLog.Log(ErrorLogType.Error, "Error disconnecting to the database: " + e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// When ok is true the connection must already be open, because RefreshElectionEvents
		/// queries right away. When false, the combo and maps are emptied so Sync cannot find an
		/// event. Image 0 is the green light and image 1 the red one.
		/// </summary>
		private void ToggleDBStatus(bool ok)
		{
			m_dbOK = ok;
			if (ok)
			{
				pictureBoxDBStatus.Image = imageListStatus.Images[0];
				RefreshElectionEvents();
			}
			else
			{
				comboBoxElectionEvents.Items.Clear();
				maps.Clear();
				pictureBoxDBStatus.Image = imageListStatus.Images[1];
			}
		}

		private void buttonTestDBConnect_Click(object sender, System.EventArgs e)
		{
			// Copies every box into Globals before DBInit, because DBInit reads only Globals.
			Globals.flowURL = textBoxFlowURL.Text;
			Globals.MySQLServer = textBoxMysqlServer.Text;
			Globals.DatabaseName = textBoxMysqlDatabase.Text;
			Globals.MySQLUserid = textBoxMysqlUserid.Text;
			Globals.MySQLPassword = textBoxMysqlPassword.Text;

			DBInit();

			if (DBConnect())
			{
				ToggleDBStatus(true);

				MessageBox.Show("Successful connection to database.");
				// ToggleDBStatus(true) has already loaded the events on the open connection, so
				// the connection can close after the message.
				DBDisconnect();
			}
			else
			{
				ToggleDBStatus(false);

				MessageBox.Show("Could not connect to database.");
			}

			// Saves the settings whether or not the connection worked.
			Globals.WritePreferences();
		}

		private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
		{
			DBInit();

			DBConnect();

			// Both update checks run here, on the worker thread, so the form does not block. The
			// results pass to the completion handler through the fields.
			m_upToDate = CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion);
			if (!m_upToDate)
			{
				m_currentVersion = CheckForUpdates.GetCurrentVersion(Application.ProductName);
			}
		}

		private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs on the UI thread, which must own the combo that ToggleDBStatus fills. The open
			// state is the only sign that DoWork's DBConnect worked.
			if (m_dbConn.State == System.Data.ConnectionState.Open)
			{
				ToggleDBStatus(true);
				DBDisconnect();
			}
			else
			{
				ToggleDBStatus(false);
			}

			panelLoading.Visible = false;

			toolStripStatusLabel1.IsLink = false;
			if (!m_upToDate)
			{
				// An empty current version means the product was not found by the update service.
				// Only a known newer version turns the label into a link.
				if (m_currentVersion.Length == 0)
				{
					toolStripStatusLabel1.Text = Application.ProductName + " is not in the Check For Updates database";
				}
				else
				{
					toolStripStatusLabel1.IsLink = true;
					toolStripStatusLabel1.Text = "An update is available for " + Application.ProductName;
				}
			}
			else
			{
				toolStripStatusLabel1.Text = Application.ProductName + " is up-to-date";
			}
		}

		private void readTodaysLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ErrorLog.ShowCurrentLog();
		}

		private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utilities.StartProcessSupport();
		}

		private void contactElrofenLakeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utilities.StartProcessContactUs();
		}
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Utilities.ShowAbout();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Reads the DBLocation and DBName preferences from the Flow site and puts them in the
		/// Server and Database boxes. Their TextChanged handlers copy them to Globals. The
		/// simulated Test Connection click then connects, refreshes events and saves preferences.
		/// </summary>
		private void buttonURL_Click(object sender, EventArgs e)
		{
			if (textBoxFlowURL.Text.Length == 0)
			{
				MessageBox.Show("Please enter a Flow URL");
				return;
			}

			Globals.flowURL = textBoxFlowURL.Text;

			FlowConnect fc = new FlowConnect(Globals.flowURL);
			if (fc != null)
			{
				var prefs = fc.GetPreferences();
				string dblocation = prefs.GetValue("DBLocation");
				string dbname = prefs.GetValue("DBName");
				// Both values must be non-empty. Otherwise the boxes are left untouched and no
				// connection is tried.
				if (dblocation.Length > 0 && dbname.Length > 0)
				{
					textBoxMysqlServer.Text = dblocation;
					textBoxMysqlDatabase.Text = dbname;

					buttonTestDBConnect.PerformClick();
				}
				else
				{
					MessageBox.Show("Couldn't get attributes from that url");
				}
			}
			else
			{
				MessageBox.Show("Couldn't get attributes from that url");
			}
		}
		
		/// <summary>
		/// Acts only when the label is a link, which both update checks set only when a newer
		/// version is known. It opens the installer URL with the shell.
		/// </summary>
		private void toolStripStatusLabel1_Click(object sender, EventArgs e)
		{
			if (toolStripStatusLabel1.IsLink)
			{
				try
				{
					System.Diagnostics.Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
				}
				catch (Exception ex)
				{
					MessageBox.Show("Trouble downloading new build: " + ex.Message);
				}
			}

		}

		private void openLogsDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("explorer.exe", Globals.dataDir + @"\logs");
		}

		private void clearTodaysLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ErrorLog.ClearCurrentLog();
		}

		/// <summary>
		/// These four handlers keep Globals in step with each keystroke, unless m_ignoreEvents is
		/// set during load.
		/// </summary>
		private void textBoxMysqlServer_TextChanged(object sender, EventArgs e)
		{
			if (m_ignoreEvents)
			{
				return;
			}
			Globals.MySQLServer = textBoxMysqlServer.Text;
		}

		private void textBoxMysqlDatabase_TextChanged(object sender, EventArgs e)
		{
			if (m_ignoreEvents)
			{
				return;
			}
			Globals.DatabaseName = textBoxMysqlDatabase.Text;
		}

		private void textBoxMysqlUserid_TextChanged(object sender, EventArgs e)
		{
			if (m_ignoreEvents)
			{
				return;
			}
			Globals.MySQLUserid = textBoxMysqlUserid.Text;
		}

		private void textBoxMysqlPassword_TextChanged(object sender, EventArgs e)
		{
			if (m_ignoreEvents)
			{
				return;
			}
			Globals.MySQLPassword = textBoxMysqlPassword.Text;
		}

		private void openReleaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string notesURL = CheckForUpdates.GetReleaseNotesURL(Application.ProductName);
			if (notesURL != null && notesURL.Length > 0)
			{
				System.Diagnostics.Process.Start(notesURL);
			}
			else
			{
				MessageBox.Show("Release notes are unavailable.");
			}
		}

		/// <summary>
		/// Repeats the update check from bgWorkerLoading synchronously on the UI thread, then shows
		/// the resulting status text in a message box.
		/// </summary>
		private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			toolStripStatusLabel1.IsLink = false;

			if (!CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion))
			{
				if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
				{
					toolStripStatusLabel1.Text = Application.ProductName + " is not in the Check For Updates database";
				}
				else
				{
					toolStripStatusLabel1.IsLink = true;
					toolStripStatusLabel1.Text = "An update is available for " + Application.ProductName;
				}
			}
			else
			{
				toolStripStatusLabel1.Text = Application.ProductName + " is up-to-date";
			}

			MessageBox.Show(toolStripStatusLabel1.Text);
		}

		/// <summary>
		/// The caller must have an open connection. It rebuilds maps and the combo from scratch,
		/// and selects the first item when rows exist. The combo is sorted, so that is the first
		/// item alphabetically.
		/// </summary>
		private void RefreshElectionEvents()
		{
			maps.Clear();
			comboBoxElectionEvents.Items.Clear();

			m_dbCommand.CommandText = GET_MAPS;
			using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
			{
				while (reader.Read())
				{
					Map map = new Map();
					map.url = reader.GetString(0);
					map.sourceID = reader.GetInt32(1);
					map.eventID = reader.GetInt32(2);
					map.eventName = reader.GetString(3);
					map.hub = reader.GetString(4);

					// The key is the hub name and event name joined by a colon. It doubles as the
					// combo text used for lookup in buttonSync_Click. If a key repeats, as for an
					// event mapped from two flow instances, the first row read wins.
					string key = map.hub + ":" + map.eventName;
					if (!maps.ContainsKey(key))
					{
						maps.Add(key, map);

						comboBoxElectionEvents.Items.Add(key);
					}
				}
			}

			if (comboBoxElectionEvents.Items.Count > 0)
			{
				comboBoxElectionEvents.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Opens and closes its own connection around the refresh. If the connection fails, the old
		/// list stays.
		/// </summary>
		private void buttonRefreshElectionEvents_Click(object sender, EventArgs e)
		{
			if (DBConnect())
			{
				RefreshElectionEvents();
				DBDisconnect();
			}
		}

		/// <summary>
		/// Runs in three stages. It loads the feed, then reads the current database rows, then
		/// applies the differences in one transaction. Feed contests are matched by Id against
		/// datafeedID from the database, and feed choices the same way.
		/// </summary>
		private void buttonSync_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			// Get the data from the API
			Dictionary<int, Contest> contestDict = new Dictionary<int, Contest>();
			Dictionary<int, Choice> choiceDict = new Dictionary<int, Choice>();
			Map map;
			// If the combo text has no map, the feed is skipped and map stays null. The method
			// then returns after connecting, without writing.
			if (maps.TryGetValue(comboBoxElectionEvents.Text, out map))
			{
				try
				{
					// The DTD is ignored, so a DOCTYPE in the feed does not stop parsing.
					XmlReaderSettings xmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore };
					XDocument xdoc;
					using (XmlReader xmlReader = XmlReader.Create(string.Format(URL_ELECTION, map.url, map.sourceID), xmlSettings))
					{
						xdoc = XDocument.Load(xmlReader);
					}
					var contests = xdoc.Descendants("Contest");
					foreach (var elemContest in contests)
					{
						Contest contest = new Contest();
						// The explicit XElement casts to int and bool throw when the element is
						// missing. The catch below then ends the sync before anything is written.
						contest.datafeedID = (int)elemContest.Element("Id");
						contest.notes = (string)elemContest.Element("Notes");
						contest.positions = (int)elemContest.Element("Positions");
						if (elemContest.Element("Area") != null)
						{
							contest.areaName = (string)elemContest.Element("Area").Element("Name");
							contest.areaNameShort = (string)elemContest.Element("Area").Element("NameShort");
							if (elemContest.Element("Area").Element("Notes") != null)
							{
								contest.areaNotes = (string)elemContest.Element("Area").Element("Notes");
							}
						}

						// The first contest with a given feed Id wins, and later duplicates are
						// dropped. Choices follow the same rule below.
						if (!contestDict.ContainsKey(contest.datafeedID))
						{
							contestDict.Add(contest.datafeedID, contest);
						}

						var choices = elemContest.Descendants("Choice");
						foreach (var elemChoice in choices)
						{
							Choice choice = new Choice();
							choice.ID = (int)elemChoice.Element("Id");

							choice.fname = (string)elemChoice.Element("FirstName");
							choice.lname = (string)elemChoice.Element("LastName");
							choice.acclaimed = (bool)elemChoice.Element("Acclaimed");
							choice.incumbent = (bool)elemChoice.Element("Incumbent");
							choice.notes = (string)elemChoice.Element("Notes");
							if (elemChoice.Element("HeadShot").Element("Media") != null)
							{
								XElement elemMedia = elemChoice.Element("HeadShot").Element("Media");
								// LocalUrl is both the download address and the default media
								// name. Name is used in place of the default if present, else
								// FileName.
								choice.mediaName = choice.headshotURL = (string)elemMedia.Element("LocalUrl");
								if (elemMedia.Element("Name") != null)
								{
									choice.mediaName = (string)elemMedia.Element("Name");
								}
								else if (elemMedia.Element("FileName") != null)
								{
									choice.mediaName = (string)elemMedia.Element("FileName");
								}
								if (elemMedia.Element("Extension") != null)
								{
									choice.ext = (string)elemMedia.Element("Extension");
								}
								if (elemMedia.Element("Width") != null)
								{
									// A Width or Height that does not parse leaves 0, which later
									// selects the INSERT without dimensions.
									int.TryParse((string)elemMedia.Element("Width"), out choice.width);
								}
								if (elemMedia.Element("Height") != null)
								{
									int.TryParse((string)elemMedia.Element("Height"), out choice.height);
								}

								choice.hasHeadshot = true;
							}

							if (!choiceDict.ContainsKey(choice.ID))
							{
								choiceDict.Add(choice.ID, choice);
							}
						}
					}
				}
				catch (Exception e2)
				{
					ErrorLog.Log(ErrorLogType.Error, e2.Message);
					MessageBox.Show("Could not read election event: " + e2.Message);
					Cursor = Cursors.Default;
					return;
				}
			}

			// Get the data from the database tables
			DBInit();

			if (!DBConnect())
			{
				MessageBox.Show("Could not connect to database");
				Cursor = Cursors.Default;
				return;
			}

			if (map == null)
			{
				DBDisconnect();
				Cursor = Cursors.Default;
				return;
			}

			int eventID = map.eventID;

			List<Contest> contestList = new List<Contest>();
			try
			{
				m_dbCommand.CommandText = String.Format(GET_CONTESTS, eventID);
				using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						// Rows with a NULL or "0" datafeedChar, or with text that is not an
						// integer, are skipped and never updated. For example, "12" gives
						// datafeedID 12, while "0" or "abc" is left out.
						if (!reader.IsDBNull(3))
						{
							Contest c = new Contest();
							c.datafeedChar = reader.GetString(3);
							if (c.datafeedChar != "0")
							{
								if (Int32.TryParse(c.datafeedChar, out c.datafeedID))
								{
									c.ID = reader.GetInt32(0);
									c.positions = reader.GetInt32(1);
									if (!reader.IsDBNull(2))
									{
										c.notes = reader.GetString(2);
									}

									c.areaID = reader.GetInt32(4);
									c.areaName = reader.GetString(5);
									c.areaNameShort = reader.GetString(6);
									if (!reader.IsDBNull(7))
									{
										c.areaNotes = reader.GetString(7);
									}

									contestList.Add(c);
								}
							}
						}
					}
				}
			}
			catch (Exception e2)
			{
				ErrorLog.Log(ErrorLogType.Error, e2.Message);
			}

			List<Choice> choiceList = new List<Choice>();
			try
			{
				m_dbCommand.CommandText = String.Format(GET_CHOICES, eventID);
				using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						Choice ch = new Choice();
						if (!reader.IsDBNull(3))
						{
							ch.datafeedChar = reader.GetString(3);
							if (ch.datafeedChar != "0")
							{
								if (Int32.TryParse(ch.datafeedChar, out ch.datafeedID))
								{
									ch.ID = reader.GetInt32(0);
									ch.incumbent = reader.GetBoolean(1);
									ch.acclaimed = reader.GetBoolean(2);

									ch.candidateID = reader.GetInt32(4);
									// Choices with candidate ID 0 are skipped, so no candidate row
									// is updated for them.
									if (ch.candidateID != 0)
									{
										if (!reader.IsDBNull(5))
										{
											ch.fname = reader.GetString(5);
										}
										if (!reader.IsDBNull(6))
										{
											ch.lname = reader.GetString(6);
										}
										if (!reader.IsDBNull(7))
										{
											ch.notes = reader.GetString(7);
										}
										ch.hasHeadshot = !reader.IsDBNull(8);

										choiceList.Add(ch);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e2)
			{
				ErrorLog.Log(ErrorLogType.Error, e2.Message);
			}

			// Make the updates
			string result = "Election event has been synchronized";
			try
			{
				// Errors on a single choice are caught inside the loop so the other changes still
				// commit. Any exception that reaches the outer catch skips Commit, and disposing
				// the uncommitted transaction rolls back everything written so far; the user is
				// told so.
				using (MySqlTransaction tran = m_dbConn.BeginTransaction())
				{
					foreach (Contest c in contestList)
					{
						Contest feedContest;
						// Database contests with no feed match are left as they are. The feed
						// never adds rows.
						if (contestDict.TryGetValue(c.datafeedID, out feedContest))
						{
							if (feedContest.positions != c.positions || feedContest.notes != c.notes)
							{
								m_dbCommand.CommandText = "UPDATE elc_contest SET positions=@positions, notes=@notes WHERE ID=@ID";
								m_dbCommand.Parameters.Clear();
								m_dbCommand.Parameters.AddWithValue("@positions", feedContest.positions);
								m_dbCommand.Parameters.AddWithValue("@notes", feedContest.notes);
								m_dbCommand.Parameters.AddWithValue("@id", c.ID);
								m_dbCommand.ExecuteNonQuery();
							}

							// The area update is separate from the contest update and keyed by
							// areaID. One differing area field rewrites all three area fields.
							if (feedContest.areaName != c.areaName || feedContest.areaNameShort != c.areaNameShort || feedContest.areaNotes != c.areaNotes)
							{
								m_dbCommand.CommandText = "UPDATE elc_area SET name=@name, nameShort=@nameShort, notes=@notes WHERE ID=@id";
								m_dbCommand.Parameters.Clear();
								m_dbCommand.Parameters.AddWithValue("@name", feedContest.areaName);
								m_dbCommand.Parameters.AddWithValue("@nameShort", feedContest.areaNameShort);
								m_dbCommand.Parameters.AddWithValue("@notes", feedContest.areaNotes);
								m_dbCommand.Parameters.AddWithValue("@id", c.areaID);
								m_dbCommand.ExecuteNonQuery();
							}
						}
					}

					foreach (Choice c in choiceList)
					{
						Choice feedChoice;
						if (choiceDict.TryGetValue(c.datafeedID, out feedChoice))
						{
							try
							{
								if (feedChoice.incumbent != c.incumbent || feedChoice.acclaimed != c.acclaimed)
								{
									m_dbCommand.CommandText = "UPDATE elc_choice SET incumbent=@incumbent, acclaimed=@acclaimed WHERE ID=@id";
									m_dbCommand.Parameters.Clear();
									m_dbCommand.Parameters.AddWithValue("@incumbent", feedChoice.incumbent);
									m_dbCommand.Parameters.AddWithValue("@acclaimed", feedChoice.acclaimed);									
									m_dbCommand.Parameters.AddWithValue("@id", c.ID);
									m_dbCommand.ExecuteNonQuery();
								}

								if (feedChoice.fname != c.fname || feedChoice.lname != c.lname || feedChoice.notes != c.notes)
								{
									m_dbCommand.CommandText = "UPDATE elc_candidate SET firstname=@firstname, lastname=@lastname, notes=@notes WHERE ID=@id";
									m_dbCommand.Parameters.Clear();
									m_dbCommand.Parameters.AddWithValue("@firstname", feedChoice.fname);
									m_dbCommand.Parameters.AddWithValue("@lastname", feedChoice.lname);
									m_dbCommand.Parameters.AddWithValue("@notes", feedChoice.notes);
									m_dbCommand.Parameters.AddWithValue("@id", c.candidateID);
									m_dbCommand.ExecuteNonQuery();
								}
							}
							catch (Exception e3)
							{
								ErrorLog.Log(ErrorLogType.Error, e3.Message);
							}

							// A headshot is added only when the feed has one and the candidate has
							// no headshotMediaID. Existing headshots are never replaced.
							if (feedChoice.hasHeadshot && !c.hasHeadshot)
							{
								try
								{
									byte[] image = GetImage(feedChoice.headshotURL);
									if (image != null)
									{
										// With width 640 and height 0, for example, the shorter
										// INSERT is used and no dimension parameters are added.
										// Both values must be non-zero for the longer form.
										if (feedChoice.width == 0 || feedChoice.height == 0)
										{
											m_dbCommand.CommandText = "INSERT INTO media (media, ext, name) VALUES (@image, @ext, @name)";
										}
										else
										{
											m_dbCommand.CommandText = "INSERT INTO media (media, width, height, ext, name) VALUES (@image, @width, @height, @ext, @name)";
										}
										m_dbCommand.Parameters.Clear();
										m_dbCommand.Parameters.AddWithValue("@image", image);
										if (feedChoice.width != 0 && feedChoice.height != 0)
										{
											m_dbCommand.Parameters.AddWithValue("@width", feedChoice.width);
											m_dbCommand.Parameters.AddWithValue("@height", feedChoice.height);
										}
										m_dbCommand.Parameters.AddWithValue("@ext", feedChoice.ext);
										m_dbCommand.Parameters.AddWithValue("@name", feedChoice.mediaName);
										m_dbCommand.ExecuteNonQuery();
										// LastInsertedId is the new media row's key. The candidate
										// is then pointed at it inside the same transaction.
										int mediaID = (int)m_dbCommand.LastInsertedId;
										if (mediaID != 0)
										{
											m_dbCommand.CommandText = String.Format("UPDATE elc_candidate SET headshotMediaID={0} WHERE ID={1}", mediaID, c.candidateID);
											m_dbCommand.ExecuteNonQuery();
										}
									}
								}
								catch (Exception e3)
								{
									ErrorLog.Log(ErrorLogType.Error, e3.Message);
								}
							}
						}
					}

					tran.Commit();
				}
			}
			catch (Exception e2)
			{
				ErrorLog.Log(ErrorLogType.Error, e2.Message);
				result = "Could not synchronize election event: " + e2.Message;
			}

			// Runs on success and after a rolled-back failure alike, before the result message is
			// shown.
			DBDisconnect();

			MessageBox.Show(result);

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Downloads the URL and keeps the bytes only if they decode as an image. The decoded image
		/// is thrown away at once. Any failure in download or decoding returns null, and the caller
		/// then skips the media insert.
		/// </summary>
		private byte[] GetImage(string url)
		{
			byte[] data = null;

			try
			{
				var client = new RestClient(url);
				client.Timeout = -1;
				var request = new RestRequest(Method.GET);
				data = client.DownloadData(request);

				using (MemoryStream ms = new MemoryStream(data))
				{
					using (Image im = Image.FromStream(ms))
					{
					}
				}
			}
			catch
			{
				data = null;
			}

			return data;
		}
	}
}
