// Stand-in support: the phone's own storage. The stand-ins keep the phone's data in plain text
// files under $HOME/.wmdevice/ that a person can read and edit, and append one line to its
// file "log" for each thing the phone did.
using System;
using System.Collections.Generic;
using System.IO;

namespace DeviceStubs
{
    public static class DeviceStore
    {
        public static string Folder
        {
            get
            {
                string strFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".wmdevice");
                Directory.CreateDirectory(strFolder);
                return strFolder;
            }
        }

        /// <summary>The file's lines without blank ones, or none when it is missing.</summary>
        public static List<string> ReadLines(string strName)
        {
            string strPath = Path.Combine(Folder, strName);
            List<string> lines = new List<string>();
            if (File.Exists(strPath))
                foreach (string strLine in File.ReadAllLines(strPath))
                    if (strLine.Trim().Length > 0)
                        lines.Add(strLine);
            return lines;
        }

        public static void WriteLines(string strName, IEnumerable<string> lines)
        {
            File.WriteAllLines(Path.Combine(Folder, strName), lines);
        }

        public static void Log(string strWhat)
        {
            File.AppendAllText(Path.Combine(Folder, "log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strWhat + Environment.NewLine);
        }
    }
}
