/*
 * What a server computer offers: its SQL Server instances (asked from its Browser service) and
 * its Windows user accounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlraLio.Utility.DB;

namespace DatabaseAdmin
{
    public class ServerInformation
    {
        private const int BROWSER_TIMEOUT_MS = 2000;

        private readonly PercentComplete.PercentCompleteModel m_pcModel;

        public ServerInformation(PercentComplete.PercentCompleteModel pcModel)
        {
            m_pcModel = pcModel;
        }

        public ArrayList GetSQLServersOnRemoteComputer(String strServerName)
        {
            m_pcModel.SetPercentComplete(String.Format(AlraLio.Utility.Localization.ResourceBundleDBat.GetResourceBundle().GetString(
                "Searching server [{0}] for database instances."), strServerName), 0);
            ArrayList services = new ArrayList();
            foreach (Dictionary<String, String> instance in SqlBrowserClient.AskHost(strServerName, BROWSER_TIMEOUT_MS))
                services.Add(new SqlServerService(instance["InstanceName"]));
            return services;
        }

        /// <summary>
        /// The accounts as DOMAIN\name, the form that logins of Windows users take.
        /// </summary>
        public ArrayList GetNTUsersOnRemoteComputer(String strServerName)
        {
            m_pcModel.SetPercentComplete(String.Format(AlraLio.Utility.Localization.ResourceBundleDBat.GetResourceBundle().GetString(
                "Reading the user accounts of [{0}]."), strServerName), 0);
            return new ArrayList(WindowsAccounts.ComputerAccounts.GetUserAccounts(strServerName));
        }
    }
}
