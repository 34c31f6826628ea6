/*
 * Checks CommonDLL's helpers, each test on a fresh device. It covers PocketOutlookAPIS's queries
 * over notes, looking up a contact by phone number, converting 12-hour times, round trips through
 * the IMEI shuffle and Encryption, and FileAPIs' files kept relative to Data. Notes made with
 * createAppointment have equal start and end times.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonDLL;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace InstantNote.Tests
{
    public class CommonDLLTests : PhoneTest
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this object is fresh every time,
        /// but it works on the static outlooksession.
        /// </summary>
        private readonly PocketOutlookAPIS poom = new PocketOutlookAPIS();

        [Fact]
        public void NextNoteIsTheEarliestZeroLengthNoteStillToCome()
        {
            DateTime dtNow = DateTime.Now;
            // IDs come back in list order: strIDs[0] at +3 h, strIDs[1] at -1 h (already past),
            // strIDs[2] at +2 h.
            string[] strIDs = poom.createAppointment(new List<DateTime> { dtNow.AddHours(3), dtNow.AddHours(-1), dtNow.AddHours(2) });
            // This appointment has the same subject and is earlier than the notes, but it is an
            // hour long, so the next-note search skips it.
            Appointment meeting = new Appointment { Subject = Constants.strAppointmentSubject, Start = dtNow.AddHours(1), End = dtNow.AddHours(2) };
            PocketOutlookAPIS.outlooksession.Appointments.Items.Add(meeting);

            // With no OID, the result is the earliest future note, +2 h; after it comes +3 h, and
            // after the last there is none (null).
            Assert.Equal(strIDs[2], poom.getNextAppointment().ItemId.ToString());
            Assert.Equal(strIDs[0], poom.getNextAppointment(strIDs[2]).ItemId.ToString());
            Assert.Null(poom.getNextAppointment(strIDs[0]));
            // An OID that matches no note falls back to the earliest future note.
            Assert.Equal(strIDs[2], poom.getNextAppointment("999").ItemId.ToString());
            Appointment appt = poom.getAppointmentByOID(strIDs[1]);
            Assert.Equal(appt.Start, appt.End);
        }

        [Fact]
        public void DayListHoldsOnlyThatDaysAppointmentsAndFollowsDeletes()
        {
            DateTime dtDay = DateTime.Today.AddDays(2);
            // The notes are at the day's start, at 23:59, at the next midnight and one minute
            // before the day; only the first two belong to it.
            string[] strIDs = poom.createAppointment(new List<DateTime> { dtDay, dtDay.AddHours(23).AddMinutes(59), dtDay.AddDays(1), dtDay.AddMinutes(-1) });
            AppointmentCollection day = poom.getAllFutureAppointments(dtDay.ToShortDateString());
            Assert.Equal(new[] { strIDs[0], strIDs[1] }, day.Cast<Appointment>().Select(a => a.ItemId.ToString()));
            poom.getAppointmentByOID(strIDs[0]).Delete();
            // The day's collection shows the delete without being queried again.
            Assert.Equal(1, day.Count);
            Assert.Equal(0, PocketOutlookAPIS.outlooksession.Appointments.Items.Restrict("[Oid]=" + strIDs[0]).Count);
        }

        [Fact]
        public void ContactNameIsFoundByAnyOfItsNumbers()
        {
            // Each contacts line is a name followed by TAB-separated field=value pairs; any phone
            // field can match.
            WriteDevice("contacts", "Ann Lee\tMobileTelephoneNumber=5551234\tHomeTelephoneNumber=5550000", "Bob\tEmail1Address=bob@example.org");
            Assert.Equal("Ann Lee", PocketOutlookAPIS.searchContactsForName("5550000"));
            // An unknown number and an empty number both give "".
            Assert.Equal("", PocketOutlookAPIS.searchContactsForName("5559999"));
            Assert.Equal("", PocketOutlookAPIS.searchContactsForName(""));
        }

        [Fact]
        public void TwelveHourTimesTurnIntoTheDaysHours()
        {
            // 12 AM gives 0, 11 AM gives 11, 12 PM stays 12 and 1 PM gives 13.
            Assert.Equal(0, CommonFunctions.convert12to24HourTime(12, "AM"));
            Assert.Equal(11, CommonFunctions.convert12to24HourTime(11, "AM"));
            Assert.Equal(12, CommonFunctions.convert12to24HourTime(12, "PM"));
            Assert.Equal(13, CommonFunctions.convert12to24HourTime(1, "PM"));
            // With these times, a date before today counts as past and one after does not.
            Assert.True(CommonFunctions.isPastTime("11:45", "59#PM", DateTime.Today.AddDays(-1)));
            Assert.False(CommonFunctions.isPastTime("12:00", "1#AM", DateTime.Today.AddDays(1)));
        }

        [Fact]
        public void StoredCodesReadBackAsWritten()
        {
            string strIMEI = "351234567890123";
            // The IMEI is shuffled by INPlus's CommonFunctions and unshuffled by CommonDLL's, so
            // the two must agree.
            Assert.Equal(strIMEI, CommonFunctions.unShuffleIMEICharactes(InstantNotePlus.CommonFunctions.shuffleIMEICharacters(strIMEI)));
            Assert.NotEqual("-2", Encryption.EncryptIt("-2"));
            Assert.Equal("-2", Encryption.DecryptIt(Encryption.EncryptIt("-2")));
            // Each CRLF or lone LF becomes one space.
            Assert.Equal("a b c", CommonFunctions.ReplaceNewLine("a\r\nb\nc"));
        }

        [Fact]
        public void DataFilesLieUnderTheDataFolderBesideThePrograms()
        {
            // "7\\0.txt" is written as Data/7/0.txt, with the folder created as needed.
            FileAPIs.writetoFile("7\\0.txt", "a@example.org#Hi#Text");
            Assert.True(File.Exists(Path.Combine(Data, "7", "0.txt")));
            Assert.Equal("a@example.org#Hi#Text", FileAPIs.readFromFile("7\\0.txt"));
            // Reading a missing file gives "" and does not throw.
            Assert.Equal("", FileAPIs.readFromFile("8\\0.txt"));
        }
    }
}
