/*
 * Serves as the view for database administration work: each button click raises a public event
 * carrying the current combo box or list selection. The subscriber does the actual work and pushes
 * results back through setters such as ServerList, MsSqlInstanceList, BackupFileList, NTUsersList
 * and DatabaseLogins. Most setters route their change through
 * SynchronizedInvokeHelper.ExecuteOnCreateThread with this form as the target, so they can be
 * called while work runs elsewhere. DisableForm and EnableForm bracket long operations by
 * switching the cursor and toggling most panels, and the jobs control can trigger the same pair
 * through its own events.
 */
using AlraLio.Localization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DBat
{
    /// <summary>
    /// UpdateProgress, EnableForm and DisableForm in the IMainView region are the calls a running
    /// operation uses to report progress and lock the form.
    /// </summary>
    public class FrmDBat : System.Windows.Forms.Form, IFrmDBat, IMainView
    {
        public delegate void Scan(String strServerName);
        public virtual event Scan eScan;

        /// <summary>
        /// The service argument is the selected instance item cast to SqlServerService; it is null
        /// when no instance is selected.
        /// </summary>
        public delegate void Connect(String strServerName, AlraLio.Utility.DB.SqlServerService service);
        public virtual event Connect eConnect;

        public delegate void Archive();
        public virtual event Archive eArchive;

        public delegate void Backup(String strRemoteFileName);
        public virtual event Backup eBackup;

        public delegate void Restore(String strRemoteFileName);
        public virtual event Restore eRestore;

        public delegate void AddUser(String strUserName);
        public virtual event AddUser eAddUser;

        public delegate void RemoveUser(String strUserName);
        public virtual event RemoveUser eRemoveUser;

        public delegate void RefreshNTUsers(String strServerName);
        public event RefreshNTUsers eRefreshNTUsers;

        public delegate void CloseApplication();
        public virtual event CloseApplication eCloseApplication;

        public delegate void Help();
        public virtual event Help eHelp;

        private System.Windows.Forms.Button m_btnRestore;
        private System.Windows.Forms.Button m_btnBackup;
        private System.Windows.Forms.Label m_lblRemoteFile;
        private System.Windows.Forms.Label m_lblSQLServers;
        private System.Windows.Forms.ComboBox m_cbSqlServers;
        private System.Windows.Forms.Button m_btnConnect;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Panel m_pnlMsSql;
        private System.Windows.Forms.Panel m_pnlServer;
        private System.Windows.Forms.Button m_btnScan;
        private System.Windows.Forms.ComboBox m_cbServer;
        private System.Windows.Forms.Label m_lblServer;
        private PercentComplete.UI.UserControlPercentComplete m_userControlPercentComplete;
        private System.Windows.Forms.GroupBox m_gbJobs;
        private System.Windows.Forms.Panel m_pnlBackupRestore;
        private System.Windows.Forms.GroupBox m_gbUsers;
        private System.Windows.Forms.Button m_btnRefreshUsers;
        private System.Windows.Forms.Button m_btnAddUser;
        private System.Windows.Forms.ListBox m_lbNTUsers;
        private System.Windows.Forms.Label m_lblNTUsers;
        private System.Windows.Forms.Button m_btnRemoveUser;
        private System.Windows.Forms.ListBox m_lbLogins;
        private System.Windows.Forms.Label m_lblDatabaseLogins;
        private System.Windows.Forms.ComboBox m_cbBackupFile;
        private System.Windows.Forms.Button m_btnHelp;
        private UserControllManageJobs m_controlBox;
        private System.Windows.Forms.Button m_btnArchive;
        private System.Windows.Forms.Label m_lblRemoteFilePath;
        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent takes positions, sizes, texts, visibility and enabled states from
        /// the FrmDBat resources rather than from literals.
        /// </summary>
        public FrmDBat()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(DBat.FrmDBat));
            this.m_userControlPercentComplete = new PercentComplete.UI.UserControlPercentComplete();
            this.m_btnRestore = new System.Windows.Forms.Button();
            this.m_btnBackup = new System.Windows.Forms.Button();
            this.m_lblRemoteFile = new System.Windows.Forms.Label();
            this.m_pnlMsSql = new System.Windows.Forms.Panel();
            this.m_lblSQLServers = new System.Windows.Forms.Label();
            this.m_cbSqlServers = new System.Windows.Forms.ComboBox();
            this.m_btnConnect = new System.Windows.Forms.Button();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_pnlServer = new System.Windows.Forms.Panel();
            this.m_lblServer = new System.Windows.Forms.Label();
            this.m_cbServer = new System.Windows.Forms.ComboBox();
            this.m_btnScan = new System.Windows.Forms.Button();
            this.m_gbJobs = new System.Windows.Forms.GroupBox();
            this.m_controlBox = new DBat.UserControllManageJobs();
            this.m_pnlBackupRestore = new System.Windows.Forms.Panel();
            this.m_cbBackupFile = new System.Windows.Forms.ComboBox();
            this.m_lblRemoteFilePath = new System.Windows.Forms.Label();
            this.m_gbUsers = new System.Windows.Forms.GroupBox();
            this.m_lbNTUsers = new System.Windows.Forms.ListBox();
            this.m_lbLogins = new System.Windows.Forms.ListBox();
            this.m_lblDatabaseLogins = new System.Windows.Forms.Label();
            this.m_btnRemoveUser = new System.Windows.Forms.Button();
            this.m_btnAddUser = new System.Windows.Forms.Button();
            this.m_lblNTUsers = new System.Windows.Forms.Label();
            this.m_btnRefreshUsers = new System.Windows.Forms.Button();
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.m_btnArchive = new System.Windows.Forms.Button();
            this.m_pnlMsSql.SuspendLayout();
            this.m_pnlServer.SuspendLayout();
            this.m_gbJobs.SuspendLayout();
            this.m_pnlBackupRestore.SuspendLayout();
            this.m_gbUsers.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_userControlPercentComplete
            // 
            this.m_userControlPercentComplete.AccessibleDescription = resources.GetString("m_userControlPercentComplete.AccessibleDescription");
            this.m_userControlPercentComplete.AccessibleName = resources.GetString("m_userControlPercentComplete.AccessibleName");
            this.m_userControlPercentComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_userControlPercentComplete.Anchor")));
            this.m_userControlPercentComplete.AutoScroll = ((bool)(resources.GetObject("m_userControlPercentComplete.AutoScroll")));
            this.m_userControlPercentComplete.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_userControlPercentComplete.AutoScrollMargin")));
            this.m_userControlPercentComplete.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_userControlPercentComplete.AutoScrollMinSize")));
            this.m_userControlPercentComplete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_userControlPercentComplete.BackgroundImage")));
            this.m_userControlPercentComplete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_userControlPercentComplete.Dock")));
            this.m_userControlPercentComplete.Enabled = ((bool)(resources.GetObject("m_userControlPercentComplete.Enabled")));
            this.m_userControlPercentComplete.Font = ((System.Drawing.Font)(resources.GetObject("m_userControlPercentComplete.Font")));
            this.m_userControlPercentComplete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_userControlPercentComplete.ImeMode")));
            this.m_userControlPercentComplete.Location = ((System.Drawing.Point)(resources.GetObject("m_userControlPercentComplete.Location")));
            this.m_userControlPercentComplete.Name = "m_userControlPercentComplete";
            this.m_userControlPercentComplete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_userControlPercentComplete.RightToLeft")));
            this.m_userControlPercentComplete.Size = ((System.Drawing.Size)(resources.GetObject("m_userControlPercentComplete.Size")));
            this.m_userControlPercentComplete.TabIndex = ((int)(resources.GetObject("m_userControlPercentComplete.TabIndex")));
            this.m_userControlPercentComplete.Visible = ((bool)(resources.GetObject("m_userControlPercentComplete.Visible")));
            // 
            // m_btnRestore
            // 
            this.m_btnRestore.AccessibleDescription = resources.GetString("m_btnRestore.AccessibleDescription");
            this.m_btnRestore.AccessibleName = resources.GetString("m_btnRestore.AccessibleName");
            this.m_btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnRestore.Anchor")));
            this.m_btnRestore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnRestore.BackgroundImage")));
            this.m_btnRestore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnRestore.Dock")));
            this.m_btnRestore.Enabled = ((bool)(resources.GetObject("m_btnRestore.Enabled")));
            this.m_btnRestore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnRestore.FlatStyle")));
            this.m_btnRestore.Font = ((System.Drawing.Font)(resources.GetObject("m_btnRestore.Font")));
            this.m_btnRestore.Image = ((System.Drawing.Image)(resources.GetObject("m_btnRestore.Image")));
            this.m_btnRestore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRestore.ImageAlign")));
            this.m_btnRestore.ImageIndex = ((int)(resources.GetObject("m_btnRestore.ImageIndex")));
            this.m_btnRestore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnRestore.ImeMode")));
            this.m_btnRestore.Location = ((System.Drawing.Point)(resources.GetObject("m_btnRestore.Location")));
            this.m_btnRestore.Name = "m_btnRestore";
            this.m_btnRestore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnRestore.RightToLeft")));
            this.m_btnRestore.Size = ((System.Drawing.Size)(resources.GetObject("m_btnRestore.Size")));
            this.m_btnRestore.TabIndex = ((int)(resources.GetObject("m_btnRestore.TabIndex")));
            this.m_btnRestore.Text = resources.GetString("m_btnRestore.Text");
            this.m_btnRestore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRestore.TextAlign")));
            this.m_btnRestore.Visible = ((bool)(resources.GetObject("m_btnRestore.Visible")));
            this.m_btnRestore.Click += new System.EventHandler(this.m_btnRestore_Click);
            // 
            // m_btnBackup
            // 
            this.m_btnBackup.AccessibleDescription = resources.GetString("m_btnBackup.AccessibleDescription");
            this.m_btnBackup.AccessibleName = resources.GetString("m_btnBackup.AccessibleName");
            this.m_btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnBackup.Anchor")));
            this.m_btnBackup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnBackup.BackgroundImage")));
            this.m_btnBackup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnBackup.Dock")));
            this.m_btnBackup.Enabled = ((bool)(resources.GetObject("m_btnBackup.Enabled")));
            this.m_btnBackup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnBackup.FlatStyle")));
            this.m_btnBackup.Font = ((System.Drawing.Font)(resources.GetObject("m_btnBackup.Font")));
            this.m_btnBackup.Image = ((System.Drawing.Image)(resources.GetObject("m_btnBackup.Image")));
            this.m_btnBackup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnBackup.ImageAlign")));
            this.m_btnBackup.ImageIndex = ((int)(resources.GetObject("m_btnBackup.ImageIndex")));
            this.m_btnBackup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnBackup.ImeMode")));
            this.m_btnBackup.Location = ((System.Drawing.Point)(resources.GetObject("m_btnBackup.Location")));
            this.m_btnBackup.Name = "m_btnBackup";
            this.m_btnBackup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnBackup.RightToLeft")));
            this.m_btnBackup.Size = ((System.Drawing.Size)(resources.GetObject("m_btnBackup.Size")));
            this.m_btnBackup.TabIndex = ((int)(resources.GetObject("m_btnBackup.TabIndex")));
            this.m_btnBackup.Text = resources.GetString("m_btnBackup.Text");
            this.m_btnBackup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnBackup.TextAlign")));
            this.m_btnBackup.Visible = ((bool)(resources.GetObject("m_btnBackup.Visible")));
            this.m_btnBackup.Click += new System.EventHandler(this.m_btnBackup_Click);
            // 
            // m_lblRemoteFile
            // 
            this.m_lblRemoteFile.AccessibleDescription = resources.GetString("m_lblRemoteFile.AccessibleDescription");
            this.m_lblRemoteFile.AccessibleName = resources.GetString("m_lblRemoteFile.AccessibleName");
            this.m_lblRemoteFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblRemoteFile.Anchor")));
            this.m_lblRemoteFile.AutoSize = ((bool)(resources.GetObject("m_lblRemoteFile.AutoSize")));
            this.m_lblRemoteFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblRemoteFile.Dock")));
            this.m_lblRemoteFile.Enabled = ((bool)(resources.GetObject("m_lblRemoteFile.Enabled")));
            this.m_lblRemoteFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblRemoteFile.Font = ((System.Drawing.Font)(resources.GetObject("m_lblRemoteFile.Font")));
            this.m_lblRemoteFile.Image = ((System.Drawing.Image)(resources.GetObject("m_lblRemoteFile.Image")));
            this.m_lblRemoteFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblRemoteFile.ImageAlign")));
            this.m_lblRemoteFile.ImageIndex = ((int)(resources.GetObject("m_lblRemoteFile.ImageIndex")));
            this.m_lblRemoteFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblRemoteFile.ImeMode")));
            this.m_lblRemoteFile.Location = ((System.Drawing.Point)(resources.GetObject("m_lblRemoteFile.Location")));
            this.m_lblRemoteFile.Name = "m_lblRemoteFile";
            this.m_lblRemoteFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblRemoteFile.RightToLeft")));
            this.m_lblRemoteFile.Size = ((System.Drawing.Size)(resources.GetObject("m_lblRemoteFile.Size")));
            this.m_lblRemoteFile.TabIndex = ((int)(resources.GetObject("m_lblRemoteFile.TabIndex")));
            this.m_lblRemoteFile.Text = resources.GetString("m_lblRemoteFile.Text");
            this.m_lblRemoteFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblRemoteFile.TextAlign")));
            this.m_lblRemoteFile.Visible = ((bool)(resources.GetObject("m_lblRemoteFile.Visible")));
            // 
            // m_pnlMsSql
            // 
            this.m_pnlMsSql.AccessibleDescription = resources.GetString("m_pnlMsSql.AccessibleDescription");
            this.m_pnlMsSql.AccessibleName = resources.GetString("m_pnlMsSql.AccessibleName");
            this.m_pnlMsSql.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlMsSql.Anchor")));
            this.m_pnlMsSql.AutoScroll = ((bool)(resources.GetObject("m_pnlMsSql.AutoScroll")));
            this.m_pnlMsSql.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlMsSql.AutoScrollMargin")));
            this.m_pnlMsSql.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlMsSql.AutoScrollMinSize")));
            this.m_pnlMsSql.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlMsSql.BackgroundImage")));
            this.m_pnlMsSql.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_lblSQLServers,
            this.m_cbSqlServers,
            this.m_btnConnect});
            this.m_pnlMsSql.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlMsSql.Dock")));
            this.m_pnlMsSql.Enabled = ((bool)(resources.GetObject("m_pnlMsSql.Enabled")));
            this.m_pnlMsSql.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlMsSql.Font")));
            this.m_pnlMsSql.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlMsSql.ImeMode")));
            this.m_pnlMsSql.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlMsSql.Location")));
            this.m_pnlMsSql.Name = "m_pnlMsSql";
            this.m_pnlMsSql.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlMsSql.RightToLeft")));
            this.m_pnlMsSql.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlMsSql.Size")));
            this.m_pnlMsSql.TabIndex = ((int)(resources.GetObject("m_pnlMsSql.TabIndex")));
            this.m_pnlMsSql.Text = resources.GetString("m_pnlMsSql.Text");
            this.m_pnlMsSql.Visible = ((bool)(resources.GetObject("m_pnlMsSql.Visible")));
            // 
            // m_lblSQLServers
            // 
            this.m_lblSQLServers.AccessibleDescription = resources.GetString("m_lblSQLServers.AccessibleDescription");
            this.m_lblSQLServers.AccessibleName = resources.GetString("m_lblSQLServers.AccessibleName");
            this.m_lblSQLServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblSQLServers.Anchor")));
            this.m_lblSQLServers.AutoSize = ((bool)(resources.GetObject("m_lblSQLServers.AutoSize")));
            this.m_lblSQLServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblSQLServers.Dock")));
            this.m_lblSQLServers.Enabled = ((bool)(resources.GetObject("m_lblSQLServers.Enabled")));
            this.m_lblSQLServers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblSQLServers.Font = ((System.Drawing.Font)(resources.GetObject("m_lblSQLServers.Font")));
            this.m_lblSQLServers.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSQLServers.Image")));
            this.m_lblSQLServers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblSQLServers.ImageAlign")));
            this.m_lblSQLServers.ImageIndex = ((int)(resources.GetObject("m_lblSQLServers.ImageIndex")));
            this.m_lblSQLServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblSQLServers.ImeMode")));
            this.m_lblSQLServers.Location = ((System.Drawing.Point)(resources.GetObject("m_lblSQLServers.Location")));
            this.m_lblSQLServers.Name = "m_lblSQLServers";
            this.m_lblSQLServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblSQLServers.RightToLeft")));
            this.m_lblSQLServers.Size = ((System.Drawing.Size)(resources.GetObject("m_lblSQLServers.Size")));
            this.m_lblSQLServers.TabIndex = ((int)(resources.GetObject("m_lblSQLServers.TabIndex")));
            this.m_lblSQLServers.Text = resources.GetString("m_lblSQLServers.Text");
            this.m_lblSQLServers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblSQLServers.TextAlign")));
            this.m_lblSQLServers.Visible = ((bool)(resources.GetObject("m_lblSQLServers.Visible")));
            // 
            // m_cbSqlServers
            // 
            this.m_cbSqlServers.AccessibleDescription = resources.GetString("m_cbSqlServers.AccessibleDescription");
            this.m_cbSqlServers.AccessibleName = resources.GetString("m_cbSqlServers.AccessibleName");
            this.m_cbSqlServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbSqlServers.Anchor")));
            this.m_cbSqlServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbSqlServers.BackgroundImage")));
            this.m_cbSqlServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbSqlServers.Dock")));
            this.m_cbSqlServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSqlServers.Enabled = ((bool)(resources.GetObject("m_cbSqlServers.Enabled")));
            this.m_cbSqlServers.Font = ((System.Drawing.Font)(resources.GetObject("m_cbSqlServers.Font")));
            this.m_cbSqlServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbSqlServers.ImeMode")));
            this.m_cbSqlServers.IntegralHeight = ((bool)(resources.GetObject("m_cbSqlServers.IntegralHeight")));
            this.m_cbSqlServers.ItemHeight = ((int)(resources.GetObject("m_cbSqlServers.ItemHeight")));
            this.m_cbSqlServers.Location = ((System.Drawing.Point)(resources.GetObject("m_cbSqlServers.Location")));
            this.m_cbSqlServers.MaxDropDownItems = ((int)(resources.GetObject("m_cbSqlServers.MaxDropDownItems")));
            this.m_cbSqlServers.MaxLength = ((int)(resources.GetObject("m_cbSqlServers.MaxLength")));
            this.m_cbSqlServers.Name = "m_cbSqlServers";
            this.m_cbSqlServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbSqlServers.RightToLeft")));
            this.m_cbSqlServers.Size = ((System.Drawing.Size)(resources.GetObject("m_cbSqlServers.Size")));
            this.m_cbSqlServers.TabIndex = ((int)(resources.GetObject("m_cbSqlServers.TabIndex")));
            this.m_cbSqlServers.Text = resources.GetString("m_cbSqlServers.Text");
            this.m_cbSqlServers.Visible = ((bool)(resources.GetObject("m_cbSqlServers.Visible")));
            // 
            // m_btnConnect
            // 
            this.m_btnConnect.AccessibleDescription = resources.GetString("m_btnConnect.AccessibleDescription");
            this.m_btnConnect.AccessibleName = resources.GetString("m_btnConnect.AccessibleName");
            this.m_btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnConnect.Anchor")));
            this.m_btnConnect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnConnect.BackgroundImage")));
            this.m_btnConnect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnConnect.Dock")));
            this.m_btnConnect.Enabled = ((bool)(resources.GetObject("m_btnConnect.Enabled")));
            this.m_btnConnect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnConnect.FlatStyle")));
            this.m_btnConnect.Font = ((System.Drawing.Font)(resources.GetObject("m_btnConnect.Font")));
            this.m_btnConnect.Image = ((System.Drawing.Image)(resources.GetObject("m_btnConnect.Image")));
            this.m_btnConnect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnConnect.ImageAlign")));
            this.m_btnConnect.ImageIndex = ((int)(resources.GetObject("m_btnConnect.ImageIndex")));
            this.m_btnConnect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnConnect.ImeMode")));
            this.m_btnConnect.Location = ((System.Drawing.Point)(resources.GetObject("m_btnConnect.Location")));
            this.m_btnConnect.Name = "m_btnConnect";
            this.m_btnConnect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnConnect.RightToLeft")));
            this.m_btnConnect.Size = ((System.Drawing.Size)(resources.GetObject("m_btnConnect.Size")));
            this.m_btnConnect.TabIndex = ((int)(resources.GetObject("m_btnConnect.TabIndex")));
            this.m_btnConnect.Text = resources.GetString("m_btnConnect.Text");
            this.m_btnConnect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnConnect.TextAlign")));
            this.m_btnConnect.Visible = ((bool)(resources.GetObject("m_btnConnect.Visible")));
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.AccessibleDescription = resources.GetString("m_btnClose.AccessibleDescription");
            this.m_btnClose.AccessibleName = resources.GetString("m_btnClose.AccessibleName");
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnClose.Anchor")));
            this.m_btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnClose.BackgroundImage")));
            this.m_btnClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnClose.Dock")));
            this.m_btnClose.Enabled = ((bool)(resources.GetObject("m_btnClose.Enabled")));
            this.m_btnClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnClose.FlatStyle")));
            this.m_btnClose.Font = ((System.Drawing.Font)(resources.GetObject("m_btnClose.Font")));
            this.m_btnClose.Image = ((System.Drawing.Image)(resources.GetObject("m_btnClose.Image")));
            this.m_btnClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnClose.ImageAlign")));
            this.m_btnClose.ImageIndex = ((int)(resources.GetObject("m_btnClose.ImageIndex")));
            this.m_btnClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnClose.ImeMode")));
            this.m_btnClose.Location = ((System.Drawing.Point)(resources.GetObject("m_btnClose.Location")));
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnClose.RightToLeft")));
            this.m_btnClose.Size = ((System.Drawing.Size)(resources.GetObject("m_btnClose.Size")));
            this.m_btnClose.TabIndex = ((int)(resources.GetObject("m_btnClose.TabIndex")));
            this.m_btnClose.Text = resources.GetString("m_btnClose.Text");
            this.m_btnClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnClose.TextAlign")));
            this.m_btnClose.Visible = ((bool)(resources.GetObject("m_btnClose.Visible")));
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_pnlServer
            // 
            this.m_pnlServer.AccessibleDescription = resources.GetString("m_pnlServer.AccessibleDescription");
            this.m_pnlServer.AccessibleName = resources.GetString("m_pnlServer.AccessibleName");
            this.m_pnlServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlServer.Anchor")));
            this.m_pnlServer.AutoScroll = ((bool)(resources.GetObject("m_pnlServer.AutoScroll")));
            this.m_pnlServer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlServer.AutoScrollMargin")));
            this.m_pnlServer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlServer.AutoScrollMinSize")));
            this.m_pnlServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlServer.BackgroundImage")));
            this.m_pnlServer.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_lblServer,
            this.m_cbServer,
            this.m_btnScan});
            this.m_pnlServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlServer.Dock")));
            this.m_pnlServer.Enabled = ((bool)(resources.GetObject("m_pnlServer.Enabled")));
            this.m_pnlServer.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlServer.Font")));
            this.m_pnlServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlServer.ImeMode")));
            this.m_pnlServer.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlServer.Location")));
            this.m_pnlServer.Name = "m_pnlServer";
            this.m_pnlServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlServer.RightToLeft")));
            this.m_pnlServer.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlServer.Size")));
            this.m_pnlServer.TabIndex = ((int)(resources.GetObject("m_pnlServer.TabIndex")));
            this.m_pnlServer.Text = resources.GetString("m_pnlServer.Text");
            this.m_pnlServer.Visible = ((bool)(resources.GetObject("m_pnlServer.Visible")));
            // 
            // m_lblServer
            // 
            this.m_lblServer.AccessibleDescription = resources.GetString("m_lblServer.AccessibleDescription");
            this.m_lblServer.AccessibleName = resources.GetString("m_lblServer.AccessibleName");
            this.m_lblServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblServer.Anchor")));
            this.m_lblServer.AutoSize = ((bool)(resources.GetObject("m_lblServer.AutoSize")));
            this.m_lblServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblServer.Dock")));
            this.m_lblServer.Enabled = ((bool)(resources.GetObject("m_lblServer.Enabled")));
            this.m_lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblServer.Font = ((System.Drawing.Font)(resources.GetObject("m_lblServer.Font")));
            this.m_lblServer.Image = ((System.Drawing.Image)(resources.GetObject("m_lblServer.Image")));
            this.m_lblServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblServer.ImageAlign")));
            this.m_lblServer.ImageIndex = ((int)(resources.GetObject("m_lblServer.ImageIndex")));
            this.m_lblServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblServer.ImeMode")));
            this.m_lblServer.Location = ((System.Drawing.Point)(resources.GetObject("m_lblServer.Location")));
            this.m_lblServer.Name = "m_lblServer";
            this.m_lblServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblServer.RightToLeft")));
            this.m_lblServer.Size = ((System.Drawing.Size)(resources.GetObject("m_lblServer.Size")));
            this.m_lblServer.TabIndex = ((int)(resources.GetObject("m_lblServer.TabIndex")));
            this.m_lblServer.Text = resources.GetString("m_lblServer.Text");
            this.m_lblServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblServer.TextAlign")));
            this.m_lblServer.Visible = ((bool)(resources.GetObject("m_lblServer.Visible")));
            // 
            // m_cbServer
            // 
            this.m_cbServer.AccessibleDescription = resources.GetString("m_cbServer.AccessibleDescription");
            this.m_cbServer.AccessibleName = resources.GetString("m_cbServer.AccessibleName");
            this.m_cbServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbServer.Anchor")));
            this.m_cbServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbServer.BackgroundImage")));
            this.m_cbServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbServer.Dock")));
            this.m_cbServer.Enabled = ((bool)(resources.GetObject("m_cbServer.Enabled")));
            this.m_cbServer.Font = ((System.Drawing.Font)(resources.GetObject("m_cbServer.Font")));
            this.m_cbServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbServer.ImeMode")));
            this.m_cbServer.IntegralHeight = ((bool)(resources.GetObject("m_cbServer.IntegralHeight")));
            this.m_cbServer.ItemHeight = ((int)(resources.GetObject("m_cbServer.ItemHeight")));
            this.m_cbServer.Location = ((System.Drawing.Point)(resources.GetObject("m_cbServer.Location")));
            this.m_cbServer.MaxDropDownItems = ((int)(resources.GetObject("m_cbServer.MaxDropDownItems")));
            this.m_cbServer.MaxLength = ((int)(resources.GetObject("m_cbServer.MaxLength")));
            this.m_cbServer.Name = "m_cbServer";
            this.m_cbServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbServer.RightToLeft")));
            this.m_cbServer.Size = ((System.Drawing.Size)(resources.GetObject("m_cbServer.Size")));
            this.m_cbServer.TabIndex = ((int)(resources.GetObject("m_cbServer.TabIndex")));
            this.m_cbServer.Text = resources.GetString("m_cbServer.Text");
            this.m_cbServer.Visible = ((bool)(resources.GetObject("m_cbServer.Visible")));
            // 
            // m_btnScan
            // 
            this.m_btnScan.AccessibleDescription = resources.GetString("m_btnScan.AccessibleDescription");
            this.m_btnScan.AccessibleName = resources.GetString("m_btnScan.AccessibleName");
            this.m_btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnScan.Anchor")));
            this.m_btnScan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnScan.BackgroundImage")));
            this.m_btnScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnScan.Dock")));
            this.m_btnScan.Enabled = ((bool)(resources.GetObject("m_btnScan.Enabled")));
            this.m_btnScan.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnScan.FlatStyle")));
            this.m_btnScan.Font = ((System.Drawing.Font)(resources.GetObject("m_btnScan.Font")));
            this.m_btnScan.Image = ((System.Drawing.Image)(resources.GetObject("m_btnScan.Image")));
            this.m_btnScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnScan.ImageAlign")));
            this.m_btnScan.ImageIndex = ((int)(resources.GetObject("m_btnScan.ImageIndex")));
            this.m_btnScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnScan.ImeMode")));
            this.m_btnScan.Location = ((System.Drawing.Point)(resources.GetObject("m_btnScan.Location")));
            this.m_btnScan.Name = "m_btnScan";
            this.m_btnScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnScan.RightToLeft")));
            this.m_btnScan.Size = ((System.Drawing.Size)(resources.GetObject("m_btnScan.Size")));
            this.m_btnScan.TabIndex = ((int)(resources.GetObject("m_btnScan.TabIndex")));
            this.m_btnScan.Text = resources.GetString("m_btnScan.Text");
            this.m_btnScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnScan.TextAlign")));
            this.m_btnScan.Visible = ((bool)(resources.GetObject("m_btnScan.Visible")));
            this.m_btnScan.Click += new System.EventHandler(this.m_btnScan_Click);
            // 
            // m_gbJobs
            // 
            this.m_gbJobs.AccessibleDescription = resources.GetString("m_gbJobs.AccessibleDescription");
            this.m_gbJobs.AccessibleName = resources.GetString("m_gbJobs.AccessibleName");
            this.m_gbJobs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_gbJobs.Anchor")));
            this.m_gbJobs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_gbJobs.BackgroundImage")));
            this.m_gbJobs.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_controlBox});
            this.m_gbJobs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_gbJobs.Dock")));
            this.m_gbJobs.Enabled = ((bool)(resources.GetObject("m_gbJobs.Enabled")));
            this.m_gbJobs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbJobs.Font = ((System.Drawing.Font)(resources.GetObject("m_gbJobs.Font")));
            this.m_gbJobs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_gbJobs.ImeMode")));
            this.m_gbJobs.Location = ((System.Drawing.Point)(resources.GetObject("m_gbJobs.Location")));
            this.m_gbJobs.Name = "m_gbJobs";
            this.m_gbJobs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_gbJobs.RightToLeft")));
            this.m_gbJobs.Size = ((System.Drawing.Size)(resources.GetObject("m_gbJobs.Size")));
            this.m_gbJobs.TabIndex = ((int)(resources.GetObject("m_gbJobs.TabIndex")));
            this.m_gbJobs.TabStop = false;
            this.m_gbJobs.Text = resources.GetString("m_gbJobs.Text");
            this.m_gbJobs.Visible = ((bool)(resources.GetObject("m_gbJobs.Visible")));
            // 
            // m_controlBox
            // 
            this.m_controlBox.AccessibleDescription = resources.GetString("m_controlBox.AccessibleDescription");
            this.m_controlBox.AccessibleName = resources.GetString("m_controlBox.AccessibleName");
            this.m_controlBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_controlBox.Anchor")));
            this.m_controlBox.AutoScroll = ((bool)(resources.GetObject("m_controlBox.AutoScroll")));
            this.m_controlBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_controlBox.AutoScrollMargin")));
            this.m_controlBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_controlBox.AutoScrollMinSize")));
            this.m_controlBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_controlBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_controlBox.BackgroundImage")));
            this.m_controlBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_controlBox.Dock")));
            this.m_controlBox.Enabled = ((bool)(resources.GetObject("m_controlBox.Enabled")));
            this.m_controlBox.Font = ((System.Drawing.Font)(resources.GetObject("m_controlBox.Font")));
            this.m_controlBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_controlBox.ImeMode")));
            this.m_controlBox.JobsDeleteEnabled = false;
            this.m_controlBox.JobsExportEnabled = true;
            this.m_controlBox.Location = ((System.Drawing.Point)(resources.GetObject("m_controlBox.Location")));
            this.m_controlBox.Name = "m_controlBox";
            this.m_controlBox.ProjectDeleteEnabled = false;
            this.m_controlBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_controlBox.RightToLeft")));
            this.m_controlBox.Size = ((System.Drawing.Size)(resources.GetObject("m_controlBox.Size")));
            this.m_controlBox.TabIndex = ((int)(resources.GetObject("m_controlBox.TabIndex")));
            this.m_controlBox.Visible = ((bool)(resources.GetObject("m_controlBox.Visible")));
            this.m_controlBox.DisableForm += new System.EventHandler(this.m_controlBox_DisableForm);
            this.m_controlBox.EnableForm += new System.EventHandler(this.m_controlBox_EnableForm);
            // 
            // m_pnlBackupRestore
            // 
            this.m_pnlBackupRestore.AccessibleDescription = resources.GetString("m_pnlBackupRestore.AccessibleDescription");
            this.m_pnlBackupRestore.AccessibleName = resources.GetString("m_pnlBackupRestore.AccessibleName");
            this.m_pnlBackupRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlBackupRestore.Anchor")));
            this.m_pnlBackupRestore.AutoScroll = ((bool)(resources.GetObject("m_pnlBackupRestore.AutoScroll")));
            this.m_pnlBackupRestore.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlBackupRestore.AutoScrollMargin")));
            this.m_pnlBackupRestore.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlBackupRestore.AutoScrollMinSize")));
            this.m_pnlBackupRestore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlBackupRestore.BackgroundImage")));
            this.m_pnlBackupRestore.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_lblRemoteFilePath,
            this.m_cbBackupFile,
            this.m_btnRestore,
            this.m_btnBackup,
            this.m_lblRemoteFile});
            this.m_pnlBackupRestore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlBackupRestore.Dock")));
            this.m_pnlBackupRestore.Enabled = ((bool)(resources.GetObject("m_pnlBackupRestore.Enabled")));
            this.m_pnlBackupRestore.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlBackupRestore.Font")));
            this.m_pnlBackupRestore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlBackupRestore.ImeMode")));
            this.m_pnlBackupRestore.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlBackupRestore.Location")));
            this.m_pnlBackupRestore.Name = "m_pnlBackupRestore";
            this.m_pnlBackupRestore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlBackupRestore.RightToLeft")));
            this.m_pnlBackupRestore.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlBackupRestore.Size")));
            this.m_pnlBackupRestore.TabIndex = ((int)(resources.GetObject("m_pnlBackupRestore.TabIndex")));
            this.m_pnlBackupRestore.Text = resources.GetString("m_pnlBackupRestore.Text");
            this.m_pnlBackupRestore.Visible = ((bool)(resources.GetObject("m_pnlBackupRestore.Visible")));
            // 
            // m_cbBackupFile
            // 
            this.m_cbBackupFile.AccessibleDescription = resources.GetString("m_cbBackupFile.AccessibleDescription");
            this.m_cbBackupFile.AccessibleName = resources.GetString("m_cbBackupFile.AccessibleName");
            this.m_cbBackupFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cbBackupFile.Anchor")));
            this.m_cbBackupFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cbBackupFile.BackgroundImage")));
            this.m_cbBackupFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cbBackupFile.Dock")));
            this.m_cbBackupFile.Enabled = ((bool)(resources.GetObject("m_cbBackupFile.Enabled")));
            this.m_cbBackupFile.Font = ((System.Drawing.Font)(resources.GetObject("m_cbBackupFile.Font")));
            this.m_cbBackupFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cbBackupFile.ImeMode")));
            this.m_cbBackupFile.IntegralHeight = ((bool)(resources.GetObject("m_cbBackupFile.IntegralHeight")));
            this.m_cbBackupFile.ItemHeight = ((int)(resources.GetObject("m_cbBackupFile.ItemHeight")));
            this.m_cbBackupFile.Location = ((System.Drawing.Point)(resources.GetObject("m_cbBackupFile.Location")));
            this.m_cbBackupFile.MaxDropDownItems = ((int)(resources.GetObject("m_cbBackupFile.MaxDropDownItems")));
            this.m_cbBackupFile.MaxLength = ((int)(resources.GetObject("m_cbBackupFile.MaxLength")));
            this.m_cbBackupFile.Name = "m_cbBackupFile";
            this.m_cbBackupFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cbBackupFile.RightToLeft")));
            this.m_cbBackupFile.Size = ((System.Drawing.Size)(resources.GetObject("m_cbBackupFile.Size")));
            this.m_cbBackupFile.TabIndex = ((int)(resources.GetObject("m_cbBackupFile.TabIndex")));
            this.m_cbBackupFile.Text = resources.GetString("m_cbBackupFile.Text");
            this.m_cbBackupFile.Visible = ((bool)(resources.GetObject("m_cbBackupFile.Visible")));
            // 
            // m_lblRemoteFilePath
            // 
            this.m_lblRemoteFilePath.AccessibleDescription = resources.GetString("m_lblRemoteFilePath.AccessibleDescription");
            this.m_lblRemoteFilePath.AccessibleName = resources.GetString("m_lblRemoteFilePath.AccessibleName");
            this.m_lblRemoteFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblRemoteFilePath.Anchor")));
            this.m_lblRemoteFilePath.AutoSize = ((bool)(resources.GetObject("m_lblRemoteFilePath.AutoSize")));
            this.m_lblRemoteFilePath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblRemoteFilePath.Dock")));
            this.m_lblRemoteFilePath.Enabled = ((bool)(resources.GetObject("m_lblRemoteFilePath.Enabled")));
            this.m_lblRemoteFilePath.Font = ((System.Drawing.Font)(resources.GetObject("m_lblRemoteFilePath.Font")));
            this.m_lblRemoteFilePath.Image = ((System.Drawing.Image)(resources.GetObject("m_lblRemoteFilePath.Image")));
            this.m_lblRemoteFilePath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblRemoteFilePath.ImageAlign")));
            this.m_lblRemoteFilePath.ImageIndex = ((int)(resources.GetObject("m_lblRemoteFilePath.ImageIndex")));
            this.m_lblRemoteFilePath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblRemoteFilePath.ImeMode")));
            this.m_lblRemoteFilePath.Location = ((System.Drawing.Point)(resources.GetObject("m_lblRemoteFilePath.Location")));
            this.m_lblRemoteFilePath.Name = "m_lblRemoteFilePath";
            this.m_lblRemoteFilePath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblRemoteFilePath.RightToLeft")));
            this.m_lblRemoteFilePath.Size = ((System.Drawing.Size)(resources.GetObject("m_lblRemoteFilePath.Size")));
            this.m_lblRemoteFilePath.TabIndex = ((int)(resources.GetObject("m_lblRemoteFilePath.TabIndex")));
            this.m_lblRemoteFilePath.Text = resources.GetString("m_lblRemoteFilePath.Text");
            this.m_lblRemoteFilePath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblRemoteFilePath.TextAlign")));
            this.m_lblRemoteFilePath.Visible = ((bool)(resources.GetObject("m_lblRemoteFilePath.Visible")));
            // 
            // m_gbUsers
            // 
            this.m_gbUsers.AccessibleDescription = resources.GetString("m_gbUsers.AccessibleDescription");
            this.m_gbUsers.AccessibleName = resources.GetString("m_gbUsers.AccessibleName");
            this.m_gbUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_gbUsers.Anchor")));
            this.m_gbUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_gbUsers.BackgroundImage")));
            this.m_gbUsers.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_lbNTUsers,
            this.m_lbLogins,
            this.m_lblDatabaseLogins,
            this.m_btnRemoveUser,
            this.m_btnAddUser,
            this.m_lblNTUsers,
            this.m_btnRefreshUsers});
            this.m_gbUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_gbUsers.Dock")));
            this.m_gbUsers.Enabled = ((bool)(resources.GetObject("m_gbUsers.Enabled")));
            this.m_gbUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbUsers.Font = ((System.Drawing.Font)(resources.GetObject("m_gbUsers.Font")));
            this.m_gbUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_gbUsers.ImeMode")));
            this.m_gbUsers.Location = ((System.Drawing.Point)(resources.GetObject("m_gbUsers.Location")));
            this.m_gbUsers.Name = "m_gbUsers";
            this.m_gbUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_gbUsers.RightToLeft")));
            this.m_gbUsers.Size = ((System.Drawing.Size)(resources.GetObject("m_gbUsers.Size")));
            this.m_gbUsers.TabIndex = ((int)(resources.GetObject("m_gbUsers.TabIndex")));
            this.m_gbUsers.TabStop = false;
            this.m_gbUsers.Text = resources.GetString("m_gbUsers.Text");
            this.m_gbUsers.Visible = ((bool)(resources.GetObject("m_gbUsers.Visible")));
            // 
            // m_lbNTUsers
            // 
            this.m_lbNTUsers.AccessibleDescription = resources.GetString("m_lbNTUsers.AccessibleDescription");
            this.m_lbNTUsers.AccessibleName = resources.GetString("m_lbNTUsers.AccessibleName");
            this.m_lbNTUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbNTUsers.Anchor")));
            this.m_lbNTUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lbNTUsers.BackgroundImage")));
            this.m_lbNTUsers.ColumnWidth = ((int)(resources.GetObject("m_lbNTUsers.ColumnWidth")));
            this.m_lbNTUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lbNTUsers.Dock")));
            this.m_lbNTUsers.Enabled = ((bool)(resources.GetObject("m_lbNTUsers.Enabled")));
            this.m_lbNTUsers.Font = ((System.Drawing.Font)(resources.GetObject("m_lbNTUsers.Font")));
            this.m_lbNTUsers.HorizontalExtent = ((int)(resources.GetObject("m_lbNTUsers.HorizontalExtent")));
            this.m_lbNTUsers.HorizontalScrollbar = ((bool)(resources.GetObject("m_lbNTUsers.HorizontalScrollbar")));
            this.m_lbNTUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lbNTUsers.ImeMode")));
            this.m_lbNTUsers.IntegralHeight = ((bool)(resources.GetObject("m_lbNTUsers.IntegralHeight")));
            this.m_lbNTUsers.ItemHeight = ((int)(resources.GetObject("m_lbNTUsers.ItemHeight")));
            this.m_lbNTUsers.Location = ((System.Drawing.Point)(resources.GetObject("m_lbNTUsers.Location")));
            this.m_lbNTUsers.Name = "m_lbNTUsers";
            this.m_lbNTUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lbNTUsers.RightToLeft")));
            this.m_lbNTUsers.ScrollAlwaysVisible = ((bool)(resources.GetObject("m_lbNTUsers.ScrollAlwaysVisible")));
            this.m_lbNTUsers.Size = ((System.Drawing.Size)(resources.GetObject("m_lbNTUsers.Size")));
            this.m_lbNTUsers.TabIndex = ((int)(resources.GetObject("m_lbNTUsers.TabIndex")));
            this.m_lbNTUsers.Visible = ((bool)(resources.GetObject("m_lbNTUsers.Visible")));
            // 
            // m_lbLogins
            // 
            this.m_lbLogins.AccessibleDescription = resources.GetString("m_lbLogins.AccessibleDescription");
            this.m_lbLogins.AccessibleName = resources.GetString("m_lbLogins.AccessibleName");
            this.m_lbLogins.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lbLogins.Anchor")));
            this.m_lbLogins.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lbLogins.BackgroundImage")));
            this.m_lbLogins.ColumnWidth = ((int)(resources.GetObject("m_lbLogins.ColumnWidth")));
            this.m_lbLogins.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lbLogins.Dock")));
            this.m_lbLogins.Enabled = ((bool)(resources.GetObject("m_lbLogins.Enabled")));
            this.m_lbLogins.Font = ((System.Drawing.Font)(resources.GetObject("m_lbLogins.Font")));
            this.m_lbLogins.HorizontalExtent = ((int)(resources.GetObject("m_lbLogins.HorizontalExtent")));
            this.m_lbLogins.HorizontalScrollbar = ((bool)(resources.GetObject("m_lbLogins.HorizontalScrollbar")));
            this.m_lbLogins.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lbLogins.ImeMode")));
            this.m_lbLogins.IntegralHeight = ((bool)(resources.GetObject("m_lbLogins.IntegralHeight")));
            this.m_lbLogins.ItemHeight = ((int)(resources.GetObject("m_lbLogins.ItemHeight")));
            this.m_lbLogins.Location = ((System.Drawing.Point)(resources.GetObject("m_lbLogins.Location")));
            this.m_lbLogins.Name = "m_lbLogins";
            this.m_lbLogins.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lbLogins.RightToLeft")));
            this.m_lbLogins.ScrollAlwaysVisible = ((bool)(resources.GetObject("m_lbLogins.ScrollAlwaysVisible")));
            this.m_lbLogins.Size = ((System.Drawing.Size)(resources.GetObject("m_lbLogins.Size")));
            this.m_lbLogins.TabIndex = ((int)(resources.GetObject("m_lbLogins.TabIndex")));
            this.m_lbLogins.Visible = ((bool)(resources.GetObject("m_lbLogins.Visible")));
            // 
            // m_lblDatabaseLogins
            // 
            this.m_lblDatabaseLogins.AccessibleDescription = resources.GetString("m_lblDatabaseLogins.AccessibleDescription");
            this.m_lblDatabaseLogins.AccessibleName = resources.GetString("m_lblDatabaseLogins.AccessibleName");
            this.m_lblDatabaseLogins.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblDatabaseLogins.Anchor")));
            this.m_lblDatabaseLogins.AutoSize = ((bool)(resources.GetObject("m_lblDatabaseLogins.AutoSize")));
            this.m_lblDatabaseLogins.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblDatabaseLogins.Dock")));
            this.m_lblDatabaseLogins.Enabled = ((bool)(resources.GetObject("m_lblDatabaseLogins.Enabled")));
            this.m_lblDatabaseLogins.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblDatabaseLogins.Font = ((System.Drawing.Font)(resources.GetObject("m_lblDatabaseLogins.Font")));
            this.m_lblDatabaseLogins.Image = ((System.Drawing.Image)(resources.GetObject("m_lblDatabaseLogins.Image")));
            this.m_lblDatabaseLogins.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDatabaseLogins.ImageAlign")));
            this.m_lblDatabaseLogins.ImageIndex = ((int)(resources.GetObject("m_lblDatabaseLogins.ImageIndex")));
            this.m_lblDatabaseLogins.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblDatabaseLogins.ImeMode")));
            this.m_lblDatabaseLogins.Location = ((System.Drawing.Point)(resources.GetObject("m_lblDatabaseLogins.Location")));
            this.m_lblDatabaseLogins.Name = "m_lblDatabaseLogins";
            this.m_lblDatabaseLogins.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblDatabaseLogins.RightToLeft")));
            this.m_lblDatabaseLogins.Size = ((System.Drawing.Size)(resources.GetObject("m_lblDatabaseLogins.Size")));
            this.m_lblDatabaseLogins.TabIndex = ((int)(resources.GetObject("m_lblDatabaseLogins.TabIndex")));
            this.m_lblDatabaseLogins.Text = resources.GetString("m_lblDatabaseLogins.Text");
            this.m_lblDatabaseLogins.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblDatabaseLogins.TextAlign")));
            this.m_lblDatabaseLogins.Visible = ((bool)(resources.GetObject("m_lblDatabaseLogins.Visible")));
            // 
            // m_btnRemoveUser
            // 
            this.m_btnRemoveUser.AccessibleDescription = resources.GetString("m_btnRemoveUser.AccessibleDescription");
            this.m_btnRemoveUser.AccessibleName = resources.GetString("m_btnRemoveUser.AccessibleName");
            this.m_btnRemoveUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnRemoveUser.Anchor")));
            this.m_btnRemoveUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnRemoveUser.BackgroundImage")));
            this.m_btnRemoveUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnRemoveUser.Dock")));
            this.m_btnRemoveUser.Enabled = ((bool)(resources.GetObject("m_btnRemoveUser.Enabled")));
            this.m_btnRemoveUser.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnRemoveUser.FlatStyle")));
            this.m_btnRemoveUser.Font = ((System.Drawing.Font)(resources.GetObject("m_btnRemoveUser.Font")));
            this.m_btnRemoveUser.Image = ((System.Drawing.Image)(resources.GetObject("m_btnRemoveUser.Image")));
            this.m_btnRemoveUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRemoveUser.ImageAlign")));
            this.m_btnRemoveUser.ImageIndex = ((int)(resources.GetObject("m_btnRemoveUser.ImageIndex")));
            this.m_btnRemoveUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnRemoveUser.ImeMode")));
            this.m_btnRemoveUser.Location = ((System.Drawing.Point)(resources.GetObject("m_btnRemoveUser.Location")));
            this.m_btnRemoveUser.Name = "m_btnRemoveUser";
            this.m_btnRemoveUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnRemoveUser.RightToLeft")));
            this.m_btnRemoveUser.Size = ((System.Drawing.Size)(resources.GetObject("m_btnRemoveUser.Size")));
            this.m_btnRemoveUser.TabIndex = ((int)(resources.GetObject("m_btnRemoveUser.TabIndex")));
            this.m_btnRemoveUser.Text = resources.GetString("m_btnRemoveUser.Text");
            this.m_btnRemoveUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRemoveUser.TextAlign")));
            this.m_btnRemoveUser.Visible = ((bool)(resources.GetObject("m_btnRemoveUser.Visible")));
            this.m_btnRemoveUser.Click += new System.EventHandler(this.m_btnRemoveUser_Click);
            // 
            // m_btnAddUser
            // 
            this.m_btnAddUser.AccessibleDescription = resources.GetString("m_btnAddUser.AccessibleDescription");
            this.m_btnAddUser.AccessibleName = resources.GetString("m_btnAddUser.AccessibleName");
            this.m_btnAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnAddUser.Anchor")));
            this.m_btnAddUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnAddUser.BackgroundImage")));
            this.m_btnAddUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnAddUser.Dock")));
            this.m_btnAddUser.Enabled = ((bool)(resources.GetObject("m_btnAddUser.Enabled")));
            this.m_btnAddUser.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnAddUser.FlatStyle")));
            this.m_btnAddUser.Font = ((System.Drawing.Font)(resources.GetObject("m_btnAddUser.Font")));
            this.m_btnAddUser.Image = ((System.Drawing.Image)(resources.GetObject("m_btnAddUser.Image")));
            this.m_btnAddUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnAddUser.ImageAlign")));
            this.m_btnAddUser.ImageIndex = ((int)(resources.GetObject("m_btnAddUser.ImageIndex")));
            this.m_btnAddUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnAddUser.ImeMode")));
            this.m_btnAddUser.Location = ((System.Drawing.Point)(resources.GetObject("m_btnAddUser.Location")));
            this.m_btnAddUser.Name = "m_btnAddUser";
            this.m_btnAddUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnAddUser.RightToLeft")));
            this.m_btnAddUser.Size = ((System.Drawing.Size)(resources.GetObject("m_btnAddUser.Size")));
            this.m_btnAddUser.TabIndex = ((int)(resources.GetObject("m_btnAddUser.TabIndex")));
            this.m_btnAddUser.Text = resources.GetString("m_btnAddUser.Text");
            this.m_btnAddUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnAddUser.TextAlign")));
            this.m_btnAddUser.Visible = ((bool)(resources.GetObject("m_btnAddUser.Visible")));
            this.m_btnAddUser.Click += new System.EventHandler(this.m_btnAddUser_Click);
            // 
            // m_lblNTUsers
            // 
            this.m_lblNTUsers.AccessibleDescription = resources.GetString("m_lblNTUsers.AccessibleDescription");
            this.m_lblNTUsers.AccessibleName = resources.GetString("m_lblNTUsers.AccessibleName");
            this.m_lblNTUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblNTUsers.Anchor")));
            this.m_lblNTUsers.AutoSize = ((bool)(resources.GetObject("m_lblNTUsers.AutoSize")));
            this.m_lblNTUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblNTUsers.Dock")));
            this.m_lblNTUsers.Enabled = ((bool)(resources.GetObject("m_lblNTUsers.Enabled")));
            this.m_lblNTUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblNTUsers.Font = ((System.Drawing.Font)(resources.GetObject("m_lblNTUsers.Font")));
            this.m_lblNTUsers.Image = ((System.Drawing.Image)(resources.GetObject("m_lblNTUsers.Image")));
            this.m_lblNTUsers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNTUsers.ImageAlign")));
            this.m_lblNTUsers.ImageIndex = ((int)(resources.GetObject("m_lblNTUsers.ImageIndex")));
            this.m_lblNTUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblNTUsers.ImeMode")));
            this.m_lblNTUsers.Location = ((System.Drawing.Point)(resources.GetObject("m_lblNTUsers.Location")));
            this.m_lblNTUsers.Name = "m_lblNTUsers";
            this.m_lblNTUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblNTUsers.RightToLeft")));
            this.m_lblNTUsers.Size = ((System.Drawing.Size)(resources.GetObject("m_lblNTUsers.Size")));
            this.m_lblNTUsers.TabIndex = ((int)(resources.GetObject("m_lblNTUsers.TabIndex")));
            this.m_lblNTUsers.Text = resources.GetString("m_lblNTUsers.Text");
            this.m_lblNTUsers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblNTUsers.TextAlign")));
            this.m_lblNTUsers.Visible = ((bool)(resources.GetObject("m_lblNTUsers.Visible")));
            // 
            // m_btnRefreshUsers
            // 
            this.m_btnRefreshUsers.AccessibleDescription = resources.GetString("m_btnRefreshUsers.AccessibleDescription");
            this.m_btnRefreshUsers.AccessibleName = resources.GetString("m_btnRefreshUsers.AccessibleName");
            this.m_btnRefreshUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnRefreshUsers.Anchor")));
            this.m_btnRefreshUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnRefreshUsers.BackgroundImage")));
            this.m_btnRefreshUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnRefreshUsers.Dock")));
            this.m_btnRefreshUsers.Enabled = ((bool)(resources.GetObject("m_btnRefreshUsers.Enabled")));
            this.m_btnRefreshUsers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnRefreshUsers.FlatStyle")));
            this.m_btnRefreshUsers.Font = ((System.Drawing.Font)(resources.GetObject("m_btnRefreshUsers.Font")));
            this.m_btnRefreshUsers.Image = ((System.Drawing.Image)(resources.GetObject("m_btnRefreshUsers.Image")));
            this.m_btnRefreshUsers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRefreshUsers.ImageAlign")));
            this.m_btnRefreshUsers.ImageIndex = ((int)(resources.GetObject("m_btnRefreshUsers.ImageIndex")));
            this.m_btnRefreshUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnRefreshUsers.ImeMode")));
            this.m_btnRefreshUsers.Location = ((System.Drawing.Point)(resources.GetObject("m_btnRefreshUsers.Location")));
            this.m_btnRefreshUsers.Name = "m_btnRefreshUsers";
            this.m_btnRefreshUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnRefreshUsers.RightToLeft")));
            this.m_btnRefreshUsers.Size = ((System.Drawing.Size)(resources.GetObject("m_btnRefreshUsers.Size")));
            this.m_btnRefreshUsers.TabIndex = ((int)(resources.GetObject("m_btnRefreshUsers.TabIndex")));
            this.m_btnRefreshUsers.Text = resources.GetString("m_btnRefreshUsers.Text");
            this.m_btnRefreshUsers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnRefreshUsers.TextAlign")));
            this.m_btnRefreshUsers.Visible = ((bool)(resources.GetObject("m_btnRefreshUsers.Visible")));
            this.m_btnRefreshUsers.Click += new System.EventHandler(this.m_btnRefreshUsers_Click);
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.AccessibleDescription = resources.GetString("m_btnHelp.AccessibleDescription");
            this.m_btnHelp.AccessibleName = resources.GetString("m_btnHelp.AccessibleName");
            this.m_btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnHelp.Anchor")));
            this.m_btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnHelp.BackgroundImage")));
            this.m_btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnHelp.Dock")));
            this.m_btnHelp.Enabled = ((bool)(resources.GetObject("m_btnHelp.Enabled")));
            this.m_btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnHelp.FlatStyle")));
            this.m_btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_btnHelp.Font")));
            this.m_btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnHelp.Image")));
            this.m_btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnHelp.ImageAlign")));
            this.m_btnHelp.ImageIndex = ((int)(resources.GetObject("m_btnHelp.ImageIndex")));
            this.m_btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnHelp.ImeMode")));
            this.m_btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_btnHelp.Location")));
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnHelp.RightToLeft")));
            this.m_btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_btnHelp.Size")));
            this.m_btnHelp.TabIndex = ((int)(resources.GetObject("m_btnHelp.TabIndex")));
            this.m_btnHelp.Text = resources.GetString("m_btnHelp.Text");
            this.m_btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnHelp.TextAlign")));
            this.m_btnHelp.Visible = ((bool)(resources.GetObject("m_btnHelp.Visible")));
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_btnArchive
            // 
            this.m_btnArchive.AccessibleDescription = resources.GetString("m_btnArchive.AccessibleDescription");
            this.m_btnArchive.AccessibleName = resources.GetString("m_btnArchive.AccessibleName");
            this.m_btnArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnArchive.Anchor")));
            this.m_btnArchive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnArchive.BackgroundImage")));
            this.m_btnArchive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnArchive.Dock")));
            this.m_btnArchive.Enabled = ((bool)(resources.GetObject("m_btnArchive.Enabled")));
            this.m_btnArchive.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_btnArchive.FlatStyle")));
            this.m_btnArchive.Font = ((System.Drawing.Font)(resources.GetObject("m_btnArchive.Font")));
            this.m_btnArchive.Image = ((System.Drawing.Image)(resources.GetObject("m_btnArchive.Image")));
            this.m_btnArchive.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnArchive.ImageAlign")));
            this.m_btnArchive.ImageIndex = ((int)(resources.GetObject("m_btnArchive.ImageIndex")));
            this.m_btnArchive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnArchive.ImeMode")));
            this.m_btnArchive.Location = ((System.Drawing.Point)(resources.GetObject("m_btnArchive.Location")));
            this.m_btnArchive.Name = "m_btnArchive";
            this.m_btnArchive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnArchive.RightToLeft")));
            this.m_btnArchive.Size = ((System.Drawing.Size)(resources.GetObject("m_btnArchive.Size")));
            this.m_btnArchive.TabIndex = ((int)(resources.GetObject("m_btnArchive.TabIndex")));
            this.m_btnArchive.Text = resources.GetString("m_btnArchive.Text");
            this.m_btnArchive.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_btnArchive.TextAlign")));
            this.m_btnArchive.Visible = ((bool)(resources.GetObject("m_btnArchive.Visible")));
            this.m_btnArchive.Click += new System.EventHandler(this.m_btnArchive_Click);
            // 
            // FrmDBat
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScale = false;
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.m_gbUsers,
            this.m_btnHelp,
            this.m_pnlBackupRestore,
            this.m_gbJobs,
            this.m_pnlServer,
            this.m_btnClose,
            this.m_pnlMsSql,
            this.m_userControlPercentComplete,
            this.m_btnArchive});
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FrmDBat";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_pnlMsSql.ResumeLayout(false);
            this.m_pnlServer.ResumeLayout(false);
            this.m_gbJobs.ResumeLayout(false);
            this.m_pnlBackupRestore.ResumeLayout(false);
            this.m_gbUsers.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// ControlBox is false, so the title bar offers no close box and this button is the form's
        /// own way to close. Subscribers to eCloseApplication run first, while the form is still
        /// alive, and the form is disposed afterwards.
        /// </summary>
        private void m_btnClose_Click(object sender, System.EventArgs e)
        {
            if (eCloseApplication != null)
                eCloseApplication();

            this.Dispose();
        }

        private void m_btnScan_Click(object sender, System.EventArgs e)
        {
            if (eScan != null)
                eScan(m_cbServer.Text);
        }

        private void m_btnConnect_Click(object sender, System.EventArgs e)
        {
            if (eConnect != null)
                eConnect(m_cbServer.Text, (AlraLio.Utility.DB.SqlServerService)m_cbSqlServers.SelectedItem);
        }

        private void m_btnArchive_Click(object sender, System.EventArgs e)
        {
            FireArchive();
        }

        /// <summary>
        /// Protected rather than private, so a derived form can raise eArchive without a button
        /// click.
        /// </summary>
        protected void FireArchive()
        {
            if (eArchive != null)
                eArchive();
        }

        public virtual void SetSelectedBackupFileName(String strBackupFileName)
        {
            m_cbBackupFile.SelectedItem = strBackupFileName;
        }

        public virtual void SetRemoteFilePath(String strRemoteFilePath)
        {
            m_lblRemoteFilePath.Text = strRemoteFilePath;
        }
        
        /// <summary>
        /// Returns the jobs user control, the same instance whose DisableForm and EnableForm events
        /// are wired to this form.
        /// </summary>
        public UserControllManageJobs GetControlListBox()
		{
			return m_controlBox;
		}

        /// <summary>
        /// The getter reads the base value directly, while the setter hands the change to
        /// ExecuteOnCreateThread. This lets DisableForm and EnableForm switch the wait cursor from
        /// wherever they are called.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    SetCursor(value);
                });
            }

        }

        /// <summary>
        /// The delegate in the Cursor setter calls this helper because assigning Cursor there would
        /// re-enter the overridden setter and loop.
        /// </summary>
        void SetCursor(System.Windows.Forms.Cursor cursor)
        {
            base.Cursor = cursor;
        }
        private void m_btnBackup_Click(object sender, System.EventArgs e)
        {
            // Sends the combo text rather than the selected item. m_cbBackupFile is editable, so a
            // typed file name that is not in BackupFileList is passed through as well.
            if (eBackup != null)
                eBackup(m_cbBackupFile.Text);
        }

        private void m_btnRestore_Click(object sender, System.EventArgs e)
        {
            if (eRestore != null)
                eRestore(m_cbBackupFile.Text);
        }

        private void m_btnAddUser_Click(object sender, System.EventArgs e)
        {
            if (eAddUser != null)
                eAddUser((String)m_lbNTUsers.SelectedItem);
        }

        private void m_btnRemoveUser_Click(object sender, System.EventArgs e)
        {
            // As with adding, a missing selection in m_lbLogins yields a null user name for the
            // handler.
            if (eRemoveUser != null)
                eRemoveUser((String)m_lbLogins.SelectedItem);
        }

        /// <summary>
        /// This getter and the other enable getters read the control without marshalling; only
        /// their setters go through ExecuteOnCreateThread.
        /// </summary>
        public virtual bool ServerPanelEnabled
        {
            get
            {
                return m_pnlServer.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_pnlServer.Enabled = value;
                });
            }
        }

        public virtual bool MSSqlPanelEnabled
        {
            get
            {
                return m_pnlMsSql.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_pnlMsSql.Enabled = value;
                });
            }
        }

        public virtual bool JobsPanelEnabled
        {
            get
            {
                return m_gbJobs.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_gbJobs.Enabled = value;
                });
            }
        }

        public virtual bool ArchiveEnabled
        {
            get
            {
                return m_btnArchive.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_btnArchive.Enabled = value;
                });
            }
        }

        public virtual bool BackUpRestoreWidgetsEnabled
        {
            get
            {
                return m_pnlBackupRestore.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_pnlBackupRestore.Enabled = value;
                });
            }
        }

        public virtual bool BackUpButtonEnabled
        {
            get
            {
                return m_btnBackup.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_btnBackup.Enabled = value;
                });
            }
        }

        public virtual bool UsersEnabled
        {
            get
            {
                return m_gbUsers.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_gbUsers.Enabled = value;
                });
            }
        }

        /// <summary>
        /// The getter reports only the NT user list, while the setter toggles the list, its label
        /// and the add button together. The remove button is controlled separately through
        /// RemoveDatabaseLoginsEnabled.
        /// </summary>
        public virtual bool ManageUsersEnabled
        {
            get
            {
                return m_lbNTUsers.Enabled;
            }
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_lbNTUsers.Enabled = value;
                    m_lblNTUsers.Enabled = value;
                    m_btnAddUser.Enabled = value;
                });
            }
        }

        public virtual void SetSelectedServerName(String strServerName)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
            {
                m_cbServer.SelectedItem = strServerName;
            });
        }

        /// <summary>
        /// Items are matched by ToString because the instance combo holds SqlServerService objects
        /// rather than strings. The first match wins and null items are skipped. If nothing
        /// matches, the current selection is left as it is; the return only leaves the delegate.
        /// </summary>
        public virtual void SetSelectedInstanceName(String strInstanceName)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
            {
                foreach (Object o in m_cbSqlServers.Items)
                {
                    if ((o != null) && (o.ToString().Equals(strInstanceName)))
                    {
                        m_cbSqlServers.SelectedItem = o;
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Setting DataSource replaces the whole item list. m_cbServer keeps its default editable
        /// style, so ServerName can still return text that is not in the list.
        /// </summary>
        public virtual List<String> ServerList
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_cbServer.DataSource = value;
                });
            }

        }

        public virtual ArrayList MsSqlInstanceList
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_cbSqlServers.DataSource = value;
                });
            }
        }

        /// <summary>
        /// Feeds the suggestions of the editable backup file combo; Backup and Restore send
        /// whatever text the box finally holds.
        /// </summary>
        public virtual ArrayList BackupFileList
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_cbBackupFile.DataSource = value;
                });
            }
        }

        public virtual ArrayList NTUsersList
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_lbNTUsers.DataSource = value;
                });
            }
        }

        public virtual List<String> DatabaseLogins
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_lbLogins.DataSource = value;
                });
            }
        }

        /// <summary>
        /// Hands out the progress control itself. Callers that touch it directly bypass the
        /// marshalling that UpdateProgress performs.
        /// </summary>
        public virtual PercentComplete.UI.UserControlPercentComplete
            UserControlPercentComplete
        {
            get
            {
                return m_userControlPercentComplete;
            }
        }

        /// <summary>
        /// Returns the typed or selected text, which is what the scan, connect and refresh handlers
        /// also send.
        /// </summary>
        public String ServerName
        {
            get
            {
                return m_cbServer.Text;
            }
        }

        /// <summary>
        /// Null when no instance is selected, for example before MsSqlInstanceList has been set.
        /// </summary>
        public AlraLio.Utility.DB.SqlServerService ServiceInstance
        {
            get
            {
                return (AlraLio.Utility.DB.SqlServerService)m_cbSqlServers.SelectedItem;
            }
        }

        public bool RemoveDatabaseLoginsEnabled
        {
            set
            {
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
                {
                    m_btnRemoveUser.Enabled = value;
                });
            }
        }

        /// <summary>
        /// Counts the items bound by DatabaseLogins; it is zero until that list has been set.
        /// </summary>
        public int NumberDatabaseLogins
        {
            get
            {
                return m_lbLogins.Items.Count;
            }
        }

        private void m_btnRefreshUsers_Click(object sender, System.EventArgs e)
        {
            if (eRefreshNTUsers != null)
                eRefreshNTUsers(m_cbServer.Text);
        }

        private void m_btnHelp_Click(object sender, System.EventArgs e)
        {
            if (eHelp != null)
                eHelp();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Raising TopMost around the base load brings the window to the front on first show.
            // Resetting it afterwards keeps it from staying above other windows.
            this.TopMost = true;
            base.OnLoad(e);
            this.TopMost = false;
        }

        #region IMainView Members

        public void UpdateProgress(int progress, string message)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
            {
                m_userControlPercentComplete.UpdateProgress(progress, message);
                // Refresh repaints the progress control at once instead of waiting for a later
                // paint message.
                m_userControlPercentComplete.Refresh();
            });
        }

        public virtual void EnableForm()
        {
            // The cursor is set before the controls are re-enabled. The server and SQL instance
            // panels are not touched here; ServerPanelEnabled and MSSqlPanelEnabled govern them.
            this.Cursor = System.Windows.Forms.Cursors.Default;
            SetFormEnabled(true);
        }

        public virtual void DisableForm()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            SetFormEnabled(false);
        }

        #endregion

        /// <summary>
        /// Each property called inside the delegate marshals again through ExecuteOnCreateThread.
        /// The Help and Close buttons are set directly. The progress control is forced enabled in
        /// both directions so progress stays readable while everything else is locked.
        /// </summary>
        void SetFormEnabled(bool bEnabled)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
            {
                ArchiveEnabled = bEnabled;
                BackUpRestoreWidgetsEnabled = bEnabled;
                UsersEnabled = bEnabled;
                JobsPanelEnabled = bEnabled;
                m_btnHelp.Enabled = bEnabled;
                m_btnClose.Enabled = bEnabled;
                m_userControlPercentComplete.Enabled = true;
            });

        }

        /// <summary>
        /// Lets the jobs control lock and unlock the whole form through the same path that other
        /// operations use.
        /// </summary>
        private void m_controlBox_DisableForm(object sender, EventArgs e)
        {
            DisableForm();
        }

        private void m_controlBox_EnableForm(object sender, EventArgs e)
        {
            EnableForm();
        }
    }
}
