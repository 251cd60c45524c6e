/*
 * Drives the database utility's main window by reacting to form events and driving the SQL Server,
 * archive and job models. The operator first scans a server for instances, then connects: this
 * authenticates against the job database, loads projects and jobs, connects the server model, and
 * fills the backup-file and login lists. The job connection (m_jobConnection) and the master
 * connection (m_masterConnection) are kept closed between operations. Each action opens one
 * through the start/end events or helper methods and closes it again. Every handler catches its
 * own exceptions and shows them in a message box rather than letting them reach the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;

using ATSIICore;
using ATSIICore.Connection;
using ATSIICore.Database;
using ATSIICore.Jobs;
using ATSIICore.Password;
using ATSIICore.JobList;
using ATSIICore.Database.Version;
using ATSIICore.Database.AutoArchive;
using ATSIICore.Diagnostics;
using ATSIICore.GenericGUI;

using AlraLio.Utility;
using AlraLio.Utility.DB;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Database;
using AlraLio.Utility.Diagnostics;
using AlraLio.Utility.Localization;

using GenericGUI;

using DBat.AutoArchive;
using AlraLio.Help.UI;

namespace DBat
{
	public class DBatController
	{
        /// <summary>
        /// The unchecked cast reinterprets a hex value above int.MaxValue as a negative int, so it
        /// can be compared directly with COMException.ErrorCode in Restore.
        /// </summary>
        private const int OPEN_CONNECTION_DETECTED_ERROR_CODE = unchecked((int)0x80040E25);

		private readonly IFrmDBat m_frmDBat;
        private readonly DBatShower m_shower;
		private readonly PercentComplete.PercentCompleteModel m_pcModel;
		private readonly ISQLServerModel m_sqlServerModel;
        private readonly DatabaseAdmin.ServerInformation m_serverInfo;
		private readonly String m_strDatabaseName;

        /// <summary>
        /// Created only by InitATSIIConnection, and only for the default instance; it stays null
        /// otherwise, which IsATSIIConnectionPresent reports.
        /// </summary>
        private SqlConnection m_jobConnection = null;

		private DBMasterDataSource m_masterDataSource;
		/// <summary>
		/// Points at the master database; GetRemoteBackupFileList and DoesRemoteFileExist open it
		/// around each query and close it in their finally blocks.
		/// </summary>
		private SqlConnection m_masterConnection = null;

        /// <summary>
        /// Set by Connect to the server root directory plus \BACKUP\, so it is null until a
        /// connection succeeds; every remote path is built by appending a bare file name to it.
        /// </summary>
        private string m_strBackupDir;
		private string m_strBackupFileFilter;

		private ManageProjectsController m_controlProjectsController;
		private ManageCurrentJobsController m_controlCurrentJobsController;

        private readonly HelpEvent m_helpEvent;

        private readonly IArchiveModel m_archiveModel;
        private readonly ArchiveLauncher m_archiveLauncher;

        private readonly DBatUserSettings _userSettings;
        private readonly bool _isCapricorn;

        public DBatController(
            IFrmDBat frmDBat,
            DBatShower shower,
            String strDatabaseName,
            PercentComplete.PercentCompleteModel pcModel,
            ISQLServerModel sqlServerModel,
            DatabaseAdmin.ServerInformation serverInformation,
            HelpEvent helpEvent,
            IArchiveModel archiveModel,
            ArchiveLauncher archiveLauncher,
            DBatUserSettings userSettings,
            bool isCapricorn
            )
        {
            m_frmDBat = frmDBat;
            m_shower = shower;
            m_strDatabaseName = strDatabaseName;
            m_pcModel = pcModel;
            m_sqlServerModel = sqlServerModel;
            m_serverInfo = serverInformation;
            m_helpEvent = helpEvent;

            m_archiveModel = archiveModel;
            m_archiveLauncher = archiveLauncher;

            _userSettings = userSettings;
            

            _isCapricorn = isCapricorn;

            // Only the server panel starts enabled; the other panels are unlocked step by step by
            // Scan, Connect and RefreshNTUsers.
            m_frmDBat.ServerPanelEnabled = true;
            m_frmDBat.MSSqlPanelEnabled = false;
            m_frmDBat.ArchiveEnabled = false;
            m_frmDBat.BackUpRestoreWidgetsEnabled = false;
            m_frmDBat.UsersEnabled = false;
            m_frmDBat.ManageUsersEnabled = false;
            m_frmDBat.JobsPanelEnabled = false;

            System.Collections.Generic.List<String> serverList = m_sqlServerModel.GetServerList();
            // If discovery finds no servers, the local machine name is offered so the list is
            // never empty.
            if (serverList.Count == 0) { serverList.Add(Environment.MachineName); }

            m_frmDBat.ServerList = serverList;

            String serverName = _userSettings.GetServerName();
            if (serverName != null)
                m_frmDBat.SetSelectedServerName(serverName);
            m_strBackupFileFilter = _userSettings.GetRemoteFileFilterExtension();

            // Handlers are wired after the initial lists are set, so filling the form here raises
            // no controller actions.
            InitializeHandlers();
            RefreshView();
        }

        private void RefreshView()
        {
            // Called from every handler's finally block, so the remove button tracks the login
            // list after each action; with zero logins it is disabled.
            m_frmDBat.RemoveDatabaseLoginsEnabled = (m_frmDBat.NumberDatabaseLogins > 0);
        }

        private void InitializeHandlers()
        {
            // FrmDBat handlers
            m_frmDBat.eScan += new FrmDBat.Scan(Scan);
            m_frmDBat.eConnect += new FrmDBat.Connect(Connect);
            m_frmDBat.eArchive += new FrmDBat.Archive(Archive);

            m_frmDBat.eBackup += new FrmDBat.Backup(Backup);
            m_frmDBat.eRestore += new FrmDBat.Restore(Restore);
            m_frmDBat.eAddUser += new FrmDBat.AddUser(AddUser);
            m_frmDBat.eRemoveUser += new FrmDBat.RemoveUser(RemoveUser);

            m_frmDBat.eCloseApplication += new FrmDBat.CloseApplication(CloseApplication);
            m_frmDBat.eHelp +=new FrmDBat.Help(m_helpEvent.DisplayHelpDialog);
            m_frmDBat.eRefreshNTUsers += new FrmDBat.RefreshNTUsers(RefreshNTUsers);

            // Model Handlers
            m_pcModel.ePercentComplete += new PercentComplete.PercentCompleteModel.PercentComplete(PercentComplete);

            // Archive Model
            m_archiveModel.eStartEvent += CheckAndOpenATSIIConnection;
            // The archive model brackets its work with these events, so the job connection is open
            // only while an archive runs.
            m_archiveModel.eEndEvent += CloseATSIIConnection;
        }


        private void Scan(String strServerName)
        {
            Cursor tempCursor = m_frmDBat.Cursor;
            try
            {
                m_frmDBat.Cursor = Cursors.WaitCursor;
                System.Collections.ArrayList instances =
                    m_serverInfo.GetSQLServersOnRemoteComputer(strServerName);
                // An empty instance list is turned into an exception so the same catch block
                // reports it and the panels stay unchanged.
                if (instances.Count == 0)
                    throw new ApplicationException(
                        String.Format(ResourceBundleDBat.GetResourceBundle().GetString(
                            "The current user is not allowed to access any database instances on server [{0}]"),
                        strServerName));
                m_frmDBat.MsSqlInstanceList = instances;
                String instanceName = _userSettings.GetInstanceName();
                if (instanceName != null)
                    m_frmDBat.SetSelectedInstanceName(instanceName);
                // The server panel is locked and the instance panel unlocked only after a
                // non-empty list arrives.
                m_frmDBat.ServerPanelEnabled = false;
                m_frmDBat.MSSqlPanelEnabled = true;

                // The server name is saved only on success, so the next start preselects a server
                // that actually answered.
                _userSettings.SetServerName(strServerName);
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.Cursor = tempCursor;
            }
        }
          
        #region JobConnection
        private bool IsATSIIConnectionPresent()
        {
            return (m_jobConnection != null);
        }

        protected virtual bool CheckAndOpenATSIIConnection()
        {
            // Returns false without an error when no job connection exists, as happens for a
            // non-default instance.
            if (!IsATSIIConnectionPresent())
                return false;
            bool opened = false;
            try
            {
                // An already open connection counts as success, so nested start events do not
                // reopen it.
                if (m_jobConnection.State != System.Data.ConnectionState.Open)
                    m_jobConnection.Open();
                opened = true;
            }
            catch (System.Exception e)
            {
                // Open failures are shown here and reported as false; callers only see the result.
                m_shower.PopupErrorMessageBox(e);
            }
            return opened;
        }

        private void CloseATSIIConnection()
        {
            if (IsATSIIConnectionPresent() && m_jobConnection.State == System.Data.ConnectionState.Open)
                m_jobConnection.Close();
        }
        #endregion
        #region MasterConnection
        private void CloseMasterConnection()
        {
            if (m_masterConnection != null && m_masterConnection.State == System.Data.ConnectionState.Open)
                m_masterConnection.Close();
        }
        #endregion

        #region DatabaseConnection and Info.
        protected virtual bool InitATSIIConnection(String strServerName, String strInstanceName)
        {
            // Only the default instance name for the current product type (_isCapricorn) gets a
            // job connection; for any other instance this returns false and Authenticate fails
            // silently.
            if (ATSIIConstants.GetDefaultDatabaseServerInstance(_isCapricorn).Equals(strInstanceName))
            {
                m_jobConnection = new SqlConnection(
                    ATSIIAppsHelper.CreateConnectionString(strServerName + @"\" + strInstanceName));
                // Opening here makes connection errors surface at once as exceptions, which
                // Authenticate catches and shows.
                m_jobConnection.Open();
                return true;
            }
            return false;
        }

        protected virtual void InitProjectsAndJobsFromDB()
        {
            try
            {
                // Both controllers share one job list, one data source and one ManageJobsModel, so
                // changes made through one are seen by the other.
                JobListFromDB jobListFromDB = new JobListFromDB(m_jobConnection);
                DBJobDataSource dbDataSource = new DBJobDataSource(m_jobConnection);
                ManageJobsModel model = new ManageJobsModel();
                InitManageProjectsController(jobListFromDB, dbDataSource, model);
                InitManageCurrentJobsController(jobListFromDB, dbDataSource, model); 

            }
            finally
            {
                // The connection is closed even if controller setup throws; the controllers reopen
                // it later through their eStartEvent handlers.
                CloseATSIIConnection();
            }
        }

        private void InitManageProjectsController(JobListFromDB jobListFromDB, DBJobDataSource dBJobDataSource,
            ManageJobsModel model)
        {

            m_controlProjectsController = new ManageProjectsController(jobListFromDB, dBJobDataSource, m_shower,
                           m_frmDBat.GetControlListBox(), model, m_frmDBat);
            m_controlProjectsController.eStartEvent += CheckAndOpenATSIIConnection;
            m_controlProjectsController.eEndEvent += CloseATSIIConnection;
            m_controlProjectsController.RefreshProject();
        }

        private void InitManageCurrentJobsController(JobListFromDB jobListFromDB, DBJobDataSource dBJobDataSource, 
            ManageJobsModel model)
        {
            // The import/export model gets only the connection string, not the shared connection
            // object.
            var importExportModel = new AlraLio.DataTransfer.DataTransferModel(m_jobConnection.ConnectionString);
            importExportModel.ProgressChanged += DataTransferProgressChanged;
            m_controlCurrentJobsController = new ManageCurrentJobsController(jobListFromDB, dBJobDataSource, m_shower,
                           m_frmDBat.GetControlListBox(), importExportModel, model, m_frmDBat);
            m_controlCurrentJobsController.eStartEvent += CheckAndOpenATSIIConnection;
            m_controlCurrentJobsController.eEndEvent += CloseATSIIConnection;

            // These cross-links must come after the projects controller exists: a project change
            // clears or reloads the jobs list, and a job change reloads the project list.
            m_controlProjectsController.ClearJobsEvent += m_controlCurrentJobsController.ClearJobs;
            m_controlProjectsController.ReloadJobsEvent += m_controlCurrentJobsController.ReloadJobs;
            m_controlCurrentJobsController.ReloadProjectsEvent += m_controlProjectsController.RefreshProject;

            m_controlProjectsController.RefreshProject();
        }

        private void DataTransferProgressChanged(ImportExportTest.ProgressChangedArgs a)
        {
            // Import/export progress is shown in the same percent-complete control that backup and
            // restore use.
            m_frmDBat.UserControlPercentComplete.UpdateProgress(Convert.ToInt32(a.Progress), a.Message);
        }

        protected virtual void InitDatabaseConnection(String strServerName, String strInstanceName,
            String databaseName)
        {
            // The connection is only created here, not opened.
            m_masterConnection = new SqlConnection(
                ATSIIAppsHelper.CreateConnectionString(strServerName + @"\" + strInstanceName, databaseName));
            m_masterDataSource = new DBMasterDataSource(m_masterConnection);
        }

        protected virtual System.Collections.ArrayList GetRemoteBackupFileList()
        {
            try
            {
                // Requires m_strBackupDir and m_masterDataSource, so it can only run after Connect
                // has set the backup directory and called InitDatabaseConnection.
                m_masterConnection.Open();
                return m_masterDataSource.GetRemoteFiles(m_strBackupDir,
                    m_strBackupFileFilter);
            }
            finally { CloseMasterConnection(); }            
        }
        #endregion

        #region Connect, Authenticate, and ResetForConnect
        private void Connect(String strServerName, SqlServerService service)
        {
            Cursor tempCursor = m_frmDBat.Cursor;
            try
            {
                // Authentication comes first; if it fails or the instance is not the default one,
                // Connect returns and the finally block resets the cursor.
                if (!Authenticate(strServerName, service))
                {
                    // A refused password leaves no job connection open.
                    CloseATSIIConnection();
                    return;
                }
                // Projects and jobs are loaded before the wait cursor is set, so any password
                // dialog or list fill happens with the normal cursor.
                InitProjectsAndJobsFromDB();
                m_frmDBat.Cursor = Cursors.WaitCursor;
                m_sqlServerModel.InitServer();
                m_sqlServerModel.Connect(strServerName, service);
                // For example, a root directory of D:\SQL gives a backup directory of
                // D:\SQL\BACKUP\.
                m_strBackupDir = m_sqlServerModel.GetRootDirectory() + @"\BACKUP\";

                m_frmDBat.SetRemoteFilePath(m_strBackupDir);

                m_frmDBat.DatabaseLogins = m_sqlServerModel.GetUsersLogin(m_strDatabaseName);

                ResetGuiForConnect();
                // The master connection must exist before GetRemoteBackupFileList on the next
                // step.
                InitDatabaseConnection(strServerName, service.InstanceName, @"master");

                // Get the remote backup files and select the previous one that was selected last run.
                System.Collections.ArrayList backupFiles = GetRemoteBackupFileList();
                String filename = _userSettings.GetRemoteFileName();
                // With no backups on the server, the name saved from the last run is added so
                // SetSelectedBackupFileName still has an entry to select.
                if (backupFiles.Count == 0)
                    backupFiles.Add(filename);

                m_frmDBat.BackupFileList = backupFiles;
                m_frmDBat.SetSelectedBackupFileName(filename);
                m_frmDBat.JobsPanelEnabled = true;
                // The instance is saved in its ToString form; Scan later passes this saved value
                // to SetSelectedInstanceName.
                _userSettings.SetInstanceName(service.ToString());
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
                // On failure, the panels go back to the scan state so the operator can pick a
                // server again.
                m_frmDBat.ServerPanelEnabled = true;
                m_frmDBat.MSSqlPanelEnabled = false;
            }
            finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.Cursor = tempCursor;
            }
        }

        private void ResetGuiForConnect()
        {
            m_frmDBat.MSSqlPanelEnabled = false;
            m_frmDBat.BackUpRestoreWidgetsEnabled = true;
            m_frmDBat.UsersEnabled = true;
            
            // Connecting also decides whether archiving and backup are allowed for this database.
            ResetGuiForAutoArchive();
        }

        private void ResetGuiForAutoArchive()
        {
            CheckAndOpenATSIIConnection();
            bool canAutoArchive;
            try
            {
                m_archiveModel.SetConnection(m_jobConnection);
                // Both the archive and backup buttons follow CanAutoArchiveBePerformed; the
                // connection is closed in finally even if the check throws.
                canAutoArchive = m_archiveModel.CanAutoArchiveBePerformed;
            }
            finally
            {
                CloseATSIIConnection();
            }

            m_frmDBat.ArchiveEnabled = canAutoArchive;
            m_frmDBat.BackUpButtonEnabled = canAutoArchive;
        }

        private void Archive()
        {
            try
            {
                // The archive path is recomputed from the server root each time, matching the
                // backup directory that Connect built.
                m_archiveModel.ArchivePath = m_sqlServerModel.GetRootDirectory() + @"\BACKUP\";
                m_archiveModel.SetConnection(m_jobConnection);
                this.m_archiveLauncher.Launch(this.m_frmDBat);
                // Archived jobs have left the job database, so the jobs panel is read again.
                m_controlProjectsController.RefreshProject();
            }
            catch (Exception e) { m_shower.PopupErrorMessageBox(e); }
        }

        // Return true if the password is correct or if the database password
        // has not been set.
        private bool Authenticate(String strServerName, SqlServerService service)
        {
            bool returnValue = false;
            try
            {
                // Returns true only when all three hold: a job connection was created for the
                // default instance, it opened, and password authentication passed. Exceptions are
                // shown and give false.
                if (InitATSIIConnection(strServerName, service.InstanceName))
                {
                    if (CheckAndOpenATSIIConnection())
                        returnValue = Authenticate();
                }
            }
            catch (Exception e)
            { m_shower.PopupErrorMessageBox(e); }
            return returnValue;
        }

        protected virtual bool Authenticate()
        {
            // The owner is passed as m_frmDBat as Form, which is null when the view is not a Form.
            return ATSIIAppsHelper.Authenticate(null, new DlgChangedPassword(), new Password.DlgEnterPassword(),
                new PasswordDataSourceFactory(m_jobConnection), m_shower, m_frmDBat as Form);
        }
        #endregion
        #region RefreshNTUsers
		// Refresh the Nt users list
		private void RefreshNTUsers(String strServerName)
		{
            Cursor tempCursor = m_frmDBat.Cursor;
			
			try
			{
                m_frmDBat.Cursor = Cursors.WaitCursor;

                // User management is unlocked only after the Windows user list has loaded without
                // error.
                m_frmDBat.NTUsersList = m_serverInfo.GetNTUsersOnRemoteComputer(strServerName);
			    m_frmDBat.ManageUsersEnabled = true;
            
			}
		    catch (Exception e) { m_shower.PopupErrorMessageBox(e); }
            finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.Cursor = tempCursor;
            }
		}
        #endregion
        #region Backup/Restore
		private String ValidateAndTrimRemoteFileName(String strRemoteFileName)
		{
			// Null is rejected before trimming; the checks below then run on the trimmed name, so
			// " a.bak " is tested and returned as "a.bak".
			if (strRemoteFileName == null)
				throw new ArgumentNullException("strRemoteFileName");

			strRemoteFileName = strRemoteFileName.Trim();
			if ("".Equals(strRemoteFileName))
				throw new ArgumentException(ResourceBundleDBat.GetResourceBundle().GetString("Remote file name cannot be empty."));
			// Only a bare file name is accepted, because callers prepend m_strBackupDir
			// themselves.
			if ((strRemoteFileName.IndexOf('\\') != -1) || (strRemoteFileName.IndexOf('/') != -1))
				throw new ArgumentException(String.Format(
					ResourceBundleDBat.GetResourceBundle().GetString(
					"Remote file name [{0}] must not have single or multiple [\\] or [/] in file name." +
					"File path is not needed."), strRemoteFileName));
			// Rejects a name whose first and last dot differ, so "a.b.bak" fails; a name with no
			// dot gives -1 for both and passes this check.
			if (strRemoteFileName.LastIndexOf('.') != strRemoteFileName.IndexOf('.'))
				throw new ArgumentException(String.Format(
					ResourceBundleDBat.GetResourceBundle().GetString(
					"Remote file name [{0}] has multiple .'s ." +
					"Please enter file name such as [*.bak]  where * correspond to name of file without [.]"), strRemoteFileName));
			// The filter extension comes from user settings in the constructor; with a filter of
			// .bak, "job.txt" fails here.
			if (!strRemoteFileName.EndsWith(m_strBackupFileFilter))
				throw new ArgumentException(String.Format(
					ResourceBundleDBat.GetResourceBundle().GetString("Remote file name must end with [{0}]"), m_strBackupFileFilter));
			if (strRemoteFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ArgumentException(String.Format(
					ResourceBundleDBat.GetResourceBundle().GetString("Remote file name is invalid"), m_strBackupFileFilter));
			
			return strRemoteFileName;
		}

        protected virtual bool DoesRemoteFileExist(String strRemoteFileName)
		{
            try
            {
                m_masterConnection.Open();

                // The existence check runs through the master connection, against the full remote
                // path.
                return m_masterDataSource.DoesRemoteFileExist(m_strBackupDir + strRemoteFileName);
            }
            finally { CloseMasterConnection(); }            
        }

        private void Backup(String strRemoteFileName)
		{
			// The protected name is rejected, trimmed and in any letter case, before the form is
			// disabled or the name validated.
			if ("DefaultDatabase.bak".Equals(strRemoteFileName == null ? null : strRemoteFileName.Trim(), StringComparison.OrdinalIgnoreCase))
			{
                m_shower.PopupMessageBox(String.Format(ResourceBundleDBat.GetResourceBundle().GetString(
					"Backup file [{0}] is protected and cannot be used to create a new backup of the database."+
					"  Please specify a different name."), strRemoteFileName));
				return;
			}

            try
			{				
                // The form stays disabled for the whole backup; the finally block re-enables it on
                // every path after this point.
                m_frmDBat.DisableForm();
				strRemoteFileName = ValidateAndTrimRemoteFileName(strRemoteFileName);

				Boolean remoteFileExists = DoesRemoteFileExist(strRemoteFileName);

				// If the file exists then popup a warning and ask the user if they want to overwrite the file, otherwise
				// assume yes to the overwrite question.
				Boolean overrideFile = true;
				// The overwrite question is asked only for an existing file; a new file counts as
				// confirmed.
				if (remoteFileExists)
				{
					overrideFile = m_shower.PopupYesNoMessageBox(String.Format(
						ResourceBundleDBat.GetResourceBundle().GetString("Backup remote file [{0}] already exists."+
						"  Would you like to overrite this file?"), strRemoteFileName),
						ResourceBundleDBat.GetResourceBundle().GetString("File already Exists"));
				}

				if (overrideFile)
				{					
                    m_sqlServerModel.Backup(m_strDatabaseName, m_strBackupDir + strRemoteFileName);
                    // The name is saved only after a successful backup, so a failed backup does
                    // not change the name preselected next time.
                    _userSettings.SetRemoteFileName(strRemoteFileName);

                    // The list is reloaded from the server so the new file appears and can be
                    // selected.
                    m_frmDBat.BackupFileList = GetRemoteBackupFileList();
					m_frmDBat.SetSelectedBackupFileName(strRemoteFileName);
					
					m_shower.PopupMessageBox(String.Format(ResourceBundleDBat.GetResourceBundle().
						GetString("Successful backup to remote file [{0}]"),strRemoteFileName));
				}
				else
				{
					m_shower.PopupMessageBox(String.Format(ResourceBundleDBat.GetResourceBundle().GetString(
						"Backup of remote file [{0}] was aborted by the user."),strRemoteFileName));
				}
			}
			catch( Exception e){ m_shower.PopupErrorMessageBox(e);}
			finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.EnableForm();
            }
		}

		private void Restore(String strRemoteFileName)
		{
			try
			{
                m_frmDBat.DisableForm();
				strRemoteFileName = ValidateAndTrimRemoteFileName(strRemoteFileName);
				// Restore needs an existing file on the server; the FileNotFoundException is shown
				// by its own catch clause.
				if (!DoesRemoteFileExist(strRemoteFileName))
					throw new System.IO.FileNotFoundException(ResourceBundleDBat.GetResourceBundle().GetString
                        ("File does not exist. Please select a new one"));
				
				Boolean confirmed = m_shower.PopupYesNoMessageBox(String.Format(ResourceBundleDBat.GetResourceBundle().GetString(
					"The restore operation will cause all data in the current database to be lost and replaced by [{0}]." +
					"  Please make sure that all other applications are closed" +
					" before continuing with the restore." +
					"  Are you sure you want to continue?"), strRemoteFileName),
					ResourceBundleDBat.GetResourceBundle().GetString("Restore Database"));

				// Declining returns inside the try, so the finally block still re-enables the form
				// and rechecks archive availability.
				if (!confirmed)
					return;

				// Close the current connection to the database.  This will
				// force the backup to load the data into the database
				// rather than into the current buffer.
				CloseATSIIConnection();
				// Both of this controller's connections are closed before the server model
				// disconnects and reconnects for the restore.
				CloseMasterConnection();

				// Close the connection
				m_sqlServerModel.Disconnect();
				
				// Reopen the database
				m_sqlServerModel.InitServer();
				// The server and instance are read back from the form, not from what Connect was
				// given.
				m_sqlServerModel.Connect(m_frmDBat.ServerName,m_frmDBat.ServiceInstance);

				// Restore the database
                m_sqlServerModel.Restore(m_strDatabaseName, m_strBackupDir + strRemoteFileName);
				
				// Display the database users
				m_frmDBat.DatabaseLogins = m_sqlServerModel.GetUsersLogin(m_strDatabaseName);
                // After the restore the projects are reloaded, since the database contents have
                // been replaced.
                m_controlProjectsController.RefreshProject();

                _userSettings.SetRemoteFileName(strRemoteFileName);

				m_shower.PopupMessageBox(
					ResourceBundleDBat.GetResourceBundle().GetString("Successful restore of database."));
			}
			catch( System.IO.FileNotFoundException e) {	m_shower.PopupErrorMessageBox(e);}
			catch( Exception e)
			{
                // A COM error with the open-connection code is wrapped in a message telling the
                // operator to close other applications; the original exception is kept as the
                // inner exception.
                if (e is System.Runtime.InteropServices.COMException
                    && ((System.Runtime.InteropServices.COMException)e).ErrorCode
                        == OPEN_CONNECTION_DETECTED_ERROR_CODE)
                {
                    e = new ApplicationException(ResourceBundleDBat.GetResourceBundle().GetString
                        ("Failed to restore database.")
                        + "\r\n" + ResourceBundleDBat.GetResourceBundle().GetString
                        ("There is an open connection to the database.")
                        + "\r\n" + ResourceBundleDBat.GetResourceBundle().GetString
                        ("Please close all applications that are connected to the database before you restore."), e);
                }
                m_shower.PopupErrorMessageBox(e);
			}
			finally
			{
                m_pcModel.ResetCompleteState();
                m_frmDBat.EnableForm();

                // The archive check runs again after any restore attempt, because the database may
                // now be different. This also briefly reopens the job connection.
                ResetGuiForAutoArchive();
                RefreshView();
			}
        }
        #endregion
        #region Add/Remove Users
        void AddUser(String strUserLogin)
		{
            Cursor tempCursor = m_frmDBat.Cursor;
            
            try
            {
                m_frmDBat.Cursor = Cursors.WaitCursor;
                // Passes the role names sysadmin and db_owner along with the login and database
                // name, then reloads the login list to show the result.
                m_sqlServerModel.AddUser(strUserLogin, m_strDatabaseName, new String[] { @"sysadmin" }, new String[] { @"db_owner" });
                m_frmDBat.DatabaseLogins = m_sqlServerModel.GetUsersLogin(m_strDatabaseName);
            }
			catch( Exception e) { m_shower.PopupErrorMessageBox(e); }
            finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.Cursor = tempCursor;
            }
		}

		void RemoveUser(String strUserLogin)
		{
            Cursor tempCursor = m_frmDBat.Cursor;

            try
            {
                m_frmDBat.Cursor = Cursors.WaitCursor;
                // The list is reloaded after removal so the remove button state in RefreshView
                // matches the remaining logins.
                m_sqlServerModel.RemoveUser(m_strDatabaseName, strUserLogin);
                m_frmDBat.DatabaseLogins = m_sqlServerModel.GetUsersLogin(m_strDatabaseName);
            }
			catch( Exception e) { m_shower.PopupErrorMessageBox(e); }
            finally
            {
                RefreshView();
                m_pcModel.ResetCompleteState();
                m_frmDBat.Cursor = tempCursor;
            }
		}
        #endregion
        #region CloseApplication/PercentComplete
        private void CloseApplication()
		{
			try
			{
				// Disconnect errors are shown to the operator rather than thrown.
				m_sqlServerModel.Disconnect();
			}
			catch( Exception e)
			{
				m_shower.PopupErrorMessageBox(e);
			}			
		}

        private void PercentComplete(String strInformation, Int32 iPercent)
		{
			// Messages containing "restored" or "backed up" are replaced with localized text built
			// from the percent; for example, a restore message at 40 becomes the localized "40
			// percent restored." Other messages pass through unchanged.
			if (strInformation.IndexOf("restored") > -1)
				strInformation = String.Format(ResourceBundleDBat.GetResourceBundle().GetString("{0} percent restored."), iPercent);
			else if (strInformation.IndexOf("backed up") > -1)
				strInformation = String.Format(ResourceBundleDBat.GetResourceBundle().GetString("{0} percent backed up."), iPercent);

            m_frmDBat.UserControlPercentComplete.UpdateProgress(iPercent, strInformation);
			// Refresh repaints the control at once instead of waiting for the message loop.
			m_frmDBat.UserControlPercentComplete.Refresh();
		}

        #endregion
	}
}
