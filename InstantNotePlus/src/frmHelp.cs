/*
 * A full-screen, read-only, scrolling text on selecting time slots, attaching an action and
 * viewing or deleting notes. Back only closes it; nothing is stored or changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InstantNotePlus
{
    /// <summary>
    /// A short read-only text on setting and viewing notes.
    /// </summary>
    public class frmHelp : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private MenuItem mnuBack;
        private TextBox txtHelp;

        public frmHelp()
        {
            InitializeComponent();
        }

        private void mnuBack_Click(object sender, EventArgs e)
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.txtHelp = new System.Windows.Forms.TextBox();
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
            // txtHelp
            // 
            this.txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHelp.Text = "Setting a note:\r\n" +
                "1. Pick the day in the date box and scroll to the hours you want.\r\n" +
                "2. Tap one or more time slots to select them (tap again to clear one). " +
                "Tap an hour's \"AM >>\" / \"PM >>\" cell for five-minute slots.\r\n" +
                "3. Tap an action: Record, Call, Memo, SMS, Email or Bell.\r\n\r\n" +
                "Slots holding notes are coloured. Tap and hold a slot and choose Details " +
                "to view or delete its notes.\r\n\r\n" +
                "When a note falls due, its bell rings, its SMS and e-mail are sent and " +
                "its memo, call and sound are shown.";
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtHelp);
            this.Menu = this.mainMenu1;
            this.Name = "frmHelp";
            this.Text = "Help";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
