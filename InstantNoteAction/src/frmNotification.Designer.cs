namespace InstantNoteAction
{
    partial class frmNotification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNote = new System.Windows.Forms.TextBox();
            this.panelNote = new System.Windows.Forms.Panel();
            this.panelMemoCounter = new System.Windows.Forms.Panel();
            this.lblMemoCount = new System.Windows.Forms.Label();
            this.lblMemoCountTotal = new System.Windows.Forms.Label();
            this.linkNext = new System.Windows.Forms.LinkLabel();
            this.linkPrevious = new System.Windows.Forms.LinkLabel();
            this.panelCall = new System.Windows.Forms.Panel();
            this.panelCallCounter = new System.Windows.Forms.Panel();
            this.lblCallCount = new System.Windows.Forms.Label();
            this.lblCallCountTotal = new System.Windows.Forms.Label();
            this.linkCallNext = new System.Windows.Forms.LinkLabel();
            this.linkCallPrevious = new System.Windows.Forms.LinkLabel();
            this.cmdYes = new System.Windows.Forms.Button();
            this.lblCall = new System.Windows.Forms.Label();
            this.cmdPlay = new System.Windows.Forms.Button();
            this.panelAudioBtn = new System.Windows.Forms.Panel();
            this.panelNote.SuspendLayout();
            this.panelMemoCounter.SuspendLayout();
            this.panelCall.SuspendLayout();
            this.panelCallCounter.SuspendLayout();
            this.panelAudioBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtNote
            // 
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNote.Location = new System.Drawing.Point(1, 2);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(225, 40);
            this.txtNote.TabIndex = 8;
            // 
            // panelNote
            // 
            this.panelNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNote.BackColor = System.Drawing.Color.Black;
            this.panelNote.Controls.Add(this.panelMemoCounter);
            this.panelNote.Controls.Add(this.txtNote);
            this.panelNote.Location = new System.Drawing.Point(0, 0);
            this.panelNote.Name = "panelNote";
            this.panelNote.Size = new System.Drawing.Size(231, 60);
            // 
            // panelMemoCounter
            // 
            this.panelMemoCounter.BackColor = System.Drawing.Color.Black;
            this.panelMemoCounter.Controls.Add(this.lblMemoCount);
            this.panelMemoCounter.Controls.Add(this.lblMemoCountTotal);
            this.panelMemoCounter.Controls.Add(this.linkNext);
            this.panelMemoCounter.Controls.Add(this.linkPrevious);
            this.panelMemoCounter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMemoCounter.Location = new System.Drawing.Point(0, 46);
            this.panelMemoCounter.Name = "panelMemoCounter";
            this.panelMemoCounter.Size = new System.Drawing.Size(231, 14);
            // 
            // lblMemoCount
            // 
            this.lblMemoCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMemoCount.BackColor = System.Drawing.Color.Black;
            this.lblMemoCount.ForeColor = System.Drawing.Color.Lime;
            this.lblMemoCount.Location = new System.Drawing.Point(76, 0);
            this.lblMemoCount.Name = "lblMemoCount";
            this.lblMemoCount.Size = new System.Drawing.Size(23, 13);
            this.lblMemoCount.Text = "1";
            this.lblMemoCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblMemoCountTotal
            // 
            this.lblMemoCountTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMemoCountTotal.BackColor = System.Drawing.Color.Black;
            this.lblMemoCountTotal.ForeColor = System.Drawing.Color.Lime;
            this.lblMemoCountTotal.Location = new System.Drawing.Point(103, 0);
            this.lblMemoCountTotal.Name = "lblMemoCountTotal";
            this.lblMemoCountTotal.Size = new System.Drawing.Size(37, 13);
            this.lblMemoCountTotal.Text = "of  1";
            this.lblMemoCountTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkNext
            // 
            this.linkNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkNext.ForeColor = System.Drawing.Color.Lime;
            this.linkNext.Location = new System.Drawing.Point(198, 0);
            this.linkNext.Name = "linkNext";
            this.linkNext.Size = new System.Drawing.Size(37, 19);
            this.linkNext.TabIndex = 10;
            this.linkNext.Text = "Next";
            this.linkNext.Click += new System.EventHandler(this.linkNext_Click);
            // 
            // linkPrevious
            // 
            this.linkPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkPrevious.ForeColor = System.Drawing.Color.Lime;
            this.linkPrevious.Location = new System.Drawing.Point(1, 0);
            this.linkPrevious.Name = "linkPrevious";
            this.linkPrevious.Size = new System.Drawing.Size(35, 19);
            this.linkPrevious.TabIndex = 9;
            this.linkPrevious.Text = "Prev";
            this.linkPrevious.Click += new System.EventHandler(this.linkPrevious_Click);
            // 
            // panelCall
            // 
            this.panelCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCall.BackColor = System.Drawing.Color.Black;
            this.panelCall.Controls.Add(this.panelCallCounter);
            this.panelCall.Controls.Add(this.cmdYes);
            this.panelCall.Controls.Add(this.lblCall);
            this.panelCall.Location = new System.Drawing.Point(0, 63);
            this.panelCall.Name = "panelCall";
            this.panelCall.Size = new System.Drawing.Size(235, 61);
            // 
            // panelCallCounter
            // 
            this.panelCallCounter.BackColor = System.Drawing.Color.Black;
            this.panelCallCounter.Controls.Add(this.lblCallCount);
            this.panelCallCounter.Controls.Add(this.lblCallCountTotal);
            this.panelCallCounter.Controls.Add(this.linkCallNext);
            this.panelCallCounter.Controls.Add(this.linkCallPrevious);
            this.panelCallCounter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCallCounter.Location = new System.Drawing.Point(0, 45);
            this.panelCallCounter.Name = "panelCallCounter";
            this.panelCallCounter.Size = new System.Drawing.Size(235, 16);
            // 
            // lblCallCount
            // 
            this.lblCallCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCallCount.BackColor = System.Drawing.Color.Black;
            this.lblCallCount.ForeColor = System.Drawing.Color.Lime;
            this.lblCallCount.Location = new System.Drawing.Point(76, 0);
            this.lblCallCount.Name = "lblCallCount";
            this.lblCallCount.Size = new System.Drawing.Size(27, 13);
            this.lblCallCount.Text = "1";
            this.lblCallCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCallCountTotal
            // 
            this.lblCallCountTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCallCountTotal.BackColor = System.Drawing.Color.Black;
            this.lblCallCountTotal.ForeColor = System.Drawing.Color.Lime;
            this.lblCallCountTotal.Location = new System.Drawing.Point(103, 0);
            this.lblCallCountTotal.Name = "lblCallCountTotal";
            this.lblCallCountTotal.Size = new System.Drawing.Size(41, 13);
            this.lblCallCountTotal.Text = "of  1";
            this.lblCallCountTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkCallNext
            // 
            this.linkCallNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkCallNext.ForeColor = System.Drawing.Color.Lime;
            this.linkCallNext.Location = new System.Drawing.Point(198, 0);
            this.linkCallNext.Name = "linkCallNext";
            this.linkCallNext.Size = new System.Drawing.Size(41, 14);
            this.linkCallNext.TabIndex = 10;
            this.linkCallNext.Text = "Next";
            this.linkCallNext.Click += new System.EventHandler(this.linkCallNext_Click);
            // 
            // linkCallPrevious
            // 
            this.linkCallPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkCallPrevious.ForeColor = System.Drawing.Color.Lime;
            this.linkCallPrevious.Location = new System.Drawing.Point(1, 0);
            this.linkCallPrevious.Name = "linkCallPrevious";
            this.linkCallPrevious.Size = new System.Drawing.Size(39, 15);
            this.linkCallPrevious.TabIndex = 9;
            this.linkCallPrevious.Text = "Prev";
            this.linkCallPrevious.Click += new System.EventHandler(this.linkCallPrevious_Click);
            // 
            // cmdYes
            // 
            this.cmdYes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdYes.BackColor = System.Drawing.SystemColors.Control;
            this.cmdYes.Location = new System.Drawing.Point(168, 3);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(60, 20);
            this.cmdYes.TabIndex = 3;
            this.cmdYes.Text = "Yes";
            this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
            // 
            // lblCall
            // 
            this.lblCall.ForeColor = System.Drawing.Color.White;
            this.lblCall.Location = new System.Drawing.Point(1, 6);
            this.lblCall.Name = "lblCall";
            this.lblCall.Size = new System.Drawing.Size(161, 34);
            this.lblCall.Text = "Do you want to call to";
            // 
            // cmdPlay
            // 
            this.cmdPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPlay.BackColor = System.Drawing.SystemColors.Control;
            this.cmdPlay.Location = new System.Drawing.Point(1, 0);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(65, 20);
            this.cmdPlay.TabIndex = 2;
            this.cmdPlay.Text = "Stop";
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // panelAudioBtn
            // 
            this.panelAudioBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAudioBtn.BackColor = System.Drawing.Color.Black;
            this.panelAudioBtn.Controls.Add(this.cmdPlay);
            this.panelAudioBtn.Location = new System.Drawing.Point(-1, 132);
            this.panelAudioBtn.Name = "panelAudioBtn";
            this.panelAudioBtn.Size = new System.Drawing.Size(232, 19);
            // 
            // frmNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(238, 152);
            this.Controls.Add(this.panelCall);
            this.Controls.Add(this.panelAudioBtn);
            this.Controls.Add(this.panelNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmNotification";
            this.Text = "InstantNote+";
            this.Load += new System.EventHandler(this.frmNotification_Load);
            this.LostFocus += new System.EventHandler(this.frmNotification_LostFocus);
            this.GotFocus += new System.EventHandler(this.frmNotification_GotFocus);
            this.panelNote.ResumeLayout(false);
            this.panelMemoCounter.ResumeLayout(false);
            this.panelCall.ResumeLayout(false);
            this.panelCallCounter.ResumeLayout(false);
            this.panelAudioBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Panel panelNote;
        private System.Windows.Forms.Panel panelCall;
        private System.Windows.Forms.Label lblCall;
        private System.Windows.Forms.Panel panelCallCounter;
        private System.Windows.Forms.Label lblCallCount;
        private System.Windows.Forms.Label lblCallCountTotal;
        private System.Windows.Forms.LinkLabel linkCallNext;
        private System.Windows.Forms.LinkLabel linkCallPrevious;
        private System.Windows.Forms.Button cmdYes;
        private System.Windows.Forms.Button cmdPlay;
        private System.Windows.Forms.Panel panelAudioBtn;
        private System.Windows.Forms.Panel panelMemoCounter;
        private System.Windows.Forms.Label lblMemoCount;
        private System.Windows.Forms.Label lblMemoCountTotal;
        private System.Windows.Forms.LinkLabel linkNext;
        private System.Windows.Forms.LinkLabel linkPrevious;
    }
}
