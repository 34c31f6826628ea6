using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.WindowsMobile.PocketOutlook;

namespace CommonDLL
{
    /// <summary>
    /// The calendar and contact calls of the suite. A note is an appointment with the subject
    /// Constants.strAppointmentSubject whose Start equals its End.
    /// </summary>
    public class PocketOutlookAPIS
    {
        public static OutlookSession outlooksession = new OutlookSession();

        /// <summary>
        /// Makes one zero-length note appointment per time and returns their ItemIds as strings.
        /// </summary>
        public string[] createAppointment(List<DateTime> listAlarmTimes)
        {
            string[] strIDs = new string[listAlarmTimes.Count];
            for (int i = 0; i < listAlarmTimes.Count; i++)
            {
                Appointment appt = new Appointment();
                appt.Subject = Constants.strAppointmentSubject;
                appt.Start = listAlarmTimes[i];
                appt.End = listAlarmTimes[i];
                outlooksession.Appointments.Items.Add(appt);
                strIDs[i] = Convert.ToString(appt.ItemId);
            }
            return strIDs;
        }

        /// <summary>
        /// The earliest note still to come, or null.
        /// </summary>
        public Appointment getNextAppointment()
        {
            return getFirstNoteAfter(DateTime.Now);
        }

        /// <summary>
        /// The earliest note starting after the one with the given oid; after now when no
        /// appointment has that oid.
        /// </summary>
        public Appointment getNextAppointment(string strOID)
        {
            Appointment appt = getAppointmentByOID(strOID);
            return getFirstNoteAfter(appt != null ? appt.Start : DateTime.Now);
        }

        private Appointment getFirstNoteAfter(DateTime dtAfter)
        {
            Appointment apptNext = null;
            try
            {
                AppointmentCollection appcol = outlooksession.Appointments.Items.Restrict(
                    string.Format("[Subject] = \"{0}\"", Constants.strAppointmentSubject));
                foreach (Appointment appt in appcol)
                {
                    if (appt.Start == appt.End && appt.Start > dtAfter
                        && (apptNext == null || appt.Start < apptNext.Start))
                    {
                        apptNext = appt;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("PocketOutlookAPIS_getFirstNoteAfter() : " + ex.Message);
            }
            return apptNext;
        }

        /// <summary>
        /// The appointments on the day that strShortDate names.
        /// </summary>
        public AppointmentCollection getAllFutureAppointments(string strShortDate)
        {
            DateTime dtDay = DateTime.Parse(strShortDate).Date;
            return outlooksession.Appointments.Items.Restrict("[Start] >= \"" + dtDay.ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture)
                + "\" AND [Start] < \"" + dtDay.AddDays(1).ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture) + "\"");
        }

        /// <summary>
        /// The appointment with that oid, or null.
        /// </summary>
        public Appointment getAppointmentByOID(string strOID)
        {
            Appointment appt = null;
            try
            {
                AppointmentCollection appcol = outlooksession.Appointments.Items.Restrict("[Oid]=" + strOID);
                if (appcol.Count > 0)
                {
                    appt = appcol[0];
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("PocketOutlookAPIS_getAppointmentByOID() : " + ex.Message);
            }
            return appt;
        }

        /// <summary>
        /// The FileAs of the contact holding the number, else "".
        /// </summary>
        public static string searchContactsForName(string strNumber)
        {
            try
            {
                foreach (Contact contact in outlooksession.Contacts.Items)
                {
                    string[] strNumbers = { contact.MobileTelephoneNumber, contact.AssistantTelephoneNumber,
                        contact.Business2TelephoneNumber, contact.BusinessTelephoneNumber,
                        contact.CarTelephoneNumber, contact.CompanyTelephoneNumber,
                        contact.Home2TelephoneNumber, contact.HomeTelephoneNumber,
                        contact.PagerNumber, contact.RadioTelephoneNumber };
                    if (strNumber.Length > 0 && Array.IndexOf(strNumbers, strNumber) >= 0)
                    {
                        return contact.FileAs;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("PocketOutlookAPIS_searchContactsForName() : " + ex.Message);
            }
            return "";
        }
    }
}
