/*
 * Where a product's INI and log files live: a folder per product under the user's local
 * application data.
 */
using System;
using System.IO;

namespace AlraLio.Utility
{
    public class FileLocationHelper
    {
        private readonly String m_strBaseDirectory;

        public FileLocationHelper(bool isBelrero, bool isCapricorn, bool isDensityOnly)
        {
            String product = isBelrero ? "Belrero" : (isCapricorn ? "Capricorn" : "ATSII");
            if (isDensityOnly)
                product += " Density";
            m_strBaseDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), product);
        }

        public virtual String GetIniFileDirectory()
        {
            return m_strBaseDirectory;
        }

        public virtual String GetLogFileDirectory()
        {
            return Path.Combine(m_strBaseDirectory, "Logs");
        }
    }
}
