namespace ObmeVex.Forms
{
    partial class CDDInfoEntry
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDDInfoEntry));
            this.splitMainContainer = new System.Windows.Forms.SplitContainer();
            this.splitInstructionsAndEntry = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblPanelTitleDesc = new System.Windows.Forms.Label();
            this.lblPanelTitle = new System.Windows.Forms.Label();
            this.splitLeftSideMenuWithPanels = new System.Windows.Forms.SplitContainer();
            this.toolstripRightSideNav = new System.Windows.Forms.ToolStrip();
            this.btnToolStripCDDLogin = new System.Windows.Forms.ToolStripButton();
            this.btnToolStripSelectData = new System.Windows.Forms.ToolStripButton();
            this.btnToolStripSaveInfo = new System.Windows.Forms.ToolStripButton();
            this.pnlSelectDatabaseTable = new System.Windows.Forms.Panel();
            this.tabSourceSelections = new System.Windows.Forms.TabControl();
            this.tabTableSelect = new System.Windows.Forms.TabPage();
            this.splitDatabaseAndTablePanelGridSplit = new System.Windows.Forms.SplitContainer();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbDatabaseSelect = new System.Windows.Forms.ComboBox();
            this.splitTableListAndFilter = new System.Windows.Forms.SplitContainer();
            this.dgrdDatabaseAndTableList = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowSystemTables = new System.Windows.Forms.CheckBox();
            this.txtDatabaseAndTableFilter = new System.Windows.Forms.TextBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.tabSQLSelect = new System.Windows.Forms.TabPage();
            this.splitSQLSourceTextAndButton = new System.Windows.Forms.SplitContainer();
            this.btnQueryBuilder = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSQLStatement = new System.Windows.Forms.RichTextBox();
            this.pnlConnectToCDD = new System.Windows.Forms.Panel();
            this.btnFindCDD = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDataDictionaryLocation = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlSaveDataConnFileAndFinish = new System.Windows.Forms.Panel();
            this.txtODCFileNameLocationWarning = new System.Windows.Forms.RichTextBox();
            this.txtFriendlyName = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFileNameOfODC = new System.Windows.Forms.RichTextBox();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkSavePasswordInFile = new System.Windows.Forms.CheckBox();
            this.btnBrowseForodcLocation = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitMainContainer)).BeginInit();
            this.splitMainContainer.Panel1.SuspendLayout();
            this.splitMainContainer.Panel2.SuspendLayout();
            this.splitMainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitInstructionsAndEntry)).BeginInit();
            this.splitInstructionsAndEntry.Panel1.SuspendLayout();
            this.splitInstructionsAndEntry.Panel2.SuspendLayout();
            this.splitInstructionsAndEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftSideMenuWithPanels)).BeginInit();
            this.splitLeftSideMenuWithPanels.Panel1.SuspendLayout();
            this.splitLeftSideMenuWithPanels.Panel2.SuspendLayout();
            this.splitLeftSideMenuWithPanels.SuspendLayout();
            this.toolstripRightSideNav.SuspendLayout();
            this.pnlSelectDatabaseTable.SuspendLayout();
            this.tabSourceSelections.SuspendLayout();
            this.tabTableSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitDatabaseAndTablePanelGridSplit)).BeginInit();
            this.splitDatabaseAndTablePanelGridSplit.Panel1.SuspendLayout();
            this.splitDatabaseAndTablePanelGridSplit.Panel2.SuspendLayout();
            this.splitDatabaseAndTablePanelGridSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTableListAndFilter)).BeginInit();
            this.splitTableListAndFilter.Panel1.SuspendLayout();
            this.splitTableListAndFilter.Panel2.SuspendLayout();
            this.splitTableListAndFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdDatabaseAndTableList)).BeginInit();
            this.tabSQLSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitSQLSourceTextAndButton)).BeginInit();
            this.splitSQLSourceTextAndButton.Panel1.SuspendLayout();
            this.splitSQLSourceTextAndButton.Panel2.SuspendLayout();
            this.splitSQLSourceTextAndButton.SuspendLayout();
            this.pnlConnectToCDD.SuspendLayout();
            this.pnlSaveDataConnFileAndFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMainContainer
            // 
            this.splitMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMainContainer.IsSplitterFixed = true;
            this.splitMainContainer.Location = new System.Drawing.Point(0, 0);
            this.splitMainContainer.Name = "splitMainContainer";
            this.splitMainContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMainContainer.Panel1
            // 
            this.splitMainContainer.Panel1.Controls.Add(this.splitInstructionsAndEntry);
            // 
            // splitMainContainer.Panel2
            // 
            this.splitMainContainer.Panel2.Controls.Add(this.btnFinish);
            this.splitMainContainer.Panel2.Controls.Add(this.btnNext);
            this.splitMainContainer.Panel2.Controls.Add(this.btnBack);
            this.splitMainContainer.Panel2.Controls.Add(this.btnCancel);
            this.splitMainContainer.Size = new System.Drawing.Size(784, 561);
            this.splitMainContainer.SplitterDistance = 517;
            this.splitMainContainer.TabIndex = 0;
            // 
            // splitInstructionsAndEntry
            // 
            this.splitInstructionsAndEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInstructionsAndEntry.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitInstructionsAndEntry.IsSplitterFixed = true;
            this.splitInstructionsAndEntry.Location = new System.Drawing.Point(0, 0);
            this.splitInstructionsAndEntry.Name = "splitInstructionsAndEntry";
            this.splitInstructionsAndEntry.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitInstructionsAndEntry.Panel1
            // 
            this.splitInstructionsAndEntry.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitInstructionsAndEntry.Panel1.Controls.Add(this.pictureBox1);
            this.splitInstructionsAndEntry.Panel1.Controls.Add(this.lblPanelTitleDesc);
            this.splitInstructionsAndEntry.Panel1.Controls.Add(this.lblPanelTitle);
            // 
            // splitInstructionsAndEntry.Panel2
            // 
            this.splitInstructionsAndEntry.Panel2.Controls.Add(this.splitLeftSideMenuWithPanels);
            this.splitInstructionsAndEntry.Size = new System.Drawing.Size(784, 517);
            this.splitInstructionsAndEntry.SplitterDistance = 62;
            this.splitInstructionsAndEntry.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(728, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lblPanelTitleDesc
            // 
            this.lblPanelTitleDesc.AutoSize = true;
            this.lblPanelTitleDesc.Location = new System.Drawing.Point(30, 33);
            this.lblPanelTitleDesc.Name = "lblPanelTitleDesc";
            this.lblPanelTitleDesc.Size = new System.Drawing.Size(349, 13);
            this.lblPanelTitleDesc.TabIndex = 1;
            this.lblPanelTitleDesc.Text = "Enter the information required to connect to the QUANOZO Data Dictionary.";
            // 
            // lblPanelTitle
            // 
            this.lblPanelTitle.AutoSize = true;
            this.lblPanelTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelTitle.Location = new System.Drawing.Point(13, 11);
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.Size = new System.Drawing.Size(227, 16);
            this.lblPanelTitle.TabIndex = 0;
            this.lblPanelTitle.Text = "Connect to QUANOZO Data Dictionary";
            // 
            // splitLeftSideMenuWithPanels
            // 
            this.splitLeftSideMenuWithPanels.BackColor = System.Drawing.SystemColors.Control;
            this.splitLeftSideMenuWithPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeftSideMenuWithPanels.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitLeftSideMenuWithPanels.IsSplitterFixed = true;
            this.splitLeftSideMenuWithPanels.Location = new System.Drawing.Point(0, 0);
            this.splitLeftSideMenuWithPanels.Margin = new System.Windows.Forms.Padding(0);
            this.splitLeftSideMenuWithPanels.Name = "splitLeftSideMenuWithPanels";
            // 
            // splitLeftSideMenuWithPanels.Panel1
            // 
            this.splitLeftSideMenuWithPanels.Panel1.AccessibleName = "LeftSideMenuWithPanelsPanel1";
            this.splitLeftSideMenuWithPanels.Panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitLeftSideMenuWithPanels.Panel1.Controls.Add(this.toolstripRightSideNav);
            // 
            // splitLeftSideMenuWithPanels.Panel2
            // 
            this.splitLeftSideMenuWithPanels.Panel2.AccessibleName = "LeftSideMenuWithPanelsPanel2";
            this.splitLeftSideMenuWithPanels.Panel2.Controls.Add(this.pnlSaveDataConnFileAndFinish);
            this.splitLeftSideMenuWithPanels.Panel2.Controls.Add(this.pnlSelectDatabaseTable);
            this.splitLeftSideMenuWithPanels.Panel2.Controls.Add(this.pnlConnectToCDD);
            this.splitLeftSideMenuWithPanels.Size = new System.Drawing.Size(784, 451);
            this.splitLeftSideMenuWithPanels.SplitterDistance = 75;
            this.splitLeftSideMenuWithPanels.SplitterWidth = 1;
            this.splitLeftSideMenuWithPanels.TabIndex = 3;
            // 
            // toolstripRightSideNav
            // 
            this.toolstripRightSideNav.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolstripRightSideNav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolstripRightSideNav.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolstripRightSideNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolstripRightSideNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnToolStripCDDLogin,
            this.btnToolStripSelectData,
            this.btnToolStripSaveInfo});
            this.toolstripRightSideNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolstripRightSideNav.Location = new System.Drawing.Point(0, 0);
            this.toolstripRightSideNav.Name = "toolstripRightSideNav";
            this.toolstripRightSideNav.Padding = new System.Windows.Forms.Padding(0);
            this.toolstripRightSideNav.Size = new System.Drawing.Size(75, 451);
            this.toolstripRightSideNav.TabIndex = 35;
            this.toolstripRightSideNav.Text = "toolStrip1";
            // 
            // btnToolStripCDDLogin
            // 
            this.btnToolStripCDDLogin.AutoSize = false;
            this.btnToolStripCDDLogin.BackColor = System.Drawing.SystemColors.Control;
            this.btnToolStripCDDLogin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnToolStripCDDLogin.Image = ((System.Drawing.Image)(resources.GetObject("btnToolStripCDDLogin.Image")));
            this.btnToolStripCDDLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolStripCDDLogin.Name = "btnToolStripCDDLogin";
            this.btnToolStripCDDLogin.Size = new System.Drawing.Size(74, 30);
            this.btnToolStripCDDLogin.Text = "CDD &Login";
            this.btnToolStripCDDLogin.Click += new System.EventHandler(this.btnToolStripCDDLogin_Click);
            // 
            // btnToolStripSelectData
            // 
            this.btnToolStripSelectData.AutoSize = false;
            this.btnToolStripSelectData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnToolStripSelectData.Image = ((System.Drawing.Image)(resources.GetObject("btnToolStripSelectData.Image")));
            this.btnToolStripSelectData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolStripSelectData.Name = "btnToolStripSelectData";
            this.btnToolStripSelectData.Size = new System.Drawing.Size(74, 30);
            this.btnToolStripSelectData.Text = "Select &Data";
            this.btnToolStripSelectData.Click += new System.EventHandler(this.btnToolStripSelectData_Click);
            // 
            // btnToolStripSaveInfo
            // 
            this.btnToolStripSaveInfo.AutoSize = false;
            this.btnToolStripSaveInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnToolStripSaveInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnToolStripSaveInfo.Image")));
            this.btnToolStripSaveInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnToolStripSaveInfo.Name = "btnToolStripSaveInfo";
            this.btnToolStripSaveInfo.Size = new System.Drawing.Size(74, 30);
            this.btnToolStripSaveInfo.Text = "&Save Info";
            this.btnToolStripSaveInfo.Click += new System.EventHandler(this.btnToolStripSaveInfo_Click);
            // 
            // pnlSelectDatabaseTable
            // 
            this.pnlSelectDatabaseTable.Controls.Add(this.tabSourceSelections);
            this.pnlSelectDatabaseTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectDatabaseTable.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectDatabaseTable.Name = "pnlSelectDatabaseTable";
            this.pnlSelectDatabaseTable.Size = new System.Drawing.Size(708, 451);
            this.pnlSelectDatabaseTable.TabIndex = 1;
            // 
            // tabSourceSelections
            // 
            this.tabSourceSelections.Controls.Add(this.tabTableSelect);
            this.tabSourceSelections.Controls.Add(this.tabSQLSelect);
            this.tabSourceSelections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSourceSelections.Location = new System.Drawing.Point(0, 0);
            this.tabSourceSelections.Name = "tabSourceSelections";
            this.tabSourceSelections.SelectedIndex = 0;
            this.tabSourceSelections.Size = new System.Drawing.Size(708, 451);
            this.tabSourceSelections.TabIndex = 5;
            // 
            // tabTableSelect
            // 
            this.tabTableSelect.BackColor = System.Drawing.SystemColors.Control;
            this.tabTableSelect.Controls.Add(this.splitDatabaseAndTablePanelGridSplit);
            this.tabTableSelect.Location = new System.Drawing.Point(4, 22);
            this.tabTableSelect.Name = "tabTableSelect";
            this.tabTableSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tabTableSelect.Size = new System.Drawing.Size(700, 425);
            this.tabTableSelect.TabIndex = 0;
            this.tabTableSelect.Text = "Source Table";
            // 
            // splitDatabaseAndTablePanelGridSplit
            // 
            this.splitDatabaseAndTablePanelGridSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDatabaseAndTablePanelGridSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitDatabaseAndTablePanelGridSplit.IsSplitterFixed = true;
            this.splitDatabaseAndTablePanelGridSplit.Location = new System.Drawing.Point(3, 3);
            this.splitDatabaseAndTablePanelGridSplit.Name = "splitDatabaseAndTablePanelGridSplit";
            this.splitDatabaseAndTablePanelGridSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitDatabaseAndTablePanelGridSplit.Panel1
            // 
            this.splitDatabaseAndTablePanelGridSplit.Panel1.Controls.Add(this.label7);
            this.splitDatabaseAndTablePanelGridSplit.Panel1.Controls.Add(this.cmbDatabaseSelect);
            // 
            // splitDatabaseAndTablePanelGridSplit.Panel2
            // 
            this.splitDatabaseAndTablePanelGridSplit.Panel2.Controls.Add(this.splitTableListAndFilter);
            this.splitDatabaseAndTablePanelGridSplit.Panel2.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.splitDatabaseAndTablePanelGridSplit.Size = new System.Drawing.Size(694, 419);
            this.splitDatabaseAndTablePanelGridSplit.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(185, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "&Select database or server application:";
            // 
            // cmbDatabaseSelect
            // 
            this.cmbDatabaseSelect.FormattingEnabled = true;
            this.cmbDatabaseSelect.Location = new System.Drawing.Point(14, 22);
            this.cmbDatabaseSelect.Name = "cmbDatabaseSelect";
            this.cmbDatabaseSelect.Size = new System.Drawing.Size(264, 21);
            this.cmbDatabaseSelect.TabIndex = 6;
            this.cmbDatabaseSelect.SelectedIndexChanged += new System.EventHandler(this.cmbDatabaseSelect_SelectedIndexChanged);
            // 
            // splitTableListAndFilter
            // 
            this.splitTableListAndFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTableListAndFilter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitTableListAndFilter.IsSplitterFixed = true;
            this.splitTableListAndFilter.Location = new System.Drawing.Point(4, 0);
            this.splitTableListAndFilter.Name = "splitTableListAndFilter";
            // 
            // splitTableListAndFilter.Panel1
            // 
            this.splitTableListAndFilter.Panel1.Controls.Add(this.dgrdDatabaseAndTableList);
            // 
            // splitTableListAndFilter.Panel2
            // 
            this.splitTableListAndFilter.Panel2.Controls.Add(this.label1);
            this.splitTableListAndFilter.Panel2.Controls.Add(this.chkShowSystemTables);
            this.splitTableListAndFilter.Panel2.Controls.Add(this.txtDatabaseAndTableFilter);
            this.splitTableListAndFilter.Panel2.Controls.Add(this.lblFilter);
            this.splitTableListAndFilter.Size = new System.Drawing.Size(686, 365);
            this.splitTableListAndFilter.SplitterDistance = 580;
            this.splitTableListAndFilter.TabIndex = 1;
            // 
            // dgrdDatabaseAndTableList
            // 
            this.dgrdDatabaseAndTableList.AllowUserToAddRows = false;
            this.dgrdDatabaseAndTableList.AllowUserToDeleteRows = false;
            this.dgrdDatabaseAndTableList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdDatabaseAndTableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrdDatabaseAndTableList.Location = new System.Drawing.Point(0, 0);
            this.dgrdDatabaseAndTableList.MultiSelect = false;
            this.dgrdDatabaseAndTableList.Name = "dgrdDatabaseAndTableList";
            this.dgrdDatabaseAndTableList.RowHeadersWidth = 20;
            this.dgrdDatabaseAndTableList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgrdDatabaseAndTableList.Size = new System.Drawing.Size(580, 365);
            this.dgrdDatabaseAndTableList.StandardTab = true;
            this.dgrdDatabaseAndTableList.TabIndex = 7;
            this.dgrdDatabaseAndTableList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgrdDatabaseAndTableList_KeyDown);
            this.dgrdDatabaseAndTableList.Resize += new System.EventHandler(this.dgrdDatabaseAndTableList_Resize);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Tables";
            this.label1.Visible = false;
            // 
            // chkShowSystemTables
            // 
            this.chkShowSystemTables.AutoSize = true;
            this.chkShowSystemTables.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkShowSystemTables.Location = new System.Drawing.Point(6, 62);
            this.chkShowSystemTables.Name = "chkShowSystemTables";
            this.chkShowSystemTables.Size = new System.Drawing.Size(15, 14);
            this.chkShowSystemTables.TabIndex = 9;
            this.chkShowSystemTables.UseVisualStyleBackColor = true;
            this.chkShowSystemTables.CheckedChanged += new System.EventHandler(this.chkShowSystemTables_CheckedChanged);
            // 
            // txtDatabaseAndTableFilter
            // 
            this.txtDatabaseAndTableFilter.Location = new System.Drawing.Point(5, 17);
            this.txtDatabaseAndTableFilter.Name = "txtDatabaseAndTableFilter";
            this.txtDatabaseAndTableFilter.Size = new System.Drawing.Size(90, 20);
            this.txtDatabaseAndTableFilter.TabIndex = 8;
            this.txtDatabaseAndTableFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDatabaseAndTableFilter_KeyDown);
            this.txtDatabaseAndTableFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDatabaseAndTableFilter_KeyUp);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(4, 1);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(51, 13);
            this.lblFilter.TabIndex = 2;
            this.lblFilter.Text = "Filter List:";
            // 
            // tabSQLSelect
            // 
            this.tabSQLSelect.BackColor = System.Drawing.SystemColors.Control;
            this.tabSQLSelect.Controls.Add(this.splitSQLSourceTextAndButton);
            this.tabSQLSelect.Location = new System.Drawing.Point(4, 22);
            this.tabSQLSelect.Name = "tabSQLSelect";
            this.tabSQLSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tabSQLSelect.Size = new System.Drawing.Size(700, 425);
            this.tabSQLSelect.TabIndex = 1;
            this.tabSQLSelect.Text = "Source SQL Statement";
            // 
            // splitSQLSourceTextAndButton
            // 
            this.splitSQLSourceTextAndButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSQLSourceTextAndButton.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitSQLSourceTextAndButton.IsSplitterFixed = true;
            this.splitSQLSourceTextAndButton.Location = new System.Drawing.Point(3, 3);
            this.splitSQLSourceTextAndButton.Name = "splitSQLSourceTextAndButton";
            this.splitSQLSourceTextAndButton.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitSQLSourceTextAndButton.Panel1
            // 
            this.splitSQLSourceTextAndButton.Panel1.Controls.Add(this.btnQueryBuilder);
            this.splitSQLSourceTextAndButton.Panel1.Controls.Add(this.label12);
            this.splitSQLSourceTextAndButton.Panel1.Controls.Add(this.label11);
            this.splitSQLSourceTextAndButton.Panel1.Controls.Add(this.label13);
            // 
            // splitSQLSourceTextAndButton.Panel2
            // 
            this.splitSQLSourceTextAndButton.Panel2.Controls.Add(this.txtSQLStatement);
            this.splitSQLSourceTextAndButton.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.splitSQLSourceTextAndButton.Size = new System.Drawing.Size(694, 419);
            this.splitSQLSourceTextAndButton.SplitterDistance = 65;
            this.splitSQLSourceTextAndButton.TabIndex = 0;
            // 
            // btnQueryBuilder
            // 
            this.btnQueryBuilder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryBuilder.Location = new System.Drawing.Point(585, 21);
            this.btnQueryBuilder.Name = "btnQueryBuilder";
            this.btnQueryBuilder.Size = new System.Drawing.Size(104, 31);
            this.btnQueryBuilder.TabIndex = 11;
            this.btnQueryBuilder.Text = "Query Builder";
            this.btnQueryBuilder.UseVisualStyleBackColor = true;
            this.btnQueryBuilder.Click += new System.EventHandler(this.btnQueryBuilder_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(23, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(329, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Enter the SQL Select Statment into the space provided below or use";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(25, 41);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(240, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "the query builder to help return the correct results.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(353, 16);
            this.label13.TabIndex = 3;
            this.label13.Text = "Use a SQL Select Statement for the Excel data source:";
            // 
            // txtSQLStatement
            // 
            this.txtSQLStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSQLStatement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSQLStatement.Location = new System.Drawing.Point(4, 4);
            this.txtSQLStatement.Name = "txtSQLStatement";
            this.txtSQLStatement.Size = new System.Drawing.Size(686, 342);
            this.txtSQLStatement.TabIndex = 10;
            this.txtSQLStatement.Text = "";
            // 
            // pnlConnectToCDD
            // 
            this.pnlConnectToCDD.Controls.Add(this.btnFindCDD);
            this.pnlConnectToCDD.Controls.Add(this.txtPassword);
            this.pnlConnectToCDD.Controls.Add(this.txtUserName);
            this.pnlConnectToCDD.Controls.Add(this.txtDataDictionaryLocation);
            this.pnlConnectToCDD.Controls.Add(this.label6);
            this.pnlConnectToCDD.Controls.Add(this.label5);
            this.pnlConnectToCDD.Controls.Add(this.label4);
            this.pnlConnectToCDD.Controls.Add(this.label3);
            this.pnlConnectToCDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConnectToCDD.Location = new System.Drawing.Point(0, 0);
            this.pnlConnectToCDD.Name = "pnlConnectToCDD";
            this.pnlConnectToCDD.Size = new System.Drawing.Size(708, 451);
            this.pnlConnectToCDD.TabIndex = 0;
            // 
            // btnFindCDD
            // 
            this.btnFindCDD.Location = new System.Drawing.Point(515, 38);
            this.btnFindCDD.Name = "btnFindCDD";
            this.btnFindCDD.Size = new System.Drawing.Size(26, 23);
            this.btnFindCDD.TabIndex = 2;
            this.btnFindCDD.Text = "...";
            this.btnFindCDD.UseVisualStyleBackColor = true;
            this.btnFindCDD.Click += new System.EventHandler(this.btnFindCDD_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(128, 175);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(128, 147);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // txtDataDictionaryLocation
            // 
            this.txtDataDictionaryLocation.Location = new System.Drawing.Point(128, 40);
            this.txtDataDictionaryLocation.Name = "txtDataDictionaryLocation";
            this.txtDataDictionaryLocation.Size = new System.Drawing.Size(381, 20);
            this.txtDataDictionaryLocation.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(62, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "&Password:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(62, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "&User Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(256, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "2. Log on credentials for the QUANOZO Data Dictionary";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "1. &Data Dictionary: ";
            // 
            // pnlSaveDataConnFileAndFinish
            // 
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.txtODCFileNameLocationWarning);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.txtFriendlyName);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.label10);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.txtFileNameOfODC);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.txtDescription);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.label9);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.chkSavePasswordInFile);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.btnBrowseForodcLocation);
            this.pnlSaveDataConnFileAndFinish.Controls.Add(this.label8);
            this.pnlSaveDataConnFileAndFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaveDataConnFileAndFinish.Location = new System.Drawing.Point(0, 0);
            this.pnlSaveDataConnFileAndFinish.Name = "pnlSaveDataConnFileAndFinish";
            this.pnlSaveDataConnFileAndFinish.Size = new System.Drawing.Size(708, 451);
            this.pnlSaveDataConnFileAndFinish.TabIndex = 2;
            // 
            // txtODCFileNameLocationWarning
            // 
            this.txtODCFileNameLocationWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtODCFileNameLocationWarning.ForeColor = System.Drawing.Color.Red;
            this.txtODCFileNameLocationWarning.Location = new System.Drawing.Point(164, 45);
            this.txtODCFileNameLocationWarning.Name = "txtODCFileNameLocationWarning";
            this.txtODCFileNameLocationWarning.ReadOnly = true;
            this.txtODCFileNameLocationWarning.Size = new System.Drawing.Size(301, 47);
            this.txtODCFileNameLocationWarning.TabIndex = 10;
            this.txtODCFileNameLocationWarning.Text = "* Warning: The Documents\\My Data Sources folder could not be found, please use the browse button to select a directory to save the Office Data Connection file.";
            // 
            // txtFriendlyName
            // 
            this.txtFriendlyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFriendlyName.Location = new System.Drawing.Point(15, 228);
            this.txtFriendlyName.Multiline = false;
            this.txtFriendlyName.Name = "txtFriendlyName";
            this.txtFriendlyName.Size = new System.Drawing.Size(594, 22);
            this.txtFriendlyName.TabIndex = 17;
            this.txtFriendlyName.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 211);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Fr&iendly Name:";
            // 
            // txtFileNameOfODC
            // 
            this.txtFileNameOfODC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameOfODC.Location = new System.Drawing.Point(16, 21);
            this.txtFileNameOfODC.Multiline = false;
            this.txtFileNameOfODC.Name = "txtFileNameOfODC";
            this.txtFileNameOfODC.Size = new System.Drawing.Size(593, 22);
            this.txtFileNameOfODC.TabIndex = 13;
            this.txtFileNameOfODC.Text = "";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(16, 101);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(593, 85);
            this.txtDescription.TabIndex = 16;
            this.txtDescription.Text = "(To help others understand what your data connection points to)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "&Description:";
            // 
            // chkSavePasswordInFile
            // 
            this.chkSavePasswordInFile.AutoSize = true;
            this.chkSavePasswordInFile.Location = new System.Drawing.Point(16, 45);
            this.chkSavePasswordInFile.Name = "chkSavePasswordInFile";
            this.chkSavePasswordInFile.Size = new System.Drawing.Size(126, 17);
            this.chkSavePasswordInFile.TabIndex = 15;
            this.chkSavePasswordInFile.Text = "Save &password in file";
            this.chkSavePasswordInFile.UseVisualStyleBackColor = true;
            // 
            // btnBrowseForodcLocation
            // 
            this.btnBrowseForodcLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseForodcLocation.Location = new System.Drawing.Point(620, 19);
            this.btnBrowseForodcLocation.Name = "btnBrowseForodcLocation";
            this.btnBrowseForodcLocation.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseForodcLocation.TabIndex = 14;
            this.btnBrowseForodcLocation.Text = "&B&rowse...";
            this.btnBrowseForodcLocation.UseVisualStyleBackColor = true;
            this.btnBrowseForodcLocation.Click += new System.EventHandler(this.btnBrowseForodcLocation_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "File &Name:";
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.Location = new System.Drawing.Point(697, 7);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 33;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(614, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 32;
            this.btnNext.Text = "&Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(539, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 31;
            this.btnBack.Text = "< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(456, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CDDInfoEntry
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.splitMainContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(580, 440);
            this.Name = "CDDInfoEntry";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QUANOZO Data Access for Excel";
            this.Load += new System.EventHandler(this.CDDInfoEntry_Load);
            this.splitMainContainer.Panel1.ResumeLayout(false);
            this.splitMainContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMainContainer)).EndInit();
            this.splitMainContainer.ResumeLayout(false);
            this.splitInstructionsAndEntry.Panel1.ResumeLayout(false);
            this.splitInstructionsAndEntry.Panel1.PerformLayout();
            this.splitInstructionsAndEntry.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitInstructionsAndEntry)).EndInit();
            this.splitInstructionsAndEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitLeftSideMenuWithPanels.Panel1.ResumeLayout(false);
            this.splitLeftSideMenuWithPanels.Panel1.PerformLayout();
            this.splitLeftSideMenuWithPanels.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitLeftSideMenuWithPanels)).EndInit();
            this.splitLeftSideMenuWithPanels.ResumeLayout(false);
            this.toolstripRightSideNav.ResumeLayout(false);
            this.toolstripRightSideNav.PerformLayout();
            this.pnlSelectDatabaseTable.ResumeLayout(false);
            this.tabSourceSelections.ResumeLayout(false);
            this.tabTableSelect.ResumeLayout(false);
            this.splitDatabaseAndTablePanelGridSplit.Panel1.ResumeLayout(false);
            this.splitDatabaseAndTablePanelGridSplit.Panel1.PerformLayout();
            this.splitDatabaseAndTablePanelGridSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitDatabaseAndTablePanelGridSplit)).EndInit();
            this.splitDatabaseAndTablePanelGridSplit.ResumeLayout(false);
            this.splitTableListAndFilter.Panel1.ResumeLayout(false);
            this.splitTableListAndFilter.Panel2.ResumeLayout(false);
            this.splitTableListAndFilter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTableListAndFilter)).EndInit();
            this.splitTableListAndFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdDatabaseAndTableList)).EndInit();
            this.tabSQLSelect.ResumeLayout(false);
            this.splitSQLSourceTextAndButton.Panel1.ResumeLayout(false);
            this.splitSQLSourceTextAndButton.Panel1.PerformLayout();
            this.splitSQLSourceTextAndButton.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitSQLSourceTextAndButton)).EndInit();
            this.splitSQLSourceTextAndButton.ResumeLayout(false);
            this.pnlConnectToCDD.ResumeLayout(false);
            this.pnlConnectToCDD.PerformLayout();
            this.pnlSaveDataConnFileAndFinish.ResumeLayout(false);
            this.pnlSaveDataConnFileAndFinish.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMainContainer;
        private System.Windows.Forms.SplitContainer splitInstructionsAndEntry;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblPanelTitleDesc;
        private System.Windows.Forms.Label lblPanelTitle;
        private System.Windows.Forms.Panel pnlConnectToCDD;
        private System.Windows.Forms.Button btnFindCDD;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtDataDictionaryLocation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlSaveDataConnFileAndFinish;
        private System.Windows.Forms.Panel pnlSelectDatabaseTable;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RichTextBox txtFriendlyName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox txtFileNameOfODC;
        private System.Windows.Forms.RichTextBox txtDescription;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkSavePasswordInFile;
        private System.Windows.Forms.Button btnBrowseForodcLocation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.SplitContainer splitDatabaseAndTablePanelGridSplit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDatabaseAndTableFilter;
        private System.Windows.Forms.ComboBox cmbDatabaseSelect;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.DataGridView dgrdDatabaseAndTableList;
        private System.Windows.Forms.CheckBox chkShowSystemTables;
        private System.Windows.Forms.RichTextBox txtODCFileNameLocationWarning;
        private System.Windows.Forms.TabControl tabSourceSelections;
        private System.Windows.Forms.TabPage tabTableSelect;
        private System.Windows.Forms.SplitContainer splitTableListAndFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabSQLSelect;
        private System.Windows.Forms.SplitContainer splitSQLSourceTextAndButton;
        private System.Windows.Forms.Button btnQueryBuilder;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RichTextBox txtSQLStatement;
        private System.Windows.Forms.SplitContainer splitLeftSideMenuWithPanels;
        private System.Windows.Forms.ToolStrip toolstripRightSideNav;
        private System.Windows.Forms.ToolStripButton btnToolStripCDDLogin;
        private System.Windows.Forms.ToolStripButton btnToolStripSelectData;
        private System.Windows.Forms.ToolStripButton btnToolStripSaveInfo;
    }
}
