/*
 * Shows a borderless message form with the caller's caption and text, which closes itself one
 * second after it is built. The constructor sizes the label and form from whichever is wider: the
 * measured message or the sample string "X trials Left". Short messages therefore still get a
 * fixed minimum width. The constructor also starts the timer, whose first tick closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonDLL
{
	/// <summary>
	/// The kinds of message box that callers name.
	/// </summary>
	public enum MessageBoxType
	{
		InfoBox = 0
	}

	/// <summary>
	/// Summary description for frmMessageBox.
	/// </summary>
	public class frmMessageBox : NonFullscreenForm
	{
		private MainMenu mainMenu1;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Timer trClose;
		private System.ComponentModel.IContainer components;

	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.lblMessage = new System.Windows.Forms.Label();
			this.trClose = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(2, 10);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(100, 40);
			this.lblMessage.Text = "lbl";

			// 
			// trClose
			// 
			this.trClose.Interval = 1000;
			this.trClose.Tick += new System.EventHandler(this.trClose_Tick);

			// 
			// frmMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(110, 50);
			this.ControlBox = false;
			this.Controls.Add(lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(30, 26);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "frmMessageBox";
			this.Text = "XXX";
			
            this.ResumeLayout(false);
		}
		#endregion

		public  frmMessageBox(string strCap, string strMess)
		{
			InitializeComponent();
			this.Text = strCap;
			this.lblMessage.Text = strMess;
			this.trClose.Enabled = true;

			//Find Exact Size to accomodate the label
			System.Drawing.Graphics g = this.CreateGraphics();
			SizeF sizeMessage = g.MeasureString(strMess, this.Font);
			SizeF sizeSample = g.MeasureString("X trials Left",this.Font);
			g.Dispose();
			int height =0;
			int width =0;
			// A message narrower than the sample falls back to the sample's size, so the form
			// never shrinks below that width.
			if(sizeMessage.Width >= sizeSample.Width)
			{
				height = Convert.ToInt32(sizeMessage.Height);
				width = Convert.ToInt32(sizeMessage.Width);
			}
			else
			{
				height = Convert.ToInt32(sizeSample.Height);
				width = Convert.ToInt32(sizeSample.Width);
			}
			// For a measured width of 120 and height of 16, the label becomes 130 by 32 and the
			// form 140 by 48. The label gets two text lines, and the form gets one more line of
			// margin.
			lblMessage.Size  = new Size(width + width/12 , 2 * height);
			this.Size = new Size(width +width/6 , 2 * height + height);
			this.CenterFormOnScreen = true;
		}

		/// <summary>
		/// The same box; iType names its MessageBoxType.
		/// </summary>
		public frmMessageBox(string strCap, string strMess, int iType) : this(strCap, strMess)
		{
		}
		private void trClose_Tick(object sender, EventArgs e)
		{
			// The timer is disabled before Close, so a later tick cannot call Close a second time.
			this.trClose.Enabled = false;
			this.Close();
		}
	}
}
