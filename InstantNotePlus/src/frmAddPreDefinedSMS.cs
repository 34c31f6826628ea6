/*
 * Shows a small borderless popup where the user types a predefined SMS text of up to 150
 * characters. Save stores the text in strSMSText and sets iIsAddUpdate to 1, while Cancel sets it
 * to 0, so once the form closes the code can tell which button ended it. The soft input panel is
 * turned on when the text box gets focus and off when it loses focus or on Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsMobile.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using CommonDLL;

namespace InstantNotePlus
{
	/// <summary>
	/// forms to add pre defined sms
	/// </summary>
	public class frmAddPreDefinedSMS : NonFullscreenForm
	{
        #region declarations..
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TextBox txtSMS;
        private System.Windows.Forms.Button cmdSMSCancel;
        private System.Windows.Forms.Button cmdSMSSave;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.txtSMS = new System.Windows.Forms.TextBox();
			this.cmdSMSCancel = new System.Windows.Forms.Button();
			this.cmdSMSSave = new System.Windows.Forms.Button();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.SuspendLayout();
			// 
			// txtSMS
			// 
			this.txtSMS.BackColor = System.Drawing.Color.LightGray;
			this.txtSMS.Location = new System.Drawing.Point(4, 6);
			this.txtSMS.MaxLength = 150;
			this.txtSMS.Multiline = true;
			this.txtSMS.Name = "txtSMS";
			this.txtSMS.Size = new System.Drawing.Size(191, 53);
			this.txtSMS.TabIndex = 3;
			this.txtSMS.GotFocus += new System.EventHandler(this.txtSMS_GotFocus);
			this.txtSMS.LostFocus += new System.EventHandler(this.txtSMS_LostFocus);
			// 
			// cmdSMSCancel
			// 
			this.cmdSMSCancel.Location = new System.Drawing.Point(82, 65 );
			this.cmdSMSCancel.Name = "cmdSMSCancel";
			this.cmdSMSCancel.Size = new System.Drawing.Size(72, 20);
			this.cmdSMSCancel.TabIndex = 5;
			this.cmdSMSCancel.Text = "Cancel";
			this.cmdSMSCancel.Click += new System.EventHandler(this.cmdSMSCancel_Click);
			// 
			// cmdSMSSave
			// 
			this.cmdSMSSave.Location = new System.Drawing.Point(4, 65);
			this.cmdSMSSave.Name = "cmdSMSSave";
			this.cmdSMSSave.Size = new System.Drawing.Size(72, 20);
			this.cmdSMSSave.TabIndex = 4;
			this.cmdSMSSave.Text = "Save";
			this.cmdSMSSave.Click += new System.EventHandler(this.cmdSMSSave_Click);
			// 
			// frmAddPreDefinedSMS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(200, 90);
			this.ControlBox = false;
			this.Controls.Add(this.txtSMS);
			this.Controls.Add(this.cmdSMSCancel);
			this.Controls.Add(this.cmdSMSSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(20, 30);
			this.MinimizeBox = false;
			this.Name = "frmAddPreDefinedSMS";
			this.Text = "InstantNote+";
			this.ResumeLayout(false);

		}
		#endregion

		#region declarations..
        public string strSMSText = "";
		/// <summary>
		/// Static, so the outcome outlives this instance after Close; it keeps the value from the
		/// most recent Save or Cancel until the next one.
		/// </summary>
		public static int iIsAddUpdate;
		#endregion
		/// <summary>
		/// Existing text is loaded for editing only when it is non-empty, and the form is placed
		/// just below the menu bar height.
		/// </summary>
		public frmAddPreDefinedSMS(string strText,int iHeight)
		{
			InitializeComponent();
			if(strText.Length>0){
				txtSMS.Text = strText;
			}
			this.Top = SystemInformation.MenuHeight;
		}
		#region events..
		private void cmdSMSCancel_Click(object sender, System.EventArgs e)
		{
			if(inputPanel.Enabled)
			{
				inputPanel.Enabled = false;
			}
			iIsAddUpdate = 0;
			this.Close();
		}

		private void cmdSMSSave_Click(object sender, System.EventArgs e)
		{
			// Empty text is refused with a message and the form stays open, leaving iIsAddUpdate
			// and strSMSText unchanged.
			if(txtSMS.Text=="")
			{
				MessageBox.Show(MyMessages.msgSMSFieldEmpty,MyMessages.headerInfo);
				return;
			}
			strSMSText = txtSMS.Text;
			iIsAddUpdate = 1;
			this.Close();
		}

		private void txtSMS_GotFocus(object sender, System.EventArgs e)
		{
			if(!inputPanel.Enabled){
				inputPanel.Enabled = true;
			}
		}

		private void txtSMS_LostFocus(object sender, System.EventArgs e)
		{
			if(inputPanel.Enabled){
				inputPanel.Enabled = false;
			}
		}
		#endregion
	}
}
