/*
 * Records a sound into a temporary ~recording file in the Data folder, plays it back, and on Save
 * renames it to the chosen name and records that name in the registry. While a recording runs,
 * m_recorder is non-null; the record button, Save and closeWith all test it and call stopRecording
 * first. The static strFileName passes the saved path back to the caller after the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenNETCF.Media.WaveAudio;

namespace CommonDLL
{
    /// <summary>
    /// Records a sound note (two minutes at most), plays it back and saves it under a name as
    /// Data\&lt;name&gt;.wav. OK leaves the saved path in strFileName; Abort asks for an earlier
    /// recording instead; Cancel saves nothing.
    /// </summary>
    public class frmPlayRecorded : NonFullscreenForm
    {
        /// <summary>
        /// This is static so the caller can read it after the form is gone. The constructor clears
        /// it, and only a successful Save sets it.
        /// </summary>
        public static string strFileName = "";

        /// <summary>
        /// This limit is passed to the Recorder and also checked by the one-second timer, so the
        /// display and the recording stop together.
        /// </summary>
        private const int iMaxRecordSeconds = 120;
        private const string strRegFileNamesPath = @"Software\InstantNotePlus\FileNames";
        /// <summary>
        /// Only Constants.iPLAY_RECORDED enables the "Earlier Recording" menu item.
        /// </summary>
        private int m_iMode;
        private int m_iSeconds = 0;
        private Recorder m_recorder = null;
        /// <summary>
        /// Holds "" until the first recording starts, so the File.Exists checks fail and Play and
        /// Save report that there is no file.
        /// </summary>
        private string m_strRecordedPath = "";

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuSave;
        private MenuItem mnuMenu;
        private MenuItem mnuPlaySelected;
        private MenuItem mnuBack;
        private Button cmdRecord;
        private Button cmdPlay;
        private Label lblTime;
        private Label lblName;
        private TextBox txtFileName;
        private Timer trRecord;

        public frmPlayRecorded(int iMode)
        {
            InitializeComponent();
            m_iMode = iMode;
            strFileName = "";
            mnuPlaySelected.Enabled = (m_iMode == Constants.iPLAY_RECORDED);
        }

        private string getDataFolder()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName)
                + "\\" + Constants.strFolderName;
        }

        private void cmdRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // A second press on the same button stops the recording instead of starting a new
                // one.
                if (m_recorder != null)
                {
                    stopRecording();
                    return;
                }
                // Stops any playback before the recorder starts.
                new Sound().Play(null);
                Directory.CreateDirectory(getDataFolder());
                // Each recording reuses the same file name, and File.Create empties it, so only
                // the latest take is kept.
                m_strRecordedPath = getDataFolder() + "\\~recording" + Constants.strAudioExtension;
                m_recorder = new Recorder();
                m_recorder.RecordFor(File.Create(m_strRecordedPath), iMaxRecordSeconds, SoundFormats.Mono16bit11kHz);
                m_iSeconds = 0;
                lblTime.Text = "00:00";
                cmdRecord.Text = Constants.strStop;
                // Play stays off until stopRecording turns it back on.
                cmdPlay.Enabled = false;
                trRecord.Enabled = true;
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_cmdRecord_Click():" + ex.Message);
            }
        }

        /// <summary>
        /// Callers must check that m_recorder is non-null first, because this dereferences it.
        /// </summary>
        private void stopRecording()
        {
            trRecord.Enabled = false;
            m_recorder.Stop();
            m_recorder = null;
            cmdRecord.Text = "Record";
            cmdPlay.Enabled = true;
        }

        private void trRecord_Tick(object sender, EventArgs e)
        {
            m_iSeconds++;
            // For example, 75 ticks gives "01:15".
            lblTime.Text = (m_iSeconds / 60).ToString("00") + ":" + (m_iSeconds % 60).ToString("00");
            if (m_iSeconds >= iMaxRecordSeconds)
            {
                stopRecording();
                MessageBox.Show(MyMessages.msgMaxTimeForRecordReached, MyMessages.headerInfo);
            }
        }

        private void cmdPlay_Click(object sender, EventArgs e)
        {
            Sound oSnd = new Sound();
            // The button's own text records whether playback is running.
            if (cmdPlay.Text == Constants.strStop)
            {
                oSnd.Play(null);
                cmdPlay.Text = Constants.strPlay;
            }
            else if (!File.Exists(m_strRecordedPath))
            {
                MessageBox.Show(MyMessages.msgNoFileToPlay, MyMessages.headerInfo);
            }
            else
            {
                oSnd.Play(m_strRecordedPath);
                cmdPlay.Text = Constants.strStop;
            }
        }

        /// <summary>
        /// Saves the recording as Data\&lt;name&gt;.wav and stores its display name where the
        /// audio-name list reads it: value name = the path, data = the name.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes sure the file is finished before it is checked and moved.
                if (m_recorder != null)
                    stopRecording();
                string strName = txtFileName.Text.Trim();
                if (!File.Exists(m_strRecordedPath))
                {
                    MessageBox.Show(MyMessages.msgNoFileToPlay, MyMessages.headerInfo);
                    return;
                }
                if (strName.Length == 0)
                {
                    MessageBox.Show(MyMessages.msgEnterFileName, MyMessages.headerInfo);
                    return;
                }
                // The trimmed name goes straight into the path, so "Memo" becomes Data\Memo plus
                // Constants.strAudioExtension.
                string strPath = getDataFolder() + "\\" + strName + Constants.strAudioExtension;
                // An existing file is refused rather than overwritten, and the form stays open so
                // another name can be typed.
                if (File.Exists(strPath))
                {
                    MessageBox.Show(MyMessages.msgFileAlreadyExists, MyMessages.headerInfo);
                    return;
                }
                new Sound().Play(null);
                // Moving the file means no temporary file is left, so closeWith has nothing to
                // delete after a save.
                File.Move(m_strRecordedPath, strPath);
                // CreateSubKey opens the key, or creates it on first use.
                RegistryKey parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);
                parent.SetValue(strPath, strName);
                parent.Close();
                strFileName = strPath;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_mnuSave_Click():" + ex.Message);
            }
        }

        private void mnuPlaySelected_Click(object sender, EventArgs e)
        {
            closeWith(DialogResult.Abort);
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            closeWith(DialogResult.Cancel);
        }

        /// <summary>
        /// Abort and Cancel share this path. It stops recording and playback, then deletes the
        /// unsaved temporary file so that it does not linger.
        /// </summary>
        private void closeWith(DialogResult result)
        {
            if (m_recorder != null)
                stopRecording();
            new Sound().Play(null);
            if (File.Exists(m_strRecordedPath))
                File.Delete(m_strRecordedPath);
            DialogResult = result;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// CenterFormOnScreen is set after ClientSize, so centerForm places the form using its
        /// final size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuPlaySelected = new System.Windows.Forms.MenuItem();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.cmdRecord = new System.Windows.Forms.Button();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.trRecord = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuSave);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // mnuSave
            // 
            this.mnuSave.Text = "Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuPlaySelected);
            this.mnuMenu.MenuItems.Add(this.mnuBack);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuPlaySelected
            // 
            this.mnuPlaySelected.Text = "Earlier Recording";
            this.mnuPlaySelected.Click += new System.EventHandler(this.mnuPlaySelected_Click);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblTime.Location = new System.Drawing.Point(5, 5);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(190, 28);
            this.lblTime.Text = "00:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdRecord
            // 
            this.cmdRecord.Location = new System.Drawing.Point(20, 38);
            this.cmdRecord.Name = "cmdRecord";
            this.cmdRecord.Size = new System.Drawing.Size(75, 24);
            this.cmdRecord.TabIndex = 1;
            this.cmdRecord.Text = "Record";
            this.cmdRecord.Click += new System.EventHandler(this.cmdRecord_Click);
            // 
            // cmdPlay
            // 
            this.cmdPlay.Enabled = false;
            this.cmdPlay.Location = new System.Drawing.Point(105, 38);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(75, 24);
            this.cmdPlay.TabIndex = 2;
            this.cmdPlay.Text = "Play";
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(5, 70);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(45, 20);
            this.lblName.Text = "Name:";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(50, 68);
            this.txtFileName.MaxLength = 40;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(145, 21);
            this.txtFileName.TabIndex = 3;
            // 
            // trRecord
            // 
            this.trRecord.Interval = 1000;
            this.trRecord.Tick += new System.EventHandler(this.trRecord_Tick);
            // 
            // frmPlayRecorded
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(200, 100);
            this.ControlBox = false;
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.cmdRecord);
            this.Controls.Add(this.cmdPlay);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtFileName);
            this.Menu = this.mainMenu1;
            this.Name = "frmPlayRecorded";
            this.Text = "Record";
            this.CenterFormOnScreen = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
