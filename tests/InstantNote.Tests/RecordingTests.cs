/*
 * These tests drive the recording screen and the alarm details view through the shared dialog
 * helpers, then check the files, registry entries and device log that result. The first test
 * records, hits an existing name, renames, and plays the saved note from the details view and from
 * a notification. The second registers three copies of Bell.wav and picks, deletes one and deletes
 * all through Play Selected. The third points an alarm at a file that was never written and
 * expects Play to refuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonDLL;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace InstantNote.Tests
{
    /// <summary>Record and Play Selected: a sound note recorded, named and saved, or taken from earlier recordings.</summary>
    public class RecordingTests : DialogTest
    {
        /// <summary>
        /// Returns a script for the recording form: start, let it run about a second, stop, save
        /// once with the name box still empty, then type the name and save again.
        /// </summary>
        private static Action<Form> record(string strName)
        {
            return f =>
            {
                Click(f, "cmdRecord_Click");
                // The sleep sets the recording length, which the size check after saving relies
                // on.
                Thread.Sleep(1100);
                Click(f, "cmdRecord_Click");
                Click(f, "mnuSave_Click");
                Type(f, "txtFileName", strName);
                Click(f, "mnuSave_Click");
            };
        }

        [Fact]
        public void RecordingIsNamedSavedListedAndPlayedWhenTheNoteFallsDue()
        {
            // An empty Taken.wav makes the second save inside record hit the already-exists
            // message, so the script retypes another name.
            File.WriteAllText(Path.Combine(Data, "Taken.wav"), "");
            Assert.True(Save("Record", new string[0], f =>
            {
                record("Taken")(f);
                Type(f, "txtFileName", "Meeting");
                Click(f, "mnuSave_Click");
            }));

            string strPath = Bin + "\\Data\\Meeting.wav";
            // Two messages are expected: one for the empty-name save and one for the clash with
            // Taken.wav.
            Assert.Equal(new[] { MyMessages.msgEnterFileName, MyMessages.msgFileAlreadyExists }, seen);
            byte[] arrWav = File.ReadAllBytes(Path.Combine(Data, "Meeting.wav"));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(arrWav, 0, 4));
            // Past the 44-byte RIFF header, the audio data must be between 22050 and 44100 bytes
            // for a recording of just over a second.
            Assert.InRange(arrWav.Length - 44, 22050, 2 * 22050);
            Assert.Equal(new[] { "Meeting" }, new InstantNotePlus.MyRegistry().getAudioFileNames());
            Assert.Equal(new[] { strPath }, Stored().m_strFilePath);

            string strListed = "";
            // The details view's name box is captured before Play is clicked, so the listed path
            // can be compared with the stored one.
            using (new Dialogs(f => { strListed = Get<TextBox>(f, "txtFileName").Text; Click(f, "cmdPlay_Click"); Click(f, "mnuBack_Click"); }))
            {
                new InstantNotePlus.frmAlarmDetailsView(PocketOutlookAPIS.outlooksession.Appointments.Items).ShowDialog();
            }
            Assert.Equal(strPath, strListed);
            // The notification is built from the registry record of the first appointment, the one
            // the saved note created.
            InstantNoteAction.frmNotification note = new InstantNoteAction.frmNotification(
                new InstantNoteAction.MyRegistry().getDataFromRegistyByApptID(PocketOutlookAPIS.outlooksession.Appointments.Items[0].ItemId.ToString()));
            note.Show();
            Pump(500);
            // The device log writes the path with forward slashes after the Data folder, unlike
            // the backslashed stored path, and exactly two matching lines must appear.
            Assert.Equal(2, DeviceLog().Count(l => l.EndsWith("Sound played: " + Bin + "/Data/Meeting.wav")));
        }

        [Fact]
        public void PlaySelectedTakesAnEarlierRecordingAndDeletesOneOrAll()
        {
            InstantNotePlus.MyRegistry registry = new InstantNotePlus.MyRegistry();
            foreach (string strName in new[] { "Alpha", "Beta", "Gamma" })
            {
                // Each copy is registered with its full path and its bare name, which is what the
                // list shows.
                File.Copy(Path.Combine(Data, "Bell.wav"), Path.Combine(Data, strName + ".wav"));
                registry.addAudioFileName(Bin + "\\Data\\" + strName + ".wav", strName);
            }
            // The first step opens the list of earlier recordings; the second step acts on that
            // list.
            Action<Form> earlier = f => Click(f, "mnuPlaySelected_Click");
            Assert.True(Save("Record", new string[0], earlier, f =>
            {
                Get<ListBox>(f, "lstFiles").SelectedItem = "Beta";
                Click(f, "mnuSelect_Click");
            }));
            Assert.Equal(new[] { Bin + "\\Data\\Beta.wav" }, Stored().m_strFilePath);

            // Deleting and backing out selects nothing, so Save reports false.
            Assert.False(Save("Record", new string[0], earlier, f =>
            {
                Get<ListBox>(f, "lstFiles").SelectedItem = "Alpha";
                Click(f, "mnuDelete_Click");
                Click(f, "mnuBack_Click");
            }));
            Assert.False(File.Exists(Path.Combine(Data, "Alpha.wav")));
            // Sorted because the order the registry returns is not under test.
            Assert.Equal(new[] { "Beta", "Gamma" }, registry.getAudioFileNames().OrderBy(x => x));

            Assert.False(Save("Record", new string[0], earlier, f =>
            {
                Click(f, "mnuDeleteAll_Click");
                Click(f, "mnuSelect_Click");
                Click(f, "mnuBack_Click");
            }));
            // Delete All asks for confirmation first; Select on the emptied list then shows the
            // no-file message.
            Assert.Equal(new[] { MyMessages.msgDeleteAllConfirmation, MyMessages.msgNoFileToPlay }, seen);
            Assert.Empty(registry.getAudioFileNames());
            // Only the source Bell.wav survives, so both deletes also removed the copied files
            // from disk.
            Assert.Equal(new[] { "Bell.wav" }, Directory.GetFiles(Data).Select(Path.GetFileName));
        }

        [Fact]
        public void DetailsPlayRefusesAMissingFile()
        {
            string[] strIDs = new PocketOutlookAPIS().createAppointment(new List<DateTime> { dtNote });
            // The alarm names Gone.wav, which no step creates.
            new InstantNotePlus.MyRegistry().addAlarmData(1, strIDs, new[] { Bin + "\\Data\\Gone.wav" }, "", "");
            using (Dialogs dialogs = new Dialogs(f => { Click(f, "cmdPlay_Click"); Click(f, "mnuBack_Click"); }))
            {
                new InstantNotePlus.frmAlarmDetailsView(PocketOutlookAPIS.outlooksession.Appointments.Items).ShowDialog();
                Assert.Equal(new[] { MyMessages.msgFileNotExist }, dialogs.Seen);
            }
        }
    }
}
