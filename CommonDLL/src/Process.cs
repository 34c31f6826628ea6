/*
 * Ends running processes by walking a toolhelp snapshot of the phone's process list.
 * FindAndKillProcess reuses one byte buffer laid out as PROCESSENTRY32, reads each entry's
 * executable name and process ID from fixed offsets, and opens, terminates and closes each entry
 * whose name matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CommonDLL
{
    /// <summary>
    /// Ends running programs through the phone's toolhelp process list.
    /// </summary>
    public class Process
    {
        private const uint TH32CS_SNAPPROCESS = 0x00000002;
        private const int PROCESS_TERMINATE = 0x0001;
        // PROCESSENTRY32: nine 4-byte fields, szExeFile (260 UTF-16 chars), two 4-byte fields.
        private const int iEntrySize = 564;
        /// <summary>
        /// The process ID is the third 4-byte field, after the size and usage count.
        /// </summary>
        private const int iProcessIDOffset = 8;
        /// <summary>
        /// Nine 4-byte fields come before szExeFile, so it starts at 9 × 4 = 36.
        /// </summary>
        private const int iExeFileOffset = 36;

        [DllImport("toolhelp.dll")]
        private static extern IntPtr CreateToolhelp32Snapshot(uint uFlags, uint uProcessID);
        [DllImport("toolhelp.dll")]
        private static extern int Process32First(IntPtr hSnapshot, byte[] arrEntry);
        [DllImport("toolhelp.dll")]
        private static extern int Process32Next(IntPtr hSnapshot, byte[] arrEntry);
        [DllImport("toolhelp.dll")]
        private static extern int CloseToolhelp32Snapshot(IntPtr hSnapshot);
        [DllImport("coredll.dll")]
        private static extern IntPtr OpenProcess(int iAccess, bool bInherit, int iProcessID);
        [DllImport("coredll.dll")]
        private static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);
        [DllImport("coredll.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Terminates every running process of that executable; returns how many were ended.
        /// </summary>
        public static int FindAndKillProcess(string strExeName)
        {
            int iKilled = 0;
            try
            {
                IntPtr hSnapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
                byte[] arrEntry = new byte[iEntrySize];
                // Process32First requires the entry's first field to hold the buffer size, so 564
                // is written into bytes 0 to 3 before the walk starts.
                BitConverter.GetBytes(iEntrySize).CopyTo(arrEntry, 0);
                for (int iMore = Process32First(hSnapshot, arrEntry); iMore != 0; iMore = Process32Next(hSnapshot, arrEntry))
                {
                    // 520 bytes is the 260 UTF-16 characters of szExeFile; the name ends at its
                    // first null, which the next line cuts at.
                    string strName = Encoding.Unicode.GetString(arrEntry, iExeFileOffset, 520);
                    strName = strName.Substring(0, strName.IndexOf('\0'));
                    // The comparison ignores case but needs the whole name, such as "app.exe", not
                    // just a part of it.
                    if (string.Compare(strName, strExeName, true) == 0)
                    {
                        IntPtr hProcess = OpenProcess(PROCESS_TERMINATE, false, BitConverter.ToInt32(arrEntry, iProcessIDOffset));
                        if (TerminateProcess(hProcess, 0))
                            iKilled++;
                        // The handle is closed whether or not the termination succeeded.
                        CloseHandle(hProcess);
                    }
                }
                CloseToolhelp32Snapshot(hSnapshot);
            }
            catch (Exception ex)
            {
                debugAlarm.write("Process_FindAndKillProcess() : " + ex.Message);
            }
            // After an exception, this still returns the processes ended before it.
            return iKilled;
        }
    }
}
