/*
 * Runs INLauncher.exe as its own mono process, on a private copy of the programs in HOME/programs,
 * with the arguments "Delete", "AppRunAtTime" or none. Running finds sibling processes by scanning
 * /proc command lines for the install folder and a program name. WaitFor polls a condition for
 * about 10 seconds at most. Each test then checks what the launcher did to the notes, the Data
 * folder, running processes or whether a window is shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonDLL;
using Process = System.Diagnostics.Process;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace InstantNote.Tests
{
    /// <summary>INLauncher's three jobs, each run from its start command on a copy of the programs.</summary>
    public class LauncherTests : PhoneTest
    {
        private readonly string strInstall;

        public LauncherTests()
        {
            // Only .exe, .dll and .so files are copied, so this copy's Data folder starts empty.
            strInstall = Path.Combine(Home, "programs");
            Directory.CreateDirectory(Path.Combine(strInstall, "Data"));
            foreach (string strFile in Directory.GetFiles(Bin).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".so")))
                File.Copy(strFile, Path.Combine(strInstall, Path.GetFileName(strFile)));
        }

        private void RunLauncher(string strArgs)
        {
            Process launcher = Start(strInstall, "INLauncher.exe", strArgs);
            // The launcher must exit within 20 seconds.
            Assert.True(launcher.WaitForExit(20000));
        }

        private List<string> Running(string strExe)
        {
            // The launcher names its siblings with a Windows separator: "<folder>\\INAction.exe".
            return CommandLines().Where(c => c.Contains(strInstall) && c.Contains(strExe)).ToList();
        }

        private static void WaitFor(Func<bool> done)
        {
            // Up to 100 tries 100 ms apart; on timeout it returns quietly and the asserts that
            // follow decide.
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void DeleteRemovesEveryNoteAndTheDataFolder()
        {
            new PocketOutlookAPIS().createAppointment(new List<DateTime> { DateTime.Now.AddHours(1), DateTime.Now.AddHours(2) });
            // An appointment with another subject, which Delete must leave alone.
            PocketOutlookAPIS.outlooksession.Appointments.Items.Add(new Appointment { Subject = "Dentist", Start = DateTime.Now, End = DateTime.Now });
            File.WriteAllText(Path.Combine(strInstall, "Data", "x.txt"), "x");

            RunLauncher("Delete");

            Assert.Equal(new[] { "Dentist" }, PocketOutlookAPIS.outlooksession.Appointments.Items.Cast<Appointment>().Select(a => a.Subject));
            Assert.False(Directory.Exists(Path.Combine(strInstall, "Data")));
        }

        [Fact]
        public void AppRunAtTimeRestartsINAction()
        {
            Process oldAction = Start(strInstall, "INAction.exe");
            WaitFor(() => Running("INAction.exe").Count == 1);

            RunLauncher("AppRunAtTime");
            // A restart means the old INAction has exited and exactly one new one runs.
            WaitFor(() => oldAction.HasExited && Running("INAction.exe").Count == 1);

            Assert.True(oldAction.HasExited);
            Assert.Single(Running("INAction.exe"));
            // Kills the new INAction so it does not outlive the test.
            CommonDLL.Process.FindAndKillProcess("INAction.exe");
        }

        [Fact]
        public void NoArgumentBringsTheOpenWindowBack()
        {
            Form form = new Form();
            form.Text = Constants.strAppointmentSubject;
            form.Show();
            Pump(300);
            IntPtr hWindow = FindWindow(null, Constants.strAppointmentSubject);
            // 6 is SW_MINIMIZE; the window must then be unmapped before the launcher runs.
            InstantNotePlus.frmMainAlarm.ShowWindow(hWindow, 6);
            Assert.False(IsShown(hWindow));

            RunLauncher("");

            Assert.True(IsShown(hWindow));
            // Bringing the window back must not start INPlus as well.
            Assert.Empty(Running("INPlus.exe"));
        }

        [Fact]
        public void NoArgumentAndNoWindowStartsINPlus()
        {
            // Renames leftover windows with the app's title so the launcher finds none and has to
            // start INPlus.
            RetitleWindows(Constants.strAppointmentSubject);
            RunLauncher("");
            WaitFor(() => Running("INPlus.exe").Count > 0);

            List<string> started = Running("INPlus.exe");
            CommonDLL.Process.FindAndKillProcess("INPlus.exe");
            // Replacing NULs in cmdline leaves a trailing space, so this matches INPlus started
            // with the single argument InstantNoteLauncher.
            Assert.Contains(started, c => c.EndsWith("INPlus.exe InstantNoteLauncher "));
        }
    }
}
