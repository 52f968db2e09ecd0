namespace ObmeVex.Forms
{
    partial class ChangesDisplay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangesDisplay));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitMainWithHeader = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblPanelTitleDesc = new System.Windows.Forms.Label();
            this.lblPanelTitle = new System.Windows.Forms.Label();
            this.splitOKCancelButtons = new System.Windows.Forms.SplitContainer();
            this.splitRadButtonsAndGrid = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCommitChanges = new System.Windows.Forms.Button();
            this.btnRevertChanges = new System.Windows.Forms.Button();
            this.radContinueApplyingChangesOnFailure = new System.Windows.Forms.RadioButton();
            this.radApplyAllChangesOrNone = new System.Windows.Forms.RadioButton();
            this.dgrdResults = new System.Windows.Forms.DataGridView();
            this.ChangeOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SQLModType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChangeResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RowAffected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Skip = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ErrorMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SQLTableChangeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChangeHasBeenCommitted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnWriteChanges = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitMainWithHeader)).BeginInit();
            this.splitMainWithHeader.Panel1.SuspendLayout();
            this.splitMainWithHeader.Panel2.SuspendLayout();
            this.splitMainWithHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitOKCancelButtons)).BeginInit();
            this.splitOKCancelButtons.Panel1.SuspendLayout();
            this.splitOKCancelButtons.Panel2.SuspendLayout();
            this.splitOKCancelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitRadButtonsAndGrid)).BeginInit();
            this.splitRadButtonsAndGrid.Panel1.SuspendLayout();
            this.splitRadButtonsAndGrid.Panel2.SuspendLayout();
            this.splitRadButtonsAndGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdResults)).BeginInit();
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
            // 
            // splitMainWithHeader.Panel1
            // 
            this.splitMainWithHeader.Panel1.AccessibleName = "splitMainWithHeaderPanel1";
            this.splitMainWithHeader.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitMainWithHeader.Panel1.Controls.Add(this.pictureBox1);
            this.splitMainWithHeader.Panel1.Controls.Add(this.lblPanelTitleDesc);
            this.splitMainWithHeader.Panel1.Controls.Add(this.lblPanelTitle);
            // 
            // splitMainWithHeader.Panel2
            // 
            this.splitMainWithHeader.Panel2.AccessibleName = "splitMainWithHeaderPanel2";
            this.splitMainWithHeader.Panel2.Controls.Add(this.splitOKCancelButtons);
            this.splitMainWithHeader.Size = new System.Drawing.Size(1008, 729);
            this.splitMainWithHeader.SplitterDistance = 62;
            this.splitMainWithHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(950, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lblPanelTitleDesc
            // 
            this.lblPanelTitleDesc.AutoSize = true;
            this.lblPanelTitleDesc.Location = new System.Drawing.Point(26, 31);
            this.lblPanelTitleDesc.Name = "lblPanelTitleDesc";
            this.lblPanelTitleDesc.Size = new System.Drawing.Size(151, 13);
            this.lblPanelTitleDesc.TabIndex = 6;
            this.lblPanelTitleDesc.Text = "Changes are listed individually.";
            // 
            // lblPanelTitle
            // 
            this.lblPanelTitle.AutoSize = true;
            this.lblPanelTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelTitle.Location = new System.Drawing.Point(9, 9);
            this.lblPanelTitle.Name = "lblPanelTitle";
            this.lblPanelTitle.Size = new System.Drawing.Size(303, 16);
            this.lblPanelTitle.TabIndex = 5;
            this.lblPanelTitle.Text = "Results from sending changes to the database.";
            // 
            // splitOKCancelButtons
            // 
            this.splitOKCancelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitOKCancelButtons.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitOKCancelButtons.IsSplitterFixed = true;
            this.splitOKCancelButtons.Location = new System.Drawing.Point(0, 0);
            this.splitOKCancelButtons.Name = "splitOKCancelButtons";
            this.splitOKCancelButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitOKCancelButtons.Panel1
            // 
            this.splitOKCancelButtons.Panel1.AccessibleName = "splitOKCancelButtonsPanel1";
            this.splitOKCancelButtons.Panel1.Controls.Add(this.splitRadButtonsAndGrid);
            // 
            // splitOKCancelButtons.Panel2
            // 
            this.splitOKCancelButtons.Panel2.AccessibleName = "splitOKCancelButtonsPanel2";
            this.splitOKCancelButtons.Panel2.Controls.Add(this.btnWriteChanges);
            this.splitOKCancelButtons.Panel2.Controls.Add(this.btnOK);
            this.splitOKCancelButtons.Size = new System.Drawing.Size(1008, 663);
            this.splitOKCancelButtons.SplitterDistance = 620;
            this.splitOKCancelButtons.TabIndex = 0;
            // 
            // splitRadButtonsAndGrid
            // 
            this.splitRadButtonsAndGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRadButtonsAndGrid.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitRadButtonsAndGrid.IsSplitterFixed = true;
            this.splitRadButtonsAndGrid.Location = new System.Drawing.Point(0, 0);
            this.splitRadButtonsAndGrid.Name = "splitRadButtonsAndGrid";
            this.splitRadButtonsAndGrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitRadButtonsAndGrid.Panel1
            // 
            this.splitRadButtonsAndGrid.Panel1.Controls.Add(this.label1);
            this.splitRadButtonsAndGrid.Panel1.Controls.Add(this.btnCommitChanges);
            this.splitRadButtonsAndGrid.Panel1.Controls.Add(this.btnRevertChanges);
            this.splitRadButtonsAndGrid.Panel1.Controls.Add(this.radContinueApplyingChangesOnFailure);
            this.splitRadButtonsAndGrid.Panel1.Controls.Add(this.radApplyAllChangesOrNone);
            // 
            // splitRadButtonsAndGrid.Panel2
            // 
            this.splitRadButtonsAndGrid.Panel2.Controls.Add(this.dgrdResults);
            this.splitRadButtonsAndGrid.Size = new System.Drawing.Size(1008, 620);
            this.splitRadButtonsAndGrid.SplitterDistance = 93;
            this.splitRadButtonsAndGrid.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(349, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Applying Changes";
            // 
            // btnCommitChanges
            // 
            this.btnCommitChanges.FlatAppearance.BorderSize = 0;
            this.btnCommitChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCommitChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCommitChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnCommitChanges.Image")));
            this.btnCommitChanges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCommitChanges.Location = new System.Drawing.Point(11, 4);
            this.btnCommitChanges.Name = "btnCommitChanges";
            this.btnCommitChanges.Size = new System.Drawing.Size(242, 35);
            this.btnCommitChanges.TabIndex = 1;
            this.btnCommitChanges.Text = " &Commit Changes";
            this.btnCommitChanges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCommitChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCommitChanges.UseVisualStyleBackColor = true;
            this.btnCommitChanges.Click += new System.EventHandler(this.btnCommitChanges_Click);
            // 
            // btnRevertChanges
            // 
            this.btnRevertChanges.FlatAppearance.BorderSize = 0;
            this.btnRevertChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRevertChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRevertChanges.Image = ((System.Drawing.Image)(resources.GetObject("btnRevertChanges.Image")));
            this.btnRevertChanges.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevertChanges.Location = new System.Drawing.Point(11, 47);
            this.btnRevertChanges.Name = "btnRevertChanges";
            this.btnRevertChanges.Size = new System.Drawing.Size(242, 35);
            this.btnRevertChanges.TabIndex = 2;
            this.btnRevertChanges.Text = " &Revert Uncommitted Changes";
            this.btnRevertChanges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevertChanges.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRevertChanges.UseVisualStyleBackColor = true;
            this.btnRevertChanges.Click += new System.EventHandler(this.btnRevertChanges_Click);
            // 
            // radContinueApplyingChangesOnFailure
            // 
            this.radContinueApplyingChangesOnFailure.AutoSize = true;
            this.radContinueApplyingChangesOnFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radContinueApplyingChangesOnFailure.Location = new System.Drawing.Point(367, 56);
            this.radContinueApplyingChangesOnFailure.Name = "radContinueApplyingChangesOnFailure";
            this.radContinueApplyingChangesOnFailure.Size = new System.Drawing.Size(512, 20);
            this.radContinueApplyingChangesOnFailure.TabIndex = 6;
            this.radContinueApplyingChangesOnFailure.Text = "Apply all changes, continue trying to apply changes in the event of a failed change.";
            this.radContinueApplyingChangesOnFailure.UseVisualStyleBackColor = true;
            // 
            // radApplyAllChangesOrNone
            // 
            this.radApplyAllChangesOrNone.AutoSize = true;
            this.radApplyAllChangesOrNone.Checked = true;
            this.radApplyAllChangesOrNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radApplyAllChangesOrNone.Location = new System.Drawing.Point(367, 29);
            this.radApplyAllChangesOrNone.Name = "radApplyAllChangesOrNone";
            this.radApplyAllChangesOrNone.Size = new System.Drawing.Size(408, 20);
            this.radApplyAllChangesOrNone.TabIndex = 5;
            this.radApplyAllChangesOrNone.TabStop = true;
            this.radApplyAllChangesOrNone.Text = "Apply all changes, if there are errors do not commit any changes.";
            this.radApplyAllChangesOrNone.UseVisualStyleBackColor = true;
            // 
            // dgrdResults
            // 
            this.dgrdResults.AllowUserToAddRows = false;
            this.dgrdResults.AllowUserToDeleteRows = false;
            this.dgrdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ChangeOrder,
            this.SQLModType,
            this.ChangeResult,
            this.RowAffected,
            this.Skip,
            this.ErrorMessage,
            this.SQLTableChangeID,
            this.ChangeHasBeenCommitted});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdResults.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgrdResults.Location = new System.Drawing.Point(0, 0);
            this.dgrdResults.Name = "dgrdResults";
            this.dgrdResults.RowHeadersVisible = false;
            this.dgrdResults.Size = new System.Drawing.Size(1008, 523);
            this.dgrdResults.TabIndex = 0;
            // 
            // ChangeOrder
            // 
            this.ChangeOrder.DataPropertyName = "ChangeOrder";
            this.ChangeOrder.HeaderText = "Order";
            this.ChangeOrder.Name = "ChangeOrder";
            this.ChangeOrder.ReadOnly = true;
            this.ChangeOrder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ChangeOrder.Width = 40;
            // 
            // SQLModType
            // 
            this.SQLModType.DataPropertyName = "SQLModType";
            this.SQLModType.HeaderText = "Change Type";
            this.SQLModType.Name = "SQLModType";
            this.SQLModType.ReadOnly = true;
            // 
            // ChangeResult
            // 
            this.ChangeResult.DataPropertyName = "ChangeResult";
            this.ChangeResult.HeaderText = "Result";
            this.ChangeResult.Name = "ChangeResult";
            this.ChangeResult.ReadOnly = true;
            this.ChangeResult.Visible = false;
            // 
            // RowAffected
            // 
            this.RowAffected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RowAffected.DataPropertyName = "RowAffected";
            this.RowAffected.HeaderText = "Row";
            this.RowAffected.Name = "RowAffected";
            // 
            // Skip
            // 
            this.Skip.DataPropertyName = "Skip";
            this.Skip.HeaderText = "Skip";
            this.Skip.Name = "Skip";
            this.Skip.Width = 40;
            // 
            // ErrorMessage
            // 
            this.ErrorMessage.DataPropertyName = "ErrorMessage";
            this.ErrorMessage.HeaderText = "Error Message";
            this.ErrorMessage.Name = "ErrorMessage";
            this.ErrorMessage.Visible = false;
            // 
            // SQLTableChangeID
            // 
            this.SQLTableChangeID.DataPropertyName = "SQLTableChangeID";
            this.SQLTableChangeID.HeaderText = "SQLTableChangeID";
            this.SQLTableChangeID.Name = "SQLTableChangeID";
            this.SQLTableChangeID.Visible = false;
            // 
            // ChangeHasBeenCommitted
            // 
            this.ChangeHasBeenCommitted.DataPropertyName = "ChangeHasBeenCommitted";
            this.ChangeHasBeenCommitted.HeaderText = "ChangeHasBeenCommitted";
            this.ChangeHasBeenCommitted.Name = "ChangeHasBeenCommitted";
            this.ChangeHasBeenCommitted.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ChangeHasBeenCommitted.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ChangeHasBeenCommitted.Visible = false;
            // 
            // btnWriteChanges
            // 
            this.btnWriteChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWriteChanges.Location = new System.Drawing.Point(11, 8);
            this.btnWriteChanges.Name = "btnWriteChanges";
            this.btnWriteChanges.Size = new System.Drawing.Size(104, 23);
            this.btnWriteChanges.TabIndex = 11;
            this.btnWriteChanges.Text = "&Write Changes";
            this.btnWriteChanges.UseVisualStyleBackColor = true;
            this.btnWriteChanges.Click += new System.EventHandler(this.btnWriteChanges_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(925, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "&Done";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ChangesDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.splitMainWithHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(500, 450);
            this.Name = "ChangesDisplay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Results";
            this.Load += new System.EventHandler(this.ChangesDisplay_Load);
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
            this.splitRadButtonsAndGrid.Panel1.ResumeLayout(false);
            this.splitRadButtonsAndGrid.Panel1.PerformLayout();
            this.splitRadButtonsAndGrid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitRadButtonsAndGrid)).EndInit();
            this.splitRadButtonsAndGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdResults)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMainWithHeader;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblPanelTitleDesc;
        private System.Windows.Forms.Label lblPanelTitle;
        private System.Windows.Forms.SplitContainer splitOKCancelButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgrdResults;
        private System.Windows.Forms.SplitContainer splitRadButtonsAndGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCommitChanges;
        private System.Windows.Forms.Button btnRevertChanges;
        private System.Windows.Forms.RadioButton radContinueApplyingChangesOnFailure;
        private System.Windows.Forms.RadioButton radApplyAllChangesOrNone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChangeOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn SQLModType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChangeResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowAffected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Skip;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn SQLTableChangeID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ChangeHasBeenCommitted;
        private System.Windows.Forms.Button btnWriteChanges;
    }
}
