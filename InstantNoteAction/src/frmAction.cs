/*
 * A hidden form runs the alarm actions stored for one appointment, then schedules the launcher to
 * run again at the next appointment. performActions does all of this only when isactive passes,
 * which checks a fixed cutoff date and then a trial counter kept in the registry. When the
 * appointment's alarm data (cObj) is found, it plays a beep, then starts email, SMS and note
 * threads that all read that shared cObj. The note thread shows a dialog and exits the application
 * itself, so performActions exits only when no note thread was started.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using CommonDLL;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

namespace InstantNoteAction
{
	/// <summary>
	/// Summary description for frmAction.
	/// </summary>
	public  class frmAction : Form
	{
		/// <summary>
		/// A registry count above this ceiling is neither decremented nor accepted by
		/// reduceTrialCount.
		/// </summary>
		public const int iTrialCount = 50; // Define the total number of trail allowed
		private System.Windows.Forms.MainMenu mainMenu1;

		private  MyRegistry registry;

		/// <summary>
		/// AlarmObject
		/// </summary>
		private  cAppointmentAlarm cObj;

		private  PocketOutlookAPIS poom;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by performNoteAction when a note thread starts; performActions then leaves
		/// Application.Exit to thNoteProc.
		/// </summary>
		private bool bIsNote;
		/// <summary>
		/// The appointment OID read from the registry; it selects the alarm data and is the
		/// starting point for finding the next appointment.
		/// </summary>
		private string strAppointmentOIDMain = "";

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// frmAction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(0, 268);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmAction";
			this.Load += new System.EventHandler(this.frmAction_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public frmAction()
		{
			InitializeComponent();
		    registry = new MyRegistry();
			cObj = new CommonDLL.cAppointmentAlarm();
			poom = new CommonDLL.PocketOutlookAPIS();
		}
		private void frmAction_Load(object sender, EventArgs e)
		{
			// The form is hidden before the actions run, so the work happens inside Load without
			// showing a window.
			this.Hide();
			performActions();
		    
		}

    
		public void performActions()
		{
			bIsNote = false;
			if(isactive())
			{
				// switch on device here.
				CommonDLL.PowerManagement.SetSystemPowerState(null, 0x00010000, 0x00001000);

				strAppointmentOIDMain = registry.getNextAppointmentOID();
				// cObj is replaced by the registry record for this OID and is null when no record
				// exists; in that case no action runs.
				cObj = registry.getDataFromRegistyByApptID(strAppointmentOIDMain);
				if(cObj !=null)
				{
					performBeepAction();
					performEmailAction();
					performSMSAction();
					performNoteAction();
				}
				else
				{
					debugAlarm.write("InstantNoteAction_Form1_Load() : Appointment with the OID not found");
				}
			
               
				// The next appointment is looked up even when no alarm data was found, so
				// scheduling continues either way.
				Microsoft.WindowsMobile.PocketOutlook.Appointment appt = this.poom.getNextAppointment(strAppointmentOIDMain);
				if(appt !=null)
				{
					// The registry is updated before scheduling, so the launched run reads this
					// appointment's OID.
					registry.setNextAppointmentOID(Convert.ToString(appt.ItemId)); // Now set the next Appointment to run the app next time.

					DateTime dt = appt.Start;
					CommonDLL.RunAppAtTime.SystemTime sysTime = new CommonDLL.RunAppAtTime.SystemTime(dt);
					
					string strCurrentFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
					string strAppLauncherPath =strCurrentFolderPath+ "\\INLauncher.exe";
					
					// When INLauncher.exe is absent from the executable's folder, no next run is
					// registered.
					if (System.IO.File.Exists(strAppLauncherPath))
					{
						CommonDLL.RunAppAtTime.CeRunAppAtTime(strAppLauncherPath, ref sysTime);
					}
				}
			}

			if(!bIsNote)
			    Application.Exit();
		}
	
		private void performBeepAction()
		{
			try
			{
				// Only the value 1 enables the beep. The sound plays only if Data\Bell.wav exists
				// and is not locked, and any exception is logged.
				if(cObj.m_iIsBeepEnable ==1)
				{
					string strCurrentFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
					string strNoteAudioLoaction =strCurrentFolderPath+ "\\Data\\Bell.wav";
					CommonDLL.Sound sound = new CommonDLL.Sound();
					if(File.Exists(strNoteAudioLoaction))
					{
						FileInfo fInfo = new FileInfo(strNoteAudioLoaction);
						// check if the file is LOCKED or NOT
						if(!CommonFunctions.IsFileLocked(fInfo))
						{
							sound.Play(strNoteAudioLoaction);
						}
						else
						{
							CommonDLL.debugAlarm.write("frmAction_performAudioAction() : Audio can not be played since file is in use.");
						}
					}
				}
			}
			catch(Exception ex)
			{
				CommonDLL.debugAlarm.write("frmAction_performBeepAction():" + ex.Message);
			}
		}

		private  void performEmailAction()
		{
			// Send Message
			try
			{
				if(cObj.m_strEMailFilePath != null)
				{
					// A foreground thread holds the process open until the mails are sent.
					ThreadStart thdStart = new ThreadStart(thEmailProc);
					Thread thEmail = new Thread(thdStart);
					thEmail.Priority = ThreadPriority.AboveNormal;
					thEmail.IsBackground = false;
					thEmail.Start();
				}
			}
			catch(Exception ex)
			{
				debugAlarm.write("frmAction_performEmailAction() : " + ex.Message);
			}
		}

		private  void performNoteAction()
		{
			try
			{
				// This reduces to: a note, a file path or a call number is set. The second clause
				// can only be true when m_strNote is null anyway.
				if(cObj.m_strNote != null || (cObj.m_strFilePath !=null && cObj.m_strNote ==null) || cObj.m_strCallNumber!=null)
				{
					bIsNote  = true;
					ThreadStart thdStart = new ThreadStart(thNoteProc);
					Thread thNote = new Thread(thdStart);
					thNote.Priority = ThreadPriority.AboveNormal;
					thNote.Start();
				}
			}
			catch(Exception ex)
			{
				debugAlarm.write("frmAction_performNoteAction() : " + ex.Message);
			}
		}

		private void performSMSAction()
		{
			if(cObj.m_strSMSPhoneNumber != null)
			{
				ThreadStart thdStart = new ThreadStart(thSMSProc);
				Thread thSMS = new Thread(thdStart);
				thSMS.Priority = ThreadPriority.AboveNormal;
				thSMS.IsBackground = false;
				thSMS.Start();
			}
		}

		public void thEmailProc()
		{
			// These three arrays run parallel to m_strEMailFilePath; index i holds the fields
			// parsed from file i.
			cObj.m_strEmailID = new string[cObj.m_strEMailFilePath.Length];
			cObj.m_strEmailSubject = new string[cObj.m_strEMailFilePath.Length];
			cObj.m_strEMailBody = new string[cObj.m_strEMailFilePath.Length];

			for(int i=0; i<cObj.m_strEMailFilePath.Length; i++)
			{
				string strReadData = FileAPIs.readFromFile(cObj.m_strEMailFilePath[i]);
				// Fields are recipients#subject#body, and missing ones become "". For example,
				// "a@x;b@y#Hi#Body" gives the recipients "a@x;b@y", the subject "Hi" and the body
				// "Body".
				string[] strFields = strReadData.Split('#');
				if(strFields!=null && strFields.Length >0)
				{
					cObj.m_strEmailID[i] = (strFields[0]!=null) ? strFields[0] : "";
					cObj.m_strEmailSubject[i] = (strFields.Length > 1 && strFields[1]!=null) ? strFields[1] : "";
					cObj.m_strEMailBody[i] = (strFields.Length > 2 && strFields[2]!=null) ? strFields[2] : "";
				}
			}

			Microsoft.WindowsMobile.PocketOutlook.EmailAccountCollection emailAccounts = CommonDLL.PocketOutlookAPIS.outlooksession.EmailAccounts;

			Microsoft.WindowsMobile.PocketOutlook.EmailAccount currentAccount  =  null; // avoid setting default account
			//check for correct email account
			if(emailAccounts != null && emailAccounts.Count > 0)
			{
				// The first account whose transport is not "ActiveSync" is used. With no such
				// account, nothing is sent.
				for(int j=0; j<emailAccounts.Count; j++)
				{
					if(emailAccounts[j].Transport != "ActiveSync")
					{
						currentAccount = emailAccounts[j];
						break;
					}
				}
			}

			if(currentAccount!= null)
			{
				for(int i = 0; i<cObj.m_strEmailID.Length; i++)
				{
					// Each recipient gets a separate message, so the example above sends two
					// emails with the same subject and body.
					string[] destinationTo = cObj.m_strEmailID[i].Split(';');
					//Access 'To' of email to provide mail IDs  
					if(destinationTo.Length>0)
						for(int k =0; k<destinationTo.Length;k++)
						{
							Microsoft.WindowsMobile.PocketOutlook.EmailMessage email = new Microsoft.WindowsMobile.PocketOutlook.EmailMessage();
							email.BodyText = cObj.m_strEMailBody[i];
							Microsoft.WindowsMobile.PocketOutlook.Recipient to = new Microsoft.WindowsMobile.PocketOutlook.Recipient(destinationTo[k]);
							email.To.Add(to);
							email.Subject = cObj.m_strEmailSubject[i];
							email.Send(currentAccount);
						}
				}
			}
		}

		public void thSMSProc()
		{
			// m_strSMSBody is indexed in parallel with the phone numbers. Each number has its own
			// try, so a failure is logged and the remaining numbers are still sent.
			for(int i = 0; i<cObj.m_strSMSPhoneNumber.Length ; i++)
			{
				try
				{
						Microsoft.WindowsMobile.PocketOutlook.SmsMessage smsMessage;
					
						// A body "Hi~#~Later" is sent as two SMS messages, "Hi" and "Later", to
						// the same number.
						string[] strBodies = System.Text.RegularExpressions.Regex.Split(cObj.m_strSMSBody[i],"~#~");
						if(strBodies!=null)
						{
							for(int k =0; k<strBodies.Length;k++)
							{
								smsMessage = new Microsoft.WindowsMobile.PocketOutlook.SmsMessage(cObj.m_strSMSPhoneNumber[i], strBodies[k]);
							smsMessage.Send();
							}
						}
				}
				catch(Exception ex)
				{
					debugAlarm.write("frmAction_performSMSAction() : " + ex.Message);
				}
			}

		}

		public void thNoteProc()
		{
			// Create a control to to show the form
			frmNotification frmActionWindow = new frmNotification(cObj);
			// ShowDialog blocks this thread until the notification closes.
			frmActionWindow.ShowDialog();
			
			Sound s = new Sound();
			s.Play(null);
			// This exit is why performActions skips its own Application.Exit when bIsNote is set.
			Application.Exit();
		}

		private bool reduceTrialCount()
		{
			bool bIsTrialExhausted = false;
			try
			{
				int instantNoteSmartActionEffectiveCalls = registry.getTrialCount();
				// Counts from 1 to the ceiling are decremented and return true. For example, 1 is
				// stored as 0 and the call succeeds. The next call takes the second branch: 0
				// becomes -1, the expiry message shows, and it returns false. Counts of 0, -1 and
				// -2 each show the message once more. From -3 down, or above the ceiling, nothing
				// changes and false is returned silently.
				if(instantNoteSmartActionEffectiveCalls > 0 && instantNoteSmartActionEffectiveCalls <= frmAction.iTrialCount)
				{
					instantNoteSmartActionEffectiveCalls--;
					registry.setTrialCount(instantNoteSmartActionEffectiveCalls);
					bIsTrialExhausted = true;
				}
                else if(instantNoteSmartActionEffectiveCalls < 1 && instantNoteSmartActionEffectiveCalls > -3)
				{
					instantNoteSmartActionEffectiveCalls--;
					registry.setTrialCount(instantNoteSmartActionEffectiveCalls);
					MessageBox.Show("Beta expired.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception ex)
			{
				debugAlarm.write("frmAction_reduceTrialCount(): " + ex.Message);
			}
			return bIsTrialExhausted;
		}

		public bool isOnlineActivate(string strIMEI)
		{
			bool bIsActive = false;
			string strDeviceCode = "";
			// Returns true only when the registry has an activation code and its decrypted form
			// equals strIMEI.
			if(registry.getActivationCode(out strDeviceCode))
			{
				if(strIMEI == Encryption.DecryptIt(strDeviceCode))
					bIsActive = true;
			}
			return bIsActive;
		}

		public bool isactive()
		{
			bool bIsActive = false;
			// check if device is activated or not. 
			DateTime setDate = new DateTime(2010,12,1);
			DateTime dtCurrentDate= CommonFunctions.getCurrentDateTimeAfterConversion(DateTime.Now);
			// On or after the cutoff, the counter is forced to 0 and false is returned. Before it,
			// each call consumes one trial through reduceTrialCount.
			if(setDate.CompareTo(dtCurrentDate)<=0)
			{
				int effectiveCalls= 0;
				registry.setTrialCount(effectiveCalls);
				MessageBox.Show("Beta expired.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			else
			{
				bIsActive = reduceTrialCount();
			}
			
			return bIsActive;
		}
	}
}
