/*
 * Reads and writes an appointment-alarm program's settings under HKEY_CURRENT_USER.
 * getDataFromRegistyByApptID rebuilds one appointment's alarm actions into a cAppointmentAlarm,
 * and the other methods get or set single values: the next appointment OID, an encrypted trial
 * count, an activation code and an encoded IMEI. Each method opens its key with CreateSubKey, so
 * reading also creates a missing path, and closes it before returning. No method lets an exception
 * escape: each one writes the message to debugAlarm and returns whatever default or partial result
 * it has.
 */
using System;
using Microsoft.Win32;
using CommonDLL;

namespace InstantNoteAction
{
    /// <summary>
    /// Holds no state besides the key paths and value names, so an instance can be created wherever
    /// registry access is needed.
    /// </summary>
    class MyRegistry
    {
        /// <summary>
        /// Each appointment has a subkey here named by its ID, and under that one subkey per
        /// action, named by the numeric action type.
        /// </summary>
        private String strRegMainPath = @"Software\InstantNotePlus\Appointments";
        private String strRegNextApptOIDPath = @"Software\InstantNotePlus\NextApptOID";
        //For Expiry
        private String strRegTrialCountPath = @"Software\System\Expiry";

        public String strRegValBeepEnable = "IsBeepEnable";
        public String strRegValNote = "Memo";

        public String strRegValOID = "OID";
        public String strRegValTrial = "Code";
        public String strRegValActivationCode = "Activation";
        public String strRegValIMEI = "IMEI";

