/*
 * Collects alarm actions for calendar appointments on a Windows Mobile device and records them.
 * saveAction routes an action name to one of the doActionFor methods, which shows the matching
 * form, reads the user's input from that form's static fields and hands it to doCommonAction.
 * doCommonAction creates appointments through the shared PocketOutlookAPIS instance, merges their
 * IDs with IDs passed in and stores the action through the shared MyRegistry instance. After a
 * successful save, setNextLaunchAppointment schedules a launcher program for the next
 * appointment's start. Other helpers pick a contact's address or number, filter keystrokes, check
 * an e-mail format, query appointments in a time window and report user details to a web service.
 */
using System;
using System.Collections.Generic;
using CommonDLL;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Forms;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Globalization;
using Microsoft.WindowsCE.Forms;

namespace InstantNotePlus
{
    class CommonFunctions
    {
        /// <summary>
        /// One registry helper shared by every static method here; user info, the trial count, the
        /// next appointment ID and alarm data all go through it.
        /// </summary>
        private static MyRegistry registry = new MyRegistry();
        /// <summary>
        /// Shared Pocket Outlook helper, used to create appointments and to find the next one.
        /// </summary>
        private static PocketOutlookAPIS poom = new PocketOutlookAPIS();
        /// <summary>
        /// Global switch read by doCommonAction: when false, actions are saved without asking the
        /// user.
        /// </summary>
        public static bool bShowSaveConfirmationMsg = false;
        /// <summary>
        /// Sends the stored name, phone and e-mail as a query string to the "DemoRegistration"
        /// request, and only when the registry reports that user info exists.
        /// </summary>
        public static void sendUserInfo()
        {
            string name = "", phone = "", email= "";
            if (registry.getUserInfo(out name, out phone,out email))
            {
                string deviceId = Device.getIMEIInfo();
                // An ID shorter than 10 characters is replaced by a device ID derived from the
                // application name.
                if (deviceId.Length < 10) 
                {
                    deviceId = Device.GetID("InstantNote+");
                }
                // Values are concatenated without URL encoding, so characters such as '&' or '='
                // in a name end up inside the query string as they are.
                string strOutput = "Name=" + name + "&emailAddress=" + email +
                    "&state= &country= &phone=" + phone +
                    "&deviceId=" + deviceId + "&platformid=3" + "&modelname=Unknown&version=1.0";
                HTTP.getDataFromWeb("DemoRegistration", strOutput);
            }
        }
        /// <summary>
        /// Lets the user pick a contact and returns a two-element array: slot 0 holds the chosen
        /// e-mail address or phone number, slot 1 holds the contact's FileAs name. Both start empty
        /// and stay empty on cancel or on an exception, which is only logged.
        /// </summary>
        public static string[] ShowContactEmailChooserDialog(int iType)
        {
            string[] strRetVal = new string[2];
            strRetVal[0] = "";
            strRetVal[1] = "";
            try
            {
                Contact contact = null;
                ChooseContactDialog ccd = new ChooseContactDialog();
                ccd.HideNew = true;
                ccd.ChooseContactOnly = true;

                int iNoOfParams = 0;
                // Any type other than iEMAIL goes to the phone-number branch, so both SMS and call
                // requests take the else path.
                if (iType == Constants.iEMAIL)//Email
                {
                    // Three slots, one for each of the contact's three e-mail fields, so the array
                    // never overflows.
                    string[] strEMails = new string[3];
                    ccd.RequiredProperties = new ContactProperty[] { ContactProperty.Email1Address };
                    if (ccd.ShowDialog() == DialogResult.OK)
                    {
                        contact = ccd.SelectedContact;
                        strRetVal[1] = contact.FileAs;
                        if (contact.Email1Address.Length > 0)
                        {
                            strEMails[iNoOfParams++] = contact.Email1Address;
                        }

                        if (contact.Email2Address.Length > 0)
                        {
                            strEMails[iNoOfParams++] = contact.Email2Address;
                        }

                        if (contact.Email3Address.Length > 0)
                        {
                            strEMails[iNoOfParams++] = contact.Email3Address;
                        }

                        // With two or more addresses the user picks one in frmSelectEmail, whose
                        // choice is read from its static strEmail field. If that is empty, slot 0
                        // keeps "".
                        if (iNoOfParams > 1)
                        {
                            frmSelectEmail frmEmails = new frmSelectEmail(strEMails, iType);
                            frmEmails.ShowDialog();
                            if (frmSelectEmail.strEmail.Length > 0)
                            {
                                strRetVal[0] = frmSelectEmail.strEmail;
                            }
                        }
                        else
                        {
                            // With zero or one address, slot 0 is copied as is; with zero
                            // addresses it is null, because strEMails[0] was never set.
                            strRetVal[0] = strEMails[0];
                        }
                    }
                }
                else//Mobile and SMS
                {
                    // Ten slots match the ten phone fields checked below, so every non-empty
                    // number fits.
                    string[] strMobileNos = new string[10];
                    ccd.RequiredProperties = new ContactProperty[] { ContactProperty.MobileTelephoneNumber };
                    int iNoOfMobileNo = 0;
                    if (ccd.ShowDialog() == DialogResult.OK)
                    {
                        contact = ccd.SelectedContact;
                        strRetVal[1] = contact.FileAs;
                        #region
                        if (contact.MobileTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.MobileTelephoneNumber;
                        }

                        if (contact.AssistantTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.AssistantTelephoneNumber;
                        }

                        if (contact.Business2TelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.Business2TelephoneNumber;
                        }

                        if (contact.BusinessTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.BusinessTelephoneNumber;
                        }

                        if (contact.CarTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.CarTelephoneNumber;
                        }
                        if (contact.CompanyTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.CompanyTelephoneNumber;
                        }
                        if (contact.Home2TelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.Home2TelephoneNumber;
                        }
                        if (contact.HomeTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.HomeTelephoneNumber;
                        }
                        if (contact.PagerNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.PagerNumber;
                        }
                        if (contact.RadioTelephoneNumber.Length > 0)
                        {
                            strMobileNos[iNoOfMobileNo++] = contact.RadioTelephoneNumber;
                        }
                        #endregion
                        // The same selection rule as for e-mail: more than one number opens the
                        // chooser, and the type passed in decides whether it is labelled for SMS
                        // or for a call.
                        if (iNoOfMobileNo > 1)
                        {
                            frmSelectEmail frmEmails;
                            if (iType == Constants.iSMS)//SMS
                            {
                                frmEmails = new frmSelectEmail(strMobileNos, Constants.iSMS);
                            }
                            else//Mobile
                            {
                                frmEmails = new frmSelectEmail(strMobileNos, Constants.iCALL);
                            }
                            frmEmails.ShowDialog();
                            if (frmSelectEmail.strEmail.Length > 0)
                            {
                                strRetVal[0] = frmSelectEmail.strEmail;
                            }
                        }
                        else
                        {
                            strRetVal[0] = strMobileNos[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunction_ShowContactEmailChooserDialog():" + ex.Message);
            }
            return strRetVal;
        }
        
        /// <summary>
        /// Returns true without prompting when the flag is false. Otherwise it asks a Yes/No
        /// question with No as the default button and returns true only for Yes. The parameter
        /// hides the static field of the same name, so callers pass the field in themselves.
        /// </summary>
        public static bool doShowSaveConfirmationMsg(bool bShowSaveConfirmationMsg)
        {
            if (!bShowSaveConfirmationMsg)
            {
                return true;
            }

            if (DialogResult.Yes == MessageBox.Show(MyMessages.msgAlarmSaveConfirmation,
               MyMessages.headerConfirmation,
               MessageBoxButtons.YesNo, MessageBoxIcon.Question,
               MessageBoxDefaultButton.Button2))
            {
                return true;
            }
            return false;
        }
        public static string getCount()
        {
            return registry.getTrialCount();
        }
        /// <summary>
        /// Once the current time reaches the fixed expiry date, it resets the stored trial count to
        /// 0, shows an error box and returns. Before that date it shows the same box only for a
        /// stored count of -1 or -2.
        /// </summary>
        public static void validateApplicationExpiry()
        {
            DateTime dtExpiryDate = new DateTime(2010, 12, 1);
            if (dtExpiryDate.CompareTo(DateTime.Now) <= 0)
            {
                int iCount = 0;
                registry.setTrialCount(iCount);
                MessageBox.Show("Unknown Error", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
                return;
            }
            // Convert.ToInt16 throws on a non-numeric or out-of-range registry string, and this
            // method does not catch it.
            int iTrialCount = Convert.ToInt16(registry.getTrialCount());
            if (iTrialCount < 0 && iTrialCount > -3)
            {
                MessageBox.Show("Unknown Error", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Finds the next appointment, stores its ItemId in the registry and asks the OS to start
        /// INLauncher.exe from this assembly's folder at the appointment's start time. Nothing
        /// happens when there is no next appointment.
        /// </summary>
        public static void setNextLaunchAppointment()
        {
            Appointment app = poom.getNextAppointment();
            if(null != app)
            {
                // The ID is stored even when the launcher file turns out to be missing below.
                registry.setNextAppointmentOID(Convert.ToString(app.ItemId));

                DateTime dtAppointmentRunTime = app.Start;
                RunAppAtTime.SystemTime st = new RunAppAtTime.SystemTime(dtAppointmentRunTime);

                string strCurrDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                string strLauncherApp = strCurrDirectory + "\\INLauncher.exe";

                // Scheduling is skipped, with no error, when the launcher executable is not in the
                // application folder.
                if (File.Exists(strLauncherApp))
                {
                    RunAppAtTime.CeRunAppAtTime(strLauncherApp, ref st);
                }
            }
        }

        /// <summary>
        /// Wraps the result of reverseString in one 'L' and one 'R'. PadLeft and PadRight each
        /// target Length + 1, so exactly one character is added on each side, e.g. "321" becomes
        /// "L321R".
        /// </summary>
        public static string shuffleIMEICharacters(string strIMEI)
        {
            string strV = CommonDLL.CommonFunctions.reverseString(strIMEI);
            strV = strV.PadLeft(strV.Length + 1, 'L');
            strV = strV.PadRight(strV.Length + 1, 'R');
            return strV;
        }

        /// <summary>
        /// Meant for a KeyPress handler: setting Handled drops the key. Digits and code 8
        /// (backspace) always pass; ',' passes only when commas are allowed. char.IsNumber also
        /// accepts non-ASCII numeric characters.
        /// </summary>
        public static void acceptOnlyNumberAndComma(KeyPressEventArgs e, bool bIsCommaAccepted)
        {
            if (bIsCommaAccepted)
            {
                if (!char.IsNumber(e.KeyChar) && (e.KeyChar != 8) 
                    && (e.KeyChar != ','))
                    e.Handled = true;
            }
            else
            {
                if (!char.IsNumber(e.KeyChar) && (e.KeyChar != 8))
                    e.Handled = true;
            }
        }
        
        /// <summary>
        /// True for one address of the form name@domain.tld, spaces around it aside.
        /// </summary>
        public static bool ValidateEmail(string strEmail)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(strEmail.Trim(),
                @"^[\w.+\-]+@[\w\-]+(\.[\w\-]+)+$");
        }

        /// <summary>
        /// Dispatches on the exact label text; a label not in the list leaves the result false.
        /// Only a successful save reschedules the launcher for the next appointment.
        /// </summary>
        public static bool saveAction(string strAction,List<DateTime> listAlarmTimes,List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            switch (strAction)
            {
                case "SMS":
                    bRetVal = CommonFunctions.doActionForSMS(listAlarmTimes,listAppointmentOID);
                    break;
                case "Email":
                    bRetVal = CommonFunctions.doActionForEMail(listAlarmTimes, listAppointmentOID);
                    break;
                case "Play Sel":
                    bRetVal = CommonFunctions.doActionForPlaySelected(listAlarmTimes, listAppointmentOID);
                    break;
                case "Memo":
                    bRetVal = CommonFunctions.doActionForMemo(listAlarmTimes, listAppointmentOID);
                    break;
                case "Bell":
                    bRetVal = CommonFunctions.doActionForBell(listAlarmTimes, listAppointmentOID);
                    break;
                case "Record":
                    bRetVal = CommonFunctions.doActionForRecord(listAlarmTimes, listAppointmentOID);
                    break;
                case "Call":
                    bRetVal = CommonFunctions.doActionForCall(listAlarmTimes, listAppointmentOID);
                    break;
            }
            if (bRetVal)
            {
                setNextLaunchAppointment();
            }
            return bRetVal;
        }

        /// <summary>
        /// Returns the appointments whose start falls in a window that begins at the label time on
        /// dt's date. The window is 5 minutes long for the time screen and 15 minutes otherwise.
        /// Returns null if parsing or the query fails; the error is only logged.
        /// </summary>
        public static AppointmentCollection
            getTimeWiseAppointmentsFromCollection(string strLabelTime,string strMeridian,DateTime dt, bool bIsTimeScreen)
        {
          AppointmentCollection availableAppointments = null;
            try
	        {
                // The label must look like "h:mm"; without a ':' the index below throws and the
                // method returns null.
                string[] strLabel = strLabelTime.Split(new char[] { ':' });
                int iLabelHrs = Convert.ToInt16(strLabel[0]);
                int iLabelMin = Convert.ToInt16(strLabel[1]);

                // Converts 12-hour time to 24-hour: "12:30" AM becomes 0:30, "3:05" PM becomes
                // 15:05 and "12:10" PM stays 12:10. Any other meridian text leaves the hour
                // unchanged.
                if (strMeridian == "AM")
                {
                    if (iLabelHrs == 12)
                    {
                        iLabelHrs = 0;
                    }
                }
                else if (strMeridian == "PM")
                {
                    iLabelHrs = (iLabelHrs == 12) ? iLabelHrs : iLabelHrs + 12;
                }

                DateTime dtTimeWithAppointment = new DateTime(dt.Year,
                    dt.Month, dt.Day, iLabelHrs,
                    iLabelMin, 0);
                string strRestriction = "";

                if (bIsTimeScreen)
                {
                // The restriction is half-open, start inclusive and end exclusive, so an
                // appointment at exactly the window's end falls into the next window. For 9:00 on
                // the time screen the upper bound is 9:05.
                strRestriction = "[Start] >= \""
                            + dtTimeWithAppointment.ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture) + "\" AND [Start] < \""
                            + dtTimeWithAppointment.AddMinutes(5).ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture) + "\"";
                }
                else
                {
                strRestriction = "[Start] >= \""
                            + dtTimeWithAppointment.ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture) + "\" AND [Start] < \""
                            + dtTimeWithAppointment.AddMinutes(15).ToString(Constants.strRestrictionDateFormat, CultureInfo.InvariantCulture) + "\"";
                }
                availableAppointments = CommonDLL.PocketOutlookAPIS.outlooksession.Appointments.Items.Restrict(strRestriction);
		
	        }
	        catch (Exception ex)
	        {
                debugAlarm.write("CommonFunctions_getTimeWiseAppointmentsFromCollection():" + ex.Message);
	        }
          return availableAppointments;
        }
        /// <summary>
        /// Shows the call form and, on OK, saves a call action with the number and name left in
        /// frmCall's static fields.
        /// </summary>
        public static bool doActionForCall(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            try
            {
                frmCall frmCaller = new frmCall();
                if (frmCaller.ShowDialog() == DialogResult.OK)
                {
                    if (doCommonAction(Constants.iCALL, null,
                        frmCall.strCallMobNumber, frmCall.strCallNumberName, listAlarmTimes, listAppointmentOID))
                    {
                        bRetVal = true;
                    }
                }
                    
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForSMS() : " + ex.Message);
            }
            return bRetVal;
        
        }
        /// <summary>
        /// Shows the SMS form and, on OK, saves an SMS action with the number and message body read
        /// from frmSMS's static fields.
        /// </summary>
        public static bool doActionForSMS(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            try
            {
                frmSMS frmNote = new frmSMS();
                if (frmNote.ShowDialog() == DialogResult.OK)
                {
                    if (doCommonAction(Constants.iSMS, null,
                        frmSMS.strMobNumber, frmSMS.strSMSBody, listAlarmTimes, listAppointmentOID))
                    {
                        bRetVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForSMS() : " + ex.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Saves a memo action whose single path parameter is the note text taken from frmMemo.
        /// </summary>
        public static bool doActionForMemo(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            string[] strParam = new string[1];
            try
            {
                frmMemo frmNote = new frmMemo();
                if (frmNote.ShowDialog() == DialogResult.OK)
                {
                    strParam[0] = frmMemo.strNote;
                    if (doCommonAction(Constants.iMEMO, strParam, "", "", listAlarmTimes, listAppointmentOID))
                    {
                        bRetVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForMemo() : " + ex.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Needs no dialog: it saves a bell action with the fixed parameter "1".
        /// </summary>
        public static bool doActionForBell(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
        bool bRetVal = false;
        string[] strParam = new string[1];
            try
            {

                strParam[0] = "1";
                if (doCommonAction(Constants.iBELL, strParam, "", "", listAlarmTimes, listAppointmentOID))
                {
                    bRetVal = true;
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForBell() : " + ex.Message);
            }
         return bRetVal;
        }
        /// <summary>
        /// Only checks that the e-mail form was confirmed. The address, subject and body are read
        /// later from frmemail's static fields inside doCommonAction.
        /// </summary>
        public static bool doActionForEMail(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            try
            {
                frmemail frmNote = new frmemail();
                if (frmNote.ShowDialog() == DialogResult.OK)
                {
                    if (doCommonAction(Constants.iEMAIL, null,
                        "", "", listAlarmTimes, listAppointmentOID))
                    {
                        bRetVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForEMail() : " + ex.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Saves an audio-file action whose parameter is the file path chosen in frmPlaySelected.
        /// </summary>
        public static bool doActionForPlaySelected(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            string[] strParam = new string[1];
            try
            {
                frmPlaySelected frmPlaySelectedForm = new frmPlaySelected();
                if (DialogResult.OK == frmPlaySelectedForm.ShowDialog())
                {
                    strParam[0] = frmPlaySelected.strSelectedFilePath;
                    if (doCommonAction((int)cAppointmentAlarm.ACTIONS.AUDIO_FILE, strParam,
                        "", "", listAlarmTimes, listAppointmentOID))
                    {
                        bRetVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForPlaySelected() : " + ex.Message);
            }
            return bRetVal;
        }
        /// <summary>
        /// Requires more than 10 MB of free store space before opening the recorder. Integer
        /// division rounds down, so 15,728,640 free bytes give 15 and pass, while 10.9 MB gives 10
        /// and shows the no-memory message.
        /// </summary>
        public static bool doActionForRecord(List<DateTime> listAlarmTimes, List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            string[] strParam = new string[1];
            try
            {
                MemoryStatus.STORE_INFORMATION oStoreInfo = new MemoryStatus.STORE_INFORMATION();
                MemoryStatus.GetStoreInformation(oStoreInfo);
                uint iFreeSpaceInMB = oStoreInfo.dwFreeSize / (1024 * 1024);
                if (iFreeSpaceInMB > 10)
                {
                    CommonDLL.frmPlayRecorded frmPlayRecordedForm =
                        new CommonDLL.frmPlayRecorded(Constants.iPLAY_RECORDED);
                    DialogResult iRetVal = frmPlayRecordedForm.ShowDialog();
                    if (iRetVal == DialogResult.OK)
                    {
                        strParam[0] = CommonDLL.frmPlayRecorded.strFileName;
                        if (CommonDLL.frmPlayRecorded.strFileName.Length > 0)
                        {
                            // An OK with an empty recorded file name leaves the result false and
                            // saves nothing.
                            bRetVal = doCommonAction((int)cAppointmentAlarm.ACTIONS.AUDIO_FILE, strParam,
                        "", "", listAlarmTimes, listAppointmentOID);
                        }
                    }
                    else if (iRetVal == DialogResult.Abort)
                    {
                        // Abort switches to the play-selected flow. A success there runs
                        // setNextLaunchAppointment once inside this nested saveAction call, and
                        // again in the outer saveAction that called this method.
                        bRetVal = saveAction("Play Sel", listAlarmTimes, listAppointmentOID);
                    }
                }
                else
                {
                    MessageBox.Show(MyMessages.msgNoMemoryOnDevice,
                        MyMessages.headerInfo);
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("CommonFunctions_doActionForRecord() : " + ex.Message);
            }
            return bRetVal;
        }

        /// <summary>
        /// Common save step for every action. After optional confirmation it creates appointments
        /// for listAlarmTimes, builds one ID array from the new IDs followed by listAppointmentOID,
        /// and writes the action and its parameters to the registry. Returns false if the user
        /// declines or if anything throws.
        /// </summary>
        public static bool doCommonAction(int iActionID, string[] strPath, string strNumber, string strBody,
            List<DateTime> listAlarmTimes,List<string> listAppointmentOID)
        {
            bool bRetVal = false;
            try
            {
                // The wait cursor is reset on success, on a declined prompt and in the catch
                // block, so it does not stay on screen.
                Cursor.Current = Cursors.WaitCursor;
                if (doShowSaveConfirmationMsg(bShowSaveConfirmationMsg))
                {
                    string[] strAppointmentID = poom.createAppointment(listAlarmTimes);
                    // New IDs fill the first slots and existing IDs follow in list order. For
                    // example, 2 created IDs and 3 existing ones make an array of 5, with slots
                    // 0–1 new and slots 2–4 existing.
                    int iTotAppCount = strAppointmentID.Length + listAppointmentOID.Count;
                    string[] strAppIds = new string[iTotAppCount];
                    
                    for (int i = 0; i < strAppointmentID.Length; i++)
                    {
                        strAppIds[i] = strAppointmentID[i];
                    }
                    if (listAppointmentOID.Count > 0)
                    {
                        for (int i = strAppointmentID.Length, j = 0; 
                            ((i < iTotAppCount) && (j < listAppointmentOID.Count)); i++)
                        {
                            strAppIds[i] = listAppointmentOID[j++];
                        }
                    }
                    // E-mail actions store one content file per appointment ID instead of the
                    // strPath parameter.
                    if (iActionID == Constants.iEMAIL)//Email
                    {
                        string[] strEmailFiles = new string[strAppIds.Length];
                        for (int i = 0; i < strAppIds.Length; i++)
                        {
                            string strCurrDirectory = Path.GetDirectoryName(
                            Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + "\\Data";
                            // Each appointment has its own folder under Data in the application
                            // directory; the folder is created when it is missing.
                            string strDir = strCurrDirectory + "\\" + strAppIds[i].Trim();
                            int iFileCount = 0;
                            if (Directory.Exists(strDir))
                            {
                                string[] strFiles = Directory.GetFiles(strDir);
                                if (null != strFiles)
                                {
                                    iFileCount = strFiles.Length;
                                }
                            }
                            else
                            {
                                Directory.CreateDirectory(strDir);
                                iFileCount = 0;
                            }
                            // The file name is the number of files already in the folder, so a
                            // folder holding 0.txt and 1.txt gets 2.txt. The relative path
                            // "ID\2.txt" is what gets stored.
                            strEmailFiles[i] = strAppIds[i].Trim() + "\\" + Convert.ToString(iFileCount) + ".txt";
                            //write email content to file
                            string strEmailData = frmemail.strEmailID + '#'.ToString()
                                + frmemail.strEmailSubject + '#'.ToString() +
                                frmemail.strEmailBody;
                            FileAPIs.writetoFile(strEmailFiles[i], strEmailData);
                        }
                        registry.addAlarmData(iActionID, strAppIds, strEmailFiles, strNumber, strBody);
                    }
                    else
                    {
                        // Other actions store the strPath they were given as it is. For SMS, call
                        // and e-mail that is null, and those actions carry their data in strNumber
                        // and strBody.
                        registry.addAlarmData(iActionID, strAppIds, strPath, strNumber, strBody);
                    }  
                    bRetVal = true;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmMainAlarm_doCommonAction(): " + ex.Message);
                Cursor.Current = Cursors.Default;
            }
            return bRetVal;
        }
    }
}
