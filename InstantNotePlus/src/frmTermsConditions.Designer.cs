#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace InstantNotePlus
{
    /// <summary>
    /// Summary description for frmTermsConditions.
    /// </summary>
    public class frmTermsConditions : Form
    {
        #region Class Members

        private System.ComponentModel.IContainer components;

        private WebBrowserPanel webBrowserPanel1;

        private MainMenu mainMenu1;

        #endregion Class Members

        #region Default and Overrides

        /// <summary>
        /// Constructor
        /// </summary>
        public frmTermsConditions()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Required for Windows Form Designer support
            this.InitializeComponent();

            Cursor.Current = Cursors.Default;
        }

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

        #endregion Default and Overrides

        #region Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.webBrowserPanel1 = new WebBrowserPanel();
            this.SuspendLayout();
            //
            // webBrowserPanel1
            //
            this.webBrowserPanel1.Location = new System.Drawing.Point(0, 0);
            this.webBrowserPanel1.Name = "webBrowserPanel1";
            this.webBrowserPanel1.Size = new System.Drawing.Size(240, 268);
            this.webBrowserPanel1.TabIndex = 0;
            //
            // frmTermsConditions
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Menu = this.mainMenu1;
            this.Name = "frmTermsConditions";
            this.Text = "Terms";
            this.Controls.Add(this.webBrowserPanel1);
            this.Load += new System.EventHandler(this.frmTermsConditions_Load);
            this.Resize += new System.EventHandler(this.frmTermsConditions_Resize);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        private void frmTermsConditions_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.webBrowserPanel1.WebBrowser.DocumentText = Resource.String_Eula_Free;

            Cursor.Current = Cursors.Default;
        }

        private void frmTermsConditions_Resize(object sender, EventArgs e)
        {
            this.webBrowserPanel1.Height = this.Height;

            this.webBrowserPanel1.WebBrowser.Height = this.Height + SystemInformation.MenuHeight;

            this.webBrowserPanel1.Width = this.Width;

            this.webBrowserPanel1.WebBrowser.Width = this.webBrowserPanel1.Width;
        }

        #endregion Methods
    }
}
