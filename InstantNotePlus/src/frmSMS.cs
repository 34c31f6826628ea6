/*
 * Runs a Windows CE form for composing an SMS and keeping a list of reusable texts, and hands the
 * chosen number and body back through two static fields. Load lays out the controls, switches the
 * form to predefined mode and fills the list from MyRegistry. Add, Update, Delete and Delete All
 * each change the registry together with the list box. The Pre Defined SMS checkbox decides
 * whether the list or the free-text box is shown, and whether the on-screen input panel is up.
 * Select validates, stores the results and closes the form with DialogResult.OK, while Back closes
 * it with Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CommonDLL;

namespace InstantNotePlus
{
    public partial class frmSMS : Form
    {
        /// <summary>
        /// Result fields read by the caller after the form closes; only a successful Select sets
        /// them. Being static, they keep the last values across form instances, and Back leaves
        /// them untouched.
        /// </summary>
        public static string strMobNumber = "";
        public static string strSMSBody = "";

        /// <summary>
        /// Last client size handled by frmSMS_Resize; both start at 0.
        /// </summary>
        int iHeight;
        int iWidth;
        /// <summary>
        /// Layout scale factor, 1 or 2, chosen in SetScreenResolution and reused when the input
        /// panel narrows the text controls.
        /// </summary>
        int iMultipler = 1;

        public frmSMS()
        {
            InitializeComponent();
        }

        #region Screen Resolution
        /// <summary>
        /// The parameters hide the fields of the same names, so only the passed width picks the
        /// multiplier. With width 240, m = 1 and the panel height is 268: cmdContacts ends at
        /// 5+21=26, chkPredefine sits at 31 and ends at 51, and the list starts at 56 with height
        /// 268-56=212. Controls must be placed in this order because each Top depends on the Bottom
        /// of the one placed before it.
        /// </summary>
        private void SetScreenResolution(int iHeight,int iWidth)
        {
            try
            {
                // Widths 240 and 320 use unscaled coordinates; any other width doubles every
                // offset and size.
                if ((iWidth == 320) || (iWidth == 240))
                    iMultipler = 1;
                else
                    iMultipler = 2;

                panelSMS.Width = Width;
                panelSMS.Height = Height;

                lblto.Bounds = new Rectangle(0, 5 * iMultipler, 23 * iMultipler, 21 * iMultipler);
                txtPhoneNo.Bounds = new Rectangle(27 * iMultipler,
                                                      5 * iMultipler, 
                                                      138 * iMultipler,
                                                      21 * iMultipler);
                cmdContacts.Bounds = new Rectangle(167 * iMultipler, 
                                                      5 * iMultipler,
                                                      58 * iMultipler,
                                                      21 * iMultipler);
                chkPredefine.Bounds = new Rectangle(0,
                                                      cmdContacts.Bottom + 5 * iMultipler,
                                                      160 * iMultipler,
                                                      20 * iMultipler);
                lstSMS.Bounds = new Rectangle(0, 
                                                      chkPredefine.Bottom + 5 * iMultipler,
                                                      panelSMS.Width,
                                                      panelSMS.Height - (chkPredefine.Bottom + 5 * iMultipler));
                // The text box takes exactly the list's rectangle; doEnableDisableControls keeps
                // only one of the two visible.
                txtSMS.Bounds = lstSMS.Bounds;
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmMemo_SetScreenResolution() : " + ex.Message);
            }
        }
        #endregion

        private void chkPredefine_CheckStateChanged(object sender, EventArgs e)
        {
            //if predefine checkbox is checked then display listbox and set their properties
            doEnableDisableControls(chkPredefine.Checked);
        }

        private void frmSMS_Load(object sender, EventArgs e)
        {
            // Lays out before the mode switch so the input panel handler starts from correct
            // bounds.
            SetScreenResolution(Height, Width);
            // The designer leaves the box unchecked, so this raises CheckStateChanged and enters
            // predefined mode.
            chkPredefine.Checked = true;
            insertSMSInList();
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            // Hides the input panel before closing so it does not stay up over the next screen.
            if (inputPanel.Enabled)
                inputPanel.Enabled = false;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnuAdd_Click(object sender, EventArgs e)
        {
            doAddUpdate("Add");
        }

        private void mnuUpdate_Click(object sender, EventArgs e)
        {
            doAddUpdate("Update");
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSMS.SelectedIndex < 0)
                {
                    MessageBox.Show(MyMessages.msgSelectItemToDelete, MyMessages.headerInfo);
                }
                else
                {
                    // The registry entry is matched by the item text, and the index is taken first
                    // so the same row can be removed afterwards.
                    MyRegistry obj = new MyRegistry();
                    String strTemp = Convert.ToString(lstSMS.SelectedItem);
                    int iIndex = lstSMS.SelectedIndex;
                    // The list box changes only after the registry delete succeeds, which keeps
                    // the two in step.
                    if (obj.deletePreDefinedItem(strTemp, "SMS"))
                    {
                        lstSMS.Items.RemoveAt(iIndex);
                    }
                    else
                    {
                        MessageBox.Show(MyMessages.msgItemDeleteFail, MyMessages.headerInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuDelete_Click():" + ex.Message);
            }
        }

        private void mnuDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSMS.Items.Count <= 0)
                {
                    MessageBox.Show(MyMessages.msgNoItemsToDelete, MyMessages.headerInfo);
                }
                else
                {
                    if (DialogResult.Yes == MessageBox.Show(MyMessages.msgDeleteAllConfirmation,
                                MyMessages.headerInfo,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
                    {
                        // Runs only when the user answers Yes; on failure the list is left as it
                        // was.
                        MyRegistry obj = new MyRegistry();
                        if (obj.deleteAllPreDefinedData("SMS"))
                        {
                            lstSMS.Items.Clear();
                        }
                        else
                        {
                            MessageBox.Show(MyMessages.msgItemDeleteFail, MyMessages.headerInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuDelete_Click():" + ex.Message);
            }
        }

        private void mnuSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (validateSMSFields()) // if validate all conditions
                {
                    // The number is stored as typed and may hold several comma-separated numbers
                    // added through Contacts.
                    strMobNumber = txtPhoneNo.Text; //store selected mobile phone number
                    if (chkPredefine.Checked) // if predefine message is chossen
                    {
                        // validateSMSFields has already ensured a selected item exists in this
                        // mode.
                        strSMSBody = Convert.ToString(lstSMS.SelectedItem);
                    }
                    else //if predfined message is not chossen
                    {
                        strSMSBody = txtSMS.Text; //then store user inputed message
                    }

                    // Setting the result before Close lets the caller tell a selection from Back.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuSelect_Click():" + ex.Message);
            }
        }

        //function for enable / disable components on the basis of check box
        private void doEnableDisableControls(bool bFlag)
        {
            // True means predefined mode: the list and its edit commands are active, and the
            // free-text box and keyboard are hidden.
            lstSMS.Visible = bFlag; //show / hide listbox
            mnuAdd.Enabled = bFlag; //enable / disable menu item
            mnuUpdate.Enabled = bFlag; //enable / disable menu item
            mnuDelete.Enabled = bFlag; //enable / disable menu item
            mnuDeleteAll.Enabled = bFlag; //enable / disable menu item

            txtSMS.Visible = !bFlag; //show / hide textbox
            if (bFlag == false) //if predefine is not checked
            {
                // Turning the panel on raises inputPanel_EnabledChanged, which shrinks the layout
                // to the visible desktop.
                inputPanel.Enabled = true; //display input panel
            }
            else //if predefine is checked
            {
                inputPanel.Enabled = false; //hide input panel
            }
        }

        //function for getting sms list from registry and displaying it into listbox
        private void insertSMSInList()
        {
            try
            {
                MyRegistry myReg = new MyRegistry();
                // A null or empty array leaves the list unchanged.
                String[] strValues = myReg.getAllPreDefinedData("SMS"); //getting values
                if (strValues != null)
                {
                    if (strValues.Length > 0)
                    {
                        for (int i = 0; i < strValues.Length; i++)
                        {
                            // Inserting at i into the empty list at load keeps the registry order.
                            lstSMS.Items.Insert(i, strValues[i]); //inserting values in sms list
                        }
                    }
                }

                if (lstSMS.Items.Count > 0)
                {
                    // Preselects the first text so Select works without a tap.
                    lstSMS.SelectedIndex = 0;
                }                
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_insertSMSInList():" + ex.Message);
            }
        }

        private void doAddUpdate(string strType)
        {
            try
            {
                if (strType == "Add") //if add functionality
                {
                    // An empty starting text opens the dialog for a new entry; an empty strSMSText
                    // afterwards means nothing was entered, and nothing is added.
                    frmAddPreDefinedSMS frmAddSMS = new frmAddPreDefinedSMS("", Height);
                    frmAddSMS.ShowDialog();

                    if (frmAddSMS.strSMSText.Length > 0)
                    {
                        // Contains compares exact strings, so only an identical text is treated as
                        // a duplicate.
                        if (lstSMS.Items.Contains(frmAddSMS.strSMSText))
                        {
                            MessageBox.Show(MyMessages.msgItemExists, MyMessages.headerInfo);
                        }
                        else
                        {
                            // New texts go to the end, but the selection moves back to the first
                            // item.
                            lstSMS.Items.Add(frmAddSMS.strSMSText);

                            if (lstSMS.Items.Count > 0)
                            {                            
                                lstSMS.SelectedIndex = 0;                            
                            }

                            // The whole list is written back, not just the new entry.
                            saveSMS();
                        }
                    }
                }
                else //if update functionality
                {
                    // With nothing selected, Convert.ToString of the null item gives an empty
                    // string and the update is skipped.
                    String strTemp = Convert.ToString(lstSMS.SelectedItem);
                    int iTemp = lstSMS.SelectedIndex;

                    if (strTemp.Length > 0)
                    {
                        frmAddPreDefinedSMS frmAddSMS = new frmAddPreDefinedSMS(strTemp, Height);
                        frmAddSMS.ShowDialog();

                        // Read from the dialog class's static field, which the dialog sets to 1
                        // when the text was changed.
                        if (frmAddPreDefinedSMS.iIsAddUpdate == 1) //if text changed in sms
                        {
                            if (lstSMS.Items.Contains(frmAddSMS.strSMSText)) //if sms text already exist in list
                            {
                                int iIndex = lstSMS.Items.IndexOf(frmAddSMS.strSMSText); //getting index of text in list
                                // A match at the row being edited is allowed. For example, with
                                // ["Hi","Bye"], editing row 1 to "Hi" finds index 0 and is
                                // rejected, while saving row 1 as "Bye" passes.
                                if (iTemp != iIndex) //if update index is not equal to existing index
                                {
                                    MessageBox.Show(MyMessages.msgItemExists, MyMessages.headerInfo);
                                    return;
                                }
                            }
                            // Remove then insert at the same index replaces the row in place and
                            // keeps its position.
                            lstSMS.Items.RemoveAt(iTemp);
                            lstSMS.Items.Insert(iTemp, frmAddSMS.strSMSText.Trim());

                            if (lstSMS.Items.Count > 0)
                            {                            
                                lstSMS.SelectedIndex = 0;                            
                            }
                            
                            saveSMS();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_doAddUpdate():" + ex.Message);
            }
        }

        //save sms messages into registry
        private void saveSMS()
        {
            try
            {
                MyRegistry myReg = new MyRegistry(); //create instance of MyRegistry
                // An empty list writes nothing; the delete handlers clear the registry directly.
                if (lstSMS.Items.Count > 0)
                {
                    String[] strTemp = new String[lstSMS.Items.Count];
                    for (int i = 0; i < lstSMS.Items.Count; i++)
                    {
                        strTemp[i] = lstSMS.Items[i].ToString();
                    }
                    myReg.addPreDefinedData(strTemp, "SMS");
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_saveSMS():" + ex.Message);
            }
        }

        private bool validateSMSFields()
        {
            // All failed checks are gathered so the user sees them in one message box, one per
            // line.
            String strMessage = "";
            //if phone number is not entered
            if (txtPhoneNo.Text.Length == 0)
            {
                strMessage = strMessage + MyMessages.msgSMSNumberEmpty + "\n";
            }
            if (chkPredefine.Checked == false) //if check box "Pre Define SMS" is not selected
            {
                // if sms is not entered
                if (txtSMS.Text.Length == 0)
                {
                    strMessage = strMessage + MyMessages.msgSMSBodyEmpty + "\n";
                }
            }
            else //if check box "Pre Define SMS" is selected
            {
                // A null SelectedItem converts to an empty string, so this catches the case where
                // nothing is selected.
                if (Convert.ToString(lstSMS.SelectedItem) == "") //if no sms item is selected
                {
                    strMessage = strMessage + MyMessages.msgPreDefinedSMSNotSelected + "\n";
                }
            }

            if (strMessage.Length > 0)
            {
                MessageBox.Show(strMessage, MyMessages.headerInfo);
                return false;
            }

            return true;
        }

        private void inputPanel_EnabledChanged(object sender, EventArgs e)
        {
            if (inputPanel.Enabled == true)
            {
                // VisibleDesktop is the screen area left uncovered by the input panel.
                Rectangle visibleDesktop = inputPanel.VisibleDesktop;
                panelSMS.Width = visibleDesktop.Width;
                panelSMS.Height = visibleDesktop.Height;
                // The reduction is relative to the current widths; hiding the panel runs a full
                // relayout that restores them.
                txtSMS.Width = txtSMS.Width - (13 * iMultipler);
                lstSMS.Width = lstSMS.Width - (13 * iMultipler);
            }
            else
            {
                SetScreenResolution(Height, Width);
            }
        }

        private void txtPhoneNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering is handed to CommonFunctions.acceptOnlyNumberAndComma with its flag
            // set to true.
            CommonFunctions.acceptOnlyNumberAndComma(e,true);
        }

        private void cmdContacts_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first returned record is used.
                String[] strRecords = CommonFunctions.ShowContactEmailChooserDialog(Constants.iSMS);
                if (strRecords != null)
                {
                    if (strRecords[0].Length > 0)
                    {
                        // A comma separates the new number from any already entered, so "123" plus
                        // a chosen "456" becomes "123,456".
                        if (txtPhoneNo.Text.Length > 0)
                            txtPhoneNo.Text = txtPhoneNo.Text + ",";
                        txtPhoneNo.Text = txtPhoneNo.Text + strRecords[0];
                    }
                }
                // Redraws the form after the chooser dialog closes.
                this.Refresh();
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_cmdSelect_Click():" + ex.Message);
            }
        }

        private void frmSMS_Resize(object sender, EventArgs e)
        {
            try
            {
                // Relayout runs when the width or the height differs from the last stored size.
                // The fields start at 0, so the first real resize always lays out.
                if ((iWidth != Width) || (iHeight != Height))
                {
                    iWidth = Width;
                    iHeight = Height;
                    SetScreenResolution(Height, Width);
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_frmTimeSelection_Resize():" + ex.Message);
            }

        }
    }
}
