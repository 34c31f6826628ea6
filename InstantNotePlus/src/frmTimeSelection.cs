/*
 * Builds a grid of five-minute slot buttons on pnTime and a row of action picture boxes on
 * pnAction for one hour of the chosen date. The constructor parses the hour and meridian, then
 * runs fillLabel, fillAction and highLightSetAlarms in that order, because highlighting reads each
 * slot's Text. highLightSetAlarms queries each slot's appointments, writes the note count into the
 * slot's Tag and keeps one note id per slot index. Clicking a slot toggles its name in
 * listLabelIndex and its note id in listAppointmentOID. An action click turns the selected slots
 * without notes into DateTimes, passes them with the ids to CommonFunctions.saveAction, and
 * re-reads the grid if the save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// One hour of the day grid in twelve five-minute slots, opened from an hour's header cell.
    /// It works as the main screen does: slots are selected and deselected by a click, the six
    /// action buttons save notes on them, and slots holding notes are highlighted with their
    /// count in Tag.
    /// </summary>
    public class frmTimeSelection : System.Windows.Forms.Form
    {
        /// <summary>
        /// Note ids of the selected slots that already hold notes; it is filled and emptied by slot
        /// clicks and cleared on each refresh.
        /// </summary>
        List<String> listAppointmentOID = new List<String>();
        /// <summary>
        /// Rebuilt on every action click from the selected slots that have no note.
        /// </summary>
        List<DateTime> listAlarmTimes = new List<DateTime>();
        /// <summary>
        /// Names of the selected slots, in "index#meridian" form as set in fillLabel; its
        /// membership is the selection state.
        /// </summary>
        List<String> listLabelIndex = new List<String>();
        /// <summary>
        /// Maps a slot index to the ItemId of the first note found there. A slot missing from the
        /// map has no note.
        /// </summary>
        Dictionary<int, string> dictLblNameOId = new Dictionary<int, String>();

        GradientFilledButton[] link = new GradientFilledButton[Constants.iNumLabelsTimeSel];
        PictureBox[] bActionImage = new PictureBox[Constants.iActionButtons];
        /// <summary>
        /// A single font object is shared by every slot button.
        /// </summary>
        System.Drawing.Font myFont = new Font(FontFamily.GenericSerif, 9, System.Drawing.FontStyle.Regular);
        DateTime dtSelected;
        int iHour;
        string strMeridian;

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuBack;
        private ContextMenu contextMenuTime;
        private MenuItem ctxmnuDetails;
        private Label lblHour;
        private Panel pnTime;
        private Panel pnAction;

        /// <summary>
        /// strHour is the header cell's Tag: "hour#AM" or "hour#PM", the hour on a 12-hour clock.
        /// </summary>
        public frmTimeSelection(DateTime dtDate, string strHour)
        {
            InitializeComponent();
            try
            {
                // With the format given above, "7#PM" gives iHour 7 and strMeridian "PM". A tag
                // with no separator throws here, and the catch only logs it, leaving an empty
                // grid.
                string[] strParts = strHour.Split(Constants.chDataSeperator);
                iHour = Convert.ToInt16(strParts[0]);
                strMeridian = strParts[1];
                dtSelected = dtDate;
                // The hour is padded to two digits, so hour 7 PM makes the label end in "07 PM".
                lblHour.Text = dtDate.ToString("dd MMM yyyy") + "  " + iHour.ToString().PadLeft(2, '0') + " " + strMeridian;
                fillLabel();
                fillAction();
                highLightSetAlarms();
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_frmTimeSelection() : " + err.Message);
            }
        }

        #region Methods
        private void fillLabel()
        {
            // Slots fill row by row. With four columns, for example, slot 5 sits in column 5 % 4 =
            // 1 and row 5 / 4 = 1, and each row is two TS_TP_RowHeight tall.
            int iWidth = ScreenResolution.TS_Time_Panel.Width / Constants.iNumColumnsTimeSelection;
            for (int iIndex = 0; iIndex < Constants.iNumLabelsTimeSel; iIndex++)
            {
                link[iIndex] = new GradientFilledButton();
                link[iIndex].StartColor = ImageClass.GetStartColor(iIndex, this.Name, true, 1);
                link[iIndex].EndColor = ImageClass.GetEndColor(iIndex, this.Name, true, 1);
                link[iIndex].FillDirection = GradientFill.FillDirection.LeftToRight;
                link[iIndex].ForeColor = Constants.clrLblForeGround;
                link[iIndex].Font = myFont;
                link[iIndex].DrawLineAtBottom = true;
                link[iIndex].DrawLineAtRight = true;
                // The slot index is carried in Name because lblClick and ActionClick split it back
                // out of Name. The same string is the key in listLabelIndex.
                link[iIndex].Name = iIndex + "#" + strMeridian;
                // "0" means no notes until highLightSetAlarms writes the real count.
                link[iIndex].Tag = "0";
                // The hour stays on the 12-hour clock and the minute is index times 5, so slot 3
                // of hour 7 reads "07:15". This text and strMeridian together identify the slot in
                // appointment queries and the past-time check.
                link[iIndex].Text = iHour.ToString().PadLeft(2, '0') + ":" + (iIndex * 5).ToString().PadLeft(2, '0');
                link[iIndex].ContextMenu = contextMenuTime;
                link[iIndex].Click += new System.EventHandler(this.lblClick);
                link[iIndex].Bounds = new Rectangle((iIndex % Constants.iNumColumnsTimeSelection) * iWidth,
                    (iIndex / Constants.iNumColumnsTimeSelection) * ScreenResolution.TS_TP_RowHeight * 2,
                    iWidth, ScreenResolution.TS_TP_RowHeight * 2);
                link[iIndex].Parent = pnTime;
            }
        }

        private void fillAction()
        {
            // Each button's Text is the action name that saveAction receives. The array must have
            // at least Constants.iActionButtons entries, one per index.
            string[] sActions = { "Record", "Call", "Memo", "SMS", "Email", "Bell" };
            int iWidth = pnAction.Width / Constants.iActionButtons;
            for (int i = 0; i < Constants.iActionButtons; i++)
            {
                bActionImage[i] = new PictureBox();
                bActionImage[i].Name = i.ToString();
                bActionImage[i].Text = sActions[i];
                bActionImage[i].Image = ImageClass.GetImageForAction((int)ButtonStaus.NotClicked, i, true, 1);
                bActionImage[i].SizeMode = PictureBoxSizeMode.StretchImage;
                bActionImage[i].Bounds = new Rectangle(i * iWidth, 0, iWidth, pnAction.Height);
                bActionImage[i].Click += new System.EventHandler(this.ActionClick);
                bActionImage[i].Parent = pnAction;
            }
        }

        /// <summary>
        /// The note time of a slot: the chosen date at the slot's hour and minute.
        /// </summary>
        private DateTime getSlotTime(int iIndex)
        {
            // Slot 11 gives minute 55 and seconds 0. The hour goes through convert12to24HourTime
            // with strMeridian, and the date comes from dtSelected.
            return new DateTime(dtSelected.Year, dtSelected.Month, dtSelected.Day,
                CommonDLL.CommonFunctions.convert12to24HourTime(iHour, strMeridian), iIndex * 5, 0);
        }

        private void highLightSetAlarms()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Clearing these drops any selection in progress, which is why every slot's
                // colours are reset below from its note count.
                listLabelIndex.Clear();
                dictLblNameOId.Clear();
                listAppointmentOID.Clear();
                for (int iIndex = 0; iIndex < Constants.iNumLabelsTimeSel; iIndex++)
                {
                    int iCount = 0;
                    // Appointments are looked up by the slot's "hh:mm" text, its meridian and the
                    // chosen date.
                    AppointmentCollection appcol = CommonFunctions.getTimeWiseAppointmentsFromCollection(
                        link[iIndex].Text, strMeridian, dtSelected, true);
                    if (appcol != null)
                    {
                        foreach (Appointment appt in appcol)
                        {
                            // Only zero-length appointments with this subject are notes.
                            if (appt.Subject == Constants.strAppointmentSubject && appt.Start == appt.End)
                            {
                                iCount++;
                                // Only the first note's id is kept per slot; further notes add to
                                // the count only.
                                if (!dictLblNameOId.ContainsKey(iIndex))
                                    dictLblNameOId.Add(iIndex, Convert.ToString(appt.ItemId));
                            }
                        }
                        // The collection is released as soon as it has been counted.
                        appcol.Dispose();
                    }
                    // The count is stored as text. lblClick treats anything but "0" as having
                    // notes, and ctxmnuDetails reads it as a number.
                    link[iIndex].Tag = iCount.ToString();
                    link[iIndex].StartColor = (iCount > 0) ? ImageClass.GetSelectionStartColor("CreateApp")
                        : ImageClass.GetStartColor(iIndex, this.Name, true, 1);
                    link[iIndex].EndColor = (iCount > 0) ? ImageClass.GetSelectionEndColor("CreateApp")
                        : ImageClass.GetEndColor(iIndex, this.Name, true, 1);
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_highLightSetAlarms():" + err.Message);
            }
            // The cursor reset sits outside the try, so it runs even after a logged failure.
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Event Handlers
        private void lblClick(object sender, System.EventArgs e)
        {
            try
            {
                GradientFilledButton gfb = (GradientFilledButton)sender;
                // The slot index is recovered from Name, as set in fillLabel.
                int iIndex = Convert.ToInt16(gfb.Name.Split(Constants.chDataSeperator)[0]);
                string strOID = "";
                dictLblNameOId.TryGetValue(iIndex, out strOID);
                bool bHasNotes = Convert.ToString(gfb.Tag) != "0";
                // A second click deselects the slot and restores either the has-notes colour or
                // its plain grid colour.
                if (listLabelIndex.Contains(gfb.Name))
                {
                    listLabelIndex.Remove(gfb.Name);
                    listAppointmentOID.Remove(strOID);
                    gfb.StartColor = bHasNotes ? ImageClass.GetSelectionStartColor("CreateApp") : ImageClass.GetStartColor(iIndex, this.Name, true, 1);
                    gfb.EndColor = bHasNotes ? ImageClass.GetSelectionEndColor("CreateApp") : ImageClass.GetEndColor(iIndex, this.Name, true, 1);
                }
                else if (CommonDLL.CommonFunctions.isPastTime(gfb.Text, gfb.Name, dtSelected))
                {
                    frmMessageBox frmMsg = new frmMessageBox(Constants.strApplicationName, MyMessages.msgPastTime, (int)MessageBoxType.InfoBox);
                    frmMsg.ShowDialog();
                }
                else
                {
                    listLabelIndex.Add(gfb.Name);
                    if (!string.IsNullOrEmpty(strOID))
                        listAppointmentOID.Add(strOID);
                    // Two selection colour sets mark whether the selected slot already holds
                    // notes.
                    gfb.StartColor = ImageClass.GetSelectionStartColor(bHasNotes ? "CreateAppIfAlreadyStart" : "CreateAppStart");
                    gfb.EndColor = ImageClass.GetSelectionEndColor(bHasNotes ? "CreateAppIfAlreadyStart" : "CreateAppStart");
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_lblClick() : " + err.Message);
            }
        }

        private void ActionClick(object sender, System.EventArgs e)
        {
            try
            {
                // An action with no slot selected only shows a prompt.
                if (listLabelIndex.Count == 0)
                {
                    frmMessageBox frmMsg = new frmMessageBox(Constants.strApplicationName, MyMessages.msgSelectAlarmTime, (int)MessageBoxType.InfoBox);
                    frmMsg.ShowDialog();
                    return;
                }
                // New times go for the selected slots without notes; slots holding notes pass
                // their appointment ids.
                listAlarmTimes.Clear();
                // Slots listed in dictLblNameOId are skipped here because their note ids already
                // reach saveAction through listAppointmentOID.
                foreach (string strName in listLabelIndex)
                {
                    int iIndex = Convert.ToInt16(strName.Split(Constants.chDataSeperator)[0]);
                    if (!dictLblNameOId.ContainsKey(iIndex))
                        listAlarmTimes.Add(getSlotTime(iIndex));
                }
                // The sender's Text is the action name set in fillAction.
                bool bSave = CommonFunctions.saveAction(((PictureBox)sender).Text, listAlarmTimes, listAppointmentOID);
                frmMessageBox frmResult = new frmMessageBox(Constants.strApplicationName,
                    bSave ? MyMessages.msgNoteSaved : MyMessages.msgNoteCancelled, (int)MessageBoxType.InfoBox);
                frmResult.ShowDialog();
                // A successful save refreshes the grid, which clears the selection. After a cancel
                // the selection stays, so the user can try another action.
                if (bSave)
                    highLightSetAlarms();
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_ActionClick():" + err.Message);
            }
        }

        private void ctxmnuDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SourceControl is the slot button the context menu was opened on.
                GradientFilledButton gfb = (GradientFilledButton)contextMenuTime.SourceControl;
                // Tag holds the note count from highLightSetAlarms. That count is compared with
                // ButtonStaus members to choose between the no-note message and the two detail
                // forms.
                int iTag = Convert.ToInt16(gfb.Tag);
                if (iTag == (int)ButtonStaus.NotClicked)
                {
                    MessageBox.Show(MyMessages.msgAlarmNotExist, MyMessages.headerInfo);
                    return;
                }
                AppointmentCollection apptSlot = CommonFunctions.getTimeWiseAppointmentsFromCollection(gfb.Text, strMeridian, dtSelected, true);
                if (apptSlot != null)
                {
                    if (iTag == (int)ButtonStaus.OnClicked)
                        new frmAlarmDetailsView(apptSlot).ShowDialog();
                    else
                        new frmAlarmDetails(apptSlot).ShowDialog();
                    // The grid is re-read after the dialog closes, which also clears any selection
                    // in progress.
                    highLightSetAlarms();
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_ctxmnuDetails_Click() : " + err.Message);
            }
        }

        /// <summary>
        /// Closes without saving; any selected slots are discarded.
        /// </summary>
        private void mnuBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// pnTime takes its size from ScreenResolution.TS_Time_Panel, the same width fillLabel
        /// divides among columns. The 240 by 44 pnAction is what fillAction splits among the
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.contextMenuTime = new System.Windows.Forms.ContextMenu();
            this.ctxmnuDetails = new System.Windows.Forms.MenuItem();
            this.lblHour = new System.Windows.Forms.Label();
            this.pnTime = new System.Windows.Forms.Panel();
            this.pnAction = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuBack);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // contextMenuTime
            // 
            this.contextMenuTime.MenuItems.Add(this.ctxmnuDetails);
            // 
            // ctxmnuDetails
            // 
            this.ctxmnuDetails.Text = "Details";
            this.ctxmnuDetails.Click += new System.EventHandler(this.ctxmnuDetails_Click);
            // 
            // lblHour
            // 
            this.lblHour.ForeColor = System.Drawing.Color.White;
            this.lblHour.Location = new System.Drawing.Point(0, 0);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(240, 22);
            this.lblHour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnTime
            // 
            this.pnTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(101)))), ((int)(((byte)(155)))));
            this.pnTime.Location = new System.Drawing.Point(10, 24);
            this.pnTime.Name = "pnTime";
            this.pnTime.Size = new System.Drawing.Size(ScreenResolution.TS_Time_Panel.Width, ScreenResolution.TS_Time_Panel.Height);
            // 
            // pnAction
            // 
            this.pnAction.BackColor = System.Drawing.Color.Black;
            this.pnAction.Location = new System.Drawing.Point(0, 190);
            this.pnAction.Name = "pnAction";
            this.pnAction.Size = new System.Drawing.Size(240, 44);
            // 
            // frmTimeSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.pnTime);
            this.Controls.Add(this.pnAction);
            this.Menu = this.mainMenu1;
            this.Name = "frmTimeSelection";
            this.Text = "Five Minutes";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
