// Stand-in for the phone's Microsoft.WindowsMobile.PocketOutlook library (called members only).
// The calendar lives in $HOME/.wmdevice/appointments, a line an appointment:
//   oid <TAB> start <TAB> end <TAB> subject      (times as yyyy-MM-dd HH:mm:ss)
// contacts in $HOME/.wmdevice/contacts, a line a contact:
//   FileAs <TAB> Property=value <TAB> ...        (e.g. MobileTelephoneNumber=5551234)
// e-mail accounts in $HOME/.wmdevice/emailaccounts:  name <TAB> transport
// Messages sent are written to $HOME/.wmdevice/log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using DeviceStubs;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class OutlookSession : IDisposable
    {
        public AppointmentFolder Appointments { get { return new AppointmentFolder(); } }
        public ContactFolder Contacts { get { return new ContactFolder(); } }
        public EmailAccountCollection EmailAccounts { get { return new EmailAccountCollection(); } }
        /// <summary>
        /// This does nothing here, so the session keeps working after Dispose. The library's
        /// Dispose releases the session's resources.
        /// </summary>
        public void Dispose() { }
    }

    public class AppointmentFolder
    {
        public AppointmentCollection Items { get { return new AppointmentCollection(new List<Predicate<Appointment>>()); } }
    }

    public class ItemId
    {
        private readonly int m_iOid;
        public ItemId(int iOid) { m_iOid = iOid; }
        public override string ToString() { return m_iOid.ToString(); }
        public override bool Equals(object obj) { return obj is ItemId && ((ItemId)obj).m_iOid == m_iOid; }
        public override int GetHashCode() { return m_iOid; }
    }

    public class Appointment
    {
        private const string strTimeFormat = "yyyy-MM-dd HH:mm:ss";
        internal int m_iOid;
        public string Subject = "";
        public DateTime Start;
        public DateTime End;

        public ItemId ItemId { get { return new ItemId(m_iOid); } }

        internal static List<Appointment> LoadAll()
        {
            List<Appointment> appointments = new List<Appointment>();
            foreach (string strLine in DeviceStore.ReadLines("appointments"))
            {
                string[] strParts = strLine.Split('\t');
                Appointment appt = new Appointment();
                appt.m_iOid = int.Parse(strParts[0]);
                appt.Start = DateTime.ParseExact(strParts[1], strTimeFormat, CultureInfo.InvariantCulture);
                appt.End = DateTime.ParseExact(strParts[2], strTimeFormat, CultureInfo.InvariantCulture);
                appt.Subject = strParts.Length > 3 ? strParts[3] : "";
                appointments.Add(appt);
            }
            return appointments;
        }

        private static void SaveAll(List<Appointment> appointments)
        {
            List<string> lines = new List<string>();
            foreach (Appointment appt in appointments)
                lines.Add(appt.m_iOid + "\t" + appt.Start.ToString(strTimeFormat, CultureInfo.InvariantCulture) + "\t"
                    + appt.End.ToString(strTimeFormat, CultureInfo.InvariantCulture) + "\t" + appt.Subject);
            DeviceStore.WriteLines("appointments", lines);
        }

        /// <summary>Saves the appointment, giving it a new oid when it has none.</summary>
        public void Update()
        {
            List<Appointment> appointments = LoadAll();
            if (m_iOid == 0)
            {
                List<string> lastOid = DeviceStore.ReadLines("lastoid");
                m_iOid = (lastOid.Count > 0 ? int.Parse(lastOid[0]) : 0) + 1;
                DeviceStore.WriteLines("lastoid", new string[] { m_iOid.ToString() });
            }
            appointments.RemoveAll(a => a.m_iOid == m_iOid);
            appointments.Add(this);
            SaveAll(appointments);
        }

        public void Delete()
        {
            List<Appointment> appointments = LoadAll();
            appointments.RemoveAll(a => a.m_iOid == m_iOid);
            SaveAll(appointments);
        }
    }

    /// <summary>
    /// A live view of the calendar through its filters: a deleted appointment leaves it at once.
    /// Restrict understands [Subject] = "text", [Start] or [End] compared with a quoted date such
    /// as "12/14/2026 09:30 PM" (MM/dd/yyyy hh:mm tt), and [Oid]=N, joined by AND.
    /// </summary>
    public class AppointmentCollection : IEnumerable, IDisposable
    {
        private readonly List<Predicate<Appointment>> m_filters;

        internal AppointmentCollection(List<Predicate<Appointment>> filters) { m_filters = filters; }

        private List<Appointment> Current()
        {
            return Appointment.LoadAll().FindAll(a => m_filters.TrueForAll(f => f(a)));
        }

        public int Count { get { return Current().Count; } }
        public Appointment this[int iIndex] { get { return Current()[iIndex]; } }
        public IEnumerator GetEnumerator() { return Current().GetEnumerator(); }
        public void Dispose() { }

        public void Add(Appointment appt) { appt.Update(); }

        public AppointmentCollection Restrict(string strFilter)
        {
            List<Predicate<Appointment>> filters = new List<Predicate<Appointment>>(m_filters);
            foreach (string strClause in Regex.Split(strFilter, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match m = Regex.Match(strClause.Trim(), @"^\[(\w+)\]\s*(>=|<=|<>|=|<|>)\s*(.*)$");
                if (!m.Success)
                    throw new ArgumentException("Unknown restriction: " + strClause);
                string strField = m.Groups[1].Value, strOp = m.Groups[2].Value, strValue = m.Groups[3].Value.Trim();
                if (strField == "Subject")
                {
                    string strSubject = strValue.Trim('"');
                    filters.Add(a => Compare(string.CompareOrdinal(a.Subject, strSubject), strOp));
                }
                else if (strField == "Oid")
                {
                    int iOid = int.Parse(strValue);
                    filters.Add(a => Compare(a.m_iOid.CompareTo(iOid), strOp));
                }
                else
                {
                    // Any field other than Subject, Oid and Start is compared as a date with End,
                    // so a clause such as [Location] = "x" fails to parse here, though the library
                    // can filter on such fields.
                    DateTime dtValue = DateTime.ParseExact(strValue, "\\\"MM/dd/yyyy hh:mm tt\\\"", CultureInfo.InvariantCulture);
                    bool bStart = strField == "Start";
                    filters.Add(a => Compare((bStart ? a.Start : a.End).CompareTo(dtValue), strOp));
                }
            }
            return new AppointmentCollection(filters);
        }

        private static bool Compare(int iOrder, string strOp)
        {
            switch (strOp)
            {
                case "=": return iOrder == 0;
                case "<>": return iOrder != 0;
                case "<": return iOrder < 0;
                case "<=": return iOrder <= 0;
                case ">": return iOrder > 0;
                default: return iOrder >= 0;
            }
        }
    }

    public enum ContactProperty
    {
        Email1Address,
        MobileTelephoneNumber
    }

    public class Contact
    {
        private readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();

        internal static List<Contact> LoadAll()
        {
            List<Contact> contacts = new List<Contact>();
            foreach (string strLine in DeviceStore.ReadLines("contacts"))
            {
                string[] strParts = strLine.Split('\t');
                Contact contact = new Contact();
                contact.m_properties["FileAs"] = strParts[0];
                for (int i = 1; i < strParts.Length; i++)
                {
                    int iEquals = strParts[i].IndexOf('=');
                    if (iEquals > 0)
                        contact.m_properties[strParts[i].Substring(0, iEquals).Trim()] = strParts[i].Substring(iEquals + 1).Trim();
                }
                contacts.Add(contact);
            }
            return contacts;
        }

        /// <summary>The property's value, "" when unset.</summary>
        internal string Get(string strProperty)
        {
            string strValue;
            return m_properties.TryGetValue(strProperty, out strValue) ? strValue : "";
        }

        /// <summary>
        /// These properties are read-only here and a Contact cannot be saved, unlike the library,
        /// where they can be set and the contact updated.
        /// </summary>
        public string FileAs { get { return Get("FileAs"); } }
        public string Email1Address { get { return Get("Email1Address"); } }
        public string Email2Address { get { return Get("Email2Address"); } }
        public string Email3Address { get { return Get("Email3Address"); } }
        public string MobileTelephoneNumber { get { return Get("MobileTelephoneNumber"); } }
        public string AssistantTelephoneNumber { get { return Get("AssistantTelephoneNumber"); } }
        public string Business2TelephoneNumber { get { return Get("Business2TelephoneNumber"); } }
        public string BusinessTelephoneNumber { get { return Get("BusinessTelephoneNumber"); } }
        public string CarTelephoneNumber { get { return Get("CarTelephoneNumber"); } }
        public string CompanyTelephoneNumber { get { return Get("CompanyTelephoneNumber"); } }
        public string Home2TelephoneNumber { get { return Get("Home2TelephoneNumber"); } }
        public string HomeTelephoneNumber { get { return Get("HomeTelephoneNumber"); } }
        public string PagerNumber { get { return Get("PagerNumber"); } }
        public string RadioTelephoneNumber { get { return Get("RadioTelephoneNumber"); } }
    }

    public class ContactFolder
    {
        /// <summary>
        /// Gives a fresh List of contacts read from the file on each use, not the library's
        /// ContactCollection.
        /// </summary>
        public List<Contact> Items { get { return Contact.LoadAll(); } }
    }

    public class EmailAccount
    {
        public string Name = "";
        public string Transport = "";
    }

    public class EmailAccountCollection
    {
        private readonly List<EmailAccount> m_accounts = new List<EmailAccount>();

        public EmailAccountCollection()
        {
            foreach (string strLine in DeviceStore.ReadLines("emailaccounts"))
            {
                string[] strParts = strLine.Split('\t');
                EmailAccount account = new EmailAccount();
                account.Name = strParts[0].Trim();
                account.Transport = strParts.Length > 1 ? strParts[1].Trim() : "";
                m_accounts.Add(account);
            }
        }

        public int Count { get { return m_accounts.Count; } }
        public EmailAccount this[int iIndex] { get { return m_accounts[iIndex]; } }
    }

    public class Recipient
    {
        public string Address;
        public Recipient(string strAddress) { Address = strAddress; }
    }

    public class EmailMessage
    {
        public string BodyText = "";
        public string Subject = "";
        public List<Recipient> To = new List<Recipient>();

        /// <summary>
        /// This only logs, one line per recipient, so an empty To list logs nothing. Unlike the
        /// library's Send, no message is placed in an outbox.
        /// </summary>
        public void Send(EmailAccount account)
        {
            foreach (Recipient to in To)
                DeviceStore.Log("E-mail sent through " + account.Name + " to " + to.Address + " | " + Subject + " | " + BodyText);
        }
    }

    public class SmsMessage
    {
        private readonly string m_strTo, m_strBody;

        public SmsMessage(string strTo, string strBody)
        {
            m_strTo = strTo;
            m_strBody = strBody;
        }

        public void Send()
        {
            DeviceStore.Log("SMS sent to " + m_strTo + " | " + m_strBody);
        }
    }
}
