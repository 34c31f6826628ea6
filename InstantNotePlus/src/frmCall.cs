/*
 * Collects a phone number and an optional name for a call note, either typed in or picked from the
 * contacts chooser. Select checks the number and then publishes both values through the static
 * fields, which a caller reads once the dialog returns OK. Back returns Cancel and leaves those
 * fields holding whatever an earlier Select set. The on-screen keyboard comes on when either text
 * box gains focus, and it is turned off before the form closes or the chooser opens.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// The call dialog: the number to call and the contact's name.
    /// </summary>
    public class frmCall : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only when Select passes validation.
        /// </summary>
        public static string strCallMobNumber = "";
        /// <summary>
        /// The trimmed text of the name box at Select; it may be empty, because only the number is
        /// checked.
        /// </summary>
        public static string strCallNumberName = "";

        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuSelect;
        private MenuItem mnuBack;
        private Label lblNumber;
        private TextBox txtNumber;
        private Button cmdContacts;
        private Label lblName;
        private TextBox txtName;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        public frmCall()
        {
            InitializeComponent();
        }

        private void mnuSelect_Click(object sender, EventArgs e)
        {
            try
            {
                string strNumber = txtNumber.Text.Trim();
                if (strNumber.Length == 0)
                {
                    MessageBox.Show(MyMessages.msgSMSNumberEmpty, MyMessages.headerInfo);
                    return;
                }
                // The number must be an optional leading plus followed by digits only: "+4412345"
                // passes, while "12 34" or "12-34" is refused and the dialog stays open.
                if (!Regex.IsMatch(strNumber, @"^\+?[0-9]+$"))
                {
                    MessageBox.Show(MyMessages.msgCallInvalidNumber, MyMessages.headerInfo);
                    return;
                }
                inputPanel.Enabled = false;
                strCallMobNumber = strNumber;
                strCallNumberName = txtName.Text.Trim();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuSelect_Click():" + ex.Message);
            }
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            inputPanel.Enabled = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cmdContacts_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;
                // The chooser returns the number in element 0 and the name in element 1. The boxes
                // are overwritten only when a number came back, so an empty number leaves the
                // typed values as they were.
                string[] strRecords = CommonFunctions.ShowContactEmailChooserDialog(Constants.iCALL);
                if (strRecords[0].Length > 0)
                {
                    txtNumber.Text = strRecords[0];
                    txtName.Text = strRecords[1];
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_cmdContacts_Click():" + ex.Message);
            }
        }

        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonFunctions.acceptOnlyNumberAndComma(e, false);
        }

        private void txt_GotFocus(object sender, EventArgs e)
        {
            inputPanel.Enabled = true;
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
            this.lblNumber = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.cmdContacts = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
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
            // lblNumber
            // 
            this.lblNumber.Location = new System.Drawing.Point(2, 5);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(60, 20);
            this.lblNumber.Text = "Number:";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(2, 26);
            this.txtNumber.MaxLength = 20;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(165, 21);
            this.txtNumber.TabIndex = 1;
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            this.txtNumber.GotFocus += new System.EventHandler(this.txt_GotFocus);
            // 
            // cmdContacts
            // 
            this.cmdContacts.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.cmdContacts.Location = new System.Drawing.Point(170, 26);
            this.cmdContacts.Name = "cmdContacts";
            this.cmdContacts.Size = new System.Drawing.Size(66, 21);
            this.cmdContacts.TabIndex = 2;
            this.cmdContacts.Text = "Contacts";
            this.cmdContacts.Click += new System.EventHandler(this.cmdContacts_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(2, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 20);
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(2, 76);
            this.txtName.MaxLength = 64;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(234, 21);
            this.txtName.TabIndex = 3;
            this.txtName.GotFocus += new System.EventHandler(this.txt_GotFocus);
            // 
            // frmCall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.cmdContacts);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Menu = this.mainMenu1;
            this.Name = "frmCall";
            this.Text = "Call";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
