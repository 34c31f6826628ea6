/*
 * These tests cover the form opened from an hour's header cell in the main grid, which holds
 * twelve five-minute slot buttons. OpenHour clicks a header through lblColClick and runs a step on
 * the form that opens, returning the messages shown. TimeSlot reads one slot button by index, and
 * Press clicks an action image with a script for any follow-up dialog. The tests check slot
 * labels, saving a bell and a memo on chosen slots, and the details or refusal shown for empty,
 * filled and past slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonDLL;
using InstantNotePlus;
using Xunit;

namespace InstantNote.Tests
{
    /// <summary>The five-minute screen behind each hour's header cell.</summary>
    public class TimeSelectionTests : GridTest
    {
        /// <summary>
        /// Index 0 is the top of the hour and 11 is fifty-five minutes past it.
        /// </summary>
        private static GradientFilledButton TimeSlot(Form f, int iIndex) { return Get<GradientFilledButton[]>(f, "link")[iIndex]; }

        /// <summary>
        /// The scripted dialog clears the predefined option and enters a free memo, so the saved
        /// note carries "Stand-up".
        /// </summary>
        private static List<string> Press(Form f, int iButton)
        {
            using (Dialogs dialogs = new Dialogs(f2 => { Get<CheckBox>(f2, "chkPredefine").Checked = false; Type(f2, "txtMemo", "Stand-up"); Click(f2, "mnuSelect_Click"); }))
            {
                Call(f, "ActionClick", Get<PictureBox[]>(f, "bActionImage")[iButton], EventArgs.Empty);
                return dialogs.Seen;
            }
        }

        /// <summary>
        /// Sets the text without raising any click, so only the following select reads it.
        /// </summary>
        private static void Type(Form f, string strBox, string strText) { Get<TextBox>(f, strBox).Text = strText; }

        private List<string> OpenHour(int iHeaderIndex, Action<Form> step)
        {
            using (Dialogs dialogs = new Dialogs(step))
            {
                // Header index 15 opens 03:00 AM and index 70 opens 02:00 PM, as the first test
                // asserts.
                Call(main, "lblColClick", Slot(iHeaderIndex), EventArgs.Empty);
                return dialogs.Seen;
            }
        }

        [Fact]
        public void AnHoursHeaderOpensItsTwelveFiveMinuteSlots()
        {
            OpenMain();
            string strAM = "", strPM = "";
            // Each slot is written as text/name, for example "03:05/1#AM": a name is the slot
            // index, a hash and the half of the day.
            Func<Form, string> slots = f => string.Join(" ", Enumerable.Range(0, 12).Select(i => TimeSlot(f, i).Text + "/" + TimeSlot(f, i).Name));
            OpenHour(15, f => { strAM = slots(f); Click(f, "mnuBack_Click"); });
            OpenHour(70, f => { strPM = slots(f); Click(f, "mnuBack_Click"); });

            Assert.Equal("03:00/0#AM 03:05/1#AM 03:10/2#AM 03:15/3#AM 03:20/4#AM 03:25/5#AM 03:30/6#AM 03:35/7#AM 03:40/8#AM 03:45/9#AM 03:50/10#AM 03:55/11#AM", strAM);
            Assert.StartsWith("02:00/0#PM 02:05/1#PM", strPM);
        }

        [Fact]
        public void BellAndMemoSavedOnFiveMinuteSlotsShowOnBothScreens()
        {
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            OpenMain();
            ShowDay(dtTomorrow);
            List<string> seenBell = null, seenMemo = null;
            string strTags = "";
            OpenHour(70, f =>
            {
                // Slots 1 and 2 are selected before the bell button, so both get a bell.
                Call(f, "lblClick", TimeSlot(f, 1), EventArgs.Empty);
                Call(f, "lblClick", TimeSlot(f, 2), EventArgs.Empty);
                seenBell = Press(f, 5);
                // Slot 2 is clicked again before the memo button; the asserts expect the memo on
                // the 14:10 note.
                Call(f, "lblClick", TimeSlot(f, 2), EventArgs.Empty);
                seenMemo = Press(f, 2);
                strTags = string.Join("", Enumerable.Range(0, 4).Select(i => TimeSlot(f, i).Tag));
                Click(f, "mnuBack_Click");
            });

            Assert.Equal(new[] { MyMessages.msgNoteSaved }, seenBell);
            Assert.Equal(new[] { MyMessages.msgNoteSaved }, seenMemo);
            // Tags of slots 0 to 3: only slots 1 and 2, at 14:05 and 14:10, are marked.
            Assert.Equal("0110", strTags);
            Microsoft.WindowsMobile.PocketOutlook.Appointment[] notes = Notes().OrderBy(a => a.Start).ToArray();
            // Header 70 is 2 PM, so the notes start at 14:05 and 14:10 on the chosen day.
            Assert.Equal(new[] { dtTomorrow.AddHours(14).AddMinutes(5), dtTomorrow.AddHours(14).AddMinutes(10) }, notes.Select(a => a.Start));
            cAppointmentAlarm cObj = new InstantNotePlus.MyRegistry().getDataFromRegistyByApptID(notes[1].ItemId.ToString());
            Assert.Equal(1, cObj.m_iIsBeepEnable);
            Assert.Equal(new[] { "Stand-up" }, cObj.m_strNote);
            // Back on the main grid, header cell 71 carries tag "2" and the colour used for
            // created notes.
            Assert.Equal("2", Slot(71).Tag);
            Assert.Equal(ImageClass.GetSelectionStartColor("CreateApp"), Slot(71).StartColor);
        }

        [Fact]
        public void DetailsOnFiveMinuteSlotsAndPastSlotsRefused()
        {
            DateTime dtTomorrow = DateTime.Today.AddDays(1);
            // Only slot 1, at 14:05, has a note.
            new PocketOutlookAPIS().createAppointment(new List<DateTime> { dtTomorrow.AddHours(14).AddMinutes(5) });
            OpenMain();
            ShowDay(dtTomorrow);
            List<string> seenNone = null, seenOne = null;
            string strDate = "";
            OpenHour(70, f =>
            {
                ContextMenu menu = Get<ContextMenu>(f, "contextMenuTime");
                // Slot 0 is empty, so the details request only shows the no-alarm message.
                seenNone = Details(TimeSlot(f, 0), menu, f);
                seenOne = Details(TimeSlot(f, 1), menu, f, f2 => { strDate = Get<Label>(f2, "lblDate").Text; Click(f2, "mnuBack_Click"); });
                Click(f, "mnuBack_Click");
            });
            // Yesterday's day is shown, so every slot in it is in the past.
            ShowDay(DateTime.Today.AddDays(-1));
            List<string> seenPast = null;
            OpenHour(70, f =>
            {
                // No steps are scripted: the Dialogs block only records the message that the click
                // raises.
                using (Dialogs dialogs = new Dialogs())
                {
                    Call(f, "lblClick", TimeSlot(f, 0), EventArgs.Empty);
                    seenPast = dialogs.Seen;
                }
                Click(f, "mnuBack_Click");
            });

            Assert.Equal(new[] { MyMessages.msgAlarmNotExist }, seenNone);
            Assert.Empty(seenOne);
            Assert.Equal("Date : " + dtTomorrow.AddHours(14).AddMinutes(5), strDate);
            Assert.Equal(new[] { MyMessages.msgPastTime }, seenPast);
        }
    }
}
