using System;
using System.IO;
using System.Reflection;

namespace CommonDLL
{
    /// <summary>
    /// The suite's error log: debugAlarm.txt beside the executables.
    /// </summary>
    public class debugAlarm
    {
        public static void write(string strMessage)
        {
            try
            {
                string strPath = Path.Combine(Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "debugAlarm.txt");
                File.AppendAllText(strPath, DateTime.Now.ToString() + " : " + strMessage + Environment.NewLine);
            }
            catch
            {
                // Logging must never stop the caller.
            }
        }
    }
}
