/*
 * Lets the user set a memo's text either by typing it or by picking it from a pre-defined list
 * kept through MyRegistry. The checkbox switches between two modes: the list with its Add, Update,
 * Delete and Delete All items, or the free-text box with the keyboard. Both controls share one
 * rectangle, and only one of them is visible at a time. Add and Update edit through
 * frmAddPreDefinedSMS and then rewrite the whole stored list. Select puts the chosen text in
 * strNote and returns OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CommonDLL;

namespace InstantNotePlus
{
    /// <summary>
    /// The memo dialog: free text, or a pre-defined memo from the list kept in the registry.
    /// </summary>
    public partial class frmMemo : Form
    {
        /// <summary>
        /// Set only when Select passes validation.
        /// </summary>
        public static string strNote = "";

        /// <summary>
        /// The last size laid out, which frmMemo_Resize compares against to decide whether to redo
        /// the layout.
        /// </summary>
        int iHeight;
        int iWidth;
        /// <summary>
        /// The layout scale, 1 or 2, set in SetScreenResolution.
        /// </summary>
        int iMultipler = 1;

        public frmMemo()
        {
            InitializeComponent();
        }

        #region Screen Resolution
        private void SetScreenResolution(int iHeight, int iWidth)
        {
            try
            {
                // A form 480 wide gives 2, so the checkbox becomes 320 by 40 at y 10; widths 240
                // and 320 keep the base sizes.
                iMultipler = ((iWidth == 320) || (iWidth == 240)) ? 1 : 2;

                panelMemo.Width = Width;
                panelMemo.Height = Height;

                chkPredefine.Bounds = new Rectangle(0, 5 * iMultipler, 160 * iMultipler, 20 * iMultipler);
                // The list fills the panel below the checkbox after a 5-unit gap. At scale 1 the
                // checkbox ends at 25, so the list starts at 30 and takes the rest of the height,
                // and the text box then gets the same bounds.
                lstMemo.Bounds = new Rectangle(0, chkPredefine.Bottom + 5 * iMultipler, panelMemo.Width,
                                                      panelMemo.Height - (chkPredefine.Bottom + 5 * iMultipler));
                txtMemo.Bounds = lstMemo.Bounds;
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmMemo_SetScreenResolution() : " + ex.Message);
            }
        }
        #endregion

        private void chkPredefine_CheckStateChanged(object sender, EventArgs e)
        {
            doEnableDisableControls(chkPredefine.Checked);
        }

        private void frmMemo_Load(object sender, EventArgs e)
        {
            SetScreenResolution(Height, Width);
            // The checkbox starts unchecked, so setting it raises CheckStateChanged. That shows
            // the list and hides the text box and keyboard before the list is filled.
            chkPredefine.Checked = true;
            insertMemoInList();
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            if (inputPanel.Enabled)
                inputPanel.Enabled = false;

            // strNote is left unchanged on Cancel, so callers must check DialogResult.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnuAdd_Click(object sender, EventArgs e)
        {
            doAddUpdate(Constants.strAdd);
        }

        private void mnuUpdate_Click(object sender, EventArgs e)
        {
            doAddUpdate(Constants.strUpdate);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstMemo.SelectedIndex < 0)
                {
                    MessageBox.Show(MyMessages.msgSelectItemToDelete, MyMessages.headerInfo);
                }
                else if (new MyRegistry().deletePreDefinedItem(Convert.ToString(lstMemo.SelectedItem), Constants.strMemo))
                {
                    lstMemo.Items.RemoveAt(lstMemo.SelectedIndex);
                }
                else
                {
                    MessageBox.Show(MyMessages.msgItemDeleteFail, MyMessages.headerInfo);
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
                if (lstMemo.Items.Count <= 0)
                {
                    MessageBox.Show(MyMessages.msgNoItemsToDelete, MyMessages.headerInfo);
                }
                else if (DialogResult.Yes == MessageBox.Show(MyMessages.msgDeleteAllConfirmation, MyMessages.headerInfo,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
                {
                    // This runs only after Yes. The list is cleared only when the stored data was
                    // deleted; otherwise the failure is reported and the list stays as it was.
                    if (new MyRegistry().deleteAllPreDefinedData(Constants.strMemo))
                        lstMemo.Items.Clear();
                    else
                        MessageBox.Show(MyMessages.msgItemDeleteFail, MyMessages.headerInfo);
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuDeleteAll_Click():" + ex.Message);
            }
        }

        private void mnuSelect_Click(object sender, EventArgs e)
        {
            try
            {
                string strMessage = "";
                // In free-text mode a blank or whitespace-only memo is refused. In list mode,
                // having no selection converts to an empty string and is refused.
                if (!chkPredefine.Checked && txtMemo.Text.Trim().Length == 0)
                {
                    strMessage = MyMessages.msgMemoBlank;
                }
                else if (chkPredefine.Checked && Convert.ToString(lstMemo.SelectedItem) == "")
                {
                    strMessage = MyMessages.msgPreDefinedMemoNotSelected;
                }
                if (strMessage.Length > 0)
                {
                    MessageBox.Show(strMessage, MyMessages.headerInfo);
                    return;
                }
                // Free text is stored as typed, without trimming, and the dialog closes only after
                // strNote is set.
                strNote = chkPredefine.Checked ? Convert.ToString(lstMemo.SelectedItem) : txtMemo.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_mnuSelect_Click():" + ex.Message);
            }
        }

        /// <summary>
        /// The list and its menu items for a pre-defined memo, else the text box and keyboard.
        /// </summary>
        private void doEnableDisableControls(bool bFlag)
        {
            lstMemo.Visible = bFlag;
            mnuAdd.Enabled = bFlag;
            mnuUpdate.Enabled = bFlag;
            mnuDelete.Enabled = bFlag;
            mnuDeleteAll.Enabled = bFlag;

            txtMemo.Visible = !bFlag;
            // Changing the keyboard state raises inputPanel_EnabledChanged, which shrinks the
            // panel to the visible area or restores the full layout.
            inputPanel.Enabled = !bFlag;
        }

        private void insertMemoInList()
        {
            try
            {
                String[] strValues = new MyRegistry().getAllPreDefinedData(Constants.strMemo);
                if (strValues != null)
                {
                    lstMemo.Items.AddRange(strValues);
                }
                if (lstMemo.Items.Count > 0)
                {
                    // Preselecting the first entry lets Select work without a tap.
                    lstMemo.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_insertMemoInList():" + ex.Message);
            }
        }

        /// <summary>
        /// Adds a new memo, or replaces the selected one, through frmAddPreDefinedSMS; a text
        /// that another entry already holds is refused.
        /// </summary>
        private void doAddUpdate(string strType)
        {
            try
            {
                int iIndex = lstMemo.SelectedIndex;
                // Update needs a selected entry. With none, strOld is empty and the method returns
                // without opening the dialog.
                string strOld = (strType == Constants.strAdd) ? "" : Convert.ToString(lstMemo.SelectedItem);
                if (strType == Constants.strUpdate && strOld.Length == 0)
                    return;

                frmAddPreDefinedSMS frmAddMemo = new frmAddPreDefinedSMS(strOld, Height);
                frmAddMemo.Text = Constants.strMemo;
                frmAddMemo.ShowDialog();
                string strText = frmAddMemo.strSMSText.Trim();
                // Nothing changes unless the dialog's static iIsAddUpdate is 1 and the entered
                // text is not blank after trimming.
                if (frmAddPreDefinedSMS.iIsAddUpdate != 1 || strText.Length == 0)
                    return;

                int iExisting = lstMemo.Items.IndexOf(strText);
                // Duplicates are refused, but an update may keep its own text. With the list [A,
                // B], updating B to A finds index 0, not 1, and is refused, while updating B to B
                // finds 1 and is accepted.
                if (iExisting >= 0 && (strType == Constants.strAdd || iExisting != iIndex))
                {
                    MessageBox.Show(MyMessages.msgItemExists, MyMessages.headerInfo);
                    return;
                }
                if (strType == Constants.strAdd)
                {
                    lstMemo.Items.Add(strText);
                }
                else
                {
                    // Removing and then inserting at the same index keeps the entry's position.
                    // The selection afterwards returns to the first item.
                    lstMemo.Items.RemoveAt(iIndex);
                    lstMemo.Items.Insert(iIndex, strText);
                }
                lstMemo.SelectedIndex = 0;
                saveMemo();
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_doAddUpdate():" + ex.Message);
            }
        }

        private void saveMemo()
        {
            try
            {
                String[] strTemp = new String[lstMemo.Items.Count];
                lstMemo.Items.CopyTo(strTemp, 0);
                // The full list is passed in display order after each add or update.
                new MyRegistry().addPreDefinedData(strTemp, Constants.strMemo);
            }
            catch (Exception ex)
            {
                debugAlarm.write(Name + "_saveMemo():" + ex.Message);
            }
        }

        private void inputPanel_EnabledChanged(object sender, EventArgs e)
        {
            if (inputPanel.Enabled)
            {
                // VisibleDesktop is the screen area the keyboard does not cover; shrinking the
                // panel to it lets its auto-scroll reach controls the keyboard would hide.
                Rectangle visibleDesktop = inputPanel.VisibleDesktop;
                panelMemo.Width = visibleDesktop.Width;
                panelMemo.Height = visibleDesktop.Height;
            }
            else
            {
                SetScreenResolution(Height, Width);
            }
        }

        private void frmMemo_Resize(object sender, EventArgs e)
        {
            // The layout is redone only when both the width and the height differ from the last
            // recorded values.
            if ((iWidth != Width) && (iHeight != Height))
            {
                iWidth = Width;
                iHeight = Height;
                SetScreenResolution(Height, Width);
            }
        }
    }
}
