/*
 * Holds the library's shared fixed values. Constants has numeric codes for play modes and action
 * kinds, grid and label counts, separators, fixed texts and file-naming parts; MyMessages has the
 * texts and headers shown to the user. No logic runs here, and every member is static, so all code
 * that references the library reads the same values. The calendar date pattern pairs hh with tt,
 * which gives a 12-hour clock with an AM/PM designator, so 14:05 becomes 02:05 PM. In .NET custom
 * formats, the / and : in that pattern take the current culture's separators unless an invariant
 * culture is passed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace CommonDLL
{
    /// <summary>
    /// Const members are copied into calling assemblies at compile time, so changing one of their
    /// values takes effect only after those callers are rebuilt.
    /// </summary>
    public class Constants
    {
        //General constants used
        public const int iPLAY_RECORDED = 0;
        /// <summary>
        /// The play modes 0 and 1 and the action codes 2 through 6 below form one numbering with no
        /// repeated value, so no play mode and action kind share a number.
        /// </summary>
        public const int iPLAY_SELECTED = 1;
        /// <summary>
        /// Color cannot be a compile-time constant, so this is a static field instead; it is
        /// writable, and any assignment changes the colour seen by every later reader.
        /// </summary>
        public static Color clrLblForeGround = Color.White;
        public const int iBELL = 2;
        public const int iSMS = 3;
        public const int iEMAIL = 4;
        public const int iMEMO = 5;
        public const int iCALL = 6;
        /// <summary>
        /// The main grid has 5 columns and 24 rows, 120 cells in all.
        /// </summary>
        public const int iNumColumnsMain = 5;
        public const int iNumRowsMain = 24;
        /// <summary>
        /// The time-selection grid has 4 rows and 3 columns, 12 cells, which equals
        /// iNumLabelsTimeSel below; changing a dimension without that count leaves the two out of
        /// step.
        /// </summary>
        public const int iNumRowsTimeSelection = 4;
        public const int iNumColumnsTimeSelection = 3;
        public const int iActionButtons = 6;
        public const int iNumLabelsTimeSel = 12;
        /// <summary>
        /// The field separator string contains this data separator character, so splitting on '#'
        /// alone also cuts through field boundaries: "a~#~b" split on '#' gives "a~" and "~b".
        /// </summary>
        public const char chDataSeperator = '#';
        public const string chFieldSeperator = "~#~";
        public const char chTimeSeperator = ':';
        /// <summary>
        /// The comma for SMS numbers and the semicolon for e-mail addresses match the separators
        /// named in msgInvalidNumber and msgInvalidEmailID, so those texts stay correct only while
        /// these two characters stay unchanged.
        /// </summary>
        public const char chSMSSeperator = ',';
        public const char chEmailSeperator = ';';
        public const string strUpdate = "Update";
        public const string strAdd = "Add";
        public const string strMemo = "Memo";
        public const string strSMS = "SMS";
        public const string strAppointmentSubject = "InstantNote+";
        /// <summary>
        /// The calendar's restrictions take their dates quoted, in this format whatever the
        /// regional one.
        /// </summary>
        public const string strRestrictionDateFormat = "MM/dd/yyyy hh:mm tt";
        /// <summary>
        /// The extension includes its leading dot, so appending it to a bare name such as memo
        /// gives memo.wav.
        /// </summary>
        public const string strAudioExtension = ".wav";
        public const string strApplicationName = "InstantNote+";
        public const string strFolderName = "Data";
        public const string strPlay = "Play";
        public const string strStop = "Stop";

        //Trial count
        public const int iTrialCount_FREE = 50;
        public const int iTrialCount_PAID = 15;

        
    }

    public class MyMessages
    {
        #region Messages
        /// <summary>
        /// These fields are static but neither const nor readonly, so any code can reassign a text,
        /// and every dialog built afterwards shows the new one.
        /// </summary>
        public static string headerInfo = "Info";
        public static string msgAlarmPrevDate = "You can not set Note to a previous date.";

        public static string msgAlarmDeleteConfirmation = "This will delete the Note. Are you sure?";
        
        public static string msgSMSFieldEmpty =  "SMS field can not be empty.";

        public static string headerError = "Error";
        public static string headerConfirmation = "Confirmation";

        public static string msgNoFileToPlay = "No Files to play. You can record it by pressing Record button.";
        public static string msgSaveFileConfirmation = "Do you want to Save the file?";

        public static string msgNoMemoryOnDevice = "Not enough memory in the device for recording. Try deleting unnecessary files.";
        /// <summary>
        /// This class only stores the two-minute figure as text, so a changed recording limit has
        /// to be matched here by hand.
        /// </summary>
        public static string msgMaxTimeForRecordReached = "You have reached maximum time for Recording (2 min).";
        public static string msgPlaySelectHelp = "Please Add the file .......";
        public static string msgSelectItemToDelete = "Please select an Item to delete.";
        public static string msgNoItemsToDelete = "There are no Items to delete.";
        public static string msgDeleteAllConfirmation = "This will delete all the Items. Are you sure?";

        public static string msgSelectFile = "Select a file.";
        public static string msgFileAlreadyExists = "The file with the name already exists.";
        public static string msgSelectItem = "Please select an item.";
        public static string msgItemExists = "Item already exists in the list.";
        public static string msgItemDeleteFail = "Could not delete the item. Try again.";


        public static string msgSendSMSConfirmation = "Do you want to send the SMS?";
        public static string msgSMSSendingSuccessful = "SMS was sent successfully!";
        
        public static string msgEnterFileName = "Please enter a file name.";
        /// <summary>
        /// The text starts with ": " so it reads as a suffix; a name placed before it becomes
        /// "name: Not enough memory ...".
        /// </summary>
        public static string msgNotEnoughMemory = ": Not enough memory to store the file. Free some memory or close some programs and try again.";
        public static string msgAlarmExists = "The Note with the same time already exists.";
        public static string msgSelectAlarmTime = "Select a Note time first.";
        public static string msgAlarmForPastTime = "Note can not be set for the past time.";
        public static string msgAlarmNotExist = "No Notes are set for the selected Time";
        public static string msgAlarmSaveConfirmation = "Do you want to save the Note ? ";
        
        

        
        public static string msgNoteSaved = "Note saved sucessfully.";
        public static string msgNoteCancelled = "Note is cancelled.";
        public static string msgActionEXENotPresent = "Action EXE is not found.";

        
        public static string msgPastTime = "Selected Time has passed away.";
        public static string msgApplicationExpired = "Application has expired.";
        public static string msgMaxNumberOfApptReached = "Max One appointment can be set per day in this Version.";
        public static string msgMaxNumberOfActionReached = "Max One Action can be set per Appointment in this Version.";

        //For E-Mail Action
        public static string msgEmailIDEmpty = "E-mail Id field can not be empty.";
        public static string msgEmailSubjectEmpty = "E-mail Subject can not be empty.";
        public static string msgEmailBodyEmpty = "E-mail text field can not be empty.";
        public static string msgInvalidEmailID = "Invalid Email Id. Please provide correct Email Id(s). " +
                                                "Seperate multiple Ids with a semi colon(;).";
        //For SMS Action
        public static string msgSMSNumberEmpty = "Phone Number can not be empty.";
        public static string msgSMSBodyEmpty = "SMS Body can not be empty.";
        public static string msgPreDefinedSMSNotSelected = "Select predefined SMS from the list.";
        public static string msgInvalidNumber = "Invalid Mobile Number. Please provide correct number(s). " +
                                                "Seperate multiple numbers with a comma(,).";
        //For Memo Action
        public static string msgMemoBlank = "The Memo can not be blank";
        public static string msgPreDefinedMemoNotSelected = "Select predefined Memo from the list";

        //For Audio Play
        public static string msgFileNotExist = "The audio can not be played since the file does not exist.";

        //For Delete Appointment
        public static string msgDeleteApptConfirmation = "This will delete the Notes. Are you sure?";
        //To Activate the application online
        public static string msgOnActivationMenuClick = "If you have purchased the license, " +
                                                        "choose 'Yes' to activate online. " +
                                                        "To purchase a license, please visit the site " +
                                                        "from where you have downloaded the trial.";
        public static string msgActivationPassed = "Activation Passed.";
        public static string msgActivationFailed = "Activation Failed.";
        public static string msgActivationFailedWithError = "Activation Failed. Unknown error.";
        public static string msgUnableToConnect = "Unable to connect with server, please try again.";
        public static string msgUnableToGetData = "Unable to get data, please try again.";
        public static string msgApplicationActivated = "The App is already activated.";

        #endregion

        //Call
        public static string msgCallInvalidNumber = "Invalid Mobile Number. Please provide correct number.";
        /// <summary>
        /// Both call texts end in a newline, so whatever is appended after them, such as the
        /// number, appears on a line of its own.
        /// </summary>
        public static string msgCallConfirmation = "Do you want to call to\n";
        public static string msgCallActionError = "Invalid Number.\n";
    }
}
