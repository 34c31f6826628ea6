namespace InstantNotePlus
{
    partial class frmMemo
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
        private System.Windows.Forms.Panel panelMemo;
        private System.Windows.Forms.ListBox lstMemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.CheckBox chkPredefine;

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
            this.panelMemo = new System.Windows.Forms.Panel();
            this.chkPredefine = new System.Windows.Forms.CheckBox();
            this.lstMemo = new System.Windows.Forms.ListBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.panelMemo.SuspendLayout();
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
            // panelMemo
            // 
            this.panelMemo.AutoScroll = true;
            this.panelMemo.Controls.Add(this.chkPredefine);
            this.panelMemo.Controls.Add(this.lstMemo);
            this.panelMemo.Controls.Add(this.txtMemo);
            this.panelMemo.Location = new System.Drawing.Point(0, 0);
            this.panelMemo.Name = "panelMemo";
            this.panelMemo.Size = new System.Drawing.Size(240, 268);
            // 
            // chkPredefine
            // 
            this.chkPredefine.Location = new System.Drawing.Point(0, 25);
            this.chkPredefine.Name = "chkPredefine";
            this.chkPredefine.Size = new System.Drawing.Size(160, 20);
            this.chkPredefine.TabIndex = 14;
            this.chkPredefine.Text = "Pre Defined Memo";
            this.chkPredefine.CheckStateChanged += new System.EventHandler(this.chkPredefine_CheckStateChanged);
            // 
            // lstMemo
            // 
            this.lstMemo.Location = new System.Drawing.Point(81, 119);
            this.lstMemo.Name = "lstMemo";
            this.lstMemo.Size = new System.Drawing.Size(144, 114);
            this.lstMemo.TabIndex = 15;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(2, 55);
            this.txtMemo.MaxLength = 150;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(163, 139);
            this.txtMemo.TabIndex = 13;
            // 
            // frmMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Controls.Add(this.panelMemo);
            this.Menu = this.mainMenu1;
            this.Name = "frmMemo";
            this.Text = "Memo";
            this.Load += new System.EventHandler(this.frmMemo_Load);
            this.Resize += new System.EventHandler(this.frmMemo_Resize);
            this.panelMemo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
