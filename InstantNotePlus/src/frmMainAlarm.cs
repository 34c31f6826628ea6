/*
 * Shows one day's alarms as a grid of quarter-hour buttons, lets the user select times and attach
 * an action, and saves or inspects those alarms through Pocket Outlook appointments.
 * SetScreenResolution computes shared layout values, and fillLabel and fillAction use them to
 * create the grid buttons and action pictures once and to reposition them later. Selecting cells
 * fills listLabelIndex. An action click turns the selection into new alarm times (addAlarmsToList)
 * plus the ids of existing alarms and hands both to CommonFunctions.saveAction, then
 * highLightSetAlarms rebuilds every list and colour from the picked date's appointments. Alarms
 * are appointments whose subject is "InstantNote+" and whose start equals their end, and the first
 * activation after opening or after Minimize resets the date to today and shows the six-hour panel
 * holding the current hour.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.WindowsMobile.PocketOutlook;
using CommonDLL;

namespace InstantNotePlus
{
    public class frmMainAlarm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appointment ids of alarms already set on the selected cells; passed with listAlarmTimes
        /// to saveAction and kept in step with listLabelIndex by lblClick.
        /// </summary>
        List<String> listAppointmentOID = new List<String>();
        /// <summary>
        /// New alarm times built by addAlarmsToList for selected cells that carry no alarm yet;
        /// rebuilt on each call, without duplicates.
        /// </summary>
        List<DateTime> listAlarmTimes = new List<DateTime>();
        /// <summary>
        /// Names of the selected quarter-hour buttons, each in the form index#AM or index#PM;
        /// cleared by highLightSetAlarms.
        /// </summary>
        List<String> listLabelIndex = new List<String>();
        /// <summary>
        /// Grid indices, as strings, of the buttons highlighted as holding alarms, so the next
        /// highLightSetAlarms can restore their normal colours and zero their counts.
        /// </summary>
        List<String> listSetAlarmLabelIndex = new List<String>();
        /// <summary>
        /// Maps a grid index to the item id, as a string, of the first alarm appointment found at
        /// that slot.
        /// </summary>
        Dictionary<int, string> dictLblNameOId = new Dictionary<int, String>();
        /// <summary>
        /// Scratch value for lblClick; reset to empty on each click.
        /// </summary>
        String strAppointmentOID = "";

        /// <summary>
        /// Grid buttons indexed row * Constants.iNumColumnsMain + column, where the row is the hour
        /// from 0 to 23 and column 0 is the row's header.
        /// </summary>
        GradientFilledButton[] link = new GradientFilledButton[120];
        System.Drawing.Font myFont = new Font(FontFamily.GenericSerif, 9, System.Drawing.FontStyle.Regular);
        /// <summary>
        /// Action pictures; each Name is its own index and its Text is the action word passed to
        /// saveAction.
        /// </summary>
        PictureBox[] bActionImage = new PictureBox[Constants.iActionButtons];
        /// <summary>
        /// 1 on screens 240 or 320 pixels wide, 2 otherwise; scales sizes and picks image sets.
        /// </summary>
        int iMultipler = 1;
        /// <summary>
        /// Static; the constructor sets it when the process got command-line arguments, and the
        /// first focus then clears it and minimises the window after the timer fires.
        /// </summary>
        public static bool bHasCommandArgs;

        const uint SW_HIDE = 0;
        const uint SW_SHOWNORMAL = 1;
        const uint SW_SHOWNOACTIVATE = 4;
        const uint SW_SHOW = 5;
        const uint SW_MINIMIZE = 6;
        const uint SW_SHOWNA = 8;
        const uint SW_SHOWMAXIMIZED = 11;
        const uint SW_MAXIMIZE = 12;
        const uint SW_RESTORE = 13;

        /// <summary>
        /// Size at the last layout, which Resize compares against; both start at 0, so the first
        /// Resize always lays out again.
        /// </summary>
        private int iHeight, iWidth;
        /// <summary>
        /// Set by SetScreenResolution; chooses the action layout and is passed to every colour and
        /// image lookup.
        /// </summary>
        bool bPortrait;
        /// <summary>
        /// Appointments from the latest highLightSetAlarms query; disposed once scanned.
        /// </summary>
        AppointmentCollection Appcol;
        MyRegistry registry;
        PocketOutlookAPIS poom;
        /// <summary>
        /// False until the first Activated after opening or after Minimize; that activation resets
        /// the view once.
        /// </summary>
        bool bActivate;
        /// <summary>
        /// Form size measured in the constructor while the main menu is attached; Activated
        /// restores it.
        /// </summary>
        Size sizeOpened;
        #region Constructor and Overriden Methods
        /// <summary>
        /// Order matters here: SetScreenResolution must run before fillLabel and fillAction, which
        /// read the ScreenResolution values and bPortrait it sets, and the buttons must exist
        /// before highLightSetAlarms colours them.
        /// </summary>
        public frmMainAlarm(string[] args)
        {
            try
            {
                registry = new MyRegistry();
                poom = new PocketOutlookAPIS();
                String sLicStatus = "";
                registry.getRegistrationStatus(out sLicStatus);
                // Any status other than "PASS" triggers sendUserInfo; the form is built either
                // way.
                if (sLicStatus != "PASS")
                {
                    CommonFunctions.sendUserInfo();
                }
                bHasCommandArgs = args.Length > 0 ? true : false;
                InitializeComponent();
                // The menu is attached only while the size is measured and stored in sizeOpened,
                // then removed; GotFocus decides later whether it shows.
                Menu = mainMenu1;
                SetScreenResolution(Height, Width);
                sizeOpened = Size;
                Menu = null;
                fillLabel(false);
                fillAction(false);
                // The grid is coloured only if at least one appointment in the store has the alarm
                // subject; the query result is disposed right after the count.
                String strAppDay = "[Subject] = \"InstantNote+\"";
                AppointmentCollection appcol = PocketOutlookAPIS.outlooksession.Appointments.Items.Restrict(strAppDay);
                if (appcol.Count > 0)
                {
                    highLightSetAlarms();
                }
                appcol.Dispose();
                // The control, minimise and maximise boxes stay off until Minimize turns them on.
                doEnableDisableBoxes(false);
                registry.setIMEI();
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_frmMainAlarm() : " + err.Message);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// With bIsResized false, creates every grid button, sets its text, tag, colours and
        /// handlers, and puts it on the panel for its six-hour block; with true, it only moves the
        /// existing buttons to bounds from the current ScreenResolution values. iEndInter starts at
        /// 11 and steps the 12-hour clock before each row: row 0 gives 12 and flips bIsAM to true,
        /// rows 1 to 11 give 1 to 11 AM, and row 12 gives 12 and flips to PM, so row r stands for
        /// hour r.
        /// </summary>
        private void fillLabel(bool bIsResized)
        {
            try
            {
                int iEndInter = 11;

                bool bIsAM = false;
                int iColNum = 0;
                int j = 0;
                for (int iRow = 0; iRow < Constants.iNumRowsMain; iRow++)
                {
                    // Rows split into four panels of six: j is the row inside its panel and sets
                    // the Y position, and iColNum chooses the panel. Row 14, for example, gives j
                    // = 2 on pbbox2.
                    if (iRow >= 0 && iRow <= 5)
                    {
                        j = iRow;
                        iColNum = 0;
                    }
                    else if (iRow >= 6 && iRow <= 11)
                    {
                        j = iRow - 6;
                        iColNum = 1;
                    }
                    else if (iRow >= 12 && iRow <= 17)
                    {
                        j = iRow - 12;
                        iColNum = 2;
                    }
                    else if (iRow >= 18 && iRow <= 23)
                    {
                        j = iRow - 18;
                        iColNum = 3;
                    }

                    // The clock advances only when building; on a resize the texts already exist
                    // and only the bounds change.
                    if (!bIsResized)
                    {
                        iEndInter++;

                        if (iEndInter > 12)
                        {
                            iEndInter = 1;
                        }
                        if (iEndInter == 12)
                        {
                            bIsAM = (bIsAM == true) ? false : true;
                        }
                    }

                    for (int iCol = 0; iCol < Constants.iNumColumnsMain; iCol++)
                    {
                        int iIndex = (Constants.iNumColumnsMain * iRow) + iCol;
                        if (!bIsResized)
                        {
                            link[iIndex] = new GradientFilledButton();
                            link[iIndex].StartColor = ImageClass.GetStartColor(iIndex, "FrmMain", bPortrait, iMultipler);
                            link[iIndex].EndColor = ImageClass.GetEndColor(iIndex, "FrmMain", bPortrait, iMultipler);
                            link[iIndex].FillDirection = GradientFill.FillDirection.LeftToRight;
                            link[iIndex].ForeColor = CommonDLL.Constants.clrLblForeGround;
                            link[iIndex].Font = myFont;
                            switch (iRow)
                            {
                                case 5:
                                case 11:
                                case 17:
                                case 23:
                                    // The last row of each six-hour panel draws a closing line at
                                    // its bottom.
                                    link[iIndex].DrawLineAtBottom = true;
                                    break;
                            }
                            if (iCol > 0)
                            {
                                if (iCol == 4) { link[iIndex].DrawLineAtRight = true; }
                                // Name carries the grid index and the half of the day, which
                                // lblClick and addAlarmsToList split on '#'; Tag counts the alarms
                                // at this time and starts at "0".
                                link[iIndex].Name = iIndex + "#" + (bIsAM ? "AM" : "PM");
                                link[iIndex].Tag = "0";
                                link[iIndex].ContextMenu = contextMenuMain;
                                // Columns from 1 give the quarters of the hour: column 3 gives
                                // minute 30, which with hour 7 makes the text "07:30"; PadRight
                                // turns minute 0 into "00".
                                int iMin = (iCol - 1) * 15;
                                string sLabel = (iEndInter).ToString().PadLeft(2, '0') + ":" + (iMin).ToString().PadRight(2, '0');
                                link[iIndex].Text = sLabel;
                                link[iIndex].Click += new System.EventHandler(this.lblClick);
                                link[iIndex].TabStop = true;
                            }
                            else
                            {
                                // Header cell: Name is the row and Tag is the 12-hour hour and
                                // period, such as "3#PM", which lblColClick hands to
                                // frmTimeSelection; rows 0 to 11 show "AM >>".
                                link[iIndex].Name = (iRow).ToString();
                                link[iIndex].Text = iColNum < 2 ? "AM >>" : "PM >>";
                                link[iIndex].Tag = iEndInter.ToString() + "#" + (bIsAM ? "AM" : "PM");
                                link[iIndex].Click += new System.EventHandler(this.lblColClick);
                                link[iIndex].TabStop = false;
                            }

                        }

                        // Cell position inside its panel: column times label width, and
                        // row-in-panel times row height.
                        Rectangle rCellBounds = new Rectangle(iCol * ScreenResolution.MS_TP_TimeLable_Width, j * ScreenResolution.MS_TP_RowHeight,
                            ScreenResolution.MS_TP_TimeLable_Width, ScreenResolution.MS_TP_RowHeight);
                        // link[0] stands for the whole grid: if the first button was never
                        // created, no bounds are set.
                        if (link[0] != null)
                        {
                            link[iIndex].Bounds = rCellBounds;
                        }
                        if (!bIsResized)
                        {
                            // Parent is set only when building; a resize keeps each button on its
                            // panel.
                            if (iColNum == 0)
                            {
                                link[iIndex].Parent = pbbox;
                            }
                            else if (iColNum == 1)
                            {
                                link[iIndex].Parent = pbbox1;
                            }
                            else if (iColNum == 2)
                            {
                                link[iIndex].Parent = pbbox2;
                            }
                            else
                            {
                                link[iIndex].Parent = pbbox3;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_fillLabel() :" + err.Message);
            }
        }

        /// <summary>
        /// Creates the action pictures once (bIsResized false) and on every call sets their image
        /// and bounds on pnAction. In landscape they stack down the panel, each at i times the
        /// button height; in portrait they sit in one row, each at i times the button width. On a
        /// resize sActions stays empty, but Text is not reassigned, so the words from the first
        /// build remain.
        /// </summary>
        public void fillAction(bool bIsResized)
        {
            try
            {
                string[] sActions = new string[Constants.iActionButtons];
                if (!bIsResized)
                {
                    // These words reach saveAction through each picture's Text; the same index i
                    // picks both the word and its image.
                    sActions[0] = "Record"; sActions[1] = "Call"; sActions[2] = "Memo";
                    sActions[3] = "SMS"; sActions[4] = "Email"; sActions[5] = "Bell";
                }
                for (int i = 0; i < Constants.iActionButtons; i++)
                {

                    if (!bIsResized)
                    {
                        bActionImage[i] = new PictureBox();
                        bActionImage[i].Name = i.ToString();
                        bActionImage[i].Text = sActions[i];
                        bActionImage[i].Click += new System.EventHandler(this.ActionClick);
                        // Mouse down and mouse up swap the pressed and normal images.
                        bActionImage[i].MouseDown += new MouseEventHandler(pictureBox_OnMouseDown);
                        bActionImage[i].MouseUp += new MouseEventHandler(pictureBox_OnMouseUp);
                    }
                    Rectangle rActionButtons;
                    
                    //If In Portrait mode, set Rectangle bounds of action buttons differently
                    if (!bPortrait)
                    {
                        rActionButtons = new Rectangle(ScreenResolution.MS_AP_Button_Left_Padding,
                            i * ScreenResolution.MS_AP_Button_Height,
                        ScreenResolution.MS_AP_Button_Width,
                        ScreenResolution.MS_AP_Button_Height);
                    }
                    else
                    {
                        rActionButtons = new Rectangle(ScreenResolution.MS_AP_Button_Left_Padding + (i * ScreenResolution.MS_AP_Button_Width),
                            0, ScreenResolution.MS_AP_Button_Width, ScreenResolution.MS_AP_Button_Height);
                    }


                    if (bActionImage[i] != null)
                    {
                        bActionImage[i].Image = ImageClass.GetImageForAction((int)ButtonStaus.NotClicked, i, bPortrait, iMultipler);
                        bActionImage[i].Bounds = rActionButtons;
                        bActionImage[i].Parent = pnAction;
                    }
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_fillAction():" + err.Message);
            }
        }

        /// <summary>
        /// Turns the selection into new alarm times on the date in dtpMainAlarm. Selected cells
        /// whose index already maps to an appointment in dictLblNameOId are skipped here, because
        /// their ids travel in listAppointmentOID instead. The hour comes from the button text and
        /// the period from the name: "03:45" named index#PM gives hour 3, converted by
        /// convert12to24HourTime with "PM", and minute 45.
        /// </summary>
        private void addAlarmsToList()
        {
            try
            {
                listAlarmTimes.Clear();
                string strAppdetails = "";
                for (int i = 0; i < listLabelIndex.Count; i++)
                {
                    string strLblIndex = listLabelIndex[i];
                    string[] sLabelIndex = strLblIndex.Split('#');
                    int iLabelIndex = Convert.ToInt16(sLabelIndex[0]);
                    if (!dictLblNameOId.TryGetValue(iLabelIndex, out strAppdetails))
                    {
                        string sAMOrPM = sLabelIndex[1];
                        string[] sLabelTime = link[iLabelIndex].Text.Split(':');
                        DateTime DtToSetAlarm = dtpMainAlarm.Value;
                        int iHr = Convert.ToInt16(sLabelTime[0]);
                        int iMin = Convert.ToInt16(sLabelTime[1]);
                        iHr = CommonDLL.CommonFunctions.convert12to24HourTime(iHr, sAMOrPM);
                        DateTime AlarmTime = new DateTime(DtToSetAlarm.Year, DtToSetAlarm.Month, DtToSetAlarm.Day, iHr, iMin, 0);
                        // Two selections yielding the same time add it only once.
                        if (!listAlarmTimes.Contains(AlarmTime))
                        {
                            listAlarmTimes.Add(AlarmTime);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_addAlarmsToList() : " + err.Message);
            }
        }

        /// <summary>
        /// Rebuilds all alarm state for the picked date from Pocket Outlook. It first restores the
        /// normal colours of the cells marked by the previous run and zeroes their counts. It then
        /// restores the colours of the selected cells and clears the selection, the id lists and
        /// the index map. Finally it scans the appointments that poom returns for the picker's date
        /// and marks each alarm appointment's cell. The wait cursor is reset after the try, so it
        /// also returns after a logged failure.
        /// </summary>
        private void highLightSetAlarms()
        {
            Cursor.Current = Cursors.WaitCursor;
            int iIndex = 0;
            try
            {
                if (listSetAlarmLabelIndex.Count > 0)
                {
                    for (int i = 0; i < listSetAlarmLabelIndex.Count; i++)
                    {
                        link[Convert.ToInt16(listSetAlarmLabelIndex[i])].StartColor = ImageClass.GetStartColor(
                            Convert.ToInt16(listSetAlarmLabelIndex[i]), "frmMain", bPortrait, iMultipler);

                        link[Convert.ToInt16(listSetAlarmLabelIndex[i])].EndColor = ImageClass.GetEndColor(
                            Convert.ToInt16(listSetAlarmLabelIndex[i]), "frmMain", bPortrait, iMultipler);

                        link[Convert.ToInt16(listSetAlarmLabelIndex[i])].Tag = "0";
                    }
                    listSetAlarmLabelIndex.Clear();
                }

                for (int i = 0; i < listLabelIndex.Count; i++)
                {
                    string strLblIndex = listLabelIndex[i];
                    string[] sLabelIndex = strLblIndex.Split('#');
                    iIndex = Convert.ToInt16(sLabelIndex[0]);
                    link[iIndex].StartColor = ImageClass.GetStartColor(iIndex, "FrmMain", bPortrait, iMultipler);
                    link[iIndex].EndColor = ImageClass.GetEndColor(iIndex, "FrmMain", bPortrait, iMultipler);
                }
                listSetAlarmLabelIndex.Clear();
                listLabelIndex.Clear();
                dictLblNameOId.Clear();
                listAppointmentOID.Clear();

                // The date goes in as a short date string; a null result means nothing is scanned
                // and the grid keeps its normal colours.
                Appcol = poom.getAllFutureAppointments(this.dtpMainAlarm.Value.ToShortDateString());
                if (Appcol != null)
                {
                    foreach (Microsoft.WindowsMobile.PocketOutlook.Appointment ApptInvite in Appcol)
                    {
                        if (ApptInvite.Subject == "InstantNote+"
                            && ApptInvite.Start == ApptInvite.End)
                        {
                            // The cell comes from the start time: the hour gives the row, and
                            // minute / 15 plus 1 gives the column. An alarm at 14:30 lands in row
                            // 14, column 3, so index = 14 * Constants.iNumColumnsMain + 3; a
                            // minute that is not on a quarter falls into the quarter below.
                            int index =((ApptInvite.Start.Hour * Constants.iNumColumnsMain) + 1 ) + (ApptInvite.Start.Minute/15);

                            if (!listSetAlarmLabelIndex.Contains(index.ToString()))
                            {
                                listSetAlarmLabelIndex.Add(index.ToString());
                            }
                            link[index].StartColor = ImageClass.GetSelectionStartColor("CreateApp");
                            link[index].EndColor = ImageClass.GetSelectionEndColor("CreateApp");
                            // Tag counts the alarms in this slot: two appointments at 09:15 leave
                            // it at "2", while the map keeps the first one's id.
                            int iTag = Convert.ToInt16(link[index].Tag);
                            link[index].Tag = (iTag + 1).ToString();
                            ItemId oItemId = ApptInvite.ItemId;
                            if (!dictLblNameOId.ContainsKey(index))
                            {
                                dictLblNameOId.Add(index, Convert.ToString(oItemId));
                            }

                        }
                    }
                    Appcol.Dispose();
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_highLightSetAlarms():" + err.Message);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Recomputes the layout for the new Height and Width and moves the existing buttons and
        /// pictures; nothing is created again.
        /// </summary>
        private void resizeButtons()
        {
            try
            {
                SetScreenResolution(Height, Width);
                fillLabel(true);
                fillAction(true);
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_resizeButtons():" + err.Message);
            }
        }

        /// <summary>
        /// Each box is assigned only when it differs, so repeated calls with the same value change
        /// nothing.
        /// </summary>
        private void doEnableDisableBoxes(bool Value)
        {
            if (ControlBox != Value)
            {
                ControlBox = Value;
            }
            if (MinimizeBox != Value)
            {
                MinimizeBox = Value;
            }
            if (MaximizeBox != Value)
            {
                MaximizeBox = Value;
            }
        }

        private void Minimize()
        {
            // The form will be too small and will not be able to see 
            // the controls on the form if MinimizeBox = true and 
            // FormBorderStyle = Sizable while form's WindowState = Normal. 
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            WindowState = FormWindowState.Normal;
            doEnableDisableBoxes(true);
            // Minimises through the native call; clearing bActivate makes the next activation
            // reset the size, border, date and panel.
            ShowWindow(this.Handle, SW_MINIMIZE);
            bActivate = false;
        }
        #endregion
        #region Windows Form Designer generated code
        private MainMenu mainMenu1;
        private MenuItem mnuMenu;
        private MenuItem mnuHelp;
        private MenuItem mnuAbout;
        private Panel pnAction;
        private DateTimePicker dtpMainAlarm;
        private ContextMenu contextMenuMain;
        private MenuItem ctxmnuDetails;
        private MenuItem menuItem1;
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        private Panel pbbox;
        private Panel pbbox1;
        private Panel pbbox2;
        private Panel pbbox3;
        private VScrollBar vScrollBarMain;
        private PictureBox pictitle;
        private PictureBox pBoxCalIcon;
        /// <summary>
        /// Native window calls from coredll: ShowWindow minimises by handle, and FindWindow finds a
        /// top-level window by its title for timer1_Tick.
        /// </summary>
        [DllImport("coredll")]
        public static extern bool ShowWindow(IntPtr hWnd, uint iCmdShow);
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Builds the fixed controls, with ApplyResources supplying their text and layout. The
        /// scroll bar's range of 0 to 3 with step 1 picks one of the four six-hour panels. timer1
        /// ticks after one second but gets its handler only from GotFocus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainAlarm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.pnAction = new System.Windows.Forms.Panel();
            this.dtpMainAlarm = new System.Windows.Forms.DateTimePicker();
            this.contextMenuMain = new System.Windows.Forms.ContextMenu();
            this.ctxmnuDetails = new System.Windows.Forms.MenuItem();
            this.timer1 = new System.Windows.Forms.Timer();
            this.pbbox = new System.Windows.Forms.Panel();
            this.pbbox1 = new System.Windows.Forms.Panel();
            this.pbbox2 = new System.Windows.Forms.Panel();
            this.pbbox3 = new System.Windows.Forms.Panel();
            this.vScrollBarMain = new System.Windows.Forms.VScrollBar();
            this.pictitle = new System.Windows.Forms.PictureBox();
            this.pBoxCalIcon = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuHelp);
            this.mnuMenu.MenuItems.Add(this.mnuAbout);
            resources.ApplyResources(this.mnuMenu, "mnuMenu");
            // 
            // mnuHelp
            // 
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuAbout
            // 
            resources.ApplyResources(this.mnuAbout, "mnuAbout");
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // pnAction
            // 
            this.pnAction.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pnAction, "pnAction");
            this.pnAction.Name = "pnAction";
            // 
            // dtpMainAlarm
            // 
            resources.ApplyResources(this.dtpMainAlarm, "dtpMainAlarm");
            this.dtpMainAlarm.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMainAlarm.MinDate = new System.DateTime(2000, 12, 31, 0, 0, 0, 0);
            this.dtpMainAlarm.Name = "dtpMainAlarm";
            this.dtpMainAlarm.ValueChanged += new System.EventHandler(this.dtpMainAlarm_ValueChanged);
            // 
            // contextMenuMain
            // 
            this.contextMenuMain.MenuItems.Add(this.ctxmnuDetails);
            // 
            // ctxmnuDetails
            // 
            resources.ApplyResources(this.ctxmnuDetails, "ctxmnuDetails");
            this.ctxmnuDetails.Click += new System.EventHandler(this.ctxmnuDetails_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // pbbox
            // 
            this.pbbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(101)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.pbbox, "pbbox");
            this.pbbox.Name = "pbbox";
            // 
            // pbbox1
            // 
            this.pbbox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(101)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.pbbox1, "pbbox1");
            this.pbbox1.Name = "pbbox1";
            // 
            // pbbox2
            // 
            this.pbbox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(101)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.pbbox2, "pbbox2");
            this.pbbox2.Name = "pbbox2";
            // 
            // pbbox3
            // 
            this.pbbox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(101)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.pbbox3, "pbbox3");
            this.pbbox3.Name = "pbbox3";
            // 
            // vScrollBarMain
            // 
            this.vScrollBarMain.LargeChange = 1;
            resources.ApplyResources(this.vScrollBarMain, "vScrollBarMain");
            this.vScrollBarMain.Maximum = 3;
            this.vScrollBarMain.Name = "vScrollBarMain";
            this.vScrollBarMain.ValueChanged += new System.EventHandler(this.vScrollBarMain_ValueChanged);
            // 
            // pictitle
            // 
            this.pictitle.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pictitle, "pictitle");
            this.pictitle.Name = "pictitle";
            // 
            // pBoxCalIcon
            // 
            resources.ApplyResources(this.pBoxCalIcon, "pBoxCalIcon");
            this.pBoxCalIcon.Name = "pBoxCalIcon";
            // 
            // frmMainAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pBoxCalIcon);
            this.Controls.Add(this.pbbox);
            this.Controls.Add(this.pbbox3);
            this.Controls.Add(this.pictitle);
            this.Controls.Add(this.vScrollBarMain);
            this.Controls.Add(this.pbbox2);
            this.Controls.Add(this.pbbox1);
            this.Controls.Add(this.dtpMainAlarm);
            this.Controls.Add(this.pnAction);
            this.Name = "frmMainAlarm";
            this.Activated += new System.EventHandler(this.frmMainAlarm_Activated);
            this.GotFocus += new System.EventHandler(this.frmMainAlarm_GotFocus);
            // Mono gives the focus to the form's first control, so the form's own GotFocus never
            // comes: its activation stands in for it.
            this.Activated += new System.EventHandler(this.frmMainAlarm_GotFocus);
            this.Resize += new System.EventHandler(this.frmMainAlarm_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Saves the picked action for every selected cell; with nothing selected it only shows a
        /// prompt. Otherwise addAlarmsToList builds the new times, and saveAction gets the action
        /// word, those times and the ids of alarms already on the selected cells. Only a successful
        /// save refreshes the grid, which also clears the selection; a cancelled save keeps it.
        /// </summary>
        private void ActionClick(object sender, System.EventArgs e)
        {
            try
            {
                if (listLabelIndex.Count == 0)
                {
                    frmMessageBox frmMsg = new frmMessageBox("InstantNote+", CommonDLL.MyMessages.msgSelectAlarmTime, (int)MessageBoxType.InfoBox);
                    frmMsg.ShowDialog();
                    return;
                }
                PictureBox pbAction = (PictureBox)sender;
                addAlarmsToList();
                bool bSave = CommonFunctions.saveAction(pbAction.Text, listAlarmTimes, listAppointmentOID);
                if (bSave)
                {
                    frmMessageBox frmMsg = new frmMessageBox("InstantNote+", CommonDLL.MyMessages.msgNoteSaved, (int)MessageBoxType.InfoBox);
                    frmMsg.ShowDialog();
                    highLightSetAlarms();
                }
                else
                {
                    frmMessageBox frmMsg = new frmMessageBox("InstantNote+", CommonDLL.MyMessages.msgNoteCancelled, (int)MessageBoxType.InfoBox);
                    frmMsg.ShowDialog();
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_ActionClick():" + err.Message);
            }
        }

        private void frmMainAlarm_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // Buttons are laid out again when the width or the height changes, as when the
                // screen rotates.
                if (iWidth != Width || iHeight != Height)
                {
                    resizeButtons();
                    iWidth = Width;
                    iHeight = Height;
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_frmMainAlarm_Resize():" + err.Message);
            }
        }

        /// <summary>
        /// A header cell opens frmTimeSelection for the picked date and that row's hour tag, such
        /// as "3#PM", and repaints from the store once the dialog closes.
        /// </summary>
        private void lblColClick(object sender, System.EventArgs e)
        {
            GradientFilledButton gfb = (GradientFilledButton)sender;
            frmTimeSelection frmTime = new frmTimeSelection(dtpMainAlarm.Value, Convert.ToString(gfb.Tag));
            frmTime.ShowDialog();
            highLightSetAlarms();
        }

        /// <summary>
        /// Toggles a quarter-hour cell in the selection. Deselecting removes its name and, if the
        /// slot holds an alarm, that alarm's id, then restores the alarm colour when Tag is not "0"
        /// or the normal colour otherwise. Selecting is refused for a time already past on the
        /// picked date. Otherwise the name and any existing alarm id are added, and the cell takes
        /// one of two selection colours, depending on whether it already holds an alarm.
        /// </summary>
        private void lblClick(object sender, System.EventArgs e)
        {
            try
            {
                this.strAppointmentOID = "";
                GradientFilledButton link = (GradientFilledButton)sender;
                if (listLabelIndex.Contains(link.Name))
                {
                    listLabelIndex.Remove(link.Name);
                    string[] lblIndex = link.Name.Split('#');
                    // If the slot has no alarm, TryGetValue leaves strAppointmentOID null and the
                    // Remove finds nothing.
                    dictLblNameOId.TryGetValue(Convert.ToInt16(lblIndex[0]), out this.strAppointmentOID);
                    listAppointmentOID.Remove(strAppointmentOID);

                    link.StartColor = (Convert.ToString(link.Tag) != "0" ? ImageClass.GetSelectionStartColor("CreateApp")
                        : ImageClass.GetStartColor(Convert.ToInt16(lblIndex[0]), "frmMain", bPortrait, iMultipler));
                    link.EndColor = (Convert.ToString(link.Tag) != "0" ? ImageClass.GetSelectionEndColor("CreateApp")
                        : ImageClass.GetEndColor(Convert.ToInt16(lblIndex[0]), "frmMain", bPortrait, iMultipler));

                }
                else
                {
                    //Validate if time is older time than current time
                    if (CommonDLL.CommonFunctions.isPastTime(link.Text, link.Name, dtpMainAlarm.Value))
                    {
                        frmMessageBox frmMsg = new frmMessageBox("InstantNote+", CommonDLL.MyMessages.msgPastTime, (int)MessageBoxType.InfoBox);
                        frmMsg.ShowDialog();
                        return;
                        
                    }
                    else
                    {
                        listLabelIndex.Add(link.Name);
                        string[] lblIndex = link.Name.Split('#');
                        // The ContainsKey guard keeps strAppointmentOID as the empty string for a
                        // slot without an alarm; a failed TryGetValue would set it to null, and
                        // the Length test below would then throw.
                        if (dictLblNameOId.ContainsKey(Convert.ToInt16(lblIndex[0])))
                        {
                            dictLblNameOId.TryGetValue(Convert.ToInt16(lblIndex[0]), out this.strAppointmentOID);
                        }
                        if (strAppointmentOID.Length > 0)
                        {
                            listAppointmentOID.Add(strAppointmentOID);
                        }

                        link.StartColor = (Convert.ToString(link.Tag) != "0" ? ImageClass.GetSelectionStartColor("CreateAppIfAlreadyStart") :
                            ImageClass.GetSelectionStartColor("CreateAppStart"));
                        link.EndColor = (Convert.ToString(link.Tag) != "0" ? ImageClass.GetSelectionEndColor("CreateAppIfAlreadyStart") :
                            ImageClass.GetSelectionEndColor("CreateAppStart"));
                    }
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_lblClick() : " + err.Message);
            }
        }

        /// <summary>
        /// Shows the alarms behind the cell on which the context menu was opened, found through the
        /// menu's SourceControl. A count equal to ButtonStaus.NotClicked only reports that no alarm
        /// exists. A count equal to ButtonStaus.OnClicked opens frmAlarmDetailsView and any other
        /// count opens frmAlarmDetails, both with the appointments matching the cell's time and
        /// period on the picked date, and the grid is then repainted. A null result opens nothing.
        /// </summary>
        private void ctxmnuDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                MenuItem mItem = (MenuItem)sender;
                ContextMenu con = (ContextMenu)mItem.Parent;
                GradientFilledButton gfb = (GradientFilledButton)con.SourceControl;
                int iTag = Convert.ToInt16(gfb.Tag);
                string[] lblIndex = gfb.Name.Split('#');
                string strPeriod = lblIndex[1];
                switch (iTag)
                {
                    case (int)ButtonStaus.NotClicked:
                        MessageBox.Show(CommonDLL.MyMessages.msgAlarmNotExist, CommonDLL.MyMessages.headerInfo);
                        break;
                    case (int)ButtonStaus.OnClicked:
                    default:
                        string AlarmTime = gfb.Text;
                        AppointmentCollection apptConflict = CommonFunctions.getTimeWiseAppointmentsFromCollection(AlarmTime, strPeriod,
                            dtpMainAlarm.Value, false);
                        if (apptConflict != null)
                        {
                            if (Convert.ToInt16(gfb.Tag) == (int)ButtonStaus.OnClicked)
                            {
                                frmAlarmDetailsView frmAD = new frmAlarmDetailsView(apptConflict);
                                frmAD.ShowDialog();
                            }
                            else
                            {
                                frmAlarmDetails frmADD = new frmAlarmDetails(apptConflict);
                                frmADD.ShowDialog();
                            }
                            highLightSetAlarms();
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_ctxmnuDetails_Click() : " + err.Message);
            }

        }

        /// <summary>
        /// Changing the date repaints the grid and drops the current selection, since
        /// highLightSetAlarms clears it.
        /// </summary>
        private void dtpMainAlarm_ValueChanged(object sender, System.EventArgs e)
        {
            highLightSetAlarms();
        }

        /// <summary>
        /// Repaints before hiding, so the selection is cleared and the grid matches the store when
        /// the form comes back.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            highLightSetAlarms();
            Minimize(); // Minimize the form
        }

        /// <summary>
        /// Wired to both GotFocus and Activated. A launch with arguments hides the menu and starts
        /// timer1 only once, because the static flag is cleared first; every other call shows the
        /// main menu.
        /// </summary>
        private void frmMainAlarm_GotFocus(object sender, System.EventArgs e)
        {
            try
            {
                if (bHasCommandArgs)
                {
                    bHasCommandArgs = false;
                    timer1.Tick += new System.EventHandler(this.timer1_Tick);
                    timer1.Enabled = true;
                    Menu = null;
                }
                else
                {
                    Menu = mainMenu1;
                }
            }
            catch (Exception err)
            {
                debugAlarm.write(this.Name + "_frmMainAlarm_GotFocus():" + err.Message);
            }
        }

        /// <summary>
        /// One-shot: the timer disables itself, then minimises the window titled "InstantNote+" and
        /// hides the menu.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            IntPtr handle = FindWindow(null, "InstantNote+");
            ShowWindow(handle, SW_MINIMIZE);
            Menu = null;
        }

        /// <summary>
        /// Hides the control box on every activation, but runs the reset only while bActivate is
        /// false, that is, at the first activation and after Minimize. The reset sets the picker to
        /// today, which repaints through ValueChanged when the date changes, shows the panel for
        /// the current converted hour, sets bActivate and then checks expiry.
        /// </summary>
        private void frmMainAlarm_Activated(object sender, System.EventArgs e)
        {
            ControlBox = false;
            if (!bActivate)
            {
                // Under Mono Minimize's border shrinks the window's inside, although nothing draws
                // the border here: the window comes back as it opened, so the actions show whole.
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                Size = sizeOpened;
                dtpMainAlarm.Value = DateTime.Today;
                DateTime currentDate = CommonDLL.CommonFunctions.getCurrentDateTimeAfterConversion(DateTime.Now);
                // Hour / 6 gives the panel: at 14:00 it shows panel 2, the block from 12 PM to 5
                // PM.
                enabledisablepanel(currentDate.Hour / 6);
                bActivate = true;
                CommonFunctions.validateApplicationExpiry();
            }

        }

        /// <summary>
        /// Shows exactly one of the four panels for a value from 0 to 3 and moves the scroll bar to
        /// match; when the call comes from the scroll bar, setting the same Value again raises no
        /// new ValueChanged.
        /// </summary>
        private void enabledisablepanel(int iPanel)
        {
            {
                pbbox.Visible = (iPanel == 0) ? true : false;
                pbbox1.Visible = (iPanel == 1) ? true : false;
                pbbox2.Visible = (iPanel == 2) ? true : false;
                pbbox3.Visible = (iPanel == 3) ? true : false;
                vScrollBarMain.Value = iPanel;
            }
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            frmAbout fAbout = new frmAbout();
            fAbout.ShowDialog();
        }

        private void mnuHelp_Click(object sender, System.EventArgs e)
        {
            frmHelp fHelp = new frmHelp();
            fHelp.ShowDialog();
        }

        /// <summary>
        /// Name holds the picture's index, which picks both the array slot and the pressed image.
        /// </summary>
        public void pictureBox_OnMouseDown(object sender, MouseEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            bActionImage[Convert.ToInt16(pic.Name)].Image = ImageClass.GetImageForAction((int)ButtonStaus.OnClicked, Convert.ToInt16(pic.Name),
                bPortrait, iMultipler);
        }

        /// <summary>
        /// Restores the normal image on release.
        /// </summary>
        public void pictureBox_OnMouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            bActionImage[Convert.ToInt16(pic.Name)].Image = ImageClass.GetImageForAction((int)ButtonStaus.NotClicked, Convert.ToInt16(pic.Name),
                bPortrait, iMultipler);
        }

        private void vScrollBarMain_ValueChanged(object sender, EventArgs e)
        {
            enabledisablepanel(vScrollBarMain.Value);
        }

        /// <summary>
        /// Releases the designer container; the buttons and pictures made at run time are children
        /// of the panels and are disposed with the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Derives every layout size from the form size, writes it into ScreenResolution, then
        /// places the scroll bar, the time panels and the action panel; fillLabel and fillAction
        /// read these values afterwards. Widths of 240 and 320 use scale 1 and the small title, and
        /// any other width uses scale 2 and the 480 title. The parameters hide the iHeight and
        /// iWidth fields, which this method leaves unchanged.
        /// </summary>
        private void SetScreenResolution(int iHeight, int iWidth)
        {
            if (iWidth == 320 || iWidth == 240)
            {
                iMultipler = 1;
                pictitle.Image = global::InstantNotePlus.Resource.main_title;
            }
            else
            {
                iMultipler = 2;
                pictitle.Image = global::InstantNotePlus.Resource.main_title_480;
            }
            // Landscape: the time panels take three quarters of the width less the scroll bar, and
            // six rows of 27 * scale, so 162 * scale in height. The action panel sits right of the
            // scroll bar, 80 * scale wide and the full form height, with its buttons stacked at
            // Height / Constants.iActionButtons each. At 320 by 240 the time panel is 240 wide
            // less the scroll bar width.
            if (iWidth > iHeight) //Landscpae
            {
                bPortrait = false;
                ScreenResolution.MS_Time_Panel.Width = (iWidth * 3 / 4) - vScrollBarMain.Width;
                ScreenResolution.MS_Time_Panel.Height = 162 * iMultipler;
                ScreenResolution.MS_Time_Panel.Y = dtpMainAlarm.Top + dtpMainAlarm.Height + (2 * iMultipler);
                ScreenResolution.MS_Time_Panel.X = 0;

                vScrollBarMain.Left = ScreenResolution.MS_Time_Panel.Width;

                ScreenResolution.MS_TP_RowHeight = 27 * iMultipler;
                ScreenResolution.MS_TP_TimeScreen_Width = 44 * iMultipler;
                ScreenResolution.MS_TP_TimeLable_Width = 44 * iMultipler;
                ScreenResolution.MS_AP_Button_Left_Padding = 10;

                ScreenResolution.MS_Action_Panel.X = vScrollBarMain.Right;
                ScreenResolution.MS_Action_Panel.Y = 0;
                ScreenResolution.MS_Action_Panel.Width = 80 * iMultipler;
                ScreenResolution.MS_Action_Panel.Height = Height;

                ScreenResolution.MS_AP_Button_Height = ScreenResolution.MS_Action_Panel.Height / Constants.iActionButtons;
                ScreenResolution.MS_AP_Button_Width = 80 * iMultipler;
                ScreenResolution.MS_AP_Button_Left_Padding = 0;
            }
            else
            {
                // Portrait: the time panels fill the width less the scroll bar, with six rows of
                // 33 * scale. The action panel lies under them at full width and 88 * scale high,
                // its buttons 44 * scale high, side by side, each width / Constants.iActionButtons
                // wide. At 480 wide the scale is 2, so rows are 66 high and the time panel is 396
                // high.
                bPortrait = true;//Portrait
                vScrollBarMain.Left = iWidth - vScrollBarMain.Width;
                ScreenResolution.MS_Time_Panel.Width = iWidth - vScrollBarMain.Width;
                ScreenResolution.MS_Time_Panel.Height = 33 * 6 * iMultipler;
                ScreenResolution.MS_Time_Panel.Y = dtpMainAlarm.Top + dtpMainAlarm.Height + (2 * iMultipler);
                ScreenResolution.MS_Time_Panel.X = 0;
                ScreenResolution.MS_TP_RowHeight = 33 * iMultipler;
                ScreenResolution.MS_TP_TimeScreen_Width = 44 * iMultipler;
                ScreenResolution.MS_TP_TimeLable_Width = 44 * iMultipler;
                ScreenResolution.MS_AP_Button_Left_Padding = 0;

                ScreenResolution.MS_Action_Panel.X = 0;
                ScreenResolution.MS_Action_Panel.Y = ScreenResolution.MS_Time_Panel.Bottom;
                ScreenResolution.MS_Action_Panel.Width = iWidth;
                ScreenResolution.MS_Action_Panel.Height = 44 * (2 * iMultipler);

                ScreenResolution.MS_AP_Button_Height = 44 * iMultipler;
                ScreenResolution.MS_AP_Button_Width = ScreenResolution.MS_Action_Panel.Width / Constants.iActionButtons;
                ScreenResolution.MS_AP_Button_Left_Padding = 0;
            }
            ScreenResolution.MS_TP_ControlGap_Horizonatal = 0;
            ScreenResolution.cmdMainScreenTimeViewHeight = 0;
            // All four time panels share one rectangle with only one visible at a time, and the
            // scroll bar matches their height.
            vScrollBarMain.Height = ScreenResolution.MS_Time_Panel.Height;
            pnAction.Bounds = ScreenResolution.MS_Action_Panel;
            pbbox.Bounds = ScreenResolution.MS_Time_Panel;
            pbbox1.Bounds = ScreenResolution.MS_Time_Panel;
            pbbox2.Bounds = ScreenResolution.MS_Time_Panel;
            pbbox3.Bounds = ScreenResolution.MS_Time_Panel;
            this.BackColor = ImageClass.GetSelectionStartColor("BackColor");
        }
    }
}
