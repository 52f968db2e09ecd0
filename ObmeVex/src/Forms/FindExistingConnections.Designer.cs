namespace ObmeVex.Forms
{
    partial class FindExistingConnections
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindExistingConnections));
            this.splitMainWithHeader = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblPanelTitleDesc = new System.Windows.Forms.Label();
            this.lblPanelTitle = new System.Windows.Forms.Label();
            this.splitOKCancelButtons = new System.Windows.Forms.SplitContainer();
            this.splitFileNames = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.txtODCPathAndFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstFriendlyNames = new System.Windows.Forms.ListBox();
            this.btnEditExistingFile = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.contextMenuStripForFriendlyNames = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitMainWithHeader)).BeginInit();
            this.splitMainWithHeader.Panel1.SuspendLayout();
            this.splitMainWithHeader.Panel2.SuspendLayout();
            this.splitMainWithHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitOKCancelButtons)).BeginInit();
            this.splitOKCancelButtons.Panel1.SuspendLayout();
            this.splitOKCancelButtons.Panel2.SuspendLayout();
            this.splitOKCancelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitFileNames)).BeginInit();
            this.splitFileNames.Panel1.SuspendLayout();
            this.splitFileNames.Panel2.SuspendLayout();
            this.splitFileNames.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.contextMenuStripForFriendlyNames.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMainWithHeader
            // 
            this.splitMainWithHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainWithHeader.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMainWithHeader.IsSplitterFixed = true;
            this.splitMainWithHeader.Location = new System.Drawing.Point(0, 0);
            this.splitMainWithHeader.Name = "splitMainWithHeader";
            this.splitMainWithHeader.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMainWithHeader.Panel1.AccessibleName = "splitMainWithHeaderPanel1";
            this.splitMainWithHeader.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitMainWithHeader.Panel1.Controls.Add(this.pictureBox1);
            this.splitMainWithHeader.Panel1.Controls.Add(this.lblPanelTitleDesc);
            this.splitMainWithHeader.Panel1.Controls.Add(this.lblPanelTitle);
            this.splitMainWithHeader.Panel2.AccessibleName = "splitMainWithHeaderPanel2";
            this.splitMainWithHeader.Panel2.Controls.Add(this.splitOKCancelButtons);
            this.splitMainWithHeader.Size = new System.Drawing.Size(644, 511);
            this.splitMainWithHeader.SplitterDistance = 62;
            this.splitMainWithHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(589, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lblPanelTitleDesc
            // 
            this.lblPanelTitleDesc.AutoSize = true;
            this.lblPanelTitleDesc.Location = new System.Drawing.Point(29, 31);
            this.lblPanelTitleDesc.Name = "lblPanelTitleDesc";
            this.lblPanelTitleDesc.Size = new System.Drawing.Size(281, 13);
            this.lblPanelTitleDesc.TabIndex = 3;
            this.lblPanelTitleDesc.Text = "Find the connection with the friendly name, or browse to it.";
            // 
            // lblPanelTitle
            // 
            this.lblPanelTitle.AutoSize = true;
            this.lblPanelTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelTitle.Location = new System.Drawing.Point(12, 9);
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.Size = new System.Drawing.Size(248, 16);
            this.lblPanelTitle.TabIndex = 2;
            this.lblPanelTitle.Text = "Select an Existing CONNX Connection";
            // 
            // splitOKCancelButtons
            // 
            this.splitOKCancelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitOKCancelButtons.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitOKCancelButtons.IsSplitterFixed = true;
            this.splitOKCancelButtons.Location = new System.Drawing.Point(0, 0);
            this.splitOKCancelButtons.Name = "splitOKCancelButtons";
            this.splitOKCancelButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitOKCancelButtons.Panel1.AccessibleName = "splitOKCancelButtonsPanel1";
            this.splitOKCancelButtons.Panel1.Controls.Add(this.splitFileNames);
            this.splitOKCancelButtons.Panel2.AccessibleName = "splitOKCancelButtonsPanel2";
            this.splitOKCancelButtons.Panel2.Controls.Add(this.btnEditExistingFile);
            this.splitOKCancelButtons.Panel2.Controls.Add(this.btnOK);
            this.splitOKCancelButtons.Panel2.Controls.Add(this.btnCancel);
            this.splitOKCancelButtons.Size = new System.Drawing.Size(644, 445);
            this.splitOKCancelButtons.SplitterDistance = 402;
            this.splitOKCancelButtons.TabIndex = 0;
            // 
            // splitFileNames
            // 
            this.splitFileNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitFileNames.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitFileNames.IsSplitterFixed = true;
            this.splitFileNames.Location = new System.Drawing.Point(0, 0);
            this.splitFileNames.Name = "splitFileNames";
            this.splitFileNames.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitFileNames.Panel1.AccessibleName = "splitFileNamesPanel1";
            this.splitFileNames.Panel1.Controls.Add(this.label1);
            this.splitFileNames.Panel1.Controls.Add(this.txtODCPathAndFileName);
            this.splitFileNames.Panel1.Controls.Add(this.btnBrowse);
            this.splitFileNames.Panel2.AccessibleName = "splitFileNamesPanel2";
            this.splitFileNames.Panel2.Controls.Add(this.groupBox1);
            this.splitFileNames.Size = new System.Drawing.Size(644, 402);
            this.splitFileNames.SplitterDistance = 52;
            this.splitFileNames.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File &Name:";
            // 
            // txtODCPathAndFileName
            // 
            this.txtODCPathAndFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtODCPathAndFileName.Location = new System.Drawing.Point(12, 22);
            this.txtODCPathAndFileName.Name = "txtODCPathAndFileName";
            this.txtODCPathAndFileName.Size = new System.Drawing.Size(543, 20);
            this.txtODCPathAndFileName.TabIndex = 3;
            this.txtODCPathAndFileName.TextChanged += new System.EventHandler(this.txtODCPathAndFileName_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(561, 20);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstFriendlyNames);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(644, 346);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select from friendly name";
            // 
            // lstFriendlyNames
            // 
            this.lstFriendlyNames.ContextMenuStrip = this.contextMenuStripForFriendlyNames;
            this.lstFriendlyNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFriendlyNames.FormattingEnabled = true;
            this.lstFriendlyNames.Location = new System.Drawing.Point(3, 16);
            this.lstFriendlyNames.Name = "lstFriendlyNames";
            this.lstFriendlyNames.Size = new System.Drawing.Size(638, 327);
            this.lstFriendlyNames.TabIndex = 7;
            this.lstFriendlyNames.SelectedIndexChanged += new System.EventHandler(this.lstFriendlyNames_SelectedIndexChanged);
            this.lstFriendlyNames.DoubleClick += new System.EventHandler(this.lstFriendlyNames_DoubleClick);
            this.lstFriendlyNames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstFriendlyNames_MouseDown);
            // 
            // btnEditExistingFile
            // 
            this.btnEditExistingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditExistingFile.Location = new System.Drawing.Point(371, 8);
            this.btnEditExistingFile.Name = "btnEditExistingFile";
            this.btnEditExistingFile.Size = new System.Drawing.Size(75, 23);
            this.btnEditExistingFile.TabIndex = 12;
            this.btnEditExistingFile.Text = "&Edit";
            this.btnEditExistingFile.UseVisualStyleBackColor = true;
            this.btnEditExistingFile.Click += new System.EventHandler(this.btnEditExistingFile_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(480, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(561, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // contextMenuStripForFriendlyNames
            // 
            this.contextMenuStripForFriendlyNames.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemEdit,
            this.contextMenuItemDelete});
            this.contextMenuStripForFriendlyNames.Name = "contextMenuStripForFriendlyNames";
            this.contextMenuStripForFriendlyNames.Size = new System.Drawing.Size(153, 70);
            this.contextMenuStripForFriendlyNames.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForFriendlyNames_Opening);
            // 
            // contextMenuItemEdit
            // 
            this.contextMenuItemEdit.Name = "contextMenuItemEdit";
            this.contextMenuItemEdit.Size = new System.Drawing.Size(152, 22);
            this.contextMenuItemEdit.Text = "&Edit";
            this.contextMenuItemEdit.Click += new System.EventHandler(this.contextMenuItemEdit_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Size = new System.Drawing.Size(152, 22);
            this.contextMenuItemDelete.Text = "&Delete";
            this.contextMenuItemDelete.Click += new System.EventHandler(this.contextMenuItemDelete_Click);
            // 
            // FindExistingConnections
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(644, 511);
            this.Controls.Add(this.splitMainWithHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(500, 450);
            this.Name = "FindExistingConnections";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Existing Connection";
            this.Load += new System.EventHandler(this.FindExistingConnections_Load);
            this.splitMainWithHeader.Panel1.ResumeLayout(false);
            this.splitMainWithHeader.Panel1.PerformLayout();
            this.splitMainWithHeader.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMainWithHeader)).EndInit();
            this.splitMainWithHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitOKCancelButtons.Panel1.ResumeLayout(false);
            this.splitOKCancelButtons.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitOKCancelButtons)).EndInit();
            this.splitOKCancelButtons.ResumeLayout(false);
            this.splitFileNames.Panel1.ResumeLayout(false);
            this.splitFileNames.Panel1.PerformLayout();
            this.splitFileNames.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitFileNames)).EndInit();
            this.splitFileNames.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.contextMenuStripForFriendlyNames.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitMainWithHeader;
        private System.Windows.Forms.Label lblPanelTitleDesc;
        private System.Windows.Forms.Label lblPanelTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SplitContainer splitOKCancelButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtODCPathAndFileName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstFriendlyNames;
        private System.Windows.Forms.SplitContainer splitFileNames;
        private System.Windows.Forms.Button btnEditExistingFile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForFriendlyNames;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemDelete;
    }
}
