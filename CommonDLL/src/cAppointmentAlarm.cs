using System;

namespace CommonDLL
{
    /// <summary>
    /// Everything stored for one appointment: each action's data as MyRegistry reads it back.
    /// A field stays null when the appointment holds no such action.
    /// </summary>
    public class cAppointmentAlarm
    {
        /// <summary>
        /// The action numbers, used as the registry subkey names under each appointment.
        /// </summary>
        public enum ACTIONS
        {
            OTHER_FILE = 0,
            AUDIO_FILE = 1,
            BEEP = 2,
            SMS = 3,
            EMAIL = 4,
            NOTE = 5,
            CALL = 6
        }

        // SMS: numbers and bodies run in parallel.
        public string[] m_strSMSPhoneNumber;
        public string[] m_strSMSBody;

        // E-mail: the file paths, and the recipients, subjects and bodies read from them.
        public string[] m_strEMailFilePath;
        public string[] m_strEmailID;
        public string[] m_strEmailSubject;
        public string[] m_strEMailBody;

        public string[] m_strNote;
        public string[] m_strFilePath;

        // Call: numbers and caller names run in parallel.
        public string[] m_strCallNumber;
        public string[] m_strCallerName;

        public int m_iIsBeepEnable = 0;
        public DateTime m_dtDateTime;
    }
}
