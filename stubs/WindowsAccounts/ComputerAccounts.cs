/*
 * Stand-in for listing a Windows computer's user accounts, which needs Windows. It answers for
 * this computer only, from its own user accounts (/etc/passwd: accounts with a login shell), as
 * COMPUTER\name; any other computer is reported as not found, as Windows does for an unreachable
 * one. Compiled into DBat (see DBat/DBat.csproj).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace WindowsAccounts
{
    public static class ComputerAccounts
    {
        private const int ERROR_BAD_NETPATH = 53;

        public static List<String> GetUserAccounts(String computer)
        {
            if (!IsThisComputer(computer))
                throw new Win32Exception(ERROR_BAD_NETPATH, "The network path was not found: " + computer);
            List<String> accounts = new List<String>();
            foreach (String line in File.ReadAllLines("/etc/passwd"))
            {
                String[] fields = line.Split(':');
                if (fields.Length >= 7 && !fields[6].EndsWith("nologin") && !fields[6].EndsWith("false")
                    && !fields[6].EndsWith("sync"))
                    accounts.Add(Environment.MachineName.ToUpperInvariant() + @"\" + fields[0]);
            }
            return accounts;
        }

        private static bool IsThisComputer(String computer)
        {
            String name = computer.Trim();
            return name.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || name.Equals("localhost", StringComparison.OrdinalIgnoreCase) || name == ".";
        }
    }
}
