/*
 * INI files: sections of key=value lines, read at once and written back on each change. A
 * missing file starts as a copy of the default one shipped beside the program.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AlraLio.Utility.IniFile
{
    public class IniFile
    {
        private readonly String m_strPath;
        private readonly List<String> m_lines;

        public IniFile(String path)
        {
            m_strPath = path;
            m_lines = File.Exists(path) ? new List<String>(File.ReadAllLines(path)) : new List<String>();
        }

        public String GetValue(String section, String key)
        {
            int index = FindKey(section, key);
            if (index < 0)
                return null;
            String line = m_lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public void SetValue(String section, String key, String value)
        {
            int index = FindKey(section, key);
            if (index >= 0)
                m_lines[index] = key + "=" + value;
            else
            {
                int sectionLine = m_lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
                if (sectionLine < 0)
                {
                    m_lines.Add("[" + section + "]");
                    sectionLine = m_lines.Count - 1;
                }
                m_lines.Insert(sectionLine + 1, key + "=" + value);
            }
            File.WriteAllLines(m_strPath, m_lines.ToArray());
        }

        private int FindKey(String section, String key)
        {
            bool inSection = false;
            for (int i = 0; i < m_lines.Count; i++)
            {
                String line = m_lines[i].Trim();
                if (line.StartsWith("["))
                    inSection = line.Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.IndexOf('=') > 0
                    && line.Substring(0, line.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }

    public class INIFileFactory
    {
        private readonly FileLocationHelper m_locationHelper;

        public INIFileFactory(FileLocationHelper locationHelper)
        {
            m_locationHelper = locationHelper;
        }

        public IniFile GetIniFile(String fileName)
        {
            String directory = m_locationHelper.GetIniFileDirectory();
            String path = Path.Combine(directory, fileName);
            String shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            Directory.CreateDirectory(directory);
            if (!File.Exists(path) && File.Exists(shipped))
                File.Copy(shipped, path);
            return new IniFile(path);
        }
    }
}
