namespace ObmeVex.Forms
{
    partial class DataTaskPane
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTaskPane));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.splitTopLevelWithHeader = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitEditDataButtons = new System.Windows.Forms.SplitContainer();
            this.btnPaneEditDataUseExistingConnection = new System.Windows.Forms.Button();
            this.btnPaneEditDataCreateNewConnection = new System.Windows.Forms.Button();
            this.splitChangesButtons = new System.Windows.Forms.SplitContainer();
            this.lstEditDataFriendlyNames = new System.Windows.Forms.ListBox();
            this.lblCurrentlyInEditMode = new System.Windows.Forms.Label();
            this.radSaveEachChange = new System.Windows.Forms.RadioButton();
            this.radAllOrNoChanges = new System.Windows.Forms.RadioButton();
            this.btnShowChanges = new System.Windows.Forms.Button();
            this.btnRevertChanges = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitImportDataButtons = new System.Windows.Forms.SplitContainer();
            this.btnPaneUseExistingConnection = new System.Windows.Forms.Button();
            this.btnPaneCreateNewConnection = new System.Windows.Forms.Button();
            this.lstPaneExistingFriendlyNames = new System.Windows.Forms.ListBox();
            this.contextMenuForEditDataFriendlyNames = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuForImportFriendlyNames = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemImportEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImportDelete = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitTopLevelWithHeader)).BeginInit();
            this.splitTopLevelWithHeader.Panel1.SuspendLayout();
            this.splitTopLevelWithHeader.Panel2.SuspendLayout();
            this.splitTopLevelWithHeader.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitEditDataButtons)).BeginInit();
            this.splitEditDataButtons.Panel1.SuspendLayout();
            this.splitEditDataButtons.Panel2.SuspendLayout();
            this.splitEditDataButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitChangesButtons)).BeginInit();
            this.splitChangesButtons.Panel1.SuspendLayout();
            this.splitChangesButtons.Panel2.SuspendLayout();
            this.splitChangesButtons.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitImportDataButtons)).BeginInit();
            this.splitImportDataButtons.Panel1.SuspendLayout();
            this.splitImportDataButtons.Panel2.SuspendLayout();
            this.splitImportDataButtons.SuspendLayout();
            this.contextMenuForEditDataFriendlyNames.SuspendLayout();
            this.contextMenuForImportFriendlyNames.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(205, 129);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // splitTopLevelWithHeader
            // 
            this.splitTopLevelWithHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTopLevelWithHeader.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTopLevelWithHeader.IsSplitterFixed = true;
            this.splitTopLevelWithHeader.Location = new System.Drawing.Point(0, 0);
            this.splitTopLevelWithHeader.Name = "splitTopLevelWithHeader";
            this.splitTopLevelWithHeader.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitTopLevelWithHeader.Panel1
            // 
            this.splitTopLevelWithHeader.Panel1.AccessibleName = "splitTopLevelWithHeaderPanel1";
            this.splitTopLevelWithHeader.Panel1.Controls.Add(this.pictureBox1);
            // 
            // splitTopLevelWithHeader.Panel2
            // 
            this.splitTopLevelWithHeader.Panel2.AccessibleName = "splitTopLevelWithHeaderPanel2";
            this.splitTopLevelWithHeader.Panel2.Controls.Add(this.tabControl1);
            this.splitTopLevelWithHeader.Size = new System.Drawing.Size(205, 764);
            this.splitTopLevelWithHeader.SplitterDistance = 129;
            this.splitTopLevelWithHeader.SplitterWidth = 1;
            this.splitTopLevelWithHeader.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(205, 634);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitEditDataButtons);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(197, 608);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Edit Data";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitEditDataButtons
            // 
            this.splitEditDataButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitEditDataButtons.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitEditDataButtons.IsSplitterFixed = true;
            this.splitEditDataButtons.Location = new System.Drawing.Point(3, 3);
            this.splitEditDataButtons.Name = "splitEditDataButtons";
            this.splitEditDataButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitEditDataButtons.Panel1
            // 
            this.splitEditDataButtons.Panel1.AccessibleName = "EditDataButtonsPanel1";
            this.splitEditDataButtons.Panel1.Controls.Add(this.btnPaneEditDataUseExistingConnection);
            this.splitEditDataButtons.Panel1.Controls.Add(this.btnPaneEditDataCreateNewConnection);
            // 
            // splitEditDataButtons.Panel2
            // 
            this.splitEditDataButtons.Panel2.AccessibleName = "EditDataButtonsPanel2";
            this.splitEditDataButtons.Panel2.Controls.Add(this.splitChangesButtons);
            this.splitEditDataButtons.Size = new System.Drawing.Size(191, 602);
            this.splitEditDataButtons.SplitterDistance = 77;
            this.splitEditDataButtons.SplitterWidth = 2;
            this.splitEditDataButtons.TabIndex = 0;
            // 
            // btnPaneEditDataUseExistingConnection
            // 
            this.btnPaneEditDataUseExistingConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPaneEditDataUseExistingConnection.FlatAppearance.BorderSize = 0;
            this.btnPaneEditDataUseExistingConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaneEditDataUseExistingConnection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPaneEditDataUseExistingConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnPaneEditDataUseExistingConnection.Image")));
            this.btnPaneEditDataUseExistingConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaneEditDataUseExistingConnection.Location = new System.Drawing.Point(1, 3);
            this.btnPaneEditDataUseExistingConnection.Name = "btnPaneEditDataUseExistingConnection";
            this.btnPaneEditDataUseExistingConnection.Size = new System.Drawing.Size(187, 33);
            this.btnPaneEditDataUseExistingConnection.TabIndex = 2;
            this.btnPaneEditDataUseExistingConnection.Text = " &Use Table Connection";
            this.btnPaneEditDataUseExistingConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaneEditDataUseExistingConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPaneEditDataUseExistingConnection.UseVisualStyleBackColor = true;
            this.btnPaneEditDataUseExistingConnection.Click += new System.EventHandler(this.btnPaneEditDataUseExistingConnection_Click);
            // 
            // btnPaneEditDataCreateNewConnection
            // 
            this.btnPaneEditDataCreateNewConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPaneEditDataCreateNewConnection.FlatAppearance.BorderSize = 0;
            this.btnPaneEditDataCreateNewConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaneEditDataCreateNewConnection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPaneEditDataCreateNewConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnPaneEditDataCreateNewConnection.Image")));
            this.btnPaneEditDataCreateNewConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaneEditDataCreateNewConnection.Location = new System.Drawing.Point(1, 41);
            this.btnPaneEditDataCreateNewConnection.Name = "btnPaneEditDataCreateNewConnection";
            this.btnPaneEditDataCreateNewConnection.Size = new System.Drawing.Size(187, 33);
            this.btnPaneEditDataCreateNewConnection.TabIndex = 3;
            this.btnPaneEditDataCreateNewConnection.Text = " Create &Table Connection";
            this.btnPaneEditDataCreateNewConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPaneEditDataCreateNewConnection.UseVisualStyleBackColor = true;
            this.btnPaneEditDataCreateNewConnection.Click += new System.EventHandler(this.btnPaneEditDataCreateNewConnection_Click);
            // 
            // splitChangesButtons
            // 
            this.splitChangesButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitChangesButtons.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitChangesButtons.Location = new System.Drawing.Point(0, 0);
            this.splitChangesButtons.Name = "splitChangesButtons";
            this.splitChangesButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitChangesButtons.Panel1
            // 
            this.splitChangesButtons.Panel1.AccessibleName = "splitChangesButtonsPanel1";
            this.splitChangesButtons.Panel1.Controls.Add(this.lstEditDataFriendlyNames);
            this.splitChangesButtons.Panel1MinSize = 0;
            // 
            // splitChangesButtons.Panel2
            // 
            this.splitChangesButtons.Panel2.AccessibleName = "splitChangesButtonsPanel2";
            this.splitChangesButtons.Panel2.Controls.Add(this.lblCurrentlyInEditMode);
            this.splitChangesButtons.Panel2.Controls.Add(this.radSaveEachChange);
            this.splitChangesButtons.Panel2.Controls.Add(this.radAllOrNoChanges);
            this.splitChangesButtons.Panel2.Controls.Add(this.btnShowChanges);
            this.splitChangesButtons.Panel2.Controls.Add(this.btnRevertChanges);
            this.splitChangesButtons.Size = new System.Drawing.Size(191, 523);
            this.splitChangesButtons.SplitterDistance = 443;
            this.splitChangesButtons.SplitterWidth = 1;
            this.splitChangesButtons.TabIndex = 10;
            // 
            // lstEditDataFriendlyNames
            // 
            this.lstEditDataFriendlyNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEditDataFriendlyNames.FormattingEnabled = true;
            this.lstEditDataFriendlyNames.Location = new System.Drawing.Point(0, 0);
            this.lstEditDataFriendlyNames.Name = "lstEditDataFriendlyNames";
            this.lstEditDataFriendlyNames.Size = new System.Drawing.Size(191, 443);
            this.lstEditDataFriendlyNames.TabIndex = 9;
            this.lstEditDataFriendlyNames.DoubleClick += new System.EventHandler(this.lstEditDataFriendlyNames_DoubleClick);
            this.lstEditDataFriendlyNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstEditDataFriendlyNames_MouseDown);
            // 
            // lblCurrentlyInEditMode
            // 
            this.lblCurrentlyInEditMode.AutoSize = true;
            this.lblCurrentlyInEditMode.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentlyInEditMode.Location = new System.Drawing.Point(3, 114);
            this.lblCurrentlyInEditMode.Name = "lblCurrentlyInEditMode";
            this.lblCurrentlyInEditMode.Size = new System.Drawing.Size(177, 18);
            this.lblCurrentlyInEditMode.TabIndex = 9;
            this.lblCurrentlyInEditMode.Text = "* Currently In Edit Mode";
            this.lblCurrentlyInEditMode.Visible = false;
            // 
            // radSaveEachChange
            // 
            this.radSaveEachChange.AutoSize = true;
            this.radSaveEachChange.Enabled = false;
            this.radSaveEachChange.Location = new System.Drawing.Point(14, 153);
            this.radSaveEachChange.Name = "radSaveEachChange";
            this.radSaveEachChange.Size = new System.Drawing.Size(116, 17);
            this.radSaveEachChange.TabIndex = 22;
            this.radSaveEachChange.Text = "Save each change";
            this.radSaveEachChange.UseVisualStyleBackColor = true;
            // 
            // radAllOrNoChanges
            // 
            this.radAllOrNoChanges.AutoSize = true;
            this.radAllOrNoChanges.Checked = true;
            this.radAllOrNoChanges.Enabled = false;
            this.radAllOrNoChanges.Location = new System.Drawing.Point(14, 130);
            this.radAllOrNoChanges.Name = "radAllOrNoChanges";
            this.radAllOrNoChanges.Size = new System.Drawing.Size(105, 17);
            this.radAllOrNoChanges.TabIndex = 20;
            this.radAllOrNoChanges.TabStop = true;
            this.radAllOrNoChanges.Text = "Save All or None";
            this.radAllOrNoChanges.UseVisualStyleBackColor = true;
            // 
            // btnShowChanges
            // 
            this.btnShowChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowChanges.Enabled = false;
            this.btnShowChanges.FlatAppearance.BorderSize = 0;
            this.btnShowChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnShowChanges.Image")));
            this.btnShowChanges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowChanges.Location = new System.Drawing.Point(1, 4);
            this.btnShowChanges.Name = "btnShowChanges";
            this.btnShowChanges.Size = new System.Drawing.Size(187, 33);
            this.btnShowChanges.TabIndex = 15;
            this.btnShowChanges.Text = " &Commit Changes";
            this.btnShowChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnShowChanges.UseVisualStyleBackColor = true;
            this.btnShowChanges.Click += new System.EventHandler(this.btnShowChanges_Click);
            // 
            // btnRevertChanges
            // 
            this.btnRevertChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRevertChanges.Enabled = false;
            this.btnRevertChanges.FlatAppearance.BorderSize = 0;
            this.btnRevertChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRevertChanges.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevertChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnRevertChanges.Image")));
            this.btnRevertChanges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevertChanges.Location = new System.Drawing.Point(1, 42);
            this.btnRevertChanges.Name = "btnRevertChanges";
            this.btnRevertChanges.Size = new System.Drawing.Size(187, 33);
            this.btnRevertChanges.TabIndex = 10;
            this.btnRevertChanges.Text = " &Revert Changes";
            this.btnRevertChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRevertChanges.UseVisualStyleBackColor = true;
            this.btnRevertChanges.Click += new System.EventHandler(this.btnRevertChanges_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitImportDataButtons);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(197, 608);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Import Data";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitImportDataButtons
            // 
            this.splitImportDataButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitImportDataButtons.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitImportDataButtons.IsSplitterFixed = true;
            this.splitImportDataButtons.Location = new System.Drawing.Point(3, 3);
            this.splitImportDataButtons.Name = "splitImportDataButtons";
            this.splitImportDataButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitImportDataButtons.Panel1
            // 
            this.splitImportDataButtons.Panel1.AccessibleName = "splitImportDataButtonsPanel1";
            this.splitImportDataButtons.Panel1.Controls.Add(this.btnPaneUseExistingConnection);
            this.splitImportDataButtons.Panel1.Controls.Add(this.btnPaneCreateNewConnection);
            // 
            // splitImportDataButtons.Panel2
            // 
            this.splitImportDataButtons.Panel2.AccessibleName = "splitImportDataButtonsPanel2";
            this.splitImportDataButtons.Panel2.Controls.Add(this.lstPaneExistingFriendlyNames);
            this.splitImportDataButtons.Size = new System.Drawing.Size(191, 602);
            this.splitImportDataButtons.SplitterDistance = 77;
            this.splitImportDataButtons.SplitterWidth = 2;
            this.splitImportDataButtons.TabIndex = 2;
            // 
            // btnPaneUseExistingConnection
            // 
            this.btnPaneUseExistingConnection.FlatAppearance.BorderSize = 0;
            this.btnPaneUseExistingConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaneUseExistingConnection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPaneUseExistingConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnPaneUseExistingConnection.Image")));
            this.btnPaneUseExistingConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaneUseExistingConnection.Location = new System.Drawing.Point(1, 3);
            this.btnPaneUseExistingConnection.Name = "btnPaneUseExistingConnection";
            this.btnPaneUseExistingConnection.Size = new System.Drawing.Size(187, 33);
            this.btnPaneUseExistingConnection.TabIndex = 2;
            this.btnPaneUseExistingConnection.Text = "Use &Existing Connection";
            this.btnPaneUseExistingConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPaneUseExistingConnection.UseVisualStyleBackColor = true;
            this.btnPaneUseExistingConnection.Click += new System.EventHandler(this.btnPaneUseExistingConnection_Click);
            // 
            // btnPaneCreateNewConnection
            // 
            this.btnPaneCreateNewConnection.FlatAppearance.BorderSize = 0;
            this.btnPaneCreateNewConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPaneCreateNewConnection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPaneCreateNewConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnPaneCreateNewConnection.Image")));
            this.btnPaneCreateNewConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPaneCreateNewConnection.Location = new System.Drawing.Point(1, 41);
            this.btnPaneCreateNewConnection.Name = "btnPaneCreateNewConnection";
            this.btnPaneCreateNewConnection.Size = new System.Drawing.Size(187, 33);
            this.btnPaneCreateNewConnection.TabIndex = 4;
            this.btnPaneCreateNewConnection.Text = "Create &New Connection";
            this.btnPaneCreateNewConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPaneCreateNewConnection.UseVisualStyleBackColor = true;
            this.btnPaneCreateNewConnection.Click += new System.EventHandler(this.btnPaneCreateNewConnection_Click);
            // 
            // lstPaneExistingFriendlyNames
            // 
            this.lstPaneExistingFriendlyNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPaneExistingFriendlyNames.FormattingEnabled = true;
            this.lstPaneExistingFriendlyNames.Location = new System.Drawing.Point(0, 0);
            this.lstPaneExistingFriendlyNames.Name = "lstPaneExistingFriendlyNames";
            this.lstPaneExistingFriendlyNames.Size = new System.Drawing.Size(191, 523);
            this.lstPaneExistingFriendlyNames.TabIndex = 8;
            this.lstPaneExistingFriendlyNames.DoubleClick += new System.EventHandler(this.lstPaneExistingFriendlyNames_DoubleClick);
            this.lstPaneExistingFriendlyNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstPaneExistingFriendlyNames_MouseDown);
            // 
            // contextMenuForEditDataFriendlyNames
            // 
            this.contextMenuForEditDataFriendlyNames.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemDelete});
            this.contextMenuForEditDataFriendlyNames.Name = "contextMenuForEditDataFriendlyNames";
            this.contextMenuForEditDataFriendlyNames.Size = new System.Drawing.Size(108, 48);
            this.contextMenuForEditDataFriendlyNames.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForEditDataFriendlyNames_Opening);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemEdit.Text = "&Edit";
            this.toolStripMenuItemEdit.Click += new System.EventHandler(this.toolStripMenuItemEdit_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemDelete.Text = "&Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // contextMenuForImportFriendlyNames
            // 
            this.contextMenuForImportFriendlyNames.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemImportEdit,
            this.toolStripMenuItemImportDelete});
            this.contextMenuForImportFriendlyNames.Name = "contextMenuForEditDataFriendlyNames";
            this.contextMenuForImportFriendlyNames.Size = new System.Drawing.Size(108, 48);
            this.contextMenuForImportFriendlyNames.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuForImportFriendlyNames_Opening);
            // 
            // toolStripMenuItemImportEdit
            // 
            this.toolStripMenuItemImportEdit.Name = "toolStripMenuItemImportEdit";
            this.toolStripMenuItemImportEdit.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemImportEdit.Text = "&Edit";
            this.toolStripMenuItemImportEdit.Click += new System.EventHandler(this.toolStripMenuItemImportEdit_Click);
            // 
            // toolStripMenuItemImportDelete
            // 
            this.toolStripMenuItemImportDelete.Name = "toolStripMenuItemImportDelete";
            this.toolStripMenuItemImportDelete.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItemImportDelete.Text = "&Delete";
            this.toolStripMenuItemImportDelete.Click += new System.EventHandler(this.toolStripMenuItemImportDelete_Click);
            // 
            // DataTaskPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitTopLevelWithHeader);
            this.MinimumSize = new System.Drawing.Size(205, 0);
            this.Name = "DataTaskPane";
            this.Size = new System.Drawing.Size(205, 764);
            this.Load += new System.EventHandler(this.DataTaskPane_Load);
            this.Resize += new System.EventHandler(this.DataTaskPane_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.splitTopLevelWithHeader.Panel1.ResumeLayout(false);
            this.splitTopLevelWithHeader.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitTopLevelWithHeader)).EndInit();
            this.splitTopLevelWithHeader.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitEditDataButtons.Panel1.ResumeLayout(false);
            this.splitEditDataButtons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitEditDataButtons)).EndInit();
            this.splitEditDataButtons.ResumeLayout(false);
            this.splitChangesButtons.Panel1.ResumeLayout(false);
            this.splitChangesButtons.Panel2.ResumeLayout(false);
            this.splitChangesButtons.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitChangesButtons)).EndInit();
            this.splitChangesButtons.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitImportDataButtons.Panel1.ResumeLayout(false);
            this.splitImportDataButtons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitImportDataButtons)).EndInit();
            this.splitImportDataButtons.ResumeLayout(false);
            this.contextMenuForEditDataFriendlyNames.ResumeLayout(false);
            this.contextMenuForImportFriendlyNames.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.SplitContainer splitTopLevelWithHeader;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnPaneUseExistingConnection;
        private System.Windows.Forms.Button btnPaneCreateNewConnection;
        private System.Windows.Forms.SplitContainer splitImportDataButtons;
        private System.Windows.Forms.ListBox lstPaneExistingFriendlyNames;
        private System.Windows.Forms.SplitContainer splitEditDataButtons;
        private System.Windows.Forms.Button btnPaneEditDataUseExistingConnection;
        private System.Windows.Forms.Button btnPaneEditDataCreateNewConnection;
        private System.Windows.Forms.ListBox lstEditDataFriendlyNames;
        private System.Windows.Forms.SplitContainer splitChangesButtons;
        private System.Windows.Forms.Button btnRevertChanges;
        private System.Windows.Forms.RadioButton radSaveEachChange;
        private System.Windows.Forms.RadioButton radAllOrNoChanges;
        private System.Windows.Forms.Button btnShowChanges;
        private System.Windows.Forms.ContextMenuStrip contextMenuForEditDataFriendlyNames;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenuForImportFriendlyNames;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportDelete;
        private System.Windows.Forms.Label lblCurrentlyInEditMode;
    }
}
