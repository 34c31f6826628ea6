using System;
using System.Runtime.InteropServices;

namespace CommonDLL
{
    /// <summary>
    /// The phone's notification call that starts a program at a given time.
    /// </summary>
    public class RunAppAtTime
    {
        /// <summary>
        /// The Win32 SYSTEMTIME layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;

            public SystemTime(DateTime dtTime)
            {
                wYear = (ushort)dtTime.Year;
                wMonth = (ushort)dtTime.Month;
                wDayOfWeek = (ushort)dtTime.DayOfWeek;
                wDay = (ushort)dtTime.Day;
                wHour = (ushort)dtTime.Hour;
                wMinute = (ushort)dtTime.Minute;
                wSecond = (ushort)dtTime.Second;
                wMilliseconds = (ushort)dtTime.Millisecond;
            }
        }

        [DllImport("coredll.dll")]
        public static extern bool CeRunAppAtTime(string strAppName, ref SystemTime sysTime);
    }

    /// <summary>
    /// Sets the phone's power state (0x00010000 = on).
    /// </summary>
    public class PowerManagement
    {
        [DllImport("coredll.dll")]
        public static extern int SetSystemPowerState(string strSystemState, int iStateFlags, int iOptions);
    }
}
