/*
 * A modal screen that shows the application name taken from Constants and a fixed version string.
 * Back closes it, and Terms opens the terms dialog on top of it, which returns to this screen once
 * dismissed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// Shows the program's name and version; Terms opens the terms page.
    /// </summary>
    public class frmAbout : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuBack;
        private MenuItem mnuTerms;
        private Label lblName;
        private Label lblVersion;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuTerms_Click(object sender, EventArgs e)
        {
            try
            {
                frmTermsConditions frmTerms = new frmTermsConditions();
                // ShowDialog blocks until the terms form closes. Any failure while creating or
                // showing it is only written to the debug log, so the About screen stays open and
                // no message is shown.
                frmTerms.ShowDialog();
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_mnuTerms_Click():" + ex.Message);
            }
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
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.mnuTerms = new System.Windows.Forms.MenuItem();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuBack);
            this.mainMenu1.MenuItems.Add(this.mnuTerms);
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // mnuTerms
            // 
            this.mnuTerms.Text = "Terms";
            this.mnuTerms.Click += new System.EventHandler(this.mnuTerms_Click);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(10, 60);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(220, 30);
            this.lblName.Text = Constants.strApplicationName;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(10, 95);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(220, 20);
            this.lblVersion.Text = "Version 1.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Menu = this.mainMenu1;
            this.Name = "frmAbout";
            this.Text = "About";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
