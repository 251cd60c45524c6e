/*
 * The main window as DBatController sees it: panel switches, lists, selections and the events
 * the operator raises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DBat
{
    /// <summary>
    /// IWin32Window lets the window be the owner of dialogs and message boxes, as ArchiveLauncher
    /// does when it casts it; IMainView adds progress and form locking.
    /// </summary>
    public interface IFrmDBat : IMainView, IWin32Window
    {
        /// <summary>
        /// Each event uses a delegate type declared on FrmDBat; the controller subscribes to them
        /// to receive the operator's actions.
        /// </summary>
        event FrmDBat.Scan eScan;
        event FrmDBat.Connect eConnect;
        event FrmDBat.Archive eArchive;
        event FrmDBat.Backup eBackup;
        event FrmDBat.Restore eRestore;
        event FrmDBat.AddUser eAddUser;
        event FrmDBat.RemoveUser eRemoveUser;
        event FrmDBat.RefreshNTUsers eRefreshNTUsers;
        event FrmDBat.CloseApplication eCloseApplication;
        event FrmDBat.Help eHelp;

        /// <summary>
        /// These switches are write-only: the controller sets them to enable or disable parts of
        /// the window and cannot read them back.
        /// </summary>
        bool ServerPanelEnabled { set; }
        bool MSSqlPanelEnabled { set; }
        bool JobsPanelEnabled { set; }
        bool ArchiveEnabled { set; }
        bool BackUpRestoreWidgetsEnabled { set; }
        bool BackUpButtonEnabled { set; }
        bool UsersEnabled { set; }
        bool ManageUsersEnabled { set; }
        bool RemoveDatabaseLoginsEnabled { set; }
        int NumberDatabaseLogins { get; }
        Cursor Cursor { get; set; }
        String ServerName { get; }
        AlraLio.Utility.DB.SqlServerService ServiceInstance { get; }
        /// <summary>
        /// These setters hand the window the items to show; they have no getter.
        /// </summary>
        List<String> ServerList { set; }
        ArrayList MsSqlInstanceList { set; }
        ArrayList BackupFileList { set; }
        ArrayList NTUsersList { set; }
        List<String> DatabaseLogins { set; }
        PercentComplete.UI.UserControlPercentComplete UserControlPercentComplete { get; }

        void SetSelectedServerName(String strServerName);
        void SetSelectedInstanceName(String strInstanceName);
        void SetSelectedBackupFileName(String strBackupFileName);
        void SetRemoteFilePath(String strRemoteFilePath);
        UserControllManageJobs GetControlListBox();
    }
}
