/*
 * Lists the start times of the appointments in the collection given to the constructor, and lets
 * the user view one, delete one or delete all of them. A hidden combo box holds each appointment's
 * item id at the same index as its start time in the visible list, so the selected list index
 * picks the id. Deleting removes the Outlook appointment and its registry data, then recomputes
 * the next launch appointment. The list is rebuilt after each action, and also after a failed
 * delete; errors go only to the debug log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using CommonDLL;

namespace InstantNotePlus
{
	/// <summary>
	/// forms to show alarm details
	/// It doesnot create any alarm
	/// </summary>
	public class frmAlarmDetails : System.Windows.Forms.Form
	{
		#region variable declaration
		
		#region "variable definitions
		
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuAlarmDetailsBack;
		private System.Windows.Forms.MenuItem mnuAlarmDetailsMenu;
		private System.Windows.Forms.MenuItem mnuAlarmDetailsView;
		private System.Windows.Forms.MenuItem mnuAlarmDetailsDelete;
		private System.Windows.Forms.MenuItem mnuAlarmDetailsDeleteAll;
		private Microsoft.WindowsMobile.PocketOutlook.AppointmentCollection appointmentCol;
		private System.Windows.Forms.ListBox lstBoxAlarmDetails;
		private System.Windows.Forms.ComboBox cmbAppointmentOID;
		
		#endregion
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public frmAlarmDetails(AppointmentCollection appCol)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Kept for refreshList, which rebuilds both lists from it on load and after each
			// action.
			appointmentCol = appCol;
		}

		#region "Events"
		private void mnuAlarmDetailsBack_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void frmAlarmDetails_Load(object sender, System.EventArgs e)
		{
			refreshList();	   
		}

		private void mnuAlarmDetailsDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lstBoxAlarmDetails.SelectedIndex <0)
				{
					MessageBox.Show(MyMessages.msgSelectItemToDelete,MyMessages.headerInfo);
				}
				else
				{
					int iSelectedIndex =  lstBoxAlarmDetails.SelectedIndex;
					// The id comes from the hidden combo at the same index, which refreshList
					// keeps paired with the visible list.
					string strOID = Convert.ToString(cmbAppointmentOID.Items[iSelectedIndex]);
					PocketOutlookAPIS poAPI = new PocketOutlookAPIS();
					Appointment app = poAPI.getAppointmentByOID(strOID);
					// The appointment is deleted first, then the registry data under the same id,
					// and only then is the next launch appointment recomputed from what remains.
					app.Delete();
					MyRegistry reg = new MyRegistry();
					reg.deleteApptDataByApptID(strOID);
					CommonFunctions.setNextLaunchAppointment();
				}
				refreshList();
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name + "_mnuAlarmDetailsDelete_Click() : " + ae.Message);
				// Refreshing here keeps the display in step with whatever was deleted before the
				// failure.
				refreshList();
			}
		}
		
		private void mnuAlarmDetailsDeleteAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lstBoxAlarmDetails.Items.Count==0)
				{
					MessageBox.Show(MyMessages.msgNoItemsToDelete,MyMessages.headerInfo);
				}
				else
				{
					// The default button is No (Button2), so confirming needs an explicit Yes.
					if(System.Windows.Forms.DialogResult.Yes == MessageBox.Show(MyMessages.msgDeleteAllConfirmation, MyMessages.headerInfo, MessageBoxButtons.YesNo, MessageBoxIcon.Question , MessageBoxDefaultButton.Button2))
					{
						// The list is not rebuilt until refreshList below, so its count and the
						// indices into the hidden combo stay fixed for the whole loop; the next
						// launch appointment is recomputed once, after all deletions.
						for(int i=0;i<lstBoxAlarmDetails.Items.Count;i++)
						{
							string strOID = Convert.ToString(cmbAppointmentOID.Items[i]);
							PocketOutlookAPIS poAPI = new PocketOutlookAPIS();
							Appointment app = poAPI.getAppointmentByOID(strOID);
							app.Delete();
							MyRegistry reg = new MyRegistry();
							reg.deleteApptDataByApptID(strOID);
						}
						CommonFunctions.setNextLaunchAppointment();
					}
					refreshList();
				}
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name + "_mnuAlarmDetailsDeleteAll_Click():" + ae.Message);
				refreshList();
			}
		}

		private void mnuAlarmDetailsView_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lstBoxAlarmDetails.SelectedIndex <0)
				{
					MessageBox.Show(MyMessages.msgSelectItem,MyMessages.headerInfo);
				}
				else
				{
					int iSelectedIndex =  lstBoxAlarmDetails.SelectedIndex;
					string strOID = Convert.ToString(cmbAppointmentOID.Items[iSelectedIndex]);
					// A filter such as [Oid]=123 narrows the whole appointment store to the one
					// matching item, which is passed to the detail form shown modally.
					string strRestrict = "[Oid]=" + strOID;
					AppointmentCollection tempAppointmentCol = PocketOutlookAPIS.outlooksession.Appointments.Items.Restrict(strRestrict);
					if(tempAppointmentCol!=null)
					{
						frmAlarmDetailsView frmDetails = new frmAlarmDetailsView(tempAppointmentCol);
						frmDetails.ShowDialog();
					}
					refreshList();
				}
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name + "_mnuAlarmDetailsView_Click():" + ae.Message);
			}
		}
		#endregion

		#region "functions"

		private void refreshList()
		{
			try
			{
				cmbAppointmentOID.Items.Clear();
				lstBoxAlarmDetails.Items.Clear();
				int iDisplayCount = 0;
				foreach(Appointment app in appointmentCol)
				{
					// Inserting at the running count appends, so the third appointment lands at
					// index 2 in both controls and its start time and id stay paired.
					lstBoxAlarmDetails.Items.Insert(iDisplayCount,app.Start);
					cmbAppointmentOID.Items.Insert(iDisplayCount,app.ItemId);
					iDisplayCount += 1;
				}
				// Selecting the first entry gives View and Delete a default target.
				if(lstBoxAlarmDetails.Items.Count > 0)
					lstBoxAlarmDetails.SelectedIndex = 0;
			}
			catch(Exception ae)
			{
				debugAlarm.write(this.Name + "_refreshList():" + ae.Message);
			}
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
			this.mnuAlarmDetailsBack = new System.Windows.Forms.MenuItem();
			this.mnuAlarmDetailsMenu = new System.Windows.Forms.MenuItem();
			this.mnuAlarmDetailsView = new System.Windows.Forms.MenuItem();
			this.mnuAlarmDetailsDelete = new System.Windows.Forms.MenuItem();
			this.mnuAlarmDetailsDeleteAll = new System.Windows.Forms.MenuItem();
			this.lstBoxAlarmDetails = new System.Windows.Forms.ListBox();
			this.cmbAppointmentOID = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuAlarmDetailsBack);
			this.mainMenu1.MenuItems.Add(this.mnuAlarmDetailsMenu);
			// 
			// mnuAlarmDetailsBack
			// 
			this.mnuAlarmDetailsBack.Text = "Back";
			this.mnuAlarmDetailsBack.Click += new System.EventHandler(this.mnuAlarmDetailsBack_Click);
			// 
			// mnuAlarmDetailsMenu
			// 
			this.mnuAlarmDetailsMenu.MenuItems.Add(this.mnuAlarmDetailsView);
			this.mnuAlarmDetailsMenu.MenuItems.Add(this.mnuAlarmDetailsDelete);
			this.mnuAlarmDetailsMenu.MenuItems.Add(this.mnuAlarmDetailsDeleteAll);
			this.mnuAlarmDetailsMenu.Text = "Menu";
			// 
			// mnuAlarmDetailsView
			// 
			this.mnuAlarmDetailsView.Text = "View";
			this.mnuAlarmDetailsView.Click += new System.EventHandler(this.mnuAlarmDetailsView_Click);
			// 
			// mnuAlarmDetailsDelete
			// 
			this.mnuAlarmDetailsDelete.Text = "Delete";
			this.mnuAlarmDetailsDelete.Click += new System.EventHandler(this.mnuAlarmDetailsDelete_Click);
			// 
			// mnuAlarmDetailsDeleteAll
			// 
			this.mnuAlarmDetailsDeleteAll.Text = "Delete All";
			this.mnuAlarmDetailsDeleteAll.Click += new System.EventHandler(this.mnuAlarmDetailsDeleteAll_Click);
			// 
			// lstBoxAlarmDetails
			// 
			this.lstBoxAlarmDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstBoxAlarmDetails.Location = new System.Drawing.Point(3, 8);
			this.lstBoxAlarmDetails.Name = "lstBoxAlarmDetails";
			this.lstBoxAlarmDetails.Size = new System.Drawing.Size(234, 254);
			this.lstBoxAlarmDetails.TabIndex = 1;
			// 
			// cmbAppointmentOID
			// 
			this.cmbAppointmentOID.Location = new System.Drawing.Point(137, 8);
			this.cmbAppointmentOID.Name = "cmbAppointmentOID";
			this.cmbAppointmentOID.Size = new System.Drawing.Size(100, 22);
			this.cmbAppointmentOID.TabIndex = 2;
			this.cmbAppointmentOID.Visible = false;
			// 
			// frmAlarmDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.cmbAppointmentOID);
			this.Controls.Add(this.lstBoxAlarmDetails);
			this.Menu = this.mainMenu1;
			this.Name = "frmAlarmDetails";
			this.Text = "Note Details";
			this.Load += new System.EventHandler(this.frmAlarmDetails_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
