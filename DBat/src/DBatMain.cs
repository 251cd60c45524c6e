/*
 * Starts the database utility. It works out the application type and file locations from
 * configuration, then builds the INI-backed settings and starts logging and culture settings. Next
 * it creates the main form together with its server, progress, help and archive models. A
 * DBatController ties these together through events before the message loop runs. Any startup or
 * runtime exception is logged and shown, and logging is always switched off at exit.
 */
using System;
using System.Windows.Forms;
using AlraLio.Utility;
using AlraLio.Utility.Database;
using AlraLio.Utility.Logging;
using AlraLio.Utility.IniFile;
using ATSIICore;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using ATSIICore.Help;
using ATSIICore.Icons;
using ATSIICore.PrintLegacyConnection;
using ATSIICore.Backup;
using ATSIICore.Diagnostics;
using AlraLio.Help.UI;
using ATSIICore.Database.AutoArchive;
using ATSIICore.Database.Version;
using DBat.AutoArchive;
using AlraLio.Utility.Diagnostics;
using ATSIICore.Localization;

namespace DBat
{
	public class DBatMain
	{	
		[STAThread]
		static void Main()
		{
			try
			{
                EApplicationType applicationTypeModel = new ApplicationTypeModel().ApplicationType;
                bool isBelreroApp = new AUIUtility(new BelreroApplicationLevel(), applicationTypeModel).IsBelreroApplication();
                IConfigurationSettings configSettings = ConfigurationSettingsFactory.GetConfigurationSettings(applicationTypeModel);

                // The file location helper decides where the INI and log files live; it depends on
                // the Belrero flag, the Capricorn flag and the density-only setting.
                var locationHelper = new FileLocationHelper(isBelreroApp, ApplicationLoader.IsCapricorn(applicationTypeModel), configSettings.IsDensityOnly());
                var iniFileFactory = new INIFileFactory(locationHelper);

                var ini = new ATS2IniFile(iniFileFactory);
                var userSettings = new DBatUserSettings(iniFileFactory);

                // Runs after the settings objects are built but before logging starts or any form
                // is created.
                UniqueAppEnforcer.BringOtherToFrontAndExitIfNotUnique();

				String strloggingDir = locationHelper.GetLogFileDirectory();
				ApplicationLoader.CreateLogDirectoryIfNecessary(strloggingDir);

				ATSIIScanLogger.TurnOnLogger(strloggingDir, @"DBat Utility");
				// Culture settings are loaded before the form is constructed.
				ATSIIAppsHelper.LoadCultureSettings(ini);

                DBatShower shower;
				Application.EnableVisualStyles(); 
				FrmDBat dBat = new FrmDBat();
                shower = new DBatShower(dBat);				
				PercentComplete.PercentCompleteModel pcModel = new PercentComplete.PercentCompleteModel();
				ISQLServerModel sqlServerModel = new SMOServer(pcModel);

				// Set the icon.
				IconFactory iconFactory = new IconFactory();
                dBat.Icon = iconFactory.GetDatabaseIcon();

				DatabaseAdmin.ServerInformation serverInformation = new DatabaseAdmin.ServerInformation(pcModel);
				
				// Setup Help.
				HelpEvent helpEvent = HelpHelper.CreateHelpEvent(typeof(DBatMain), dBat, @"DAT.htm");

                DBArchiveDataSource dataSource = new DBArchiveDataSource(new DBDatabaseScriptRunner());
				IArchiveModel archiveModel = new ArchiveModel(dataSource, ScriptUtility.CreateScriptUtility(), 
                    new DBVersionUpdater());
				ArchiveLauncher archiveLauncher = new ArchiveLauncher(new ArchiveBuilder(archiveModel));

				// The controller is not stored in a variable; the handlers it subscribes on the
				// form and models keep it reachable while the form runs.
				new DBatController(dBat, shower, userSettings.GetDatabaseName(), pcModel,
                    sqlServerModel, serverInformation, helpEvent, archiveModel, archiveLauncher,
                    userSettings, ApplicationLoader.IsCapricorn(applicationTypeModel));
				
				Application.DoEvents();
				Application.Run(dBat);
			}
			catch (Exception e)
			{
				ATSIIScanLogger.LogException("Application crash", e);
				// A shower with no owner form is used because the form may not exist or may
				// already be gone.
				new DBatShower(null).PopupErrorMessageBox(e.Message);
			}
			finally
			{
				ATSIIScanLogger.TurnOffLogger();
			}
		}
	}
}
