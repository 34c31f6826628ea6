/*
 * Fills a list with a contact's non-empty values and preselects the first one. Select copies the
 * chosen value into the static strEmail and returns OK, while Back clears it and returns Cancel.
 * The constructor resets strEmail, so a new dialog never starts with an earlier choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// Lets the user pick one of a contact's e-mail addresses (type 4) or numbers (3 SMS,
    /// 6 call). strEmail holds the choice, "" when cancelled.
    /// </summary>
    public class frmSelectEmail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so the caller reads it after the dialog closes.
        /// </summary>
        public static string strEmail = "";

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuSelect;
        private MenuItem mnuBack;
        private ListBox lstValues;

        /// <summary>
        /// iType only picks the title: Constants.iEMAIL gives the e-mail title, and any other value
        /// gives the number title. strValues must not be null, or the foreach throws.
        /// </summary>
        public frmSelectEmail(string[] strValues, int iType)
        {
            InitializeComponent();
            strEmail = "";
            this.Text = (iType == Constants.iEMAIL) ? "Select E-mail" : "Select Number";
            foreach (string strValue in strValues)
            {
                if (!string.IsNullOrEmpty(strValue))
                    lstValues.Items.Add(strValue);
            }
            if (lstValues.Items.Count > 0)
                lstValues.SelectedIndex = 0;
        }

        private void mnuSelect_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list is empty, so an empty dialog can only be left by
            // Back.
            if (lstValues.SelectedIndex < 0)
            {
                MessageBox.Show(MyMessages.msgSelectItem, MyMessages.headerInfo);
                return;
            }
            strEmail = Convert.ToString(lstValues.SelectedItem);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            strEmail = "";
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
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSelect = new System.Windows.Forms.MenuItem();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.lstValues = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuSelect);
            this.mainMenu1.MenuItems.Add(this.mnuBack);
            // 
            // mnuSelect
            // 
            this.mnuSelect.Text = "Select";
            this.mnuSelect.Click += new System.EventHandler(this.mnuSelect_Click);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // lstValues
            // 
            this.lstValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstValues.Name = "lstValues";
            this.lstValues.TabIndex = 1;
            // 
            // frmSelectEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lstValues);
            this.Menu = this.mainMenu1;
            this.Name = "frmSelectEmail";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
