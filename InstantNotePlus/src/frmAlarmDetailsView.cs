/*
 * Shows the stored alarm settings of a set of calendar appointments on four tabs (Details, Call,
 * SMS and Email) and can delete those appointments. On Load, the check boxes are cleared and
 * refreshList runs. For each appointment, it reads the alarm record from the registry by the
 * item's ID, stamps the appointment's start time into it, and hands it to putDataInControls to
 * fill the lists, memo, bell, audio and date. The memo pager reads only listMemo and the page
 * number kept in lblMemoCount. Delete removes each appointment from the calendar and the registry,
 * reschedules the next launch and closes. The load, play, delete and fill methods log their
 * exceptions through debugAlarm and do not rethrow them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonDLL;
using Microsoft.WindowsMobile.PocketOutlook;
using System.IO;
using System.Text.RegularExpressions;


namespace InstantNotePlus
{
    /// <summary>
    /// This Form is used for showing delayed alarm details
    /// </summary>
    public class frmAlarmDetailsView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the registry record of the appointment that refreshList loaded most recently. Each
        /// loop pass overwrites it, so after loading it refers to the last appointment, or is null
        /// if that one had no stored data.
        /// </summary>
        cAppointmentAlarm cObjApptAlarm;
        /// <summary>
        /// Holds the notes of the alarm on display, in stored order. putDataInControls refills it,
        /// and the Next, Previous and spinner handlers only read it by index, so page N shows
        /// listMemo[N - 1].
        /// </summary>
        private List<string> listMemo = new List<string>();
        /// <summary>
        /// The appointments this form displays and deletes. Only the constructor sets it, and
        /// refreshList and mnuDelete_Click both walk it in its own order.
        /// </summary>
        private AppointmentCollection appointmentCol;
        private IContainer components =null;
        private MainMenu mainMenu1;
        private MenuItem mnuBack;
        private MenuItem mnuDelete;
        private TabControl tabAlarmDetailsView;
        private TabPage tabPageSMS;
        private TabPage tabPageEmail;
        private TabPage tabPageAudio;
        private ListView listViewSMS;
        private ColumnHeader columnNumber;
        private ColumnHeader columnSMSBody;
        private ListView listViewEmail;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private CheckBox chkBeep;
        private TextBox txtNote;
        private Label label1;
        private CheckBox chkAudio;
        private TextBox txtFileName;
        private Button cmdPlay;
        private Label lblDate;
        private TabPage tabPageCall;
        private ListView listViewCall;
        private ColumnHeader columnHeader4;
        /// <summary>
        /// The designer starts it hidden, so a single note is shown without paging controls.
        /// </summary>
        private Panel panelMemoCounter;
        private LinkLabel linkPrevious;
        private LinkLabel linkNext;
        private Label lblMemoCountTotal;
        private Label lblMemoCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmAlarmDetailsView(AppointmentCollection appCol)
        {
            // Builds the controls and attaches the Load, menu, Play and link handlers. The
            // appointment data is read later, in Load, not here.
            InitializeComponent();
            // A null collection is allowed. The form then opens empty, and Delete only closes it.
            appointmentCol = appCol;
        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmAlarmDetailsView_Load(object sender, EventArgs e)
        {
            try
            {
                // Everything starts cleared and disabled. Only the audio section of
                // putDataInControls turns Play back on.
                this.chkBeep.Checked = false;
                this.chkAudio.Checked = false;
                this.cmdPlay.Enabled = false;
                // Rows are added without clearing the list views first, so each call appends
                // another copy of every SMS, e-mail and call row.
                refreshList();
            }
            catch (Exception ex)
            {

                // Failures are only logged, and the form still opens with whatever was filled in.
                debugAlarm.write(this.Name + "_frmAlarmDetailsView_Load():" +
                ex.Message);
            }
        }

        /// <summary>
        /// Show back event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuBack_Click(object sender, EventArgs e)
        {
            // Closes without touching the calendar or the registry.
            this.Close();
        }

        /// <summary>
        /// Tab change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabAlarmDetailsView_SelectedIndexChanged(object sender,
            EventArgs e)
        {
        }

        /// <summary>
        /// Alarm audio play button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdPlay_Click(object sender, EventArgs e)
        {
            try
            {
                // The path comes from the hidden, read-only box that putDataInControls fills,
                // which holds the last audio path of the last appointment loaded.
                String strFilePath = txtFileName.Text;
                // An empty path means no audio was set for this alarm, and Play does nothing.
                if (strFilePath.Length > 0)
                {
                    // A path that no longer names an existing file shows a message instead of
                    // trying playback.
                    if (File.Exists(strFilePath))
                    {
                        Sound cObjSound = new Sound();
                        cObjSound.Play(strFilePath);
                    }
                    else
                    {
                        MessageBox.Show(MyMessages.msgFileNotExist,
                            MyMessages.headerInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the form and method name, and the user sees nothing.
                debugAlarm.write(this.Name + "_cmdPlay_Click():" + ex.Message);
            }
        }


        /// <summary>
        /// Delete Alarm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Button2 makes No the default, so a stray confirm key does not delete anything.
                if (DialogResult.Yes == MessageBox.Show(MyMessages.msgDeleteApptConfirmation,
                    MyMessages.headerConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2))
                {
                    // The wait cursor is reset both below and in the catch block, because an
                    // exception skips the reset on the normal path.
                    Cursor.Current = Cursors.WaitCursor;
                    if (appointmentCol != null)
                    {
                        // For each appointment, the item is fetched again by its ID and deleted
                        // from the calendar. Its registry data is removed under the same ID, and
                        // the next launch is then recalculated. An exception stops the loop, the
                        // remaining appointments stay, and the form stays open.
                        foreach (Appointment item in appointmentCol)
                        {
                            // The item ID as a string is the shared key: the calendar lookup and
                            // the registry entry both use it, and refreshList reads the registry
                            // with the same key.
                            String strApptID = Convert.ToString(item.ItemId);
                            PocketOutlookAPIS cObjPocketOutlookAPIS = new PocketOutlookAPIS();
                            Appointment objAppointment =
                                cObjPocketOutlookAPIS.getAppointmentByOID(strApptID);
                            objAppointment.Delete();

                            MyRegistry cObjRegistry = new MyRegistry();
                            cObjRegistry.deleteApptDataByApptID(strApptID);
                            // Runs after every deletion so the schedule never points at an
                            // appointment that was removed.
                            CommonFunctions.setNextLaunchAppointment();
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    // Reached only when every deletion succeeded or the collection was null.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_mnuDelete_Click():" + ex.Message);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Get all alarm data and set it to the control
        /// </summary>
        private void refreshList()
        {
            try
            {
                if (appointmentCol != null)
                {
                    // Rows for SMS, e-mail and calls pile up across all appointments. The date,
                    // memo and audio fields are overwritten, so the last appointment in the
                    // collection decides them.
                    foreach (Appointment item in appointmentCol)
                    {
                        String strApptID = Convert.ToString(item.ItemId);
                        MyRegistry objRegistry = new MyRegistry();
                        // Returns the stored alarm settings for this ID. A null result skips the
                        // date stamp below and is passed on unchanged.
                        cObjApptAlarm = objRegistry.getDataFromRegistyByApptID(strApptID);
                        // The start time of the live appointment replaces the stored date, and the
                        // date label shows it.
                        if (cObjApptAlarm != null)
                            cObjApptAlarm.m_dtDateTime = item.Start;
                        putDataInControls(cObjApptAlarm);
                    }

                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_refreshList():" + ex.Message);
            }
        }

        /// <summary>
        /// Put data in controls
        /// </summary>
        /// <param name="objAppAlarm"></param>
        public void putDataInControls(cAppointmentAlarm objAppAlarm)
        {
            try
            {
                // Each section below checks its own array for null, so a record can fill any
                // subset of the tabs while the others stay empty.
                if (objAppAlarm != null)
                {
                    //SMS
                    if (objAppAlarm.m_strSMSPhoneNumber != null)
                    {

                        for (int i = 0; i < objAppAlarm.m_strSMSPhoneNumber.Length; i++)
                        {
                            // Each stored SMS body can hold several messages joined by "~#~", and
                            // each part gets its own row repeating the same recipient. "Hi~#~Bye"
                            // for one number gives two rows. m_strSMSBody is read by the same
                            // index as m_strSMSPhoneNumber, so it must have at least as many
                            // entries.
                            String[] sSMSBody = Regex.Split(objAppAlarm.m_strSMSBody[i], "~#~");

                            if (sSMSBody != null)
                            {
                                for (int j = 0; j < sSMSBody.Length; j++)
                                {
                                    ListViewItem cObjLViewItem = new ListViewItem();
                                    // An empty string means no contact matched, so the raw number
                                    // is shown instead.
                                    String strConatactName = PocketOutlookAPIS.searchContactsForName(
                                        objAppAlarm.m_strSMSPhoneNumber[i]);
                                    if (strConatactName != "")
                                    {
                                        cObjLViewItem.Text = strConatactName;
                                    }
                                    else
                                    {
                                        cObjLViewItem.Text = objAppAlarm.m_strSMSPhoneNumber[i];
                                    }

                                    ListViewItem.ListViewSubItem cObjLViewSItem = new ListViewItem.ListViewSubItem();
                                    cObjLViewSItem.Text = CommonDLL.CommonFunctions.ReplaceNewLine(sSMSBody[j]);
                                    cObjLViewItem.SubItems.Add(cObjLViewSItem);
                                    listViewSMS.Items.Add(cObjLViewItem);
                                }
                            }
                        }
                    }
                    //EMAIL
                    if (objAppAlarm.m_strEMailFilePath != null)
                    {
                        for (int i = 0; i < objAppAlarm.m_strEMailFilePath.Length; i++)
                        {
                            // Each entry is the path of a file holding one e-mail, and each file
                            // becomes exactly one row.
                            String strFileData = FileAPIs.readFromFile(objAppAlarm.m_strEMailFilePath[i]);
                            // The e-mail file holds '#'-separated fields: [0] address, [1]
                            // subject, [2] body, matching the three columns. With fewer than three
                            // fields the exception ends this method, so the note, bell, audio,
                            // date and call sections stay unfilled. Fields after the third are
                            // ignored.
                            String[] strArray = strFileData.Split('#');

                            if (strArray != null)
                            {
                                ListViewItem cObjLViewItem = new ListViewItem();
                                cObjLViewItem.Text = strArray[0];

                                ListViewItem.ListViewSubItem cObjLViewSItem = new ListViewItem.ListViewSubItem();
                                cObjLViewSItem.Text = CommonDLL.CommonFunctions.ReplaceNewLine(strArray[1]);

                                cObjLViewItem.SubItems.Add(cObjLViewSItem);

                                ListViewItem.ListViewSubItem cObjLViewSItem1 = new ListViewItem.ListViewSubItem();
                                cObjLViewSItem1.Text = CommonDLL.CommonFunctions.ReplaceNewLine(strArray[2]);

                                cObjLViewItem.SubItems.Add(cObjLViewSItem1);

                                listViewEmail.Items.Add(cObjLViewItem);
                            }

                        }
                    }
                    //Note
                    if (objAppAlarm.m_strNote != null)
                    {
                        // Paging reads only listMemo, so it is cleared first to hold just this
                        // alarm's notes.
                        listMemo.Clear();
                        for (int i = 0; i < objAppAlarm.m_strNote.Length; i++)
                        {
                            listMemo.Add(objAppAlarm.m_strNote[i]);
                        }
                        // The pager appears only for two or more notes. Page 1 is shown first, so
                        // Previous begins disabled.
                        if (listMemo.Count > 1)
                        {
                            panelMemoCounter.Visible = true;
                            this.linkPrevious.Enabled = false;
                        }
                        // Needs at least one note, because an empty array makes this index throw.
                        txtNote.Text = listMemo[0];
                        // Same "of   N" layout as the designer default, with three spaces.
                        this.lblMemoCountTotal.Text = "of   " + listMemo.Count;
                    }
                    //Beep
                    if (objAppAlarm.m_iIsBeepEnable != 0)
                    {
                        // Any nonzero value counts as enabled. Zero leaves the box as Load cleared
                        // it, so with several appointments, one that has the bell on keeps it
                        // checked.
                        this.chkBeep.Checked = true;
                    }
                    //Audio

                    if (objAppAlarm.m_strFilePath != null)
                    {
                        // Only the last path stays in the box, and Play uses that one.
                        for (int i = 0; i < objAppAlarm.m_strFilePath.Length; i++)
                        {
                            txtFileName.Text = objAppAlarm.m_strFilePath[i];
                            chkAudio.Checked = true;
                            cmdPlay.Enabled = true;
                        }
                    }

                    // Runs for every non-null record, even one with no other data, so the label
                    // ends up with the date of the last such record. Convert.ToString formats the
                    // DateTime in the current culture.
                    this.lblDate.Text = "Date : " + Convert.ToString(objAppAlarm.m_dtDateTime);

                    //Call
                    if (objAppAlarm.m_strCallNumber != null)
                    {
                        for (int j = 0; j < objAppAlarm.m_strCallNumber.Length; j++)
                        {
                            // m_strCallerName is read by the same index as m_strCallNumber. The
                            // stored name comes first, then a contact lookup, then the bare
                            // number.
                            String strCallerName = objAppAlarm.m_strCallerName[j];
                            if (strCallerName == "")
                            {
                                strCallerName = PocketOutlookAPIS.searchContactsForName(
                                    objAppAlarm.m_strCallNumber[j]);
                            }
                            if (strCallerName == "")
                            {
                                strCallerName = objAppAlarm.m_strCallNumber[j];
                            }
                            ListViewItem cObjLViewItem = new ListViewItem();
                            cObjLViewItem.Text = strCallerName;
                            // The call list has a single column, so each row holds only the
                            // resolved name or number.
                            listViewCall.Items.Add(cObjLViewItem);
                        }
                    }

                }
                else
                {

                    // Shown once for every appointment that has no stored record, so a collection
                    // with two such items shows it twice.
                    MessageBox.Show("No Data exists", MyMessages.headerInfo);
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_putDataInControls():" + ex.Message);
            }
        }

        #region ENABLE TABS
        /// <summary>
        /// Works recursively, so nested controls such as the memo pager's links follow the page's
        /// state.
        /// </summary>
        public void EnableTab(TabPage page, bool enable)
        {
            EnableControls(page.Controls, enable);
        }
        /// <summary>
        /// Walks the tree depth first, setting each control before its children, so every
        /// descendant ends up with the same Enabled value. A control without children recurses into
        /// an empty collection and returns.
        /// </summary>
        private void EnableControls(Control.ControlCollection ctls, bool enable)
        {
            foreach (Control ctl in ctls)
            {
                ctl.Enabled = enable;
                EnableControls(ctl.Controls, enable);
            }
        }
        #endregion

        private void upDownMemo_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // Convert.ToInt16 rounds the decimal value. The spinner range must stay within 1 to
            // listMemo.Count, because 0 or a value past the count indexes outside the list and
            // throws, and this handler has no catch.
            int valNum = Convert.ToInt16(upDown.Value);

            // The spinner value is 1-based, so value 1 shows listMemo[0].
            txtNote.Text = listMemo[valNum - 1];
        }

        private void linkNext_Click(object sender, EventArgs e)
        {
            // lblMemoCount holds the 1-based page and is the only paging state. On page 2 of 3,
            // Next moves to 3, enables Previous and disables Next.
            int intCount = Convert.ToInt16(this.lblMemoCount.Text);
            intCount++;
            if (intCount > 1)
            {
                this.linkPrevious.Enabled = true;
            }
            if (intCount == listMemo.Count)
            {
                this.linkNext.Enabled = false;
            }

            // The note text changes before the label, so both show the same page once the handler
            // returns. A label text that is not a number makes Convert.ToInt16 throw out of this
            // handler.
            txtNote.Text = listMemo[intCount - 1];
            lblMemoCount.Text = intCount.ToString();
        }

        private void linkPrevious_Click(object sender, EventArgs e)
        {
            // On page 2, Previous moves to 1, which disables Previous again and re-enables Next.
            int intCount = Convert.ToInt16(this.lblMemoCount.Text);
            intCount--;

            // Any page below the last re-enables Next, so leaving page 3 of 3 brings it back.
            if (intCount < listMemo.Count)
            {
                this.linkNext.Enabled = true;
            }
            if (intCount == 1)
            {
                this.linkPrevious.Enabled = false;
            }

            txtNote.Text = listMemo[intCount - 1];
            lblMemoCount.Text = intCount.ToString();

        }


        /// <summary>
        /// Disposes the designer container only when disposing explicitly. The base class then
        /// disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's layout. The Details tab, which holds the memo, bell, audio, date and
        /// pager controls, is added first and so is selected at index 0, followed by Call, SMS and
        /// Email, each with a full-row-select details list. Back and Delete sit on the form's main
        /// menu, and the Load, menu, Play, paging and tab change handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.tabAlarmDetailsView = new System.Windows.Forms.TabControl();
            this.tabPageAudio = new System.Windows.Forms.TabPage();
            this.panelMemoCounter = new System.Windows.Forms.Panel();
            this.lblMemoCount = new System.Windows.Forms.Label();
            this.lblMemoCountTotal = new System.Windows.Forms.Label();
            this.linkPrevious = new System.Windows.Forms.LinkLabel();
            this.linkNext = new System.Windows.Forms.LinkLabel();
            this.lblDate = new System.Windows.Forms.Label();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.chkAudio = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkBeep = new System.Windows.Forms.CheckBox();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.tabPageCall = new System.Windows.Forms.TabPage();
            this.listViewCall = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabPageSMS = new System.Windows.Forms.TabPage();
            this.listViewSMS = new System.Windows.Forms.ListView();
            this.columnNumber = new System.Windows.Forms.ColumnHeader();
            this.columnSMSBody = new System.Windows.Forms.ColumnHeader();
            this.tabPageEmail = new System.Windows.Forms.TabPage();
            this.listViewEmail = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabAlarmDetailsView.SuspendLayout();
            this.tabPageAudio.SuspendLayout();
            this.panelMemoCounter.SuspendLayout();
            this.tabPageCall.SuspendLayout();
            this.tabPageSMS.SuspendLayout();
            this.tabPageEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuBack);
            this.mainMenu1.MenuItems.Add(this.mnuDelete);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // tabAlarmDetailsView
            // 
            this.tabAlarmDetailsView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabAlarmDetailsView.Controls.Add(this.tabPageAudio);
            this.tabAlarmDetailsView.Controls.Add(this.tabPageCall);
            this.tabAlarmDetailsView.Controls.Add(this.tabPageSMS);
            this.tabAlarmDetailsView.Controls.Add(this.tabPageEmail);
            this.tabAlarmDetailsView.Dock = System.Windows.Forms.DockStyle.None;
            this.tabAlarmDetailsView.Location = new System.Drawing.Point(0, 0);
            this.tabAlarmDetailsView.Name = "tabAlarmDetailsView";
            this.tabAlarmDetailsView.SelectedIndex = 0;
            this.tabAlarmDetailsView.Size = new System.Drawing.Size(240, 268);
            this.tabAlarmDetailsView.TabIndex = 8;
            this.tabAlarmDetailsView.SelectedIndexChanged += new System.EventHandler(this.tabAlarmDetailsView_SelectedIndexChanged);
            // 
            // tabPageAudio
            // 
            this.tabPageAudio.Controls.Add(this.panelMemoCounter);
            this.tabPageAudio.Controls.Add(this.lblDate);
            this.tabPageAudio.Controls.Add(this.cmdPlay);
            this.tabPageAudio.Controls.Add(this.txtFileName);
            this.tabPageAudio.Controls.Add(this.chkAudio);
            this.tabPageAudio.Controls.Add(this.label1);
            this.tabPageAudio.Controls.Add(this.chkBeep);
            this.tabPageAudio.Controls.Add(this.txtNote);
            this.tabPageAudio.Location = new System.Drawing.Point(0, 0);
            this.tabPageAudio.Name = "tabPageAudio";
            this.tabPageAudio.Size = new System.Drawing.Size(240, 245);
            this.tabPageAudio.Text = "Details";
            // 
            // panelMemoCounter
            // 
            this.panelMemoCounter.Controls.Add(this.lblMemoCount);
            this.panelMemoCounter.Controls.Add(this.lblMemoCountTotal);
            this.panelMemoCounter.Controls.Add(this.linkPrevious);
            this.panelMemoCounter.Controls.Add(this.linkNext);
            this.panelMemoCounter.Location = new System.Drawing.Point(55, 98);
            this.panelMemoCounter.Name = "panelMemoCounter";
            this.panelMemoCounter.Size = new System.Drawing.Size(178, 25);
            this.panelMemoCounter.Visible = false;
            // 
            // lblMemoCount
            // 
            this.lblMemoCount.Location = new System.Drawing.Point(62, 3);
            this.lblMemoCount.Name = "lblMemoCount";
            this.lblMemoCount.Size = new System.Drawing.Size(18, 20);
            this.lblMemoCount.Text = "1";
            this.lblMemoCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblMemoCountTotal
            // 
            this.lblMemoCountTotal.Location = new System.Drawing.Point(79, 3);
            this.lblMemoCountTotal.Name = "lblMemoCountTotal";
            this.lblMemoCountTotal.Size = new System.Drawing.Size(49, 20);
            this.lblMemoCountTotal.Text = "of   10";
            this.lblMemoCountTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkPrevious
            // 
            this.linkPrevious.Location = new System.Drawing.Point(2, 3);
            this.linkPrevious.Name = "linkPrevious";
            this.linkPrevious.Size = new System.Drawing.Size(53, 20);
            this.linkPrevious.TabIndex = 16;
            this.linkPrevious.Text = "Previous";
            this.linkPrevious.Click += new System.EventHandler(this.linkPrevious_Click);
            // 
            // linkNext
            // 
            this.linkNext.Location = new System.Drawing.Point(140, 3);
            this.linkNext.Name = "linkNext";
            this.linkNext.Size = new System.Drawing.Size(34, 20);
            this.linkNext.TabIndex = 15;
            this.linkNext.Text = "Next";
            this.linkNext.Click += new System.EventHandler(this.linkNext_Click);
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(3, 10);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(230, 20);
            this.lblDate.Text = "Date:";
            // 
            // cmdPlay
            // 
            this.cmdPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPlay.Location = new System.Drawing.Point(161, 41);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(72, 20);
            this.cmdPlay.TabIndex = 3;
            this.cmdPlay.Text = "Play";
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(161, 71);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(72, 21);
            this.txtFileName.TabIndex = 9;
            this.txtFileName.Visible = false;
            // 
            // chkAudio
            // 
            this.chkAudio.Enabled = false;
            this.chkAudio.Location = new System.Drawing.Point(3, 41);
            this.chkAudio.Name = "chkAudio";
            this.chkAudio.Size = new System.Drawing.Size(108, 20);
            this.chkAudio.TabIndex = 2;
            this.chkAudio.Text = "Audio";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 20);
            this.label1.Text = "Memo:";
            // 
            // chkBeep
            // 
            this.chkBeep.Enabled = false;
            this.chkBeep.Location = new System.Drawing.Point(3, 72);
            this.chkBeep.Name = "chkBeep";
            this.chkBeep.Size = new System.Drawing.Size(108, 20);
            this.chkBeep.TabIndex = 4;
            this.chkBeep.Text = "Bell";
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.Location = new System.Drawing.Point(3, 126);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNote.Size = new System.Drawing.Size(230, 116);
            this.txtNote.TabIndex = 5;
            // 
            // tabPageCall
            // 
            this.tabPageCall.Controls.Add(this.listViewCall);
            this.tabPageCall.Location = new System.Drawing.Point(0, 0);
            this.tabPageCall.Name = "tabPageCall";
            this.tabPageCall.Size = new System.Drawing.Size(232, 242);
            this.tabPageCall.Text = "Call";
            // 
            // listViewCall
            // 
            this.listViewCall.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCall.Columns.Add(this.columnHeader4);
            this.listViewCall.FullRowSelect = true;
            this.listViewCall.Location = new System.Drawing.Point(2, 5);
            this.listViewCall.Name = "listViewCall";
            this.listViewCall.Size = new System.Drawing.Size(229, 232);
            this.listViewCall.TabIndex = 7;
            this.listViewCall.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Number";
            this.columnHeader4.Width = 225;
            // 
            // tabPageSMS
            // 
            this.tabPageSMS.Controls.Add(this.listViewSMS);
            this.tabPageSMS.Location = new System.Drawing.Point(0, 0);
            this.tabPageSMS.Name = "tabPageSMS";
            this.tabPageSMS.Size = new System.Drawing.Size(232, 242);
            this.tabPageSMS.Text = "SMS";
            // 
            // listViewSMS
            // 
            this.listViewSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSMS.Columns.Add(this.columnNumber);
            this.listViewSMS.Columns.Add(this.columnSMSBody);
            this.listViewSMS.FullRowSelect = true;
            this.listViewSMS.Location = new System.Drawing.Point(3, 7);
            this.listViewSMS.Name = "listViewSMS";
            this.listViewSMS.Size = new System.Drawing.Size(229, 232);
            this.listViewSMS.TabIndex = 6;
            this.listViewSMS.View = System.Windows.Forms.View.Details;
            // 
            // columnNumber
            // 
            this.columnNumber.Text = "Number";
            this.columnNumber.Width = 80;
            // 
            // columnSMSBody
            // 
            this.columnSMSBody.Text = "SMS";
            this.columnSMSBody.Width = 150;
            // 
            // tabPageEmail
            // 
            this.tabPageEmail.Controls.Add(this.listViewEmail);
            this.tabPageEmail.Location = new System.Drawing.Point(0, 0);
            this.tabPageEmail.Name = "tabPageEmail";
            this.tabPageEmail.Size = new System.Drawing.Size(232, 242);
            this.tabPageEmail.Text = "Email";
            // 
            // listViewEmail
            // 
            this.listViewEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEmail.Columns.Add(this.columnHeader1);
            this.listViewEmail.Columns.Add(this.columnHeader2);
            this.listViewEmail.Columns.Add(this.columnHeader3);
            this.listViewEmail.FullRowSelect = true;
            this.listViewEmail.Location = new System.Drawing.Point(3, 7);
            this.listViewEmail.Name = "listViewEmail";
            this.listViewEmail.Size = new System.Drawing.Size(229, 232);
            this.listViewEmail.TabIndex = 7;
            this.listViewEmail.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "E-mail";
            this.columnHeader1.Width = 123;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Subject";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Body";
            this.columnHeader3.Width = 200;
            // 
            // frmAlarmDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabAlarmDetailsView);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "frmAlarmDetailsView";
            this.Text = "Details";
            this.Load += new System.EventHandler(this.frmAlarmDetailsView_Load);
            this.tabAlarmDetailsView.ResumeLayout(false);
            this.tabPageAudio.ResumeLayout(false);
            this.panelMemoCounter.ResumeLayout(false);
            this.tabPageCall.ResumeLayout(false);
            this.tabPageSMS.ResumeLayout(false);
            this.tabPageEmail.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
