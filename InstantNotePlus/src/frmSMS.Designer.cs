namespace InstantNotePlus
{
    partial class frmSMS
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuSelect;
        private System.Windows.Forms.MenuItem mnuMenu;
        private System.Windows.Forms.MenuItem mnuAdd;
        private System.Windows.Forms.MenuItem mnuUpdate;
        private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.MenuItem mnuDeleteAll;
        private System.Windows.Forms.MenuItem mnuBack;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Panel panelSMS;
        private System.Windows.Forms.ListBox lstSMS;
        private System.Windows.Forms.TextBox txtSMS;
        private System.Windows.Forms.CheckBox chkPredefine;
        private System.Windows.Forms.Button cmdContacts;
        private System.Windows.Forms.Label lblto;
        private System.Windows.Forms.TextBox txtPhoneNo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuSelect = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuAdd = new System.Windows.Forms.MenuItem();
            this.mnuUpdate = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.mnuDeleteAll = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuBack = new System.Windows.Forms.MenuItem();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panelSMS = new System.Windows.Forms.Panel();
            this.chkPredefine = new System.Windows.Forms.CheckBox();
            this.cmdContacts = new System.Windows.Forms.Button();
            this.lblto = new System.Windows.Forms.Label();
            this.txtPhoneNo = new System.Windows.Forms.TextBox();
            this.lstSMS = new System.Windows.Forms.ListBox();
            this.txtSMS = new System.Windows.Forms.TextBox();
            this.panelSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuSelect);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // mnuSelect
            // 
            this.mnuSelect.Text = "Select";
            this.mnuSelect.Click += new System.EventHandler(this.mnuSelect_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuAdd);
            this.mnuMenu.MenuItems.Add(this.mnuUpdate);
            this.mnuMenu.MenuItems.Add(this.menuItem1);
            this.mnuMenu.MenuItems.Add(this.mnuDelete);
            this.mnuMenu.MenuItems.Add(this.mnuDeleteAll);
            this.mnuMenu.MenuItems.Add(this.menuItem2);
            this.mnuMenu.MenuItems.Add(this.mnuBack);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuAdd
            // 
            this.mnuAdd.Text = "Add";
            this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.Text = "Update";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mnuDelete
            // 
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuDeleteAll
            // 
            this.mnuDeleteAll.Text = "Delete All";
            this.mnuDeleteAll.Click += new System.EventHandler(this.mnuDeleteAll_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // mnuBack
            // 
            this.mnuBack.Text = "Back";
            this.mnuBack.Click += new System.EventHandler(this.mnuBack_Click);
            // 
            // inputPanel
            // 
            this.inputPanel.EnabledChanged += new System.EventHandler(this.inputPanel_EnabledChanged);
            // 
            // panelSMS
            // 
            this.panelSMS.AutoScroll = true;
            this.panelSMS.Controls.Add(this.chkPredefine);
            this.panelSMS.Controls.Add(this.cmdContacts);
            this.panelSMS.Controls.Add(this.lblto);
            this.panelSMS.Controls.Add(this.txtPhoneNo);
            this.panelSMS.Controls.Add(this.lstSMS);
            this.panelSMS.Controls.Add(this.txtSMS);
            this.panelSMS.Location = new System.Drawing.Point(0, 0);
            this.panelSMS.Name = "panelSMS";
            this.panelSMS.Size = new System.Drawing.Size(240, 268);
            // 
            // chkPredefine
            // 
            this.chkPredefine.Location = new System.Drawing.Point(0, 25);
            this.chkPredefine.Name = "chkPredefine";
            this.chkPredefine.Size = new System.Drawing.Size(160, 20);
            this.chkPredefine.TabIndex = 14;
            this.chkPredefine.Text = "Pre Defined SMS";
            this.chkPredefine.CheckStateChanged += new System.EventHandler(this.chkPredefine_CheckStateChanged);
            // 
            // cmdContacts
            // 
            this.cmdContacts.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.cmdContacts.Location = new System.Drawing.Point(167, 0);
            this.cmdContacts.Name = "cmdContacts";
            this.cmdContacts.Size = new System.Drawing.Size(58, 21);
            this.cmdContacts.TabIndex = 12;
            this.cmdContacts.Text = "Contacts";
            this.cmdContacts.Click += new System.EventHandler(this.cmdContacts_Click);
            // 
            // lblto
            // 
            this.lblto.Location = new System.Drawing.Point(2, 3);
            this.lblto.Name = "lblto";
            this.lblto.Size = new System.Drawing.Size(23, 21);
            this.lblto.Text = "To:";
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.Location = new System.Drawing.Point(27, 0);
            this.txtPhoneNo.MaxLength = 40;
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(138, 21);
            this.txtPhoneNo.TabIndex = 11;
            this.txtPhoneNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPhoneNo_KeyPress);
            // 
            // lstSMS
            // 
            this.lstSMS.Location = new System.Drawing.Point(81, 119);
            this.lstSMS.Name = "lstSMS";
            this.lstSMS.Size = new System.Drawing.Size(144, 114);
            this.lstSMS.TabIndex = 15;
            // 
            // txtSMS
            // 
            this.txtSMS.Location = new System.Drawing.Point(2, 55);
            this.txtSMS.MaxLength = 150;
            this.txtSMS.Multiline = true;
            this.txtSMS.Name = "txtSMS";
            this.txtSMS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMS.Size = new System.Drawing.Size(163, 139);
            this.txtSMS.TabIndex = 13;
            // 
            // frmSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Controls.Add(this.panelSMS);
            this.Menu = this.mainMenu1;
            this.Name = "frmSMS";
            this.Text = "SMS";
            this.Load += new System.EventHandler(this.frmSMS_Load);
            this.Resize += new System.EventHandler(this.frmSMS_Resize);
            this.panelSMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
