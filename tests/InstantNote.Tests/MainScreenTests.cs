/*
 * GridTest opens INPlus's frmMainAlarm and drives it through its private handlers. Slots are the
 * GradientFilledButton array "link" and the action buttons are the PictureBox array
 * "bActionImage". Every call that may open modal windows runs inside a Dialogs scope, which
 * records message texts and hands other dialogs the given steps in order. MainScreenTests covers
 * the day grid and its scroll panels, selecting slots, saving Bell notes, details and deletes,
 * minimising and restoring through INLauncher, Help and About, and the registration request sent
 * at start. Notes are read from PocketOutlookAPIS.outlooksession and their actions from the
 * registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CommonDLL;
using InstantNotePlus;
using Microsoft.Win32;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace InstantNote.Tests
{
    /// <summary>Opens INPlus's main window and works its grid as a user does.</summary>
    public abstract class GridTest : PhoneTest
    {
        /// <summary>
        /// Set by OpenMain; the slot, action and details helpers all act on it.
        /// </summary>
        protected frmMainAlarm main;

        protected frmMainAlarm OpenMain(params string[] args)
        {
            // The arguments go to the form; "InstantNoteLauncher" makes it hide itself after
            // gaining focus.
            main = new frmMainAlarm(args);
            main.Show();
            Pump(200);
            return main;
        }

        /// <summary>
        /// Each hour takes five slots and a quarter-hour slot is hour*5+1+quarter, so 41 is 8:00,
        /// 42 is 8:15, 46 is 9:00, 51 is 10:00 and 52 is 10:15.
        /// </summary>
        protected GradientFilledButton Slot(int iIndex) { return Get<GradientFilledButton[]>(main, "link")[iIndex]; }

        /// <summary>
        /// All clicks run inside one Dialogs scope, so the result holds every message raised across
        /// them, in order.
        /// </summary>
        protected List<string> ClickSlots(params int[] iIndexes)
        {
            using (Dialogs dialogs = new Dialogs())
            {
                foreach (int iIndex in iIndexes)
                    Call(main, "lblClick", Slot(iIndex), EventArgs.Empty);
                return dialogs.Seen;
            }
        }

        /// <summary>Presses one of the six action buttons: 0 Record, 1 Call, 2 Memo, 3 SMS, 4 Email, 5 Bell.</summary>
        protected List<string> Action(int iButton, params Action<Form>[] steps)
        {
            using (Dialogs dialogs = new Dialogs(steps))
            {
                // ActionClick tells the buttons apart by sender, so the PictureBox itself is
                // passed.
                Call(main, "ActionClick", Get<PictureBox[]>(main, "bActionImage")[iButton], EventArgs.Empty);
                return dialogs.Seen;
            }
        }

        protected List<string> Details(GradientFilledButton slot, ContextMenu menu, object form, params Action<Form>[] steps)
        {
            // The Details item acts on the context menu's source control, which is set here
            // through reflection because a real right-click would set it.
            Set(menu, "src_control", slot);
            using (Dialogs dialogs = new Dialogs(steps))
            {
                Call(form, "ctxmnuDetails_Click", menu.MenuItems[0], EventArgs.Empty);
                return dialogs.Seen;
            }
        }

        protected void ShowDay(DateTime dtDay)
        {
            // Setting the picker's value triggers its change handling, which rereads that day's
            // notes into the slots.
            Get<DateTimePicker>(main, "dtpMainAlarm").Value = dtDay;
        }

        protected static IEnumerable<Appointment> Notes()
        {
            return PocketOutlookAPIS.outlooksession.Appointments.Items.Cast<Appointment>();
        }

    }

    /// <summary>INPlus's main window: the day grid, its slots, Bell, details and menus.</summary>
    public class MainScreenTests : GridTest
    {
        [Fact]
        public void StartOpensOnTodayAndTheCurrentHoursPanelBehindTheExpiryMessage()
        {
            OpenMain();
            ShowDay(DateTime.Today.AddDays(3));
            List<string> seen;
            using (Dialogs dialogs = new Dialogs())
            {
                // Activating the form moves the picker back to today and shows the panel for the
                // current hour; its single message here is "Unknown Error".
                Click(main, "frmMainAlarm_Activated");
                seen = dialogs.Seen;
            }

            Assert.Equal(new[] { "Unknown Error" }, seen);
            Assert.Equal(DateTime.Today, Get<DateTimePicker>(main, "dtpMainAlarm").Value.Date);
            string[] strPanels = { "pbbox", "pbbox1", "pbbox2", "pbbox3" };
            // The hour divided by 6 picks one of four six-hour panels; at 14:00, for example, 14/6
            // is 2, so only pbbox2 shows.
            Assert.Equal(new[] { strPanels[DateTime.Now.Hour / 6] }, strPanels.Where(p => Get<Panel>(main, p).Visible));
            Assert.Equal(240, main.Width);
            string strIMEI = Convert.ToString(Registry.CurrentUser.OpenSubKey(@"Software\System\Expiry").GetValue("IMEI"));
            // The stored IMEI is encrypted and shuffled; undoing both gives 20 characters.
            Assert.Equal(20, CommonDLL.CommonFunctions.unShuffleIMEICharactes(Encryption.DecryptIt(strIMEI)).Length);

            // A height alone that turns the screen to landscape lays it out again.
            main.Height = 220;
            // Going from 220 to 200 changes only the height, and the action panel must follow it.
            main.Height = 200;
            Assert.Equal(main.Height, Get<Panel>(main, "pnAction").Height);
        }

        [Fact]
        public void ScrollBarMovesBetweenPanelsAndANewDateRereadsItsNotes()
        {
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            new PocketOutlookAPIS().createAppointment(new List<DateTime> { dtTomorrow.AddHours(10).AddMinutes(15) });
            OpenMain();
            Get<VScrollBar>(main, "vScrollBarMain").Value = 2;
            Assert.True(Get<Panel>(main, "pbbox2").Visible);
            Assert.False(Get<Panel>(main, "pbbox").Visible || Get<Panel>(main, "pbbox1").Visible || Get<Panel>(main, "pbbox3").Visible);

            ShowDay(dtTomorrow);
            // A slot's Tag holds the number of notes in it: 10:15 tomorrow holds one, and the next
            // day none.
            Assert.Equal("1", Slot(52).Tag);
            Assert.Equal(ImageClass.GetSelectionStartColor("CreateApp"), Slot(52).StartColor);
            ShowDay(dtTomorrow.AddDays(1));
            Assert.Equal("0", Slot(52).Tag);
        }

        [Fact]
        public void SlotClicksSelectAndDeselectAndPastSlotsAreRefused()
        {
            new PocketOutlookAPIS().createAppointment(new List<DateTime> { DateTime.Today.AddDays(1).AddHours(9) });
            OpenMain();
            ShowDay(DateTime.Today.AddDays(1));
            // Clicking an empty future slot raises no message and marks it as selected; a second
            // click clears it.
            Assert.Empty(ClickSlots(41));
            Assert.Equal(ImageClass.GetSelectionStartColor("CreateAppStart"), Slot(41).StartColor);
            ClickSlots(41);
            Assert.Equal(ImageClass.GetStartColor(41, "frmMain", true, 1), Slot(41).StartColor);
            // Bell with no slot selected asks for an alarm time.
            Assert.Equal(new[] { MyMessages.msgSelectAlarmTime }, Action(5));
            // Clicking 46 twice leaves it cleared, so Bell acts on 42 only and the 9:00 note keeps
            // beep flag 0.
            ClickSlots(46, 46, 42);
            Action(5);
            Assert.Equal(0, new InstantNotePlus.MyRegistry().getDataFromRegistyByApptID(Notes().Single(a => a.Start.Hour == 9).ItemId.ToString()).m_iIsBeepEnable);

            ShowDay(DateTime.Today.AddDays(-1));
            // Slots on a past day are refused and keep their unselected colour.
            Assert.Equal(new[] { MyMessages.msgPastTime }, ClickSlots(41));
            Assert.Equal(ImageClass.GetStartColor(41, "frmMain", true, 1), Slot(41).StartColor);
        }

        [Fact]
        public void BellOnSelectedSlotsSavesANoteOnEach()
        {
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            OpenMain();
            ShowDay(dtTomorrow);
            ClickSlots(41, 42);

            // Bell on slots 41 and 42 saves notes at 8:00 and 8:15, each with the beep flag set.
            Assert.Equal(new[] { MyMessages.msgNoteSaved }, Action(5));

            Appointment[] notes = Notes().OrderBy(a => a.Start).ToArray();
            Assert.Equal(new[] { dtTomorrow.AddHours(8), dtTomorrow.AddHours(8).AddMinutes(15) }, notes.Select(a => a.Start));
            Assert.All(notes, a => Assert.Equal(1, new InstantNotePlus.MyRegistry().getDataFromRegistyByApptID(a.ItemId.ToString()).m_iIsBeepEnable));
            // The earliest new note becomes the next OID and sets the launcher's scheduled time.
            Assert.Equal(notes[0].ItemId.ToString(), new InstantNoteAction.MyRegistry().getNextAppointmentOID());
            Assert.Equal(dtTomorrow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss") + "\t" + Bin + "/INLauncher.exe\n", ReadDevice("schedule"));
            Assert.Equal("1", Slot(41).Tag);
            Assert.Equal(ImageClass.GetSelectionStartColor("CreateApp"), Slot(42).StartColor);
        }

        [Fact]
        public void DetailsShowNoneOneOrSeveralNotes()
        {
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            // Notes at 9:00, 10:00, 10:05 and 11:00; 10:00 and 10:05 share slot 51.
            new PocketOutlookAPIS().createAppointment(new List<DateTime> { dtTomorrow.AddHours(9), dtTomorrow.AddHours(10), dtTomorrow.AddHours(10).AddMinutes(5), dtTomorrow.AddHours(11) });
            string strOne = Notes().First(a => a.Start.Hour == 9).ItemId.ToString();
            new InstantNotePlus.MyRegistry().addAlarmData(2, new[] { strOne }, new[] { "1" }, "", "");
            OpenMain();
            ShowDay(dtTomorrow);
            ContextMenu menu = Get<ContextMenu>(main, "contextMenuMain");
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under a German culture, the time lookup must still find both notes in the 10:00
            // quarter.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { Assert.Equal(2, InstantNotePlus.CommonFunctions.getTimeWiseAppointmentsFromCollection("10:00", "AM", dtTomorrow, false).Count); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            // An empty slot reports that no alarm exists.
            Assert.Equal(new[] { MyMessages.msgAlarmNotExist }, Details(Slot(41), menu, main));

            string strDate = "", strDeleteAll = "";
            // A single note opens its details form; the step reads the date, sees the bell and
            // deletes, and the confirmation is answered with the default Yes.
            List<string> seen = Details(Slot(46), menu, main, f =>
            {
                strDate = Get<Label>(f, "lblDate").Text;
                Assert.True(Get<CheckBox>(f, "chkBeep").Checked);
                Click(f, "mnuDelete_Click");
            });
            Assert.Equal("Date : " + dtTomorrow.AddHours(9), strDate);
            Assert.Equal(new[] { MyMessages.msgDeleteApptConfirmation }, seen);
            Assert.DoesNotContain(Notes(), a => a.ItemId.ToString() == strOne);
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\InstantNotePlus\Appointments\" + strOne));

            Assert.Equal("2", Slot(51).Tag);
            // With two notes in the slot, a list form opens; Delete All takes its count from 2 to
            // 0, which is recorded as "20".
            Details(Slot(51), menu, main, f =>
            {
                strDeleteAll = Get<ListBox>(f, "lstBoxAlarmDetails").Items.Count.ToString();
                Click(f, "mnuAlarmDetailsDeleteAll_Click");
                strDeleteAll += Get<ListBox>(f, "lstBoxAlarmDetails").Items.Count;
                Click(f, "mnuAlarmDetailsBack_Click");
            });
            Assert.Equal("20", strDeleteAll);
            Assert.Equal(new[] { dtTomorrow.AddHours(11) }, Notes().Select(a => a.Start));
            // Deleting the 10:00 notes moves the next OID on to the remaining 11:00 note.
            Assert.Equal(Notes().Single().ItemId.ToString(), new InstantNoteAction.MyRegistry().getNextAppointmentOID());
            Assert.Equal("0", Slot(51).Tag);
        }

        [Fact]
        public void MinimizeHidesTheWindowINLauncherBringsItBackWholeAndAStartWithAnArgumentHidesItAfterASecond()
        {
            // Renames stale windows with this title so that FindWindow finds this test's form.
            RetitleWindows(Constants.strApplicationName);
            OpenMain();
            Click(main, "frmMainAlarm_GotFocus");
            // With the focus handler run first, menuItem1 hides the window.
            Click(main, "menuItem1_Click");
            Pump(200);
            IntPtr hMinimized = FindWindow(null, Constants.strApplicationName);
            Assert.False(IsShown(hMinimized));
            using (Dialogs dialogs = new Dialogs())
            {
                System.Diagnostics.Process launcher = Start(Bin, "INLauncher.exe");
                // The message loop keeps running while INLauncher runs, so the form can handle the
                // launcher's request to show itself.
                while (!launcher.HasExited)
                    Pump(100);
                Pump(300);
            }
            Assert.True(IsShown(hMinimized));
            // Each action image must lie inside the restored window's client area.
            foreach (PictureBox action in Get<PictureBox[]>(main, "bActionImage"))
                Assert.True(main.ClientRectangle.Contains(main.RectangleToClient(action.RectangleToScreen(action.ClientRectangle))));
            main.Dispose();

            OpenMain("InstantNoteLauncher");
            IntPtr hWindow = FindWindow(null, Constants.strApplicationName);
            Assert.True(IsShown(hWindow));
            Click(main, "frmMainAlarm_GotFocus");
            // Started with an argument, the window is shown at first and hidden within 1.5 seconds
            // of gaining focus.
            Pump(1500);
            Assert.False(IsShown(hWindow));
        }

        [Fact]
        public void HelpAboutAndTermsOpenAndClose()
        {
            OpenMain();
            string strHelp = "", strTerms = "";
            // The single step reads the help text and goes back.
            using (Dialogs dialogs = new Dialogs(f => { strHelp = Get<TextBox>(f, "txtHelp").Text; Click(f, "mnuBack_Click"); }))
            {
                Click(main, "mnuHelp_Click");
            }
            // The first step opens the terms from About and goes back; the second step handles the
            // terms window and closes it.
            using (Dialogs dialogs = new Dialogs(
                f => { Click(f, "mnuTerms_Click"); Click(f, "mnuBack_Click"); },
                f => { Pump(300); strTerms = Resource.String_Eula_Free; f.Close(); }))
            {
                Click(main, "mnuAbout_Click");
                Assert.Empty(dialogs.Seen);
            }
            Assert.Contains("Details", strHelp);
            Assert.Contains("Terms", strTerms);
            // Only the main form may remain open after both dialogs.
            Assert.Single(Application.OpenForms);
        }

        [Fact]
        public void OwnersDetailsAreSentToTheRegistrationServerWhichRefuses()
        {
            // The owner details that the registration request sends.
            RegistryKey owner = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Owner");
            owner.SetValue("Name", "Ann Lee");
            owner.SetValue("Telephone", "5551234");
            owner.SetValue("E-mail", "ann@example.org");
            owner.Close();
            // Port 0 lets the system pick a free port on loopback.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string strRequest = null;
            // Accepts one connection and keeps the request text that
            // RegistrationServer.Program.Answer returns.
            Thread server = new Thread(() => strRequest = RegistrationServer.Program.Answer(listener.AcceptTcpClient()));
            server.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The default proxy is pointed at the listener, so OpenMain's request reaches it with
            // the full URL in its request line.
            WebRequest.DefaultWebProxy = new WebProxy("http://" + listener.LocalEndpoint);
            try
            {
                OpenMain();
            }
            finally
            {
                // Restored in finally so that a failure does not leave later tests using this
                // proxy.
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
            server.Join(5000);

            Assert.StartsWith("POST http://notes.example/InstantNotePlus/auth?requestType=DemoRegistration", strRequest);
            Assert.Contains("Name=Ann Lee&emailAddress=ann@example.org&state= &country= &phone=5551234&deviceId=", strRequest);
            string strStatus;
            new InstantNotePlus.MyRegistry().getRegistrationStatus(out strStatus);
            // After the server refuses, the stored registration status stays empty.
            Assert.Equal("", strStatus);
        }
    }
}
