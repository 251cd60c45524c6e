/*
 * One SQL Server instance found on a host.
 */
using System;

namespace AlraLio.Utility.DB
{
    public class SqlServerService
    {
        public SqlServerService(String instanceName)
        {
            InstanceName = instanceName;
        }

        public String InstanceName { get; private set; }

        public override String ToString()
        {
            return InstanceName;
        }
    }
}
