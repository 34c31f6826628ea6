/*
 * Collects recipient addresses, a subject and a body for an email. Ok validates them, copies them
 * into the static strEmailID, strEmailSubject and strEmailBody fields and closes with
 * DialogResult.OK; Back closes with Cancel and leaves those fields untouched. Validation needs all
 * three fields filled and checks each ';'-separated address. panel1 is anchored to the top but not
 * the bottom, so its height is set by hand: it shrinks to the visible desktop when the soft input
 * panel appears and goes back to its designer height when the input panel is hidden.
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
	/// Email form...
	/// </summary>
	public class frmemail : System.Windows.Forms.Form
	{
		#region Variable Declaration

		#region "Static Variables"

		/// <summary>
		/// String of To email ids
		/// </summary>
		public static string strEmailID = "";
		
		/// <summary>
		/// String of email subject
		/// </summary>
		public static string strEmailSubject = "";
		
		/// <summary>
		/// String of email text
		/// </summary>
		public static string strEmailBody = "";

		#endregion

		#region "Integers

		/// <summary>
		/// int height for the panel
		/// </summary>
		private int iHeight;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuOk;
		private System.Windows.Forms.MenuItem mnuBack;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.TextBox txtEmailID;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblBody;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtBody;
		private System.Windows.Forms.Panel panel1;
		#endregion
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region "Variable Definitions"

		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private System.Windows.Forms.Button cmdContacts;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public frmemail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The designer height is stored so it can be restored when the input panel is hidden;
			// the body GotFocus handler also compares against it to tell whether the panel has
			// already been shrunk.
			iHeight = panel1.Height;
		}
		#region "Events"

		private void mnuBack_Click(object sender, System.EventArgs e)
		{
			if(inputPanel.Enabled)
			{
				inputPanel.Enabled = false;
			}
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void mnuOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(validateEmailFields())
				{
					strEmailID = txtEmailID.Text;
					strEmailSubject = txtSubject.Text;
					strEmailBody = txtBody.Text;
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name  + "_mnuOk_Click():" + ae.Message);
			}
		}

		private void txtEmailID_GotFocus(object sender, System.EventArgs e)
		{
			if(!inputPanel.Enabled)
				inputPanel.Enabled = true;
		}

		private void txtSubject_GotFocus(object sender, System.EventArgs e)
		{
			if(!inputPanel.Enabled)
				inputPanel.Enabled = true;
		}

		private void txtBody_GotFocus(object sender, System.EventArgs e)
		{
			if (!inputPanel.Enabled)
				inputPanel.Enabled = true;

			Rectangle r  = inputPanel.VisibleDesktop;

			// If the panel is still at full height, the EnabledChanged resize has not run yet, so
			// it shrinks here and scrolls the body label to the top.
			if(panel1.Height==iHeight)
			{
				panel1.Height = r.Height;
				panel1.Top = 0;
				panel1.AutoScrollPosition = new Point(0,lblBody.Top); //this line of code does the job
				return;
			}
			Point ps = panel1.AutoScrollPosition; //getting the value of autoscrollposition as a position and assigning it to ps
			// AutoScrollPosition reads back negative offsets but is set with positive ones, and
			// lblBody.Top moves as the panel scrolls. For example, when scrolled down 50 px,
			// lblBody.Top reads 44 and ps.Y reads -50, so 44 - (-50) = 94, the label's unscrolled
			// position, and the panel scrolls there.
			panel1.AutoScrollPosition = new Point(0, lblBody.Top - ps.Y); //instead of subtracting getting the original height by using ps variable
		}
		
		/// <summary>
		/// Also runs when Back or Contacts disables the input panel, so the full height is restored
		/// through here.
		/// </summary>
		private void inputPanel_EnabledChanged(object sender, System.EventArgs e)
		{
			if(!inputPanel.Enabled)
			{
				panel1.Height = iHeight;
				return;
			}

			Rectangle r  = inputPanel.VisibleDesktop;
			panel1.Height = r.Height;
			panel1.Top = 0;
			
			if(txtBody.Focused)
			{
				panel1.AutoScrollPosition = new Point(0, lblBody.Top);
			}
		}

		private void cmdContacts_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(inputPanel.Enabled)
				{
					inputPanel.Enabled = false;
				}
				string[] strTemp = CommonFunctions.ShowContactEmailChooserDialog(Constants.iEMAIL);
				
				if(strTemp != null)
				{
					// A chosen address is added after a ';' separator when the field already holds
					// text; only the first returned entry is used.
					if(txtEmailID.Text.Length > 0)
						txtEmailID.Text += ";";
					txtEmailID.Text += strTemp[0];
				}
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name  + "_cmdSelect_Click():" + ae.Message);
			}
		}
		#endregion

		#region "Functions"

		private bool validateEmailFields()
		{
			string strErrorMessage = "";
			// A message for each failing check is collected, one per line, and all are shown in a
			// single box.
			if(txtEmailID.Text.Length == 0)
			{
				strErrorMessage += MyMessages.msgEmailIDEmpty + "\n";
			}
			if(txtSubject.Text.Length ==0)
			{
				strErrorMessage += MyMessages.msgEmailSubjectEmpty + "\n";
			}
			if(txtBody.Text.Length == 0)
			{
				strErrorMessage += MyMessages.msgEmailBodyEmpty + "\n";
			}
			string strEmailIDs = txtEmailID.Text;
			string[] emailIds;
			emailIds = strEmailIDs.Split(';');
			if(emailIds != null)
			{
				// Stops at the first bad address so the invalid-address message appears only once;
				// a trailing ';' leaves an empty last entry, which is checked too.
				for(int i=0;i<emailIds.Length;i++)
				{
					if(!CommonFunctions.ValidateEmail(emailIds[i]))
					{
						strErrorMessage += MyMessages.msgInvalidEmailID + "\n";
						break;
					}
				}
			}
			if(strErrorMessage.Length > 0)
			{
				MessageBox.Show(strErrorMessage,MyMessages.headerInfo);
				return false;
			}
			return true;
		}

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
			this.mnuOk = new System.Windows.Forms.MenuItem();
			this.mnuBack = new System.Windows.Forms.MenuItem();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdContacts = new System.Windows.Forms.Button();
			this.txtBody = new System.Windows.Forms.TextBox();
			this.lblBody = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.txtEmailID = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuOk);
			this.mainMenu1.MenuItems.Add(this.mnuBack);
			// 
			// mnuOk
			// 
			this.mnuOk.Text = "Ok";
			this.mnuOk.Click += new System.EventHandler(this.mnuOk_Click);
			// 
			// mnuBack
			// 
			this.mnuBack.Text = "Back";
			this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
			// 
			// inputPanel
			// 
			this.inputPanel.EnabledChanged += new System.EventHandler(this.inputPanel_EnabledChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.cmdContacts);
			this.panel1.Controls.Add(this.txtBody);
			this.panel1.Controls.Add(this.lblBody);
			this.panel1.Controls.Add(this.txtSubject);
			this.panel1.Controls.Add(this.lblSubject);
			this.panel1.Controls.Add(this.lblID);
			this.panel1.Controls.Add(this.txtEmailID);
			this.panel1.Location = new System.Drawing.Point(2, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(237, 265);
			// 
			// cmdContacts
			// 
			this.cmdContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdContacts.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.cmdContacts.Location = new System.Drawing.Point(178, 22);
			this.cmdContacts.Name = "cmdContacts";
			this.cmdContacts.Size = new System.Drawing.Size(58, 21);
			this.cmdContacts.TabIndex = 2;
			this.cmdContacts.Text = "Contacts";
			this.cmdContacts.Click += new System.EventHandler(this.cmdContacts_Click);
			// 
			// txtBody
			// 
			this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBody.Location = new System.Drawing.Point(2, 117);
			this.txtBody.MaxLength = 2048;
			this.txtBody.Multiline = true;
			this.txtBody.Name = "txtBody";
			this.txtBody.Size = new System.Drawing.Size(234, 146);
			this.txtBody.TabIndex = 4;
			this.txtBody.GotFocus += new System.EventHandler(this.txtBody_GotFocus);
			// 
			// lblBody
			// 
			this.lblBody.Location = new System.Drawing.Point(2, 94);
			this.lblBody.Name = "lblBody";
			this.lblBody.Size = new System.Drawing.Size(55, 20);
			this.lblBody.Text = "Body:";
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(2, 69);
			this.txtSubject.MaxLength = 128;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(234, 21);
			this.txtSubject.TabIndex = 3;
			this.txtSubject.GotFocus += new System.EventHandler(this.txtSubject_GotFocus);
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(2, 46);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(55, 20);
			this.lblSubject.Text = "Subject:";
			// 
			// lblID
			// 
			this.lblID.Location = new System.Drawing.Point(1, 1);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(28, 20);
			this.lblID.Text = "To:";
			// 
			// txtEmailID
			// 
			this.txtEmailID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtEmailID.Location = new System.Drawing.Point(2, 22);
			this.txtEmailID.MaxLength = 45;
			this.txtEmailID.Name = "txtEmailID";
			this.txtEmailID.Size = new System.Drawing.Size(175, 21);
			this.txtEmailID.TabIndex = 1;
			this.txtEmailID.GotFocus += new System.EventHandler(this.txtEmailID_GotFocus);
			// 
			// frmemail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "frmemail";
			this.Text = " Email";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
