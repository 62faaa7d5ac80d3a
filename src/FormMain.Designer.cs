using ReaderUtils;
using System;
using System.Windows.Forms;

namespace dummyReader
{
	partial class FormMain : Form
	{
		private System.ComponentModel.IContainer components;
		private TabControl tabControl;
		private TabPage tabPageRun;
		private TabPage tabPageSetup;
		private GroupBox groupBox3;
		private Button buttonTestDBConnect;
		private Label label10;
		private ImageList imageListStatus;
		private PictureBox pictureBoxDBStatus;
		private System.ComponentModel.BackgroundWorker bgWorkerLoading;
		private Panel panelLoading;
		private PictureBox pictureBoxLoading;
		private ToolTip toolTip;
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem readTodaysLogToolStripMenuItem;
		private ToolStripMenuItem reportABugToolStripMenuItem;
		private ToolStripMenuItem contactElrofenLakeToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private Button buttonURL;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private TextBox textBoxFlowURL;
		private Label label2;
		private TextBox textBoxMysqlDatabase;
		private Label label8;
		public TextBox textBoxMysqlPassword;
		public TextBox textBoxMysqlUserid;
		private TextBox textBoxMysqlServer;
		private Label label4;
		private Label label6;
		private Label label7;
		private ToolStripMenuItem openLogsDirectoryToolStripMenuItem;
		private ToolStripMenuItem clearTodaysLogToolStripMenuItem;
		private ToolStripMenuItem openReleaseNotesToolStripMenuItem;
		private Button buttonRefreshElectionEvents;
		private Button buttonSync;
		private Label label1;
		private ComboBox comboBoxElectionEvents;
		private TextBox textBoxNotice;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageRun = new System.Windows.Forms.TabPage();
			this.textBoxNotice = new System.Windows.Forms.TextBox();
			this.buttonRefreshElectionEvents = new System.Windows.Forms.Button();
			this.buttonSync = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxElectionEvents = new System.Windows.Forms.ComboBox();
			this.tabPageSetup = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxFlowURL = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
			this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
			this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonURL = new System.Windows.Forms.Button();
			this.buttonTestDBConnect = new System.Windows.Forms.Button();
			this.panelLoading = new System.Windows.Forms.Panel();
			this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
			this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
			this.label10 = new System.Windows.Forms.Label();
			this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
			this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.readTodaysLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearTodaysLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openLogsDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openReleaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contactElrofenLakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControl.SuspendLayout();
			this.tabPageRun.SuspendLayout();
			this.tabPageSetup.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panelLoading.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
			this.menuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageRun);
			this.tabControl.Controls.Add(this.tabPageSetup);
			this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl.Location = new System.Drawing.Point(0, 24);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(506, 237);
			this.tabControl.TabIndex = 2;
			// 
			// tabPageRun
			// 
			this.tabPageRun.BackColor = System.Drawing.Color.White;
			this.tabPageRun.Controls.Add(this.textBoxNotice);
			this.tabPageRun.Controls.Add(this.buttonRefreshElectionEvents);
			this.tabPageRun.Controls.Add(this.buttonSync);
			this.tabPageRun.Controls.Add(this.label1);
			this.tabPageRun.Controls.Add(this.comboBoxElectionEvents);
			this.tabPageRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabPageRun.Location = new System.Drawing.Point(4, 33);
			this.tabPageRun.Name = "tabPageRun";
			this.tabPageRun.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRun.Size = new System.Drawing.Size(498, 200);
			this.tabPageRun.TabIndex = 0;
			this.tabPageRun.Text = "Run";
			this.tabPageRun.UseVisualStyleBackColor = true;
			// 
			// textBoxNotice
			// 
			this.textBoxNotice.BackColor = System.Drawing.Color.White;
			this.textBoxNotice.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxNotice.Location = new System.Drawing.Point(20, 151);
			this.textBoxNotice.Multiline = true;
			this.textBoxNotice.Name = "textBoxNotice";
			this.textBoxNotice.ReadOnly = true;
			this.textBoxNotice.Size = new System.Drawing.Size(458, 43);
			this.textBoxNotice.TabIndex = 49;
			this.textBoxNotice.Text = "This application will not add new contests or choices. It will only modify existi" +
    "ng ones. Sync can take a long time if there are many headshots to add.";
			// 
			// buttonRefreshElectionEvents
			// 
			this.buttonRefreshElectionEvents.BackColor = System.Drawing.Color.White;
			this.buttonRefreshElectionEvents.Location = new System.Drawing.Point(411, 19);
			this.buttonRefreshElectionEvents.Name = "buttonRefreshElectionEvents";
			this.buttonRefreshElectionEvents.Size = new System.Drawing.Size(67, 26);
			this.buttonRefreshElectionEvents.TabIndex = 48;
			this.buttonRefreshElectionEvents.Text = "Refresh";
			this.buttonRefreshElectionEvents.UseVisualStyleBackColor = true;
			this.buttonRefreshElectionEvents.Click += new System.EventHandler(this.buttonRefreshElectionEvents_Click);
			// 
			// buttonSync
			// 
			this.buttonSync.BackColor = System.Drawing.Color.White;
			this.buttonSync.Location = new System.Drawing.Point(370, 91);
			this.buttonSync.Name = "buttonSync";
			this.buttonSync.Size = new System.Drawing.Size(108, 48);
			this.buttonSync.TabIndex = 47;
			this.buttonSync.Text = "Sync";
			this.buttonSync.UseVisualStyleBackColor = true;
			this.buttonSync.Click += new System.EventHandler(this.buttonSync_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(17, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 16);
			this.label1.TabIndex = 46;
			this.label1.Text = "Election Event";
			// 
			// comboBoxElectionEvents
			// 
			this.comboBoxElectionEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxElectionEvents.FormattingEnabled = true;
			this.comboBoxElectionEvents.Location = new System.Drawing.Point(20, 48);
			this.comboBoxElectionEvents.Name = "comboBoxElectionEvents";
			this.comboBoxElectionEvents.Size = new System.Drawing.Size(458, 24);
			this.comboBoxElectionEvents.Sorted = true;
			this.comboBoxElectionEvents.TabIndex = 0;
			// 
			// tabPageSetup
			// 
			this.tabPageSetup.BackColor = System.Drawing.Color.White;
			this.tabPageSetup.Controls.Add(this.groupBox3);
			this.tabPageSetup.Location = new System.Drawing.Point(4, 33);
			this.tabPageSetup.Name = "tabPageSetup";
			this.tabPageSetup.Size = new System.Drawing.Size(498, 200);
			this.tabPageSetup.TabIndex = 2;
			this.tabPageSetup.Text = "Setup";
			this.tabPageSetup.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBoxFlowURL);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.textBoxMysqlDatabase);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.textBoxMysqlPassword);
			this.groupBox3.Controls.Add(this.textBoxMysqlUserid);
			this.groupBox3.Controls.Add(this.textBoxMysqlServer);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.buttonURL);
			this.groupBox3.Controls.Add(this.buttonTestDBConnect);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(14, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(473, 174);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Database";
			// 
			// textBoxFlowURL
			// 
			this.textBoxFlowURL.BackColor = System.Drawing.Color.White;
			this.textBoxFlowURL.Location = new System.Drawing.Point(78, 21);
			this.textBoxFlowURL.Name = "textBoxFlowURL";
			this.textBoxFlowURL.Size = new System.Drawing.Size(255, 22);
			this.textBoxFlowURL.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(9, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 16);
			this.label2.TabIndex = 49;
			this.label2.Text = "Flow URL";
			// 
			// textBoxMysqlDatabase
			// 
			this.textBoxMysqlDatabase.BackColor = System.Drawing.Color.White;
			this.textBoxMysqlDatabase.Location = new System.Drawing.Point(78, 79);
			this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
			this.textBoxMysqlDatabase.Size = new System.Drawing.Size(255, 22);
			this.textBoxMysqlDatabase.TabIndex = 2;
			this.textBoxMysqlDatabase.TextChanged += new System.EventHandler(this.textBoxMysqlDatabase_TextChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(9, 82);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.TabIndex = 48;
			this.label8.Text = "Database";
			// 
			// textBoxMysqlPassword
			// 
			this.textBoxMysqlPassword.BackColor = System.Drawing.Color.White;
			this.textBoxMysqlPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxMysqlPassword.Location = new System.Drawing.Point(78, 137);
			this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
			this.textBoxMysqlPassword.PasswordChar = '*';
			this.textBoxMysqlPassword.Size = new System.Drawing.Size(255, 22);
			this.textBoxMysqlPassword.TabIndex = 4;
			this.textBoxMysqlPassword.Text = "PASSWORD_PLACEHOLDER";
			this.textBoxMysqlPassword.TextChanged += new System.EventHandler(this.textBoxMysqlPassword_TextChanged);
			// 
			// textBoxMysqlUserid
			// 
			this.textBoxMysqlUserid.BackColor = System.Drawing.Color.White;
			this.textBoxMysqlUserid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.textBoxMysqlUserid.Location = new System.Drawing.Point(78, 108);
			this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
			this.textBoxMysqlUserid.Size = new System.Drawing.Size(255, 22);
			this.textBoxMysqlUserid.TabIndex = 3;
			this.textBoxMysqlUserid.TextChanged += new System.EventHandler(this.textBoxMysqlUserid_TextChanged);
			// 
			// textBoxMysqlServer
			// 
			this.textBoxMysqlServer.BackColor = System.Drawing.Color.White;
			this.textBoxMysqlServer.Location = new System.Drawing.Point(78, 50);
			this.textBoxMysqlServer.Name = "textBoxMysqlServer";
			this.textBoxMysqlServer.Size = new System.Drawing.Size(255, 22);
			this.textBoxMysqlServer.TabIndex = 1;
			this.textBoxMysqlServer.TextChanged += new System.EventHandler(this.textBoxMysqlServer_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(9, 111);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 46;
			this.label4.Text = "Userid";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(9, 140);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 16);
			this.label6.TabIndex = 47;
			this.label6.Text = "Password";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(9, 53);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 45;
			this.label7.Text = "Server";
			// 
			// buttonURL
			// 
			this.buttonURL.BackColor = System.Drawing.Color.White;
			this.buttonURL.Location = new System.Drawing.Point(350, 21);
			this.buttonURL.Name = "buttonURL";
			this.buttonURL.Size = new System.Drawing.Size(108, 45);
			this.buttonURL.TabIndex = 30;
			this.buttonURL.Text = "Get DB Info from Flow URL";
			this.buttonURL.UseVisualStyleBackColor = true;
			this.buttonURL.Click += new System.EventHandler(this.buttonURL_Click);
			// 
			// buttonTestDBConnect
			// 
			this.buttonTestDBConnect.BackColor = System.Drawing.Color.White;
			this.buttonTestDBConnect.Location = new System.Drawing.Point(350, 111);
			this.buttonTestDBConnect.Name = "buttonTestDBConnect";
			this.buttonTestDBConnect.Size = new System.Drawing.Size(108, 48);
			this.buttonTestDBConnect.TabIndex = 36;
			this.buttonTestDBConnect.Text = "Test Connection";
			this.buttonTestDBConnect.UseVisualStyleBackColor = true;
			this.buttonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
			// 
			// panelLoading
			// 
			this.panelLoading.BackColor = System.Drawing.Color.SkyBlue;
			this.panelLoading.Controls.Add(this.pictureBoxLoading);
			this.panelLoading.Location = new System.Drawing.Point(-1, 0);
			this.panelLoading.Name = "panelLoading";
			this.panelLoading.Size = new System.Drawing.Size(0, 0);
			this.panelLoading.TabIndex = 4;
			// 
			// pictureBoxLoading
			// 
			this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
			this.pictureBoxLoading.Location = new System.Drawing.Point(119, 42);
			this.pictureBoxLoading.Name = "pictureBoxLoading";
			this.pictureBoxLoading.Size = new System.Drawing.Size(255, 257);
			this.pictureBoxLoading.TabIndex = 0;
			this.pictureBoxLoading.TabStop = false;
			// 
			// imageListStatus
			// 
			this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
			this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListStatus.Images.SetKeyName(0, "green_light.png");
			this.imageListStatus.Images.SetKeyName(1, "red_light.png");
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(60, 279);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(190, 24);
			this.label10.TabIndex = 5;
			this.label10.Text = "Database Connection";
			// 
			// pictureBoxDBStatus
			// 
			this.pictureBoxDBStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBoxDBStatus.ErrorImage = null;
			this.pictureBoxDBStatus.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDBStatus.Image")));
			this.pictureBoxDBStatus.Location = new System.Drawing.Point(22, 275);
			this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
			this.pictureBoxDBStatus.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxDBStatus.TabIndex = 7;
			this.pictureBoxDBStatus.TabStop = false;
			// 
			// bgWorkerLoading
			// 
			this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
			this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(502, 24);
			this.menuStrip.TabIndex = 10;
			this.menuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readTodaysLogToolStripMenuItem,
            this.clearTodaysLogToolStripMenuItem,
            this.openLogsDirectoryToolStripMenuItem,
            this.toolStripSeparator2,
            this.reportABugToolStripMenuItem,
            this.openReleaseNotesToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.contactElrofenLakeToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// readTodaysLogToolStripMenuItem
			// 
			this.readTodaysLogToolStripMenuItem.Name = "readTodaysLogToolStripMenuItem";
			this.readTodaysLogToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.readTodaysLogToolStripMenuItem.Text = "Read Today\'s Log...";
			this.readTodaysLogToolStripMenuItem.Click += new System.EventHandler(this.readTodaysLogToolStripMenuItem_Click);
			// 
			// clearTodaysLogToolStripMenuItem
			// 
			this.clearTodaysLogToolStripMenuItem.Name = "clearTodaysLogToolStripMenuItem";
			this.clearTodaysLogToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.clearTodaysLogToolStripMenuItem.Text = "Clear Today\'s Log";
			this.clearTodaysLogToolStripMenuItem.Click += new System.EventHandler(this.clearTodaysLogToolStripMenuItem_Click);
			// 
			// openLogsDirectoryToolStripMenuItem
			// 
			this.openLogsDirectoryToolStripMenuItem.Name = "openLogsDirectoryToolStripMenuItem";
			this.openLogsDirectoryToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.openLogsDirectoryToolStripMenuItem.Text = "Open Logs Directory...";
			this.openLogsDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openLogsDirectoryToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
			// 
			// reportABugToolStripMenuItem
			// 
			this.reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
			this.reportABugToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.reportABugToolStripMenuItem.Text = "Report a bug...";
			this.reportABugToolStripMenuItem.Click += new System.EventHandler(this.reportABugToolStripMenuItem_Click);
			// 
			// openReleaseNotesToolStripMenuItem
			// 
			this.openReleaseNotesToolStripMenuItem.Name = "openReleaseNotesToolStripMenuItem";
			this.openReleaseNotesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.openReleaseNotesToolStripMenuItem.Text = "Open Release Notes...";
			this.openReleaseNotesToolStripMenuItem.Click += new System.EventHandler(this.openReleaseNotesToolStripMenuItem_Click);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "Check for Updates...";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
			// 
			// contactElrofenLakeToolStripMenuItem
			// 
			this.contactElrofenLakeToolStripMenuItem.Name = "contactElrofenLakeToolStripMenuItem";
			this.contactElrofenLakeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.contactElrofenLakeToolStripMenuItem.Text = "Contact Elrofen Lake...";
			this.contactElrofenLakeToolStripMenuItem.Click += new System.EventHandler(this.contactElrofenLakeToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip.Location = new System.Drawing.Point(0, 319);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(502, 22);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 11;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.MediumBlue;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(502, 341);
			this.Controls.Add(this.panelLoading);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.pictureBoxDBStatus);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.menuStrip);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.Text = "Community Elections Sync";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPageRun.ResumeLayout(false);
			this.tabPageRun.PerformLayout();
			this.tabPageSetup.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panelLoading.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
