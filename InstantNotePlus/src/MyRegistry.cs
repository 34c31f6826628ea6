/*
 * Keeps the application's data in the registry under HKEY_CURRENT_USER: alarm actions for each
 * appointment, predefined SMS and memo texts, a map from audio file path to display name, a next
 * appointment OID, and trial, registration, activation and IMEI values, plus the owner details
 * read from the control panel key. Appointment data forms a tree Appointments\<appointment
 * id>\<action id>, where value names and data hold each action's details; addAlarmData writes that
 * tree and getDataFromRegistyByApptID reads it back into a cAppointmentAlarm. Every method opens
 * the key it needs on each call, and only path and value-name strings are kept in fields. Every
 * method catches exceptions and writes them to CommonDLL.debugAlarm, so callers see only default
 * results such as null, "" or false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using CommonDLL;

namespace InstantNotePlus
{
    class MyRegistry
    {
        /// <summary>
        /// Root of the appointment tree: each child key is named by an appointment id and holds one
        /// subkey per action id.
        /// </summary>
        string strRegMainPath = @"Software\InstantNotePlus\Appointments";
        string strRegNextApptOIDPath = @"Software\InstantNotePlus\NextApptOID";
        string strRegPredefinedSMSPath = @"Software\InstantNotePlus\PreDefinedSMS";
        string strRegPredefinedMemoPath = @"Software\InstantNotePlus\PreDefinedMemo";
        /// <summary>
        /// Trial count, activation code, registration status and IMEI are all values under this one
        /// key, outside the InstantNotePlus branch.
        /// </summary>
        string strRegTrialCountPath = @"Software\System\Expiry";        
        string strRegFileNamesPath = @"Software\InstantNotePlus\FileNames";
        /// <summary>
        /// Read only by getUserInfo, which opens it with OpenSubKey, so this key is never created
        /// here.
        /// </summary>
        string strRegUserInfoPath = @"ControlPanel\Owner";

        string strRegValUserName = "Name";
        string strRegValUserEmail = "E-mail";
        string strRegValUserTelephone = "Telephone";
        /// <summary>
        /// Public value names of the trial key and of the BEEP action key, shared with
        /// getDataFromRegistyByApptID.
        /// </summary>
        public string strRegValBeepEnable = "IsBeepEnable";        
        public string strRegValOID = "OID";
        public string strRegValTrial = "Code";
        public string strRegValRegistrationStatus = "Registration";
        public string strRegValActivationCode = "Activation";
        public string strRegValIMEI = "IMEI";

        /// <summary>
        /// Writes one action under each non-null appointment id; the meaning of strPath, strNumber
        /// and strBody depends on iActionID, as the switch below shows.
        /// </summary>
        public void addAlarmData(int iActionID, string[] strApptItemIDs, string[] strPath, string strNumber, string strBody)
        {
            try
            {
                string[] arrayCallerNumbers;
                char[] comma = { ',' };
                // Splitting "111,222" gives two numbers; a string with no comma gives one element,
                // and an empty string gives one empty name.
                arrayCallerNumbers = strNumber.Split(comma);

                RegistryKey parent = null;
                RegistryKey parent1 = null;
                RegistryKey parent2 = null;

                // CreateSubKey makes the root if it is missing, so the first alarm builds the
                // whole tree.
                parent = Registry.CurrentUser.CreateSubKey(strRegMainPath);
                if (parent != null)
                {
                    for (int i = 0; i < strApptItemIDs.Length; i++)
                    {
                        // Null entries are skipped, so a partly filled id array is accepted.
                        if (strApptItemIDs[i] != null)
                        {
                            parent1 = parent.CreateSubKey(strApptItemIDs[i]);
                            if (parent1 != null)
                            {
                                // The action key is named by the decimal action id;
                                // getDataFromRegistyByApptID turns these names back into numbers
                                // with Convert.ToInt16.
                                parent2 = parent1.CreateSubKey(iActionID.ToString());
                                if (parent2 != null)
                                {
                                    switch (iActionID)
                                    {
                                        // Each number becomes a value name whose data collects
                                        // bodies joined by "~#~": stored "Hi" plus body "Bye"
                                        // gives "Hi~#~Bye", while a number not yet stored reads as
                                        // "" and gets no separator.
                                        case (int)cAppointmentAlarm.ACTIONS.SMS:
                                            StringBuilder sb = new StringBuilder();
                                            for (int iIndex = 0; iIndex < arrayCallerNumbers.Length; iIndex++)
                                            {
                                                sb.Append(parent2.GetValue(arrayCallerNumbers[iIndex], ""));
                                                if (sb.Length > 0)
                                                {
                                                    sb.Append("~#~");
                                                }
                                                sb.Append(strBody);
                                                parent2.SetValue(arrayCallerNumbers[iIndex], sb.ToString());
                                                // Clearing the builder makes each number start from
                                                // its own stored text, not from the previous
                                                // number's.
                                                sb.Remove(0, sb.Length);
                                            }
                                            break;

                                        case (int)cAppointmentAlarm.ACTIONS.EMAIL:
                                            // The path is taken at the same index as the
                                            // appointment id, so strPath must be at least as long
                                            // as strApptItemIDs; the path is the value name and
                                            // the data stays empty.
                                            parent2.SetValue(strPath[i], "");
                                            break;
                                        case (int)cAppointmentAlarm.ACTIONS.NOTE:
                                            // Every appointment gets the first path only.
                                            parent2.SetValue(strPath[0], "");
                                            break;
                                        case (int)cAppointmentAlarm.ACTIONS.BEEP:
                                            // The flag is stored as data under IsBeepEnable and
                                            // read back with Convert.ToInt16, so it must be
                                            // numeric text.
                                            parent2.SetValue(strRegValBeepEnable, strPath[0]);
                                            break;
                                        case (int)cAppointmentAlarm.ACTIONS.OTHER_FILE:
                                        case (int)cAppointmentAlarm.ACTIONS.AUDIO_FILE:
                                            // Only the first listed value is removed before the
                                            // new path is added, so a key holding one path ends up
                                            // with just the new one.
                                            if (parent2.ValueCount > 0)
                                            {
                                                string[] names = parent2.GetValueNames();
                                                if ((names != null) && (names.Length > 0))
                                                    parent2.DeleteValue(names[0]);
                                            }

                                            parent2.SetValue(strPath[0], "");
                                            break;
                                        case (int)cAppointmentAlarm.ACTIONS.CALL:
                                            // The whole unsplit number string is the value name
                                            // and the body is its data; the reader returns that
                                            // data as the caller name.
                                            parent2.SetValue(strNumber, strBody);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                parent2.Close();
                                parent1.Close();

                            }
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_addAlarmData :" + ex.Message);
            }
        }

        /// <summary>
        /// Any strType other than the exact, case-sensitive "SMS" selects the memo key.
        /// </summary>
        public void addPreDefinedData(string[] strData, string strType)
        {
            try
            {
                RegistryKey parent = null;
                if (strType == "SMS")
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedSMSPath);

                }
                else
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedMemoPath); 
                }
                if (parent != null)
                {   
                    // All existing values are removed first, so the stored list is replaced, not
                    // merged.
                    string[] strNames = parent.GetValueNames();
                    for (int iIndex = 0; iIndex < strNames.Length; iIndex++)
                    {
                        parent.DeleteValue(strNames[iIndex]);
                    }

                    //Add given items to the registry
                    for (int iIndex = 0; iIndex < strData.Length; iIndex++)
                    {
                        // The texts themselves are the value names with empty data, so duplicate
                        // texts collapse into one entry.
                        parent.SetValue(strData[iIndex], "" );
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_addPreDefinedData():" + ex.Message);
            }
        }

        /// <summary>
        /// The path is the value name and the display name is its data; writing the same path again
        /// overwrites its name.
        /// </summary>
        public void addAudioFileName( string strFilePath, string strFileName)
        {
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);
              
                if (parent != null)
                {
                   parent.SetValue(strFilePath, strFileName); 
                   parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_addAudioFileName():" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true even when there was nothing to delete; false only when an exception was
        /// caught. A missing key is created empty.
        /// </summary>
        public bool deleteAllPreDefinedData(string strType)
        {
            bool bReturn = false;
            try
            {
                RegistryKey parent = null;
                if (strType == "SMS")
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedSMSPath);
                }
                else
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedMemoPath);
                }
                if (parent != null)
                {
                    string[] strNames = parent.GetValueNames();
                    for (int iIndex = 0; iIndex < strNames.Length; iIndex++)
                    {
                        parent.DeleteValue(strNames[iIndex]);
                    }
                    parent.Close();
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_deleteAllPreDefinedData():" + ex.Message);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// An empty name deletes nothing yet still returns true; a name that is not present makes
        /// DeleteValue throw, which is logged and returns false.
        /// </summary>
        public bool deletePreDefinedItem(string strValueName, string strType )
        {
            bool bReturn = false;
            try
            {
                RegistryKey parent = null;
                if (strType == "SMS")
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedSMSPath);
                }
                else
                {
                    parent = Registry.CurrentUser.CreateSubKey(strRegPredefinedMemoPath);
                }
                if (parent != null)
                {
                    if (strValueName.Length > 0)
                    {
                        parent.DeleteValue(strValueName);
                    }
                    parent.Close();
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_deletePreDefinedItem():" + ex.Message);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Removes the appointment key with all its action subkeys; an id with no key makes
        /// DeleteSubKeyTree throw, which is only logged.
        /// </summary>
        public void deleteApptDataByApptID(string strApptID)
        {
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegMainPath);
                if (parent != null)
                {
                    parent.DeleteSubKeyTree(strApptID);
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_deleteApptDataByApptID() :" + ex.Message);
            }
        }

        /// <summary>
        /// Searches by display name (the value data), deletes every path carrying it and returns
        /// the path of the last match, or "" if none matched.
        /// </summary>
        public String deleteAudioFileName(string strFileName)
        {
            string[] strValueNames = null;
            string strReturn = "";

            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);

                if (parent != null)
                {
                    strValueNames = parent.GetValueNames();

                    if (strValueNames != null)
                    {
                        for (int i = 0; i < strValueNames.Length; i++)
                        {
                            // Two paths both named "ring" are both deleted here, and the second
                            // one's path is returned.
                            if (Convert.ToString(parent.GetValue(strValueNames[i])) == strFileName)
                            {
                                strReturn = strValueNames[i];
                                parent.DeleteValue(strValueNames[i]);
                            }
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_deleteAudioFileName():" + ex.Message);
            }

            return strReturn;
        }

        /// <summary>
        /// Returns an array parallel to the value names read before any deletion: slot i holds path
        /// i if its display name is in strFileNames, otherwise null. The whole result is null if
        /// the key cannot be opened.
        /// </summary>
        public String[] deleteAllAudioFileNames(string[] strFileNames)
        {
            string[] strValueNames = null;
            string[] strResults = null;

            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);

                if (parent != null)
                {
                    strValueNames = parent.GetValueNames();

                    if (strValueNames != null)
                    {
                        strResults = new string[strValueNames.Length];
                        for (int i = 0; i < strValueNames.Length; i++)
                        {
                            for (int j = 0; j < strFileNames.Length; j++)
                            {
                                if (Convert.ToString(parent.GetValue(strValueNames[i])) == strFileNames[j])
                                {
                                    strResults[i] = strValueNames[i];
                                    parent.DeleteValue(strValueNames[i]);
                                    // Once a path is deleted, its remaining candidate names are
                                    // not compared again.
                                    break;
                                }
                            }
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_deleteAllAudioFileNames():" + ex.Message);
            }

            return strResults;
        }

        /// <summary>
        /// OpenSubKey does not create the key, so both a missing key and one with no values give
        /// null.
        /// </summary>
        public string[] getAllPreDefinedData(string strType)
        {
            string[] strResults = null;
            try
            {
                RegistryKey parent = null;
                if (strType == "SMS")
                {
                    parent = Registry.CurrentUser.OpenSubKey(strRegPredefinedSMSPath);
                }
                else
                {
                    parent = Registry.CurrentUser.OpenSubKey(strRegPredefinedMemoPath);
                }
                if (parent != null)
                {
                    string[] strNames = parent.GetValueNames();
                    int iLen = parent.ValueCount;
                    if (iLen > 0)
                    {
                        strResults = new string[iLen];
                        for (int iIndex = 0; iIndex < parent.ValueCount; iIndex++)
                        {
                            // The value names are the texts saved by addPreDefinedData; their data
                            // is unused.
                            strResults[iIndex] = strNames[iIndex];
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getAllPreDefinedData():" + ex.Message);
            }
            return strResults;
        }

        /// <summary>
        /// Always returns an object; the fields of actions that have no stored key keep whatever
        /// the cAppointmentAlarm constructor gave them.
        /// </summary>
        public CommonDLL.cAppointmentAlarm getDataFromRegistyByApptID(string strApptID)
        {
            CommonDLL.cAppointmentAlarm cAppt = new CommonDLL.cAppointmentAlarm();

            try
            {
                RegistryKey parent = null, parent1 = null, parent2 = null;

                parent = Registry.CurrentUser.CreateSubKey(strRegMainPath);
                if (parent != null)
                {
                    // CreateSubKey means an unknown id leaves an empty appointment key behind.
                    parent1 = parent.CreateSubKey(strApptID);
                    if (parent1 != null)
                    {
                        string[] actionIndexes = parent1.GetSubKeyNames();
                        foreach (string strIndex in actionIndexes)
                        {
                            // A subkey name that is not a number throws and ends the loop; the
                            // catch then returns the object filled so far.
                            int nIndex = Convert.ToInt16(strIndex);
                            String[] strSMS;
                            switch (nIndex)
                            {
                                case (int)cAppointmentAlarm.ACTIONS.SMS:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    
                                    if (parent2 == null)
                                    {
                                        // Inside the switch, continue moves the foreach on to the
                                        // next action key.
                                        continue;
                                    }

                                    strSMS = parent2.GetValueNames();
                                    cAppt.m_strSMSPhoneNumber = new string[strSMS.Length];
                                    cAppt.m_strSMSBody = new string[strSMS.Length];
                                    for (int index = 0; index < strSMS.Length; index++)
                                    {
                                        cAppt.m_strSMSPhoneNumber[index] = strSMS[index];
                                        // The data is returned unsplit, still holding any "~#~"
                                        // separators written by addAlarmData.
                                        cAppt.m_strSMSBody[index] = parent2.GetValue(strSMS[index]).ToString();
                                    }
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.EMAIL:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    
                                    if (parent2 == null)
                                    {
                                        continue;
                                    }

                                    string[] strEmail = parent2.GetValueNames();
                                    cAppt.m_strEMailFilePath = new string[strEmail.Length];
                                    for (int index = 0; index < strEmail.Length; index++)
                                    {
                                        cAppt.m_strEMailFilePath[index] = strEmail[index];
                                    }
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.NOTE:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    
                                    if (parent2 == null)
                                    {
                                        continue;
                                    }

                                    string[] strNotes = parent2.GetValueNames();
                                    cAppt.m_strNote = new string[strNotes.Length];
                                    for (int index = 0; index < strNotes.Length; index++)
                                    {
                                        cAppt.m_strNote[index] = strNotes[index];
                                    }
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.BEEP:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    if (parent2 == null)
                                    {
                                        continue;
                                    }

                                    // A missing IsBeepEnable value reads as null, which
                                    // Convert.ToInt16 turns into 0.
                                    cAppt.m_iIsBeepEnable = Convert.ToInt16(parent2.GetValue(strRegValBeepEnable));
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.AUDIO_FILE:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    
                                    if (parent2 == null)
                                    {
                                        continue;
                                    }

                                    string[] strAudioFiles = parent2.GetValueNames();
                                    cAppt.m_strFilePath = new string[strAudioFiles.Length];
                                    for (int index = 0; index < strAudioFiles.Length; index++)
                                    {
                                        cAppt.m_strFilePath[index] = strAudioFiles[index];
                                    }
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.OTHER_FILE:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                   
                                    if (parent2 == null)
                                    {
                                        continue;
                                    }

                                    string[] strOtherFiles = parent2.GetValueNames();
                                    // AUDIO_FILE and OTHER_FILE both fill m_strFilePath, so when
                                    // both keys exist the one enumerated later wins.
                                    cAppt.m_strFilePath = new string[strOtherFiles.Length];
                                    for (int index = 0; index < strOtherFiles.Length; index++)
                                    {
                                        cAppt.m_strFilePath[index] = strOtherFiles[index];
                                    }
                                    parent2.Close();
                                    break;

                                case (int)cAppointmentAlarm.ACTIONS.CALL:
                                    parent2 = parent1.OpenSubKey(nIndex.ToString());
                                    if (parent2 != null)
                                    {
                                        string[] strCallNumber = parent2.GetValueNames();
                                        cAppt.m_strCallNumber = new string[strCallNumber.Length];
                                        cAppt.m_strCallerName = new string[strCallNumber.Length];
                                        for (int index = 0; index < strCallNumber.Length; index++)
                                        {
                                            // Each entry is a whole number string as addAlarmData
                                            // stored it, commas included.
                                            cAppt.m_strCallNumber[index] = strCallNumber[index];
                                            cAppt.m_strCallerName[index] = Convert.ToString(parent2.GetValue(strCallNumber[index]));
                                        }
                                        parent2.Close();
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                        parent1.Close();
                    }
                    parent.Close();
                }

            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getDataFromRegistyByApptID : " + ex.Message);
            }

            return cAppt;
        }

        /// <summary>
        /// Returns the display names (value data), not the paths, in GetValueNames order; an empty
        /// key gives an empty array.
        /// </summary>
        public string[] getAudioFileNames()
        {
            string[] strValueNames = null, strResults = null;

            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);

                if (parent != null)
                {
                    strValueNames = parent.GetValueNames();

                    if (strValueNames != null)
                    {
                        strResults = new string[strValueNames.Length];

                        for (int i = 0; i < strValueNames.Length; i++)
                        {
                            strResults[i] = Convert.ToString(parent.GetValue(strValueNames[i]));
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getAudioFileNames():" + ex.Message);
            }

            return strResults;
        }

        /// <summary>
        /// Reverse lookup from display name to path; when several paths share the name, the last
        /// one enumerated wins, and "" means no match.
        /// </summary>
        public String getFilePathFromName(string strFileName)
        {
            string[] strValueNames = null;
            string strResult = "";

            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegFileNamesPath);

                if (parent != null)
                {
                    strValueNames = parent.GetValueNames();

                    if (strValueNames != null)
                    {
                        for (int i = 0; i < strValueNames.Length; i++)
                        {
                            if (Convert.ToString(parent.GetValue(strValueNames[i])) == strFileName)
                            {
                                strResult = strValueNames[i];
                            }
                        }
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getFileNameFromPath() : " + ex.Message);
            }

            return strResult;
        }

        /// <summary>
        /// A missing Code value reads as "", which is returned as "0" without decrypting; a stored
        /// value goes through Encryption.DecryptIt. An exception leaves "" as the result.
        /// </summary>
        public string getTrialCount()
        {
            string strEncryString = "";
            string strDecryString = "";
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    strEncryString = Convert.ToString(parent.GetValue(strRegValTrial));
                    if (strEncryString != "")
                    {
                        strDecryString = Encryption.DecryptIt(strEncryString);
                    }
                    else
                    {
                        strDecryString = "0";
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
            return strDecryString;
        }

        /// <summary>
        /// Returns true only when a non-empty code is stored; the out value is the stored text as
        /// written, with no decryption.
        /// </summary>
        public bool getActivationCode(out string strActivationCode)
        {
            strActivationCode = "";
            bool bReturn = false;
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    strActivationCode = Convert.ToString(parent.GetValue(strRegValActivationCode));
                    if (strActivationCode != "")
                    {
                        bReturn = true;
                    }
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns true whenever the owner key exists, even if some of its values are missing and
        /// come back as "".
        /// </summary>
        public bool getUserInfo(out string strName, out string strTelephone, out string strEmail)
        {
            strName = "";
            strTelephone = "";
            strEmail = "";
            bool bReturn = false;

            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.OpenSubKey(strRegUserInfoPath);
                if (parent != null)
                {
                    strName = Convert.ToString(parent.GetValue(strRegValUserName));
                    strTelephone = Convert.ToString(parent.GetValue(strRegValUserTelephone));
                    strEmail = Convert.ToString(parent.GetValue(strRegValUserEmail));
                    bReturn = true;

                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getUserInfo() : " + ex.Message);
            }

            return bReturn;
        }

        /// <summary>
        /// Uses OpenSubKey, so a missing key leaves strStatus as "" without creating the key.
        /// </summary>
        public void getRegistrationStatus(out string strStatus)
        {
            strStatus = "";
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.OpenSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    strStatus = Convert.ToString(parent.GetValue(strRegValRegistrationStatus));
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the single OID value with the given text unchanged.
        /// </summary>
        public void setNextAppointmentOID(string strOID)
        {
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegNextApptOIDPath);
                if (parent != null)
                {
                    parent.SetValue(strRegValOID, strOID);
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        public void setActivationCode(string strCode)
        {
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    parent.SetValue(strRegValActivationCode, strCode);
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        /// <summary>
        /// Takes the IMEI from Device.getIMEIInfo, falls back to Device.GetID with the application
        /// name when the IMEI is shorter than 10 characters, then shuffles the characters and
        /// encrypts them before storing.
        /// </summary>
        public void setIMEI()
        {
            try
            {
                string strCode = "";

                strCode = Device.getIMEIInfo();
                if (strCode.Length < 10)
                {
                    strCode = Device.GetID("InstantNote+");
                }

                strCode = CommonFunctions.shuffleIMEICharacters(strCode);

                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    parent.SetValue(strRegValIMEI, Encryption.EncryptIt(strCode));
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        /// <summary>
        /// The count is stored as encrypted decimal text under Code; getTrialCount reads that same
        /// value and passes it to Encryption.DecryptIt.
        /// </summary>
        public void setTrialCount(int iTrialCount)
        {
            try
            {
                string strEncrypted = Encryption.EncryptIt(Convert.ToString(iTrialCount));
                
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    parent.SetValue(strRegValTrial, strEncrypted);
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        /// <summary>
        /// Stored as plain text, and read back unchanged by getRegistrationStatus.
        /// </summary>
        public void setRegistrationStatus(string strStatus)
        {
            try
            {
                RegistryKey parent = null;
                parent = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (parent != null)
                {
                    parent.SetValue(strRegValRegistrationStatus, strStatus);
                    parent.Close();
                }
            }
            catch (Exception ex)
            {
                CommonDLL.debugAlarm.write("MyRegistry_setRegistrationStatus : " + ex.Message);
            }
        }
    }
}
