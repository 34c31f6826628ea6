/*
 * Shows the recording names that MyRegistry returns in a list and turns the menu clicks into play,
 * stop, delete and select actions. Each name is turned into a file path through
 * registry.getFilePathFromName only when it is needed. Delete and Delete All first remove the
 * names from the registry, which hands back their paths. Only then are any files still on disk
 * deleted and the list updated. The Play item keeps the playback state in its own text, switching
 * it between Play and Stop. Select stores the path in the static field with DialogResult OK, and
 * Back returns Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// Lists the earlier recordings by name; plays, stops and deletes them. Select leaves the
    /// chosen recording's path in strSelectedFilePath.
    /// </summary>
    public class frmPlaySelected : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so the caller reads it after ShowDialog returns. Neither Load nor Back clears
        /// it, so after a Cancel it still holds whatever an earlier Select stored.
        /// </summary>
        public static string strSelectedFilePath = "";

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuSelect;
        private MenuItem mnuMenu;
        private MenuItem mnuPlay;
        private MenuItem mnuDelete;
        private MenuItem mnuDeleteAll;
        private MenuItem mnuBack;
        private ListBox lstFiles;
        /// <summary>
        /// The only source of names and paths here; list items are the names, and paths are looked
        /// up from them on demand.
        /// </summary>
        private MyRegistry registry = new MyRegistry();

        public frmPlaySelected()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preselects the first name so Select and Play work at once. With nothing stored, the list
        /// stays empty and the user is told on opening.
        /// </summary>
        private void frmPlaySelected_Load(object sender, EventArgs e)
        {
            string[] strNames = registry.getAudioFileNames();
            if (strNames != null)
                lstFiles.Items.AddRange(strNames);
            if (lstFiles.Items.Count > 0)
                lstFiles.SelectedIndex = 0;
            else
                MessageBox.Show(MyMessages.msgNoFileToPlay, MyMessages.headerInfo);
        }

        /// <summary>
        /// The chosen recording's name, or "" after telling the user what is missing.
        /// </summary>
        private string getSelectedName()
        {
            // An empty list and no selection get different messages. Callers treat a zero-length
            // result as "nothing chosen" and do nothing further.
            if (lstFiles.Items.Count == 0)
                MessageBox.Show(MyMessages.msgNoFileToPlay, MyMessages.headerInfo);
            else if (lstFiles.SelectedIndex < 0)
                MessageBox.Show(MyMessages.msgSelectFile, MyMessages.headerInfo);
            else
                return Convert.ToString(lstFiles.SelectedItem);
            return "";
        }

        private void mnuSelect_Click(object sender, EventArgs e)
        {
            string strName = getSelectedName();
            if (strName.Length > 0)
            {
                // This is the same Play(null) call that the Stop branch of mnuPlay_Click uses,
                // issued before the path is stored and the form closes.
                new Sound().Play(null);
                strSelectedFilePath = registry.getFilePathFromName(strName);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void mnuPlay_Click(object sender, EventArgs e)
        {
            Sound oSnd = new Sound();
            // The menu text is the only record of whether a recording was started. The designer
            // sets it to "Play", and it changes only on these clicks.
            if (mnuPlay.Text == Constants.strStop)
            {
                oSnd.Play(null);
                mnuPlay.Text = Constants.strPlay;
                return;
            }
            string strName = getSelectedName();
            if (strName.Length > 0)
            {
                string strPath = registry.getFilePathFromName(strName);
                // A registry entry can outlive its file. In that case the user is told and the
                // text stays at Play.
                if (File.Exists(strPath))
                {
                    oSnd.Play(strPath);
                    mnuPlay.Text = Constants.strStop;
                }
                else
                {
                    MessageBox.Show(MyMessages.msgFileNotExist, MyMessages.headerInfo);
                }
            }
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The check is on SelectedIndex alone, so an empty list also gets the
                // select-an-item message.
                if (lstFiles.SelectedIndex < 0)
                {
                    MessageBox.Show(MyMessages.msgSelectItemToDelete, MyMessages.headerInfo);
                    return;
                }
                new Sound().Play(null);
                // The registry entry goes first and returns the stored path. The file is removed
                // only if it still exists.
                string strPath = registry.deleteAudioFileName(Convert.ToString(lstFiles.SelectedItem));
                if (File.Exists(strPath))
                    File.Delete(strPath);
                // The list item is removed last, so if the registry or file step throws, the name
                // stays visible and the error is only logged.
                lstFiles.Items.RemoveAt(lstFiles.SelectedIndex);
                // Reselects the first remaining name so the next Delete or Play has a target.
                if (lstFiles.Items.Count > 0)
                    lstFiles.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_mnuDelete_Click():" + ex.Message);
            }
        }

        private void mnuDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstFiles.Items.Count == 0)
                {
                    MessageBox.Show(MyMessages.msgNoItemsToDelete, MyMessages.headerInfo);
                }
                else if (DialogResult.Yes == MessageBox.Show(MyMessages.msgDeleteAllConfirmation, MyMessages.headerInfo,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    new Sound().Play(null);
                    // The list items are copied into a string array because that is what
                    // deleteAllAudioFileNames takes.
                    string[] strNames = new string[lstFiles.Items.Count];
                    lstFiles.Items.CopyTo(strNames, 0);
                    string[] strPaths = registry.deleteAllAudioFileNames(strNames);
                    if (strPaths != null)
                    {
                        // A null path array or null entries in it are skipped, so names without a
                        // stored path still leave the list.
                        foreach (string strPath in strPaths)
                        {
                            if (strPath != null && File.Exists(strPath))
                                File.Delete(strPath);
                        }
                    }
                    // The list is cleared only after every file step finishes; an exception before
                    // this keeps all names shown.
                    lstFiles.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_mnuDeleteAll_Click():" + ex.Message);
            }
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            new Sound().Play(null);
            DialogResult = DialogResult.Cancel;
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
        /// The list fills the form and ControlBox is off, so the form is left only through Select
        /// or Back.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSelect = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuPlay = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.mnuDeleteAll = new System.Windows.Forms.MenuItem();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuSelect);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // mnuSelect
            // 
            this.mnuSelect.Text = "Select";
            this.mnuSelect.Click += new System.EventHandler(this.mnuSelect_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuPlay);
            this.mnuMenu.MenuItems.Add(this.mnuDelete);
            this.mnuMenu.MenuItems.Add(this.mnuDeleteAll);
            this.mnuMenu.MenuItems.Add(this.mnuBack);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuPlay
            // 
            this.mnuPlay.Text = "Play";
            this.mnuPlay.Click += new System.EventHandler(this.mnuPlay_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Text = "Delete All";
            this.mnuDeleteAll.Click += new System.EventHandler(this.mnuDeleteAll_Click);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // lstFiles
            // 
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.TabIndex = 1;
            // 
            // frmPlaySelected
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lstFiles);
            this.Menu = this.mainMenu1;
            this.Name = "frmPlaySelected";
            this.Text = "Recordings";
            this.Load += new System.EventHandler(this.frmPlaySelected_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
