/*
 * Drives CommonFunctions.saveAction for the Memo, SMS, Email and Call actions the way an action
 * button does. Each dialog that opens is answered by the next Action<Form> handed to Save, in
 * order. After a save the tests compare the texts gathered in seen with MyMessages entries, then
 * read back what was stored: the note's registry record through Stored, the e-mail file, the
 * predefined lists or the device log. Contacts come from the device contacts file written with
 * WriteDevice before the save. The chooser and value-list dialogs are answered by
 * chooseFirstContact and pickSecond.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonDLL;
using InstantNotePlus;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace InstantNote.Tests
{
    /// <summary>Saves actions as an action button does, answering the dialogs it opens.</summary>
    public abstract class DialogTest : PhoneTest
    {
        /// <summary>
        /// Tomorrow at 09:00, the single time given to a new note.
        /// </summary>
        protected readonly DateTime dtNote = DateTime.Today.AddDays(1).AddHours(9);
        /// <summary>
        /// The texts collected while the last Save ran, taken from dialogs before it is disposed.
        /// </summary>
        protected List<string> seen;

        /// <summary>Saves an action on a new note at dtNote, or on the given existing notes.</summary>
        protected bool Save(string strAction, string[] strOIDs, params Action<Form>[] steps)
        {
            using (Dialogs dialogs = new Dialogs(steps))
            {
                // With existing oids the time list is empty, so saveAction works on those notes.
                // With none it gets the one time dtNote, and a new note is made.
                bool bSaved = InstantNotePlus.CommonFunctions.saveAction(strAction,
                    strOIDs.Length > 0 ? new List<DateTime>() : new List<DateTime> { dtNote }, strOIDs.ToList());
                seen = dialogs.Seen;
                return bSaved;
            }
        }

        /// <summary>
        /// Single throws unless the calendar holds exactly one appointment, so each test may leave
        /// only its own note.
        /// </summary>
        protected static cAppointmentAlarm Stored()
        {
            Appointment note = PocketOutlookAPIS.outlooksession.Appointments.Items.Cast<Appointment>().Single();
            return new InstantNotePlus.MyRegistry().getDataFromRegistyByApptID(note.ItemId.ToString());
        }

        protected static void Type(Form f, string strBox, string strText)
        {
            Get<TextBox>(f, strBox).Text = strText;
        }
    }

    /// <summary>The Memo, SMS, Email and Call dialogs, opened as an action button opens them.</summary>
    public class ActionDialogTests : DialogTest
    {
        [Fact]
        public void MemoSavesFreeTextAndRefusesABlankOne()
        {
            Action<Form> blankThenText = f =>
            {
                // The predefined box is cleared so the typed text is used. The blank text is
                // refused with msgMemoBlank and the dialog stays open for the second try.
                Get<CheckBox>(f, "chkPredefine").Checked = false;
                Type(f, "txtMemo", "  ");
                Click(f, "mnuSelect_Click");
                Type(f, "txtMemo", "Buy milk");
                Click(f, "mnuSelect_Click");
            };
            Assert.True(Save("Memo", new string[0], blankThenText));

            Assert.Equal(new[] { MyMessages.msgMemoBlank }, seen);
            Assert.Equal(new[] { "Buy milk" }, Stored().m_strNote);
        }

        [Fact]
        public void PreDefinedMemosAreAddedUpdatedDeletedAndKeptAcrossStarts()
        {
            // Answers one text-entry dialog: types into txtSMS and saves it.
            Func<string, Action<Form>> typeInto = strText => f => { Type(f, "txtSMS", strText); Click(f, "cmdSMSSave_Click"); };
            Func<Form, string> list = f => string.Join("|", Get<ListBox>(f, "lstMemo").Items.Cast<string>().OrderBy(x => x));
            string strFirst = "", strSecond = "", strThird = "";
            // Three Adds and one Update open four entry dialogs, answered in order by the four
            // typeInto steps. The second "Call dad" raises msgItemExists, and the Update turns
            // "Call mum" into "Call sis". Leaving by Back makes Save return false.
            Assert.False(Save("Memo", new string[0], f =>
            {
                Click(f, "mnuAdd_Click");
                Click(f, "mnuAdd_Click");
                Click(f, "mnuAdd_Click");
                Get<ListBox>(f, "lstMemo").SelectedItem = "Call mum";
                Click(f, "mnuUpdate_Click");
                strFirst = list(f);
                Click(f, "mnuBack_Click");
            }, typeInto("Call mum"), typeInto("Call dad"), typeInto("Call dad"), typeInto("Call sis")));
            Assert.Equal(new[] { MyMessages.msgItemExists }, seen);

            // The list survives into a new dialog. Select after the delete, with nothing chosen,
            // gives msgPreDefinedMemoNotSelected, and the second Select stores "Call sis".
            Assert.True(Save("Memo", new string[0], f =>
            {
                strSecond = list(f);
                Get<ListBox>(f, "lstMemo").SelectedItem = "Call dad";
                Click(f, "mnuDelete_Click");
                Click(f, "mnuSelect_Click");
                Get<ListBox>(f, "lstMemo").SelectedItem = "Call sis";
                Click(f, "mnuSelect_Click");
            }));
            Assert.Equal(new[] { MyMessages.msgPreDefinedMemoNotSelected }, seen);
            Assert.Equal(new[] { "Call sis" }, Stored().m_strNote);

            // Delete all asks msgDeleteAllConfirmation and empties the list. The Memo list then
            // reads back from the registry as null.
            Save("Memo", new string[0], f => { Click(f, "mnuDeleteAll_Click"); strThird = list(f); Click(f, "mnuBack_Click"); });
            Assert.Equal(new[] { MyMessages.msgDeleteAllConfirmation }, seen);

            Assert.Equal("Call dad|Call sis", strFirst);
            Assert.Equal("Call dad|Call sis", strSecond);
            Assert.Equal("", strThird);
            Assert.Null(new InstantNotePlus.MyRegistry().getAllPreDefinedData("Memo"));
        }

        /// <summary>
        /// Answers the contact chooser: its only ListBox takes the first contact and OK closes it.
        /// </summary>
        private static readonly Action<Form> chooseFirstContact = f =>
        {
            f.Controls.OfType<ListBox>().Single().SelectedIndex = 0;
            f.DialogResult = DialogResult.OK;
        };

        private static readonly Action<Form> pickSecond = f =>
        {
            Get<ListBox>(f, "lstValues").SelectedIndex = 1;
            Click(f, "mnuSelect_Click");
        };

        [Fact]
        public void SmsGoesToTypedAndPickedNumbersAndASecondOneJoinsTheFirst()
        {
            WriteDevice("contacts", "Ann Lee\tMobileTelephoneNumber=5551234\tHomeTelephoneNumber=5550000");
            string strDropped = "";
            int iPanelGap = -1;
            Assert.True(Save("SMS", new string[0], f =>
            {
                // After two shrinks the SMS panel must still fill the whole form height, so
                // iPanelGap is 0.
                f.Height -= 20;
                f.Height -= 20;
                iPanelGap = f.Height - Get<Panel>(f, "panelSMS").Height;
                // Of a, 1, comma and minus, the number box marks a and minus Handled and keeps the
                // digit and the comma.
                foreach (char c in "a1,-")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Call(Get<TextBox>(f, "txtPhoneNo"), "OnKeyPress", e);
                    strDropped += e.Handled ? c.ToString() : "";
                }
                // Select with no number and no predefined SMS gives one message holding both
                // texts, each ending in a newline.
                Click(f, "mnuSelect_Click");
                Type(f, "txtPhoneNo", "111");
                // The contact has a mobile and a home number, so pickSecond takes 5550000, stored
                // beside the typed 111.
                Click(f, "cmdContacts_Click");
                Get<CheckBox>(f, "chkPredefine").Checked = false;
                Type(f, "txtSMS", "Hi");
                Click(f, "mnuSelect_Click");
            }, chooseFirstContact, pickSecond));
            Assert.Equal(new[] { MyMessages.msgSMSNumberEmpty + "\n" + MyMessages.msgPreDefinedSMSNotSelected + "\n" }, seen);
            Assert.Equal("a-", strDropped);
            Assert.Equal(0, iPanelGap);
            string strOID = PocketOutlookAPIS.outlooksession.Appointments.Items[0].ItemId.ToString();

            // A second save on the same note adds the predefined "Late" through the entry dialog
            // and sends it to 111. The stored body for 111 becomes Hi~#~Late, so a second message
            // to a number already on the note is joined with ~#~.
            Assert.True(Save("SMS", new[] { strOID }, f =>
            {
                Type(f, "txtPhoneNo", "111");
                Click(f, "mnuAdd_Click");
                Click(f, "mnuSelect_Click");
            }, f => { Type(f, "txtSMS", "Late"); Click(f, "cmdSMSSave_Click"); }));

            cAppointmentAlarm cObj = Stored();
            Assert.Equal(new[] { "111=Hi~#~Late", "5550000=Hi" }, cObj.m_strSMSPhoneNumber.Select((n, i) => n + "=" + cObj.m_strSMSBody[i]).OrderBy(x => x));
            Assert.Equal(new[] { "Late" }, new InstantNotePlus.MyRegistry().getAllPreDefinedData("SMS"));
        }

        [Fact]
        public void EmailIsCheckedThenStoredInItsFileAndTheRegistry()
        {
            WriteDevice("contacts", "Ann Lee\tEmail1Address=ann@example.org\tEmail2Address=ann@work.example");
            Assert.True(Save("Email", new string[0], f =>
            {
                Type(f, "txtEmailID", "bob@example.org;bob");
                Click(f, "mnuOk_Click");
                Type(f, "txtEmailID", "bob@example.org");
                Click(f, "cmdContacts_Click");
                Type(f, "txtSubject", "Lunch");
                Type(f, "txtBody", "At one");
                Click(f, "mnuOk_Click");
            }, chooseFirstContact, pickSecond));

            Assert.Equal(new[] { MyMessages.msgEmailSubjectEmpty + "\n" + MyMessages.msgEmailBodyEmpty + "\n" + MyMessages.msgInvalidEmailID + "\n" }, seen);
            string strFile = Stored().m_strEMailFilePath.Single();
            // The e-mail is kept in a file named after the note's oid and index 0, holding
            // addresses#subject#body.
            Assert.Equal(PocketOutlookAPIS.outlooksession.Appointments.Items[0].ItemId + "\\0.txt", strFile);
            Assert.Equal("bob@example.org;ann@work.example#Lunch#At one", FileAPIs.readFromFile(strFile));
        }

        [Fact]
        public void CallNumberAndNameAreSavedAndTheNoteWindowOffersTheCall()
        {
            WriteDevice("contacts", "Ann Lee\tMobileTelephoneNumber=5551234");
            Assert.True(Save("Call", new string[0], f =>
            {
                // Select with nothing typed gives msgSMSNumberEmpty and "55-12" gives
                // msgCallInvalidNumber. The chooser then supplies both the number and the name
                // "Ann Lee".
                Click(f, "mnuSelect_Click");
                Type(f, "txtNumber", "55-12");
                Click(f, "mnuSelect_Click");
                Click(f, "cmdContacts_Click");
                Click(f, "mnuSelect_Click");
            }, chooseFirstContact));

            Assert.Equal(new[] { MyMessages.msgSMSNumberEmpty, MyMessages.msgCallInvalidNumber }, seen);
            string strOID = PocketOutlookAPIS.outlooksession.Appointments.Items[0].ItemId.ToString();
            // The window is built from the record read through InstantNoteAction's MyRegistry. Yes
            // dials the saved number, which the phone stub writes to the device log.
            InstantNoteAction.frmNotification note = new InstantNoteAction.frmNotification(new InstantNoteAction.MyRegistry().getDataFromRegistyByApptID(strOID));
            note.Show();
            Pump(200);
            Assert.Equal("Do you want to call to\nAnn Lee?", Get<Label>(note, "lblCall").Text);
            Click(note, "cmdYes_Click");
            Assert.EndsWith("Number dialled: 5551234", DeviceLog().Last());
        }
    }
}
