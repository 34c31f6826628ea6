/*
 * Shows an alarm's notification in a small borderless window that can hold up to three parts: a
 * scrolling memo text, a call prompt with a Yes button, and an audio Stop/Play button. Load hides
 * every panel, then runs the memo, call and audio handlers in that order. Each handler fills its
 * list from the shared cAppointmentAlarm and shows and places its own panel, depending on which of
 * the alarm's arrays are null. When there is more than one memo or call, Prev/Next links page
 * through listMemo or listCall, and the count label's text holds the current 1-based position.
 * Audio plays on a background thread, which passes its button update back to the UI thread through
 * SetControlPropertyValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Telephony;
using CommonDLL;
using Microsoft.Win32;
using System.Threading;
using System.IO;

namespace InstantNoteAction
{
    public partial class frmNotification : NonFullscreenForm
    {
         /// <summary>
         /// Matches SetControlPropertyValue's signature so that method can call itself again on the
         /// control's thread through Invoke.
         /// </summary>
         delegate void SetControlValueCallback(Control oControl, string propName, object propValue);
        /// <summary>
        /// Alarm data read by every handler; the instance created here is replaced by the one
        /// passed to the constructor.
        /// </summary>
        cAppointmentAlarm cObj = new cAppointmentAlarm();
        /// <summary>
        /// Memo texts in alarm order; the memo on screen is listMemo[n - 1], where n is
        /// lblMemoCount's text.
        /// </summary>
        List<string> listMemo = new List<string>();
        /// <summary>
        /// Call prompts, one per entry of m_strCallNumber in the same order, so index n - 1 is both
        /// the prompt shown and the number cmdYes_Click dials.
        /// </summary>
        List<string> listCall = new List<string>();

        public frmNotification(cAppointmentAlarm cApptObj)
        {
            InitializeComponent();
            cObj = cApptObj;
            // Both focus handlers clear TopMost, so this holds only until the form first gains or
            // loses focus.
            TopMost = true;
            this.CenterFormOnScreen = true;
            // The title is prefixed with the current short time.
            this.Text = System.DateTime.Now.ToShortTimeString() + " | InstantNote+";

        }

        private void frmNotification_Load(object sender, EventArgs e)
        {
            try
            {
                // Everything starts hidden, so each handler below shows only the parts the alarm
                // has data for.
                showPanels(false);
                // Memo must run before audio, because resizeAudioBtnPanel places its panel at
                // panelNote.Bottom after resizeMemoPanel may have stretched it.
                HandleMemoAction(); // Handle Memo Action
                HandleCallAction(); // Handle Call Action
                HandleAudioAction();
            }
            catch (Exception ex)
            {
                // The three handlers log their own errors, so only a failure in showPanels reaches
                // this catch.
                debugAlarm.write("frmNotification_Load() : " + ex.Message);
            }
        }

        #region HandleMemoAction / resizeMemoPanel()
        /// <summary>
        /// A null m_strNote leaves the memo panel hidden. An empty array makes listMemo[0] throw;
        /// the error is logged and resizeMemoPanel is skipped, so the panel also stays hidden.
        /// </summary>
        private void HandleMemoAction()
        {
            try
            {
                if (cObj.m_strNote != null)
                {
                    listMemo.Clear();
                    
                    // Load Memo list
                    for (int i = 0; i < cObj.m_strNote.Length; i++)
                    {
                        listMemo.Add(cObj.m_strNote[i]);
                    }
                    
                    // Load First Memo in textbox
                    txtNote.Text = listMemo[0];
                    
                    // Resize Memo Panel according to available controls / objects
                    resizeMemoPanel();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_HandleMemoAction() : " + ex.Message);
            }
        }

        private void resizeMemoPanel()
        {
            try
            {
                // Rectangle takes x, y, width and height, so panelNote.Right (231 with Left at 0)
                // serves as the width and a panel's Bottom as the height. With memo only, the note
                // grows to panelAudioBtn.Bottom, 132 + 19 = 151, and fills the form.
                if (cObj.m_strFilePath == null && cObj.m_strCallNumber == null)
                {
                    // Memo only
                    Rectangle rt = new Rectangle(panelNote.Left, panelNote.Top, panelNote.Right, panelAudioBtn.Bottom);
                    panelNote.Bounds = rt;
                    
                    // With more than one memo, the docked counter needs room, so the text box
                    // height becomes panelAudioBtn.Bottom minus the counter height: 151 - 14 = 137.
                    if (listMemo.Count > 1)
                        rt = new Rectangle(panelNote.Left, panelNote.Top, panelNote.Right, panelAudioBtn.Bottom - panelMemoCounter.Height);


                    // txtNote sits at the panel's origin, so the same rectangle fits it either to
                    // the whole panel or to the area above the counter.
                    txtNote.Bounds = rt;
                }
                else if(cObj.m_strCallNumber == null)
                {
                    // Memo with audio but no call: the note grows to panelCall.Bottom, 63 + 61 =
                    // 124, and the audio button is later placed at that bottom. When a call number
                    // exists, neither branch runs, so the designer height of 60 stays and the call
                    // panel stays below it at 63.
                    Rectangle rt = new Rectangle(panelNote.Left, panelNote.Top, panelNote.Right, panelCall.Bottom);
                    panelNote.Bounds = rt;
                    if (listMemo.Count > 1)
                        rt = new Rectangle(panelNote.Left, panelNote.Top, panelNote.Right, panelCall.Bottom - panelMemoCounter.Height);

                    txtNote.Bounds = rt;
                }

                panelNote.Visible = true;

                // The counter starts at 1, so Prev is disabled and Next stays enabled; with a
                // single memo the counter stays hidden from showPanels(false).
                if (listMemo.Count > 1)
                {
                    panelMemoCounter.Visible = true;
                    lblMemoCountTotal.Text = "of   " + listMemo.Count;
                    linkPrevious.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_resizeMemoPanel() : " + ex.Message);
            }
        }
        #endregion

        #region HandleCallAction / resizeCallPanel()
        private void HandleCallAction()
        {
            try
            {
                // A null m_strCallNumber leaves listCall empty and the call panel hidden.
                listCall.Clear();
                
                // Fill out the call list containing caller name / caller number
                if (cObj.m_strCallNumber != null)
                {
                    for (int i = 0; i < cObj.m_strCallNumber.Length; i++)
                    {
                        // m_strCallerName is read at the same index as the number, so it needs at
                        // least as many entries. An empty name falls back to the number, e.g. name
                        // "" and number 1234 give a prompt ending "1234?".
                        string strDisplayName = cObj.m_strCallerName[i] != "" ? cObj.m_strCallerName[i] : cObj.m_strCallNumber[i];
                        listCall.Add(MyMessages.msgCallConfirmation + strDisplayName + "?");
                    }
                    
                    // show the desired call in the textbox
                    lblCall.Text = listCall[0];

                    // Resize call panel only
                    resizeCallPanel();
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_HandleCallAction() : " + ex.Message);
            }
        }

        private void resizeCallPanel()
        {
            try
            {
                // With no memo the call panel moves up to the note panel's top, 0, so its bottom
                // becomes 61 instead of 124.
                if (cObj.m_strNote == null)
                {
                    panelCall.Top = panelNote.Top;
                }
                panelCall.Visible = true;

                if (listCall.Count > 1)
                {
                    panelCallCounter.Visible = true;
                    lblCallCountTotal.Text = "of   " + listCall.Count;
                    linkCallPrevious.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_resizeCallPanel() : " + ex.Message);
            }
        }
        #endregion

        #region HandleAudioAction / resizeAudioBtnPanel()
        /// <summary>
        /// Runs from Load and again from cmdPlay_Click, and each run starts a new thread. A null or
        /// empty m_strFilePath skips both the button and playback.
        /// </summary>
        private void HandleAudioAction()
        {
            try
            {
                if (cObj.m_strFilePath != null && cObj.m_strFilePath.Length > 0)
                {
                    resizeAudioBtnPanel();
                    ThreadStart ts = new ThreadStart(thAudioProc);
                    Thread th = new Thread(ts);
                    th.Priority = ThreadPriority.AboveNormal;
                    // As a background thread it does not keep the process alive after the UI
                    // thread ends.
                    th.IsBackground = true;
                    th.Start(); //Play Audio File
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_HandleAudioAction() : " + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the top from which arrays exist, after the memo and call panels have been sized.
        /// When both memo and call are present no branch matches, so the designer position of 132,
        /// just below the call panel, is kept.
        /// </summary>
        private void resizeAudioBtnPanel()
        {
            try
            {
                if (cObj.m_strNote == null && cObj.m_strCallNumber == null)
                {
                    // Audio Only
                    panelAudioBtn.Top = panelNote.Top;
                }
                else if (cObj.m_strNote != null && cObj.m_strCallNumber == null)
                {
                    // Note and Audio
                    panelAudioBtn.Top = panelNote.Bottom;
                }
                else if (cObj.m_strNote == null && cObj.m_strCallNumber != null)
                {
                    // Call Number and audio
                    panelAudioBtn.Top = panelCall.Bottom;
                }
                panelAudioBtn.Visible = true;
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_resizeAudioBtnPanel() : " + ex.Message);
            }
        }
        #endregion

        private void cmdYes_Click(object sender, EventArgs e)
        {
            try
            {
                Sound oSnd = new Sound();
                // The same Play(null) call the Stop button makes, issued before dialing.
                oSnd.Play(null);
                Phone myPhone = new Phone();
                // The call counter label holds the 1-based position, e.g. "2" selects index 1, the
                // same entry shown in lblCall.
                int iArrayIndex = (Convert.ToInt16(lblCallCount.Text) - 1);
                
                if (cObj.m_strCallNumber[iArrayIndex] != null)
                    myPhone.Talk(cObj.m_strCallNumber[iArrayIndex], false);
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparsable label, a missing number or a failed dial,
                // both shows an error message and is logged.
                MessageBox.Show(MyMessages.msgCallActionError, MyMessages.headerInfo);
                debugAlarm.write("frmNotification_cmdYes_Click() : " + ex.Message);
            }

        }

        private void cmdPlay_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                // The button text is the only playback state. "Stop" means audio was started; any
                // other text starts it again through HandleAudioAction, which also places the
                // panel again.
                if(btn.Text == "Stop")
                {
                    Sound oSnd = new Sound();
                    oSnd.Play(null);
                    cmdPlay.Text = "Play";
                }
                else
                {
                    cmdPlay.Text = "Stop";
                    HandleAudioAction();
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_cmdPlay_Click : " + ex.Message);
            }
        }

        private void frmNotification_LostFocus(object sender, EventArgs e)
        {
            // Clearing TopMost on both focus events lets other windows cover the form after the
            // first focus change.
            TopMost = false;
        }

        private void  frmNotification_GotFocus(object sender, EventArgs e)
        {
            TopMost = false;
        }

        private void linkNext_Click(object sender, EventArgs e)
        {
            try
            {
                // With 3 memos and "2" shown, iCount becomes 3, Prev is enabled, Next is disabled
                // and listMemo[2] is shown.
                int iCount = Convert.ToInt16(lblMemoCount.Text);
                iCount++;

                if (iCount > 1)
                    linkPrevious.Enabled = true;
                
                if (iCount == listMemo.Count)
                    linkNext.Enabled = false;

               txtNote.Text = listMemo[iCount - 1];
               // The label is updated after the lookup, so a failed index leaves the stored
               // position unchanged.
               lblMemoCount.Text = iCount.ToString();
               
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_linkNext_Click() : " + ex.Message);
            }
        }

        private void linkPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // With "3" of 3 shown, iCount becomes 2, Next is enabled again and listMemo[1] is
                // shown; reaching 1 disables Prev.
                int iCount = Convert.ToInt16(lblMemoCount.Text);
                iCount--;

                if (iCount < listMemo.Count)
                    linkNext.Enabled = true;

                if (iCount == 1)
                    linkPrevious.Enabled = false;

                txtNote.Text = listMemo[iCount - 1];
                lblMemoCount.Text = iCount.ToString();
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_linkPrevious_Click() : " + ex.Message);
            }
        }

        private void linkCallNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Same paging as linkNext_Click over listCall; the new position in lblCallCount
                // also picks the number cmdYes_Click dials.
                int iCount = Convert.ToInt16(lblCallCount.Text);
                iCount++;

                if (iCount > 1)
                    linkCallPrevious.Enabled = true;

                if (iCount == listCall.Count)
                    linkCallNext.Enabled = false;

                lblCall.Text = listCall[iCount - 1];
                
                lblCallCount.Text = iCount.ToString();

            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_linkCallNext_Click() : " + ex.Message);
            }
        }

        private void linkCallPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps back through listCall in the same way as linkPrevious_Click does for
                // memos, and disables Prev at 1.
                int iCount = Convert.ToInt16(lblCallCount.Text);
                iCount--;

                if (iCount < listCall.Count)
                    linkCallNext.Enabled = true;

                if (iCount == 1)
                    linkCallPrevious.Enabled = false;

                lblCall.Text = listCall[iCount - 1];

                lblCallCount.Text = iCount.ToString();
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_linkCallPrevious_Click() : " + ex.Message);
            }
        }


        /// <summary>
        /// Play Audio File
        /// </summary>
        public void thAudioProc()
        {
            // Runs on the worker thread from HandleAudioAction and plays only the first path in
            // m_strFilePath. A missing file is skipped without logging, and a locked file is
            // logged.
            try
            {
                Sound oSnd = new Sound();
                if (File.Exists(cObj.m_strFilePath[0]))
                {
                    FileInfo oInfo = new FileInfo(cObj.m_strFilePath[0]);
                    if (!CommonFunctions.IsFileLocked(oInfo))
                    {
                        oSnd.Play(cObj.m_strFilePath[0]);
                        // Resets the button after oSnd.Play returns; this runs off the UI thread,
                        // so the change goes through SetControlPropertyValue.
                        SetControlPropertyValue(cmdPlay, "Text", "Play");
                    }
                    else
                    {
                        debugAlarm.write("frmAction_performAudioAction() : Audio can not be played since file is in use.");
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write("frmNotification_cmdPlay_Click() : " + ex.Message);
            }
        }

        #region SetControlPropertyValue
        /// <summary>
        /// Sets a property by name on a control from any thread. Off the UI thread it calls itself
        /// through Invoke, which blocks until the UI thread has run it. On the UI thread it
        /// compares names ignoring case, so "text" sets Text. A name that matches nothing changes
        /// nothing, and a value of the wrong type throws and is logged.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            try
            {
                if (oControl.InvokeRequired)
                {
                    SetControlValueCallback oDelegate = new SetControlValueCallback(SetControlPropertyValue);
                    oControl.Invoke(oDelegate, new object[] { oControl, propName, propValue });
                }
                else
                {
                    Type t = oControl.GetType();
                    PropertyInfo[] props = t.GetProperties();
                    foreach (PropertyInfo p in props)
                    {
                        if (p.Name.ToUpper() == propName.ToUpper())
                        {
                            p.SetValue(oControl, propValue, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                debugAlarm.write(this.Name + "_SetControlPropertyValue():" + ex.Message);
            }
        }
        #endregion

        #region showPanels
        /// <summary>
        /// Load passes false so every panel starts hidden, and the resize methods then turn on only
        /// the ones with data.
        /// </summary>
        public void showPanels(bool bValue)
        {
            panelCall.Visible = bValue;
            panelNote.Visible = bValue;
            panelAudioBtn.Visible = bValue;
            panelMemoCounter.Visible = bValue;
            panelCallCounter.Visible = bValue;
        }
        #endregion
    }
}
