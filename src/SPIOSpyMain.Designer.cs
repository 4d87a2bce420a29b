namespace SPIOSpy
{
    partial class SPIOSpyMain
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPIOSpyMain));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenGalaxyRepositoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectGalaxyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckForIODuplicatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Label1 = new System.Windows.Forms.Label();
            this.ResetFiltersButton = new System.Windows.Forms.Button();
            this.AreasCombo = new System.Windows.Forms.ComboBox();
            this.FilterBox = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.InstanceCombo = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.HistoryCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AlarmCombo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ReloadDBButton = new System.Windows.Forms.Button();
            this.IOListingGrid = new System.Windows.Forms.DataGridView();
            this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstanceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Attribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IOAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DerivedFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Alarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmPriority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlarmMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeStrings = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedCellToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowReferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.BRILETORLogo = new System.Windows.Forms.ToolStripStatusLabel();
            this.CurrentStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.FilterTimer = new System.Windows.Forms.Timer(this.components);
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MainMenu.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IOListingGrid)).BeginInit();
            this.PopupMenu.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.LicenseToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(6, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1200, 24);
            this.MainMenu.TabIndex = 0;
            this.MainMenu.Text = "menuStrip1";
            this.MainMenu.MenuActivate += new System.EventHandler(this.MainMenu_MenuActivate);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenGalaxyRepositoryToolStripMenuItem,
            this.SelectGalaxyToolStripMenuItem,
            this.CheckForIODuplicatesToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // OpenGalaxyRepositoryToolStripMenuItem
            // 
            this.OpenGalaxyRepositoryToolStripMenuItem.Name = "OpenGalaxyRepositoryToolStripMenuItem";
            this.OpenGalaxyRepositoryToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.OpenGalaxyRepositoryToolStripMenuItem.Text = "Select SQL Server";
            this.OpenGalaxyRepositoryToolStripMenuItem.Click += new System.EventHandler(this.SelectSQLServerToolStripMenuItem_Click);
            // 
            // SelectGalaxyToolStripMenuItem
            // 
            this.SelectGalaxyToolStripMenuItem.Name = "SelectGalaxyToolStripMenuItem";
            this.SelectGalaxyToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.SelectGalaxyToolStripMenuItem.Text = "Select Galaxy";
            this.SelectGalaxyToolStripMenuItem.Click += new System.EventHandler(this.SelectGalaxyToolStripMenuItem_Click);
            // 
            // CheckForIODuplicatesToolStripMenuItem
            // 
            this.CheckForIODuplicatesToolStripMenuItem.Name = "CheckForIODuplicatesToolStripMenuItem";
            this.CheckForIODuplicatesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.CheckForIODuplicatesToolStripMenuItem.Text = "Check For I/O Duplicates";
            this.CheckForIODuplicatesToolStripMenuItem.Click += new System.EventHandler(this.CheckForIODuplicatesToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // LicenseToolStripMenuItem
            // 
            this.LicenseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem});
            this.LicenseToolStripMenuItem.Name = "LicenseToolStripMenuItem";
            this.LicenseToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.LicenseToolStripMenuItem.Text = "License";
            this.LicenseToolStripMenuItem.Visible = false;
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.AddToolStripMenuItem.Text = "Add";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(13, 20);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(29, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Area";
            // 
            // ResetFiltersButton
            // 
            this.ResetFiltersButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ResetFiltersButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetFiltersButton.Image")));
            this.ResetFiltersButton.Location = new System.Drawing.Point(862, 37);
            this.ResetFiltersButton.Name = "ResetFiltersButton";
            this.ResetFiltersButton.Size = new System.Drawing.Size(20, 20);
            this.ResetFiltersButton.TabIndex = 10;
            this.ToolTip.SetToolTip(this.ResetFiltersButton, "Reset filters");
            this.ResetFiltersButton.UseVisualStyleBackColor = true;
            this.ResetFiltersButton.Click += new System.EventHandler(this.ResetFiltersButton_Click);
            // 
            // AreasCombo
            // 
            this.AreasCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.AreasCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.AreasCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AreasCombo.DropDownWidth = 70;
            this.AreasCombo.FormattingEnabled = true;
            this.AreasCombo.Items.AddRange(new object[] {
            "All",
            "Current",
            "Obsolete"});
            this.AreasCombo.Location = new System.Drawing.Point(14, 37);
            this.AreasCombo.Name = "AreasCombo";
            this.AreasCombo.Size = new System.Drawing.Size(200, 21);
            this.AreasCombo.TabIndex = 1;
            this.AreasCombo.SelectedIndexChanged += new System.EventHandler(this.AreasCombo_SelectedIndexChanged);
            // 
            // FilterBox
            // 
            this.FilterBox.Location = new System.Drawing.Point(610, 37);
            this.FilterBox.Name = "FilterBox";
            this.FilterBox.Size = new System.Drawing.Size(250, 20);
            this.FilterBox.TabIndex = 9;
            this.ToolTip.SetToolTip(this.FilterBox, "Find text in Attribute, IO Address or Alam Message fields. \r\nUse ^ at the  end to search for text that ends with the entered text.\r\nUse * as a wildcard.");
            this.FilterBox.TextChanged += new System.EventHandler(this.FilterBox_TextChanged);
            this.FilterBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterBox_KeyDown);
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(609, 20);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(51, 13);
            this.Label8.TabIndex = 8;
            this.Label8.Text = "Find Text";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(219, 20);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(48, 13);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "Instance";
            // 
            // InstanceCombo
            // 
            this.InstanceCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.InstanceCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.InstanceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InstanceCombo.DropDownWidth = 150;
            this.InstanceCombo.FormattingEnabled = true;
            this.InstanceCombo.Location = new System.Drawing.Point(220, 37);
            this.InstanceCombo.Name = "InstanceCombo";
            this.InstanceCombo.Size = new System.Drawing.Size(200, 21);
            this.InstanceCombo.TabIndex = 3;
            this.InstanceCombo.SelectedIndexChanged += new System.EventHandler(this.InstanceCombo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.HistoryCombo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.AlarmCombo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ReloadDBButton);
            this.groupBox1.Controls.Add(this.InstanceCombo);
            this.groupBox1.Controls.Add(this.Label6);
            this.groupBox1.Controls.Add(this.Label8);
            this.groupBox1.Controls.Add(this.FilterBox);
            this.groupBox1.Controls.Add(this.AreasCombo);
            this.groupBox1.Controls.Add(this.ResetFiltersButton);
            this.groupBox1.Controls.Add(this.Label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(6, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox1.Size = new System.Drawing.Size(1200, 71);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter";
            // 
            // HistoryCombo
            // 
            this.HistoryCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.HistoryCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.HistoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HistoryCombo.DropDownWidth = 150;
            this.HistoryCombo.FormattingEnabled = true;
            this.HistoryCombo.Location = new System.Drawing.Point(518, 37);
            this.HistoryCombo.Name = "HistoryCombo";
            this.HistoryCombo.Size = new System.Drawing.Size(86, 21);
            this.HistoryCombo.TabIndex = 7;
            this.HistoryCombo.SelectedIndexChanged += new System.EventHandler(this.HistoryCombo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(517, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "History";
            // 
            // AlarmCombo
            // 
            this.AlarmCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.AlarmCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.AlarmCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AlarmCombo.DropDownWidth = 150;
            this.AlarmCombo.FormattingEnabled = true;
            this.AlarmCombo.Location = new System.Drawing.Point(426, 37);
            this.AlarmCombo.Name = "AlarmCombo";
            this.AlarmCombo.Size = new System.Drawing.Size(86, 21);
            this.AlarmCombo.TabIndex = 5;
            this.AlarmCombo.SelectedIndexChanged += new System.EventHandler(this.AlarmCombo_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(425, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Alarm";
            // 
            // ReloadDBButton
            // 
            this.ReloadDBButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ReloadDBButton.Image = ((System.Drawing.Image)(resources.GetObject("ReloadDBButton.Image")));
            this.ReloadDBButton.Location = new System.Drawing.Point(884, 37);
            this.ReloadDBButton.Name = "ReloadDBButton";
            this.ReloadDBButton.Size = new System.Drawing.Size(20, 20);
            this.ReloadDBButton.TabIndex = 11;
            this.ToolTip.SetToolTip(this.ReloadDBButton, "Reload cached Galaxy data");
            this.ReloadDBButton.UseVisualStyleBackColor = true;
            this.ReloadDBButton.Click += new System.EventHandler(this.ReloadDBButton_Click);
            // 
            // IOListingGrid
            // 
            this.IOListingGrid.AllowUserToAddRows = false;
            this.IOListingGrid.AllowUserToDeleteRows = false;
            this.IOListingGrid.AllowUserToResizeRows = false;
            this.IOListingGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.IOListingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IOListingGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Area,
            this.InstanceName,
            this.Attribute,
            this.IOAddress,
            this.DerivedFrom,
            this.Alarm,
            this.History,
            this.AlarmPriority,
            this.AlarmMessage,
            this.AttributeStrings});
            this.IOListingGrid.ContextMenuStrip = this.PopupMenu;
            this.IOListingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IOListingGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.IOListingGrid.Location = new System.Drawing.Point(6, 95);
            this.IOListingGrid.MultiSelect = false;
            this.IOListingGrid.Name = "IOListingGrid";
            this.IOListingGrid.ReadOnly = true;
            this.IOListingGrid.RowHeadersVisible = false;
            this.IOListingGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.IOListingGrid.Size = new System.Drawing.Size(1200, 369);
            this.IOListingGrid.TabIndex = 2;
            this.IOListingGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.IOListingGrid_CellMouseDown);
            // 
            // Area
            // 
            this.Area.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Area.FillWeight = 1F;
            this.Area.HeaderText = "Area";
            this.Area.Name = "Area";
            this.Area.ReadOnly = true;
            // 
            // InstanceName
            // 
            this.InstanceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.InstanceName.FillWeight = 1F;
            this.InstanceName.HeaderText = "Instance Name";
            this.InstanceName.Name = "InstanceName";
            this.InstanceName.ReadOnly = true;
            // 
            // Attribute
            // 
            this.Attribute.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Attribute.FillWeight = 1F;
            this.Attribute.HeaderText = "Attribute";
            this.Attribute.Name = "Attribute";
            this.Attribute.ReadOnly = true;
            // 
            // IOAddress
            // 
            this.IOAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IOAddress.FillWeight = 1F;
            this.IOAddress.HeaderText = "IO Address";
            this.IOAddress.Name = "IOAddress";
            this.IOAddress.ReadOnly = true;
            // 
            // DerivedFrom
            // 
            this.DerivedFrom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DerivedFrom.FillWeight = 1F;
            this.DerivedFrom.HeaderText = "Derived From";
            this.DerivedFrom.Name = "DerivedFrom";
            this.DerivedFrom.ReadOnly = true;
            // 
            // Alarm
            // 
            this.Alarm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Alarm.FillWeight = 1F;
            this.Alarm.HeaderText = "Alarm";
            this.Alarm.Name = "Alarm";
            this.Alarm.ReadOnly = true;
            // 
            // History
            // 
            this.History.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.History.FillWeight = 1F;
            this.History.HeaderText = "History";
            this.History.Name = "History";
            this.History.ReadOnly = true;
            // 
            // AlarmPriority
            // 
            this.AlarmPriority.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AlarmPriority.FillWeight = 1F;
            this.AlarmPriority.HeaderText = "Alarm Priority";
            this.AlarmPriority.Name = "AlarmPriority";
            this.AlarmPriority.ReadOnly = true;
            // 
            // AlarmMessage
            // 
            this.AlarmMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AlarmMessage.FillWeight = 1F;
            this.AlarmMessage.HeaderText = "Alarm Message";
            this.AlarmMessage.Name = "AlarmMessage";
            this.AlarmMessage.ReadOnly = true;
            // 
            // AttributeStrings
            // 
            this.AttributeStrings.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeStrings.FillWeight = 1F;
            this.AttributeStrings.HeaderText = "Attribute Strings";
            this.AttributeStrings.MinimumWidth = 50;
            this.AttributeStrings.Name = "AttributeStrings";
            this.AttributeStrings.ReadOnly = true;
            this.AttributeStrings.Visible = false;
            // 
            // PopupMenu
            // 
            this.PopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.copySelectedCellToolStripMenuItem,
            this.ShowReferencesToolStripMenuItem});
            this.PopupMenu.Name = "mnuPopup";
            this.PopupMenu.Size = new System.Drawing.Size(193, 92);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.copyToolStripMenuItem.Text = "Copy All Rows";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // copySelectedCellToolStripMenuItem
            // 
            this.copySelectedCellToolStripMenuItem.Name = "copySelectedCellToolStripMenuItem";
            this.copySelectedCellToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.copySelectedCellToolStripMenuItem.Text = "Copy Selected Cell";
            this.copySelectedCellToolStripMenuItem.Click += new System.EventHandler(this.CopySelectedCellToolStripMenuItem_Click);
            // 
            // ShowReferencesToolStripMenuItem
            // 
            this.ShowReferencesToolStripMenuItem.Name = "ShowReferencesToolStripMenuItem";
            this.ShowReferencesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.ShowReferencesToolStripMenuItem.Text = "Show References";
            this.ShowReferencesToolStripMenuItem.Click += new System.EventHandler(this.ShowReferencesToolStripMenuItem_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BRILETORLogo,
            this.CurrentStatus});
            this.StatusBar.Location = new System.Drawing.Point(6, 464);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(1200, 37);
            this.StatusBar.TabIndex = 3;
            this.StatusBar.Text = "statusStrip1";
            // 
            // BRILETORLogo
            // 
            this.BRILETORLogo.Image = ((System.Drawing.Image)(resources.GetObject("BRILETORLogo.Image")));
            this.BRILETORLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BRILETORLogo.Name = "BRILETORLogo";
            this.BRILETORLogo.Size = new System.Drawing.Size(108, 32);
            // 
            // CurrentStatus
            // 
            this.CurrentStatus.Name = "CurrentStatus";
            this.CurrentStatus.Size = new System.Drawing.Size(0, 32);
            this.CurrentStatus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // FilterTimer
            // 
            this.FilterTimer.Interval = 500;
            this.FilterTimer.Tick += new System.EventHandler(this.FilterTimer_Tick);
            // 
            // ToolTip
            // 
            this.ToolTip.AutomaticDelay = 50;
            this.ToolTip.AutoPopDelay = 10000;
            this.ToolTip.InitialDelay = 50;
            this.ToolTip.ReshowDelay = 10;
            // 
            // SPIOSpyMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1212, 501);
            this.Controls.Add(this.IOListingGrid);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MainMenu;
            this.Name = "SPIOSpyMain";
            this.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ArchestrA System Platform I/O Spy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IOListingGrid)).EndInit();
            this.PopupMenu.ResumeLayout(false);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenGalaxyRepositoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button ResetFiltersButton;
        internal System.Windows.Forms.ComboBox AreasCombo;
        internal System.Windows.Forms.TextBox FilterBox;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.ComboBox InstanceCombo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView IOListingGrid;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel CurrentStatus;
        private System.Windows.Forms.ToolStripMenuItem CheckForIODuplicatesToolStripMenuItem;
        private System.Windows.Forms.Timer FilterTimer;
        private System.Windows.Forms.ToolStripMenuItem SelectGalaxyToolStripMenuItem;
        protected System.Windows.Forms.ContextMenuStrip PopupMenu;
        protected System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolTip ToolTip;
        internal System.Windows.Forms.Button ReloadDBButton;
        internal System.Windows.Forms.ComboBox AlarmCombo;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox HistoryCombo;
        internal System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Area;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstanceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Attribute;
        private System.Windows.Forms.DataGridViewTextBoxColumn IOAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn DerivedFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn History;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmPriority;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeStrings;
        private System.Windows.Forms.ToolStripMenuItem ShowReferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LicenseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel BRILETORLogo;
        private System.Windows.Forms.ToolStripMenuItem copySelectedCellToolStripMenuItem;
    }
}
