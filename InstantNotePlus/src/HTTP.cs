/*
 * Runs an online activation and demo-registration exchange with a web service. getDataFromWeb
 * posts form data to a URL chosen by request type and saves the response body to a text file at
 * the file-system root. It then hands off to SyncActivate or DemoRegistration, which read and act
 * on that file, and deletes the file afterwards. The handlers split the reply on "~#~" and report
 * outcomes as integer codes. Both handlers use the static registry that getDataFromWeb creates, so
 * they must run after it. SyncActivate also needs strActivationCode set beforehand so
 * parseresponse can check the server's answer.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;

using System.Text.RegularExpressions;

using CommonDLL;

namespace InstantNotePlus
{
    class HTTP
    {

        /// <summary>
        /// Created fresh on each getDataFromWeb call; the handlers write registration and
        /// activation state through it.
        /// </summary>
        public static MyRegistry registry;
        /// <summary>
        /// Set by the caller before an onlineValidation request; SyncActivate compares the server
        /// reply against a value derived from it.
        /// </summary>
        public static string strActivationCode;

        /// <summary>
        /// Returns 1 when sending, receiving or saving fails, after showing a connection message;
        /// otherwise returns the code from the matching handler.
        /// </summary>
        public static int getDataFromWeb(string RequestType, string strData)
        {
            int iRetVal = 0;
            string strUrl = "";

            strUrl = "http://notes.example/InstantNotePlus/auth?requestType=";
           
            
            WebResponse webResponse = null;
            Stream stream = null;
            WebRequest webRequest = null;

            registry = new MyRegistry();
           

            // Only the two known request types are appended to the query string.
            switch (RequestType)
            {

                case "onlineValidation":
                    strUrl += RequestType;
                    break;
                case "DemoRegistration":
                    strUrl += RequestType;
                    break;
            }

            try
            {

                webRequest = WebRequest.Create(strUrl);
                webRequest.Method = "POST";
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strData);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must match the UTF-8 byte count, not the character count, or the
                // request body would not match its declared length.
                webRequest.ContentLength = bytes.Length;

                System.IO.Stream os = webRequest.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);
               
                os.Close();

                webResponse = webRequest.GetResponse();
               
                stream = webResponse.GetResponseStream();

                // Wrap the stream in a BinaryReader.
                BinaryReader binReader = new BinaryReader(stream);
                long totalBytesReceived = 0;

                // Read 16384 bytes at a time from the BinaryReader (the bytearray variable gets overwritten
                // on each pass). Totalbytes keeps track of how many bytes have been received so far.
                byte[] byteArray = binReader.ReadBytes(16384);
                FileStream f = null; 
                // The reply is staged in a file named after the request type because the handlers
                // read from that path rather than taking the data directly.
                f = File.Create(@"\"+RequestType+".txt");


                // ReadBytes returns an empty array at the end of the stream, which ends the loop.
                while (byteArray.Length > 0)
                {
                    f.Write(byteArray, 0, byteArray.Length);

                    byteArray = binReader.ReadBytes(16384);
                    totalBytesReceived += byteArray.Length;
                }

                f.Close();
                
                switch (RequestType)
                {
                    case "onlineValidation":
                        iRetVal = SyncActivate(RequestType);
                        break;

                    case "DemoRegistration":
                        iRetVal = DemoRegistration(RequestType);
                        break;

                }

                // Reached only if nothing earlier in the try block threw.
                File.Delete(@"\" + RequestType + ".txt");
            }
            catch
            {
               
                iRetVal = 1;
                // Resets any wait cursor before showing the message box.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(MyMessages.msgUnableToConnect, MyMessages.headerInfo);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }

                if (webResponse != null)
                {
                    webResponse.Close();
                    webResponse = null;
                }

            }
           
            return iRetVal;
        }

        /// <summary>
        /// Sets the registration status in the registry to "PASS" when the reply's first field is
        /// PASS; returns 5 if the read text is null and 6 if the file can't be opened or read.
        /// </summary>
        public static int DemoRegistration(string RequestType)
        {
            int iRetVal = 0;

            string deliLiter = "~#~";

            try
            {

                string path = @"\"+RequestType+".txt";
                StreamReader r = File.OpenText(path);

                string result = r.ReadToEnd();
                if (result != null)
                {

                    // Acts as a literal split because "~#~" contains no regex metacharacters;
                    // "PASS~#~x" gives ["PASS", "x"].
                    string[] split = Regex.Split(result, deliLiter);
                    if (split[0] == "PASS")
                    {
                        registry.setRegistrationStatus(split[0]);
                        iRetVal = 0;
                    }
                
                }
                else
                {
                    iRetVal = 5;
                }

                r.Close();
                
            }
            catch
            {
                iRetVal = 6;
            }

            return iRetVal;
        }

        /// <summary>
        /// Accepts the reply only when it equals a rearrangement of a number derived from the
        /// request key; any conversion or substring failure yields false.
        /// </summary>
        static private bool parseresponse(string response, string requestKey)
        {
            try
            {
                double num = Convert.ToDouble(requestKey);

                num = num / 119;
                num = num - 123;
                num = num * 2;
                // The cast to long truncates the fraction; for example, "119000" gives 1000, then
                // 877, then 1754.
                requestKey = Convert.ToString((long)num);

                // Forces exactly 12 characters: "1754" becomes "000000001754", and longer strings
                // keep their leading 12 characters.
                if (requestKey.Length<12)
                    requestKey = requestKey.PadLeft(12,'0');
                if (requestKey.Length > 12)
                    requestKey =requestKey.Substring(0,12);                               

                // Takes the four 3-character groups from last to first, prefixed by 1 to 4, so
                // "000000001754" must match "1754200130004000".
                if ("1" + requestKey.Substring(9, 3)+"2" + requestKey.Substring(6, 3)+"3" + requestKey.Substring(3, 3) + "4" + requestKey.Substring(0, 3)== response)
                      return true; 
                else
                    return false;
 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 for "true" with a payload, 1 for "false" with a message, 2 for "false" alone,
        /// 3 for "true" alone, 4 for any other first field, 5 for null text and 6 for read errors.
        /// </summary>
        public static int SyncActivate(string RequestType)
        {

            string deliLiter = "~#~";
            int iRetVal = 0;
            string res = "";
            try
            {
                string path = @"\" + RequestType + ".txt";
                StreamReader r = File.OpenText(path);

                string result = r.ReadToEnd();
                if (result != null)
                {

                    string[] split = Regex.Split(result, deliLiter);
                    if (split[0] == "false")
                    {
                        try
                        {
                            Cursor.Current = Cursors.Default;
                            if (split.Length > 1)
                            {
                                iRetVal = 1;
                                res = split[1];
                            }
                            else
                            {
                                iRetVal = 2;
                                res = MyMessages.msgActivationFailed;
                                
                            }

                            
                        }
                        catch
                        {
                            iRetVal = 3;
                        }

                    }
                    else if (split[0] == "true")
                    {
                        if (split.Length > 1)
                        {
                            iRetVal = 0;
                            res = split[1];
                            
                        }
                        else
                        {
                            iRetVal = 3;
                        }

                    }
                    else
                    {
                        iRetVal = 4;
                    }


                }
                else
                {
                    iRetVal = 5;
                }

                r.Close();

            }
            catch
            {
                iRetVal = 6;
            }


            // Only a code-0 reply is verified; for every other code the text in res is shown,
            // which is the server's message for code 1, the failure message for code 2 and empty
            // otherwise.
            if (iRetVal == 0)
            {
                if (parseresponse(res, strActivationCode))
                {
                    // On a verified reply, stores the encrypted device IMEI as the activation code
                    // and schedules the next launch check.
                    registry.setActivationCode(Encryption.EncryptIt(Device.getIMEIInfo()));
                    CommonFunctions.setNextLaunchAppointment();
                    MessageBox.Show(MyMessages.msgActivationPassed, MyMessages.headerInfo);
                }
                else
                {
                    MessageBox.Show(MyMessages.msgActivationFailed, MyMessages.headerInfo);
                }

            }
            else
                MessageBox.Show(res, MyMessages.headerInfo);

            return iRetVal;
        }
    }
}
