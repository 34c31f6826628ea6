using System;
using System.IO;
using System.Reflection;

namespace CommonDLL
{
    /// <summary>
    /// Reads and writes text files by a path relative to the Data folder beside the executables,
    /// such as the e-mail files "&lt;oid&gt;\&lt;n&gt;.txt".
    /// </summary>
    public class FileAPIs
    {
        private static string getDataPath(string strRelativePath)
        {
            string strDataFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName)
                + "\\" + Constants.strFolderName;
            return strDataFolder + "\\" + strRelativePath;
        }

        /// <summary>
        /// The file's text, or "" when it can not be read.
        /// </summary>
        public static string readFromFile(string strRelativePath)
        {
            string strData = "";
            try
            {
                strData = File.ReadAllText(getDataPath(strRelativePath));
            }
            catch (Exception ex)
            {
                debugAlarm.write("FileAPIs_readFromFile() : " + ex.Message);
            }
            return strData;
        }

        public static void writetoFile(string strRelativePath, string strData)
        {
            try
            {
                string strPath = getDataPath(strRelativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                File.WriteAllText(strPath, strData);
            }
            catch (Exception ex)
            {
                debugAlarm.write("FileAPIs_writetoFile() : " + ex.Message);
            }
        }
    }
}
