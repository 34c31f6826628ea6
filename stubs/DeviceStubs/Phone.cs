// Stand-ins for the phone's Microsoft.WindowsMobile.Telephony (dialling) and OpenNETCF.Tapi
// (its phone line). The phone has no radio: a line opens, but the native lineGetGeneralInfo
// fails on it. A number dialled is written to $HOME/.wmdevice/log.
using System;
using DeviceStubs;

namespace Microsoft.WindowsMobile.Telephony
{
    public class Phone
    {
        public void Talk(string strNumber, bool bShowPrompt)
        {
            DeviceStore.Log("Number dialled: " + strNumber);
        }
    }
}

namespace OpenNETCF.Tapi
{
    public enum LINEMEDIAMODE
    {
        INTERACTIVEVOICE = 0x00000004
    }

    public enum LINECALLPRIVILEGE
    {
        MONITOR = 0x00000002
    }

    public class Line : IDisposable
    {
        public IntPtr hLine;
        internal Line(IntPtr hHandle) { hLine = hHandle; }
        public void Dispose() { hLine = IntPtr.Zero; }
    }

    public class Tapi
    {
        private int m_iLines = 0;

        public void Initialize() { }

        public Line CreateLine(int iDeviceID, LINEMEDIAMODE mediaMode, LINECALLPRIVILEGE privilege)
        {
            return new Line(new IntPtr(++m_iLines));
        }

        public void Shutdown() { }
    }
}