        /// <summary>
        /// Walks the action subkeys of one appointment and fills the matching arrays of a new
        /// cAppointmentAlarm. Actions without a subkey leave their fields as the constructor set
        /// them.
        /// </summary>
        public cAppointmentAlarm getDataFromRegistyByApptID(String strApptID)
        {
            cAppointmentAlarm objData = new cAppointmentAlarm();

            try
            {
                RegistryKey oSubKeyMain = null;
                RegistryKey oSubKeyApptID = null;
                RegistryKey oSubKeyData = null;

                //----- MAIN PATH -----------
                oSubKeyMain = Registry.CurrentUser.CreateSubKey(strRegMainPath);
                if (oSubKeyMain != null)
                {
                    // CreateSubKey rather than OpenSubKey, so an unknown ID creates an empty key
                    // and the method returns an object with no actions filled in.
                    oSubKeyApptID = oSubKeyMain.CreateSubKey(strApptID);
                    if (oSubKeyApptID != null)
                    {
                        String[] arrSubKeyNames = oSubKeyApptID.GetSubKeyNames();
                        foreach (String strSubKeyName in arrSubKeyNames)
                        {
                            // Subkey names must parse as Int16. A non-numeric name throws, and the
                            // catch below ends the whole walk, returning the actions filled up to
                            // that point.
                            int iActionType = Convert.ToInt16(strSubKeyName);
                            // Numeric values that match no case are skipped silently.
                            switch (iActionType)
                            {
                                case (int)cAppointmentAlarm.ACTIONS.SMS:
                                    // OpenSubKey opens the action key read-only and returns null
                                    // if it has vanished since enumeration, which the null check
                                    // covers.
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        // In the SMS key, each value name is a phone number and
                                        // its data is the message body, so the two arrays stay
                                        // index-aligned. For example, value "555" with data "hi"
                                        // gives m_strSMSPhoneNumber[0] = "555" and m_strSMSBody[0]
                                        // = "hi".
                                        String[] arrValuePhoneNumber = oSubKeyData.GetValueNames();
                                        objData.m_strSMSPhoneNumber = new String[arrValuePhoneNumber.Length];
                                        objData.m_strSMSBody = new String[arrValuePhoneNumber.Length];
                                        for (int iIndex = 0; iIndex < arrValuePhoneNumber.Length; iIndex++)
                                        {
                                            objData.m_strSMSPhoneNumber[iIndex] = arrValuePhoneNumber[iIndex];
                                            objData.m_strSMSBody[iIndex] = oSubKeyData.GetValue(arrValuePhoneNumber[iIndex]).ToString();
                                        }
                                        oSubKeyData.Close();
                                    }
                                    break;
                                case (int)cAppointmentAlarm.ACTIONS.EMAIL:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        // Only the value names are kept as the e-mail file paths.
                                        // The data stored under them is never read.
                                        String[] arrValueFileName = oSubKeyData.GetValueNames();
                                        objData.m_strEMailFilePath = new String[arrValueFileName.Length];
                                        for (int iIndex = 0; iIndex < arrValueFileName.Length; iIndex++)
                                            objData.m_strEMailFilePath[iIndex] = arrValueFileName[iIndex];
                                        oSubKeyData.Close();
                                    }
                                    break;
                                case (int)cAppointmentAlarm.ACTIONS.NOTE:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        // As with e-mail, the notes are the value names
                                        // themselves, and any value data is ignored.
                                        String[] arrValueNote= oSubKeyData.GetValueNames();
                                        objData.m_strNote = new String[arrValueNote.Length];
                                        for (int iIndex = 0; iIndex < arrValueNote.Length; iIndex++)
                                            objData.m_strNote[iIndex]= arrValueNote[iIndex];
                                        oSubKeyData.Close();
                                    }
                                    break;
                                case (int)cAppointmentAlarm.ACTIONS.BEEP:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        // Convert.ToInt16 turns a missing value (null) into 0, so
                                        // an absent IsBeepEnable reads as beep disabled.
                                        // Non-numeric data throws and is caught below.
                                        objData.m_iIsBeepEnable = Convert.ToInt16(oSubKeyData.GetValue(strRegValBeepEnable));
                                        oSubKeyData.Close();
                                    }
                                    break;
                                // AUDIO_FILE and OTHER_FILE both fill m_strFilePath. If both subkeys exist,
                                // whichever is enumerated later replaces the other's list.
                                case (int)cAppointmentAlarm.ACTIONS.AUDIO_FILE:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        String[] arrValueFilePath = oSubKeyData.GetValueNames();
                                        objData.m_strFilePath = new String[arrValueFilePath.Length];
                                        for (int iIndex = 0; iIndex < arrValueFilePath.Length; iIndex++)
                                            objData.m_strFilePath[iIndex] = arrValueFilePath[iIndex];
                                        oSubKeyData.Close();
                                    }
                                    break;
                                case (int)cAppointmentAlarm.ACTIONS.OTHER_FILE:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        String[] arrValueFilePath = oSubKeyData.GetValueNames();
                                        objData.m_strFilePath = new String[arrValueFilePath.Length];
                                        for (int iIndex = 0; iIndex < arrValueFilePath.Length; iIndex++)
                                            objData.m_strFilePath[iIndex] = arrValueFilePath[iIndex];
                                        oSubKeyData.Close();
                                    }
                                    break;
                                case (int)cAppointmentAlarm.ACTIONS.CALL:
                                    oSubKeyData = oSubKeyApptID.OpenSubKey(iActionType.ToString());
                                    if (oSubKeyData != null)
                                    {
                                        // Despite the variable name, each value name goes into
                                        // m_strCallNumber and its data goes into m_strCallerName
                                        // at the same index. Convert.ToString turns null data into
                                        // an empty string.
                                        String[] arrCallerName = oSubKeyData.GetValueNames();
                                        objData.m_strCallNumber = new String[arrCallerName.Length];
                                        objData.m_strCallerName = new String[arrCallerName.Length];
                                        for (int iIndex = 0; iIndex < arrCallerName.Length; iIndex++)
                                        {
                                            objData.m_strCallNumber[iIndex] = arrCallerName[iIndex];
                                            objData.m_strCallerName[iIndex] = Convert.ToString(oSubKeyData.GetValue(arrCallerName[iIndex]));
                                        }
                                        oSubKeyData.Close();
                                    }
                                    break;

                            }

                        }
                        // Closed only after every action subkey has been processed.
                        oSubKeyApptID.Close();
                    }
                    oSubKeyMain.Close();
                }


            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getDataFromRegistyByApptID() : " + ex.Message);
            }

            // Always returns an object, never null, even after a failure. Callers cannot tell an
            // empty appointment from a read error.
            return objData;
        }

        /// <summary>
        /// Returns an empty string when the OID value does not exist, because Convert.ToString of a
        /// null object gives String.Empty. It also returns empty when the read fails.
        /// </summary>
        public String getNextAppointmentOID()
        {
            String strOID = "";
            try
            {
                RegistryKey oSubKeyMain = null;
                oSubKeyMain = Registry.CurrentUser.CreateSubKey(strRegNextApptOIDPath);
                if (oSubKeyMain != null)
                {
                    strOID = Convert.ToString(oSubKeyMain.GetValue(strRegValOID)); //OID
                    oSubKeyMain.Close();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
            return strOID;
        }

        /// <summary>
        /// Stores the OID as a plain string value, replacing any previous one. It is the write
        /// counterpart of getNextAppointmentOID, using the same key and value name.
        /// </summary>
        public void setNextAppointmentOID(String strOID)
        {
            try
            {
                RegistryKey oSubKeyMain = null;
                oSubKeyMain = Registry.CurrentUser.CreateSubKey(strRegNextApptOIDPath);
                if (oSubKeyMain != null)
                {
                    oSubKeyMain.SetValue(strRegValOID, strOID); //OID
                    oSubKeyMain.Close();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
        }

        //For Expiry ------
        public Int32 getTrialCount()
        {
            // Stays 0 unless decoding and parsing both succeed, so a missing, empty or unreadable
            // value all give a trial count of 0.
            Int32 iTrialCount = 0;
            String strEncoded = "";
            String strDecode="";

            try
            {
                RegistryKey oSubKeyTrial = null;
                oSubKeyTrial = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (oSubKeyTrial != null)
                {
                    strEncoded = Convert.ToString(oSubKeyTrial.GetValue(strRegValTrial));
                    // An absent value becomes an empty string through Convert.ToString, and that
                    // case skips decryption.
                    if (strEncoded != "")
                    {
                        // The stored text goes through Encryption.DecryptIt and is then parsed as
                        // a decimal Int32. If decryption yields "3", the method returns 3. An
                        // exception from either step leaves iTrialCount at 0.
                        strDecode = Encryption.DecryptIt(strEncoded);
                        iTrialCount = Convert.ToInt32(strDecode);

                    }
                    else
                    {
                        iTrialCount = 0;
                    }
                    oSubKeyTrial.Close();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }
            return iTrialCount;
        }

        /// <summary>
        /// Writes the count as its decimal text passed through Encryption.EncryptIt, the form
        /// getTrialCount expects to decrypt and parse.
        /// </summary>
        public void setTrialCount(Int32 iTrialCount)
        {
            try
            {
                //Encrpyt trail code
                String strEncoded = Encryption.EncryptIt(Convert.ToString(iTrialCount));

                RegistryKey oSubKeyTrial = null;
                oSubKeyTrial = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (oSubKeyTrial != null)
                {
                    oSubKeyTrial.SetValue(strRegValTrial, strEncoded);
                    oSubKeyTrial.Close();
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }

        }

        /// <summary>
        /// The out parameter is assigned before the try, so it holds at least an empty string on
        /// every path.
        /// </summary>
        public Boolean getActivationCode(out String strActivationCode)
        {
            strActivationCode = "";
            Boolean bValid = false;

            RegistryKey oSubKeyTrial = null;
            try
            {
                oSubKeyTrial = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (oSubKeyTrial != null)
                {
                    // The activation code is returned exactly as stored, with no decryption,
                    // unlike the trial count and the IMEI kept in the same key.
                    strActivationCode = Convert.ToString(oSubKeyTrial.GetValue(strRegValActivationCode));
                    // Validity here means only that a non-empty value exists. The code's content
                    // is not checked.
                    if (strActivationCode != "")
                        bValid = true;
                    oSubKeyTrial.Close();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }

            return bValid;
        }

        /// <summary>
        /// Returns an empty string when no IMEI is stored or reading fails.
        /// </summary>
        public String getIMEI()
        {
            String strIMEI = "";
            try
            {
                RegistryKey oSubKeyTrial = null;
                oSubKeyTrial = Registry.CurrentUser.CreateSubKey(strRegTrialCountPath);
                if (oSubKeyTrial != null)
                {
                    strIMEI = Convert.ToString(oSubKeyTrial.GetValue(strRegValIMEI));
                    if (strIMEI != "")
                    {
                        // Decryption runs first and CommonFunctions.unShuffleIMEICharactes then
                        // runs on its result, so the stored form must have been shuffled and then
                        // encrypted for this order to recover the original text.
                        strIMEI = Encryption.DecryptIt(strIMEI);
                        strIMEI = CommonFunctions .unShuffleIMEICharactes (strIMEI);

                    }
                    oSubKeyTrial.Close();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("MyRegistry_getNextAppointmentOID() : " + ex.Message);
            }

            // If unshuffling throws after decryption succeeded, strIMEI still holds the decrypted
            // but shuffled text when it is returned.
            return strIMEI;
        }
    }
}
