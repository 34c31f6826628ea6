using System;
using System.IO;

namespace CommonDLL
{
    /// <summary>
    /// Helpers shared by INAction and INPlus.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// True when another handle holds the file open, so it can not be opened alone.
        /// </summary>
        public static bool IsFileLocked(FileInfo fInfo)
        {
            FileStream stream = null;
            try
            {
                stream = fInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        /// <summary>
        /// The given time as local time; a local time comes back unchanged.
        /// </summary>
        public static DateTime getCurrentDateTimeAfterConversion(DateTime dtDateTime)
        {
            return (dtDateTime.Kind == DateTimeKind.Utc) ? dtDateTime.ToLocalTime() : dtDateTime;
        }

        public static string reverseString(string strText)
        {
            char[] arrChars = strText.ToCharArray();
            Array.Reverse(arrChars);
            return new string(arrChars);
        }

        /// <summary>
        /// Undoes INPlus's shuffleIMEICharacters: drops the 'L' and 'R' around the text and
        /// reverses it back. "L321R" gives "123".
        /// </summary>
        public static string unShuffleIMEICharactes(string strIMEI)
        {
            return reverseString(strIMEI.Substring(1, strIMEI.Length - 2));
        }

        /// <summary>
        /// 12 AM is hour 0, 12 PM stays 12 and the other PM hours add 12.
        /// </summary>
        public static int convert12to24HourTime(int iHour, string strMeridian)
        {
            if (strMeridian == "AM")
                return (iHour == 12) ? 0 : iHour;
            return (iHour == 12) ? 12 : iHour + 12;
        }

        /// <summary>
        /// True when the slot's time ("hh:mm", with AM or PM after the '#' of its name
        /// "index#AM") on the given date lies before now.
        /// </summary>
        public static bool isPastTime(string strSlotText, string strSlotName, DateTime dtDate)
        {
            string[] strTime = strSlotText.Split(Constants.chTimeSeperator);
            string[] strName = strSlotName.Split(Constants.chDataSeperator);
            int iHour = convert12to24HourTime(Convert.ToInt16(strTime[0]), strName[1]);
            DateTime dtSlot = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, iHour, Convert.ToInt16(strTime[1]), 0);
            return dtSlot < DateTime.Now;
        }

        /// <summary>
        /// Puts a text on one line, for a row of a list.
        /// </summary>
        public static string ReplaceNewLine(string strText)
        {
            return strText.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        }
    }
}
