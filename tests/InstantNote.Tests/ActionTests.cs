/*
 * Checks what INAction does when a note falls due, either by running its executable or by calling
 * frmAction and frmNotification methods directly. Most tests put a cAppointmentAlarm into a
 * frmAction's private cObj field through ActionFor, call a send, beep or scheduling step, and then
 * read the device log kept under the test's HOME. SMS and e-mail data comes from the registry,
 * written by InstantNotePlus's MyRegistry, or from Data files written by FileAPIs. Log lines are
 * compared after their first 20 characters are dropped. Every test depends on PhoneTest's
 * constructor having already cleared the suite's registry keys and the Data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonDLL;
using InstantNoteAction;
using Xunit;
using Process = System.Diagnostics.Process;

namespace InstantNote.Tests
{
    /// <summary>INAction's jobs when a note falls due; all but the start run behind the expiry check.</summary>
    public class ActionTests : PhoneTest
    {
        /// <summary>
        /// Builds a frmAction without showing it and sets its private cObj through reflection, so
        /// the action methods work on this alarm; Set searches base types too and throws
        /// MissingMemberException if no field has that name.
        /// </summary>
        private static frmAction ActionFor(cAppointmentAlarm cObj)
        {
            frmAction action = new frmAction();
            Set(action, "cObj", cObj);
            return action;
        }

        [Fact]
        public void StartShowsBetaExpiredAndDoesNothingElse()
        {
            // Start runs the program under mono, with MONO_PATH and LD_LIBRARY_PATH pointing at
            // Bin.
            Process action = Start(Bin, "INAction.exe");
            IntPtr hBox = IntPtr.Zero;
            // Tries up to 100 times, 100 ms apart (about 10 seconds), to find a window titled
            // "Info"; the Sleep sits in the iterator, so it runs only after a failed lookup.
            for (int i = 0; i < 100 && hBox == IntPtr.Zero; i++, System.Threading.Thread.Sleep(100))
                hBox = FindWindow(null, "Info");
            // Sampled before the box is closed, which shows the process was still waiting on the
            // message and had not already exited.
            bool bRunning = !action.HasExited;
            // Sends WM_DELETE_WINDOW, as the title bar's close button does, so the program
            // dismisses the box itself.
            CloseWindow(hBox);
            bool bEnded = action.WaitForExit(10000);
            // A process still running after 10 seconds is killed so that it does not outlive the
            // test; bEnded is still asserted below.
            if (!bEnded)
                action.Kill();

            Assert.NotEqual(IntPtr.Zero, hBox);
            Assert.True(bRunning);
            Assert.True(bEnded);
            Assert.Equal(0, action.ExitCode);
            // An empty log shows that no SMS, e-mail, sound or dial ran after the message.
            Assert.Empty(DeviceLog());
        }

        [Fact]
        public void EachActionINPlusStoredReadsBack()
        {
            // Writes through INPlus's MyRegistry and reads back through CommonDLL's, so the test
            // checks that both agree on the stored layout.
            InstantNotePlus.MyRegistry plus = new InstantNotePlus.MyRegistry();
            string[] strIDs = { "5" };
            // Going by the asserts below, the first argument picks the action: 3 SMS, 4 e-mail
            // file, 5 memo, 2 bell, 1 sound file, 6 call; a second SMS to 111 reads back as
            // "Hi~#~Late", with "~#~" joining one number's bodies.
            plus.addAlarmData(3, strIDs, null, "111,222", "Hi");
            plus.addAlarmData(3, strIDs, null, "111", "Late");
            plus.addAlarmData(4, strIDs, new[] { "5\\0.txt" }, "", "");
            plus.addAlarmData(5, strIDs, new[] { "Buy milk" }, "", "");
            plus.addAlarmData(2, strIDs, new[] { "1" }, "", "");
            plus.addAlarmData(1, strIDs, new[] { "/sounds/a.wav" }, "", "");
            plus.addAlarmData(6, strIDs, null, "5551234", "Ann");

            cAppointmentAlarm cObj = new MyRegistry().getDataFromRegistyByApptID("5");

            // The registry keeps no order among a key's values.
            Assert.Equal(new[] { "111=Hi~#~Late", "222=Hi" }, cObj.m_strSMSPhoneNumber.Select((n, i) => n + "=" + cObj.m_strSMSBody[i]).OrderBy(x => x));
            Assert.Equal(new[] { "5\\0.txt" }, cObj.m_strEMailFilePath);
            Assert.Equal(new[] { "Buy milk" }, cObj.m_strNote);
            // A bell stored with the value "1" reads back as the integer flag 1.
            Assert.Equal(1, cObj.m_iIsBeepEnable);
            Assert.Equal(new[] { "/sounds/a.wav" }, cObj.m_strFilePath);
            Assert.Equal(new[] { "5551234" }, cObj.m_strCallNumber);
            Assert.Equal(new[] { "Ann" }, cObj.m_strCallerName);
        }

        [Fact]
        public void EachPartOfEachSMSIsSentToItsNumber()
        {
            // The body "Hi~#~Late" is split on "~#~" into two messages to 111, sent in that order
            // before the message to 222; the log is read straight after, so the sends must be
            // finished when thSMSProc returns.
            ActionFor(new cAppointmentAlarm { m_strSMSPhoneNumber = new[] { "111", "222" }, m_strSMSBody = new[] { "Hi~#~Late", "Yo" } }).thSMSProc();

            Assert.Equal(new[] { "SMS sent to 111 | Hi", "SMS sent to 111 | Late", "SMS sent to 222 | Yo" }, DeviceLog().Select(l => l.Substring(20)));
        }

        [Fact]
        public void EMailGoesToEachRecipientThroughTheFirstAccountThatIsNotActiveSync()
        {
            // The file holds recipients separated by ';', then '#', the subject, '#' and the body;
            // "5\\0.txt" is a path relative to Data, written with a Windows separator.
            FileAPIs.writetoFile("5\\0.txt", "a@example.org;b@example.org#Subject#Body");
            cAppointmentAlarm cObj = new cAppointmentAlarm { m_strEMailFilePath = new[] { "5\\0.txt" } };
            // Each emailaccounts line is an account name, a TAB and its type; with only an
            // ActiveSync account, nothing is sent.
            WriteDevice("emailaccounts", "Work\tActiveSync");
            ActionFor(cObj).thEmailProc();
            Assert.Empty(DeviceLog());

            // Home is the first account that is not ActiveSync, so Other is never used, and each
            // recipient gets a separate message.
            WriteDevice("emailaccounts", "Work\tActiveSync", "Home\tPOP3", "Other\tIMAP4");
            ActionFor(cObj).thEmailProc();

            Assert.Equal(new[] { "E-mail sent through Home to a@example.org | Subject | Body", "E-mail sent through Home to b@example.org | Subject | Body" },
                DeviceLog().Select(l => l.Substring(20)));
        }

        [Fact]
        public void SMSAndEMailAreSentWhenINActionEndsRightAfterStartingThem()
        {
            // performActions' steps behind the check, in a process of their own that ends as INAction does.
            FileAPIs.writetoFile("5\\0.txt", "a@example.org#Subject#Body");
            WriteDevice("emailaccounts", "Home\tPOP3");
            // The host program is compiled with mcs against INAction.exe and CommonDLL.dll and run
            // as a process of its own; it calls Application.Exit right after starting both sends,
            // and both must still reach the log.
            string strHost = Path.Combine(Home, "Host.cs");
            File.WriteAllText(strHost, @"using System.Reflection;
class Host { static void Main() {
    InstantNoteAction.frmAction action = new InstantNoteAction.frmAction();
    BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
    typeof(InstantNoteAction.frmAction).GetField(""cObj"", flags).SetValue(action, new CommonDLL.cAppointmentAlarm {
        m_strEMailFilePath = new[] { ""5\\0.txt"" }, m_strSMSPhoneNumber = new[] { ""111"" }, m_strSMSBody = new[] { ""Hi"" } });
    typeof(InstantNoteAction.frmAction).GetMethod(""performEmailAction"", flags).Invoke(action, null);
    typeof(InstantNoteAction.frmAction).GetMethod(""performSMSAction"", flags).Invoke(action, null);
    System.Windows.Forms.Application.Exit();
} }");
            // The test waits for mcs to finish so that the host executable exists before Start
            // runs it.
            Process.Start("mcs", "-nologo -out:\"" + strHost + ".exe\" -r:System.Windows.Forms -r:\"" + Bin + "/INAction.exe\" -r:\"" + Bin + "/CommonDLL.dll\" \"" + strHost + "\"").WaitForExit();
            Process host = Start(Bin, strHost + ".exe");

            Assert.True(host.WaitForExit(20000));
            // The lines are sorted because the e-mail and the SMS may be logged in either order.
            Assert.Equal(new[] { "E-mail sent through Home to a@example.org | Subject | Body", "SMS sent to 111 | Hi" }, DeviceLog().Select(l => l.Substring(20)).OrderBy(l => l));
        }

        [Fact]
        public void BellPlaysTheBellSound()
        {
            // Call finds the private method by its name and parameter count, here none.
            Call(ActionFor(new cAppointmentAlarm { m_iIsBeepEnable = 1 }), "performBeepAction");

            // The bell sound is Bin/Data/Bell.wav, the one file that PhoneTest's constructor
            // leaves in Data.
            Assert.Single(DeviceLog(), l => l.EndsWith("Sound played: " + Bin + "/Data/Bell.wav"));
        }

        [Fact]
        public void NoteWindowPagesMemosAndCallsDialsAndPlays()
        {
            // Bell.wav is copied under a new name so that the logged path proves the alarm's own
            // file was played, not the bell.
            string strSound = Path.Combine(Data, "note.wav");
            File.Copy(Path.Combine(Data, "Bell.wav"), strSound);
            frmNotification note = new frmNotification(new cAppointmentAlarm
            {
                m_strNote = new[] { "Buy milk", "Call mum" },
                m_strCallNumber = new[] { "111", "222" },
                m_strCallerName = new[] { "", "Ann" },
                m_strFilePath = new[] { strSound }
            });
            note.Show();
            // Pumping lets the window's load and show handlers run, including the one that starts
            // the sound.
            Pump(500);

            Assert.Equal("Buy milk", Get<TextBox>(note, "txtNote").Text);
            // The first number has an empty caller name, so the label shows the number itself.
            Assert.Equal("Do you want to call to\n111?", Get<Label>(note, "lblCall").Text);
            Assert.True(Get<Panel>(note, "panelMemoCounter").Visible && Get<Panel>(note, "panelCallCounter").Visible);
            // Previous is disabled on the first memo; after one Next, Next is disabled on the last
            // of the two.
            Assert.False(Get<LinkLabel>(note, "linkPrevious").Enabled);
            Click(note, "linkNext_Click");
            Click(note, "linkCallNext_Click");
            Assert.Equal("Call mum", Get<TextBox>(note, "txtNote").Text);
            // The second number has a caller name, which the label shows instead of the number.
            Assert.Equal("Do you want to call to\nAnn?", Get<Label>(note, "lblCall").Text);
            Assert.False(Get<LinkLabel>(note, "linkNext").Enabled);
            // Yes dials the number currently shown, which is 222 after the Next above.
            Click(note, "cmdYes_Click");
            Button cmdPlay = Get<Button>(note, "cmdPlay");
            // With the caption set to Stop, the click stops the sound logged as played earlier and
            // turns the caption back to Play.
            cmdPlay.Text = "Stop";
            Click(note, "cmdPlay_Click", cmdPlay);

            Assert.Equal("Play", cmdPlay.Text);
            string[] strLog = DeviceLog().Select(l => l.Substring(20)).ToArray();
            Assert.Contains("Sound played: " + strSound, strLog);
            Assert.Contains("Number dialled: 222", strLog);
            Assert.Equal("Sound stopped", strLog.Last());
        }

        [Fact]
        public void NoteWindowLaysOutThePanelsForEachMix()
        {
            // With only a memo, the call, audio and counter panels stay hidden, and the note
            // panel's height reaches panelAudioBtn.Bottom, taking up their space.
            frmNotification memoOnly = new frmNotification(new cAppointmentAlarm { m_strNote = new[] { "Buy milk" } });
            memoOnly.Show();
            Pump(200);
            Panel panelNote = Get<Panel>(memoOnly, "panelNote");
            Assert.True(panelNote.Visible);
            Assert.False(Get<Panel>(memoOnly, "panelCall").Visible || Get<Panel>(memoOnly, "panelAudioBtn").Visible || Get<Panel>(memoOnly, "panelMemoCounter").Visible);
            Assert.Equal(Get<Panel>(memoOnly, "panelAudioBtn").Bottom, panelNote.Height);

            // With a call and a sound but no memo, the call panel moves up to where the note panel
            // starts and the audio buttons sit right under it; the sound file does not exist, and
            // with a single number no counter is shown.
            frmNotification callAndAudio = new frmNotification(new cAppointmentAlarm
            {
                m_strCallNumber = new[] { "111" },
                m_strCallerName = new[] { "" },
                m_strFilePath = new[] { Path.Combine(Data, "missing.wav") }
            });
            callAndAudio.Show();
            Pump(200);
            Panel panelCall = Get<Panel>(callAndAudio, "panelCall");
            Assert.False(Get<Panel>(callAndAudio, "panelNote").Visible);
            Assert.Equal(Get<Panel>(callAndAudio, "panelNote").Top, panelCall.Top);
            Assert.Equal(panelCall.Bottom, Get<Panel>(callAndAudio, "panelAudioBtn").Top);
            Assert.False(Get<Panel>(callAndAudio, "panelCallCounter").Visible);
        }

        [Fact]
        public void NextNotesOidIsStoredAndINLauncherIsScheduledAtItsStart()
        {
            // performActions' steps behind the check: the next note after the stored one.
            PocketOutlookAPIS poom = new PocketOutlookAPIS();
            // Notes are made for 8:00 and 9:00 tomorrow, and the 8:00 note is stored as the
            // current one.
            DateTime dtNext = DateTime.Today.AddDays(1).AddHours(9);
            string[] strIDs = poom.createAppointment(new List<DateTime> { dtNext.AddHours(-1), dtNext });
            MyRegistry registry = new MyRegistry();
            registry.setNextAppointmentOID(strIDs[0]);

            // getNextAppointment returns the note after the stored one, the 9:00 note, which
            // becomes the stored OID and the time at which INLauncher is scheduled.
            Microsoft.WindowsMobile.PocketOutlook.Appointment appt = poom.getNextAppointment(registry.getNextAppointmentOID());
            registry.setNextAppointmentOID(Convert.ToString(appt.ItemId));
            RunAppAtTime.SystemTime sysTime = new RunAppAtTime.SystemTime(appt.Start);
            RunAppAtTime.CeRunAppAtTime(Bin + "\\INLauncher.exe", ref sysTime);

            Assert.Equal(strIDs[1], registry.getNextAppointmentOID());
            // The schedule file records the time and the path with a forward slash, although the
            // call gave a backslash.
            Assert.Equal(dtNext.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + Bin + "/INLauncher.exe\n", ReadDevice("schedule"));
        }
    }
}
