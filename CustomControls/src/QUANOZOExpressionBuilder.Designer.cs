using Infragistics.Win;

namespace CustomControls {
  using Infragistics.Win.UltraWinGrid;
  public partial class QUANOZOExpressionBuilder {
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QUANOZOExpressionBuilder));
      this.splitMain = new System.Windows.Forms.SplitContainer();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.pageQUANOZOFunctions = new System.Windows.Forms.TabPage();
      this.treeQUANOZOFunctions = new Infragistics.Win.UltraWinTree.UltraTree();
      this.pageColumnsAvailable = new System.Windows.Forms.TabPage();
      this.treeColumnsAvailable = new Infragistics.Win.UltraWinTree.UltraTree();
      this.splitDoneCancel = new System.Windows.Forms.SplitContainer();
      this.splitColumnList = new System.Windows.Forms.SplitContainer();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.dgrdFunctionName = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.dgrdExpressionValues = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.btnMoreValuesInFunctionArgumentsGrid = new System.Windows.Forms.Button();
      txtAlias = new System.Windows.Forms.RichTextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btnAddFuncToText = new System.Windows.Forms.Button();
      this.txtExpression = new System.Windows.Forms.RichTextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnDone = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
      this.splitMain.Panel1.SuspendLayout();
      this.splitMain.Panel2.SuspendLayout();
      this.splitMain.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.pageQUANOZOFunctions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeQUANOZOFunctions)).BeginInit();
      this.pageColumnsAvailable.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.treeColumnsAvailable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitDoneCancel)).BeginInit();
      this.splitDoneCancel.Panel1.SuspendLayout();
      this.splitDoneCancel.Panel2.SuspendLayout();
      this.splitDoneCancel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitColumnList)).BeginInit();
      this.splitColumnList.Panel1.SuspendLayout();
      this.splitColumnList.Panel2.SuspendLayout();
      this.splitColumnList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgrdFunctionName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgrdExpressionValues)).BeginInit();
      this.SuspendLayout();
      // 
      // splitMain
      // 
      this.splitMain.AccessibleName = "MainContainer";
      this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMain.Location = new System.Drawing.Point(0, 0);
      this.splitMain.Name = "splitMain";
      // 
      // splitMain.Panel1
      // 
      this.splitMain.Panel1.AccessibleName = "MainContainerPanel1";
      this.splitMain.Panel1.Controls.Add(this.tabControl1);
      // 
      // splitMain.Panel2
      // 
      this.splitMain.Panel2.AccessibleName = "MainContainerPanel2";
      this.splitMain.Panel2.Controls.Add(this.splitDoneCancel);
      this.splitMain.Size = new System.Drawing.Size(790, 571);
      this.splitMain.SplitterDistance = 167;
      this.splitMain.TabIndex = 1;
      this.splitMain.TabStop = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.pageQUANOZOFunctions);
      this.tabControl1.Controls.Add(this.pageColumnsAvailable);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(167, 571);
      this.tabControl1.TabIndex = 1;
      // 
      // pageQUANOZOFunctions
      // 
      this.pageQUANOZOFunctions.Controls.Add((this.treeQUANOZOFunctions));
      this.pageQUANOZOFunctions.Location = new System.Drawing.Point(4, 22);
      this.pageQUANOZOFunctions.Name = "pageQUANOZOFunctions";
      this.pageQUANOZOFunctions.Padding = new System.Windows.Forms.Padding(3);
      this.pageQUANOZOFunctions.Size = new System.Drawing.Size(159, 545);
      this.pageQUANOZOFunctions.TabIndex = 0;
      this.pageQUANOZOFunctions.Text = "Functions";
      this.pageQUANOZOFunctions.UseVisualStyleBackColor = true;
      // 
      // treeQUANOZOFunctions
      // 
      this.treeQUANOZOFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeQUANOZOFunctions.HideSelection = false;
      this.treeQUANOZOFunctions.Location = new System.Drawing.Point(3, 3);
      this.treeQUANOZOFunctions.Name = "treeQUANOZOFunctions";
      Infragistics.Win.UltraWinTree.Override _treeQUANOZOFunctions_ = new Infragistics.Win.UltraWinTree.Override();
      _treeQUANOZOFunctions_.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
      this.treeQUANOZOFunctions.Override = _treeQUANOZOFunctions_;
      this.treeQUANOZOFunctions.Size = new System.Drawing.Size(153, 539);
      this.treeQUANOZOFunctions.TabIndex = 15;
      this.treeQUANOZOFunctions.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeQUANOZOFunctions_AfterSelect);
      this.treeQUANOZOFunctions.SelectionDragStart += new System.EventHandler(this.treeQUANOZOFunctions_SelectionDragStart);
      this.treeQUANOZOFunctions.Click += new System.EventHandler(this.treeQUANOZOFunctions_Click);
      this.treeQUANOZOFunctions.DoubleClick += new System.EventHandler(this.treeQUANOZOFunctions_DoubleClick);
      // 
      // pageColumnsAvailable
      // 
      this.pageColumnsAvailable.Controls.Add((this.treeColumnsAvailable));
      this.pageColumnsAvailable.Location = new System.Drawing.Point(4, 22);
      this.pageColumnsAvailable.Name = "pageColumnsAvailable";
      this.pageColumnsAvailable.Padding = new System.Windows.Forms.Padding(3);
      this.pageColumnsAvailable.Size = new System.Drawing.Size(159, 545);
      this.pageColumnsAvailable.TabIndex = 1;
      this.pageColumnsAvailable.Text = "Columns";
      this.pageColumnsAvailable.UseVisualStyleBackColor = true;
      // 
      // treeColumnsAvailable
      // 
      this.treeColumnsAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeColumnsAvailable.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.treeColumnsAvailable.Location = new System.Drawing.Point(3, 3);
      this.treeColumnsAvailable.Name = "treeColumnsAvailable";
      this.treeColumnsAvailable.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
      Infragistics.Win.UltraWinTree.Override _treeColumnsAvailable_ = new Infragistics.Win.UltraWinTree.Override();
      _treeColumnsAvailable_.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
      this.treeColumnsAvailable.Override = _treeColumnsAvailable_;
      this.treeColumnsAvailable.Size = new System.Drawing.Size(153, 539);
      this.treeColumnsAvailable.TabIndex = 17;
      this.treeColumnsAvailable.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeColumnsAvailable_AfterSelect);
      this.treeColumnsAvailable.SelectionDragStart += new System.EventHandler(this.treeColumnsAvailable_SelectionDragStart);
      // 
      // splitDoneCancel
      // 
      this.splitDoneCancel.AccessibleName = "DoneCancelContainer";
      this.splitDoneCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitDoneCancel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitDoneCancel.Location = new System.Drawing.Point(0, 0);
      this.splitDoneCancel.Name = "splitDoneCancel";
      this.splitDoneCancel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitDoneCancel.Panel1
      // 
      this.splitDoneCancel.Panel1.AccessibleName = "DoneCancelContainerPanel1";
      this.splitDoneCancel.Panel1.Controls.Add(this.splitColumnList);
      // 
      // splitDoneCancel.Panel2
      // 
      this.splitDoneCancel.Panel2.AccessibleName = "DoneCancelContainerPanel2";
      this.splitDoneCancel.Panel2.Controls.Add(this.btnCancel);
      this.splitDoneCancel.Panel2.Controls.Add(this.btnDone);
      this.splitDoneCancel.Size = new System.Drawing.Size(619, 571);
      this.splitDoneCancel.SplitterDistance = 521;
      this.splitDoneCancel.TabIndex = 0;
      this.splitDoneCancel.TabStop = false;
      // 
      // splitColumnList
      // 
      this.splitColumnList.AccessibleName = "ColumnListContainer";
      this.splitColumnList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitColumnList.Location = new System.Drawing.Point(0, 0);
      this.splitColumnList.Name = "splitColumnList";
      this.splitColumnList.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitColumnList.Panel1
      // 
      this.splitColumnList.Panel1.AccessibleName = "ColumnListContainerPanel1";
      this.splitColumnList.Panel1.Controls.Add(this.splitContainer1);
      // 
      // splitColumnList.Panel2
      // 
      this.splitColumnList.Panel2.AccessibleName = "ColumnListContainerPanel2";
      this.splitColumnList.Panel2.Controls.Add(this.txtExpression);
      this.splitColumnList.Size = new System.Drawing.Size(619, 521);
      this.splitColumnList.SplitterDistance = 374;
      this.splitColumnList.TabIndex = 0;
      this.splitColumnList.TabStop = false;
      // 
      // splitContainer1
      // 
      this.splitContainer1.AccessibleName = "Container1Panel1";
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.AccessibleName = "Container1Panel1";
      this.splitContainer1.Panel1.Controls.Add(this.dgrdFunctionName);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.AccessibleName = "Container1Panel2";
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      this.splitContainer1.Size = new System.Drawing.Size(619, 374);
      this.splitContainer1.SplitterDistance = 121;
      this.splitContainer1.TabIndex = 1;
      this.splitContainer1.TabStop = false;
      // 
      // dgrdFunctionName
      // 
      this.dgrdFunctionName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgrdFunctionName.Location = new System.Drawing.Point(0, 0);
      this.dgrdFunctionName.Name = "dgrdFunctionName";
      this.dgrdFunctionName.Size = new System.Drawing.Size(619, 121);
      this.dgrdFunctionName.TabIndex = 0;
      this.dgrdFunctionName.TabStop = false;
      this.dgrdFunctionName.Text = "ultraGrid2";
      this.dgrdFunctionName.DisplayLayout.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.Appearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.dgrdFunctionName.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
      this.dgrdFunctionName.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
      this.dgrdFunctionName.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.Appearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.Appearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.Appearance.BackGradientStyle = GradientStyle.Vertical;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.Appearance.BorderColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.BandLabelAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.Hidden = true;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.PromptAppearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.PromptAppearance.BackColor2 = System.Drawing.SystemColors.Control;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.PromptAppearance.BackGradientStyle = GradientStyle.Horizontal;
      this.dgrdFunctionName.DisplayLayout.GroupByBox.PromptAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
      this.dgrdFunctionName.DisplayLayout.MaxColScrollRegions = 1;
      this.dgrdFunctionName.DisplayLayout.MaxRowScrollRegions = 1;
      this.dgrdFunctionName.DisplayLayout.Override.ActiveCellAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.Override.ActiveCellAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dgrdFunctionName.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.SystemColors.Highlight;
      this.dgrdFunctionName.DisplayLayout.Override.ActiveRowAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.dgrdFunctionName.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
      this.dgrdFunctionName.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
      this.dgrdFunctionName.DisplayLayout.Override.CardAreaAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.Override.CellAppearance.BorderColor = System.Drawing.Color.Silver;
      this.dgrdFunctionName.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
      this.dgrdFunctionName.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
      this.dgrdFunctionName.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.True;
      this.dgrdFunctionName.DisplayLayout.Override.CellPadding = 0;
      this.dgrdFunctionName.DisplayLayout.Override.GroupByRowAppearance.BackColor = System.Drawing.SystemColors.Control;
      this.dgrdFunctionName.DisplayLayout.Override.GroupByRowAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
      this.dgrdFunctionName.DisplayLayout.Override.GroupByRowAppearance.BackGradientAlignment = GradientAlignment.Element;
      this.dgrdFunctionName.DisplayLayout.Override.GroupByRowAppearance.BackGradientStyle = GradientStyle.Horizontal;
      this.dgrdFunctionName.DisplayLayout.Override.GroupByRowAppearance.BorderColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.Override.HeaderAppearance.TextHAlignAsString = "Left";
      this.dgrdFunctionName.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      this.dgrdFunctionName.DisplayLayout.Override.RowAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdFunctionName.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.Silver;
      this.dgrdFunctionName.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
      this.dgrdFunctionName.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
      this.dgrdFunctionName.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.dgrdFunctionName.DisplayLayout.Override.TemplateAddRowAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
      this.dgrdFunctionName.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.dgrdFunctionName.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.dgrdFunctionName.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
      UltraGridBand _dgrdFunctionName_0 = new UltraGridBand("Band 0", -1);
      UltraGridColumn _dgrdFunctionName_0_0 = new UltraGridColumn(CnxFuncs_Name);
      _dgrdFunctionName_0_0.AllowGroupBy = DefaultableBoolean.False;
      _dgrdFunctionName_0_0.CellActivation = Activation.Disabled;
      _dgrdFunctionName_0_0.Header.Caption = "Function Name and Description";
      _dgrdFunctionName_0_0.Header.VisiblePosition = 0;
      _dgrdFunctionName_0_0.SortIndicator = SortIndicator.Descending;
      _dgrdFunctionName_0.Columns.AddRange(new object[] {_dgrdFunctionName_0_0});
      this.dgrdFunctionName.DisplayLayout.BandsSerializer.Add(_dgrdFunctionName_0);
      // 
      // splitContainer2
      // 
      this.splitContainer2.AccessibleName = "Container2";
      this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainer2.Location = new System.Drawing.Point(0, 0);
      this.splitContainer2.Name = "splitContainer2";
      this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.AccessibleName = "Container2Panel1";
      this.splitContainer2.Panel1.Controls.Add(this.dgrdExpressionValues);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.AccessibleName = "Container2Panel2";
      this.splitContainer2.Panel2.Controls.Add(this.btnMoreValuesInFunctionArgumentsGrid);
      this.splitContainer2.Panel2.Controls.Add(this.txtAlias);
      this.splitContainer2.Panel2.Controls.Add(this.label1);
      this.splitContainer2.Panel2.Controls.Add(this.btnAddFuncToText);
      this.splitContainer2.Size = new System.Drawing.Size(619, 249);
      this.splitContainer2.SplitterDistance = 199;
      this.splitContainer2.TabIndex = 53;
      this.splitContainer2.TabStop = false;
      // 
      // dgrdExpressionValues
      // 
      this.dgrdExpressionValues.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgrdExpressionValues.Location = new System.Drawing.Point(0, 0);
      this.dgrdExpressionValues.Name = "dgrdExpressionValues";
      this.dgrdExpressionValues.Size = new System.Drawing.Size(619, 199);
      this.dgrdExpressionValues.TabIndex = 20;
      this.dgrdExpressionValues.Text = "ultraGrid1";
      this.dgrdExpressionValues.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.dgrdExpressionValues_InitializeRow);
      this.dgrdExpressionValues.AfterExitEditMode += new System.EventHandler(this.dgrdExpressionValues_AfterExitEditMode);
      this.dgrdExpressionValues.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgrdExpressionValues_CellChange);
      this.dgrdExpressionValues.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.dgrdExpressionValues_BeforeCellActivate);
      this.dgrdExpressionValues.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.dgrdExpressionValues_BeforeEnterEditMode);
      this.dgrdExpressionValues.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgrdExpressionValues_BeforeExitEditMode);
      this.dgrdExpressionValues.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.dgrdExpressionValues_BeforeCellUpdate);
      this.dgrdExpressionValues.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgrdExpressionValues_DragDrop);
      this.dgrdExpressionValues.DragOver += new System.Windows.Forms.DragEventHandler(this.dgrdExpressionValues_DragOver);
      this.dgrdExpressionValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgrdExpressionValues_KeyDown);
      this.dgrdExpressionValues.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgrdExpressionValues_KeyUp);
      this.dgrdExpressionValues.DisplayLayout.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.Appearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.dgrdExpressionValues.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
      this.dgrdExpressionValues.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
      this.dgrdExpressionValues.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.Appearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.Appearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.Appearance.BackGradientStyle = GradientStyle.Vertical;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.Appearance.BorderColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.BandLabelAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.Hidden = true;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.PromptAppearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.PromptAppearance.BackColor2 = System.Drawing.SystemColors.Control;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.PromptAppearance.BackGradientStyle = GradientStyle.Horizontal;
      this.dgrdExpressionValues.DisplayLayout.GroupByBox.PromptAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
      this.dgrdExpressionValues.DisplayLayout.MaxColScrollRegions = 1;
      this.dgrdExpressionValues.DisplayLayout.MaxRowScrollRegions = 1;
      this.dgrdExpressionValues.DisplayLayout.Override.ActiveCellAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.Override.ActiveCellAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dgrdExpressionValues.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.SystemColors.Highlight;
      this.dgrdExpressionValues.DisplayLayout.Override.ActiveRowAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.dgrdExpressionValues.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
      this.dgrdExpressionValues.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
      this.dgrdExpressionValues.DisplayLayout.Override.CardAreaAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.Override.CellAppearance.BorderColor = System.Drawing.Color.Silver;
      this.dgrdExpressionValues.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
      this.dgrdExpressionValues.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
      this.dgrdExpressionValues.DisplayLayout.Override.CellMultiLine = DefaultableBoolean.True;
      this.dgrdExpressionValues.DisplayLayout.Override.CellPadding = 0;
      this.dgrdExpressionValues.DisplayLayout.Override.GroupByRowAppearance.BackColor = System.Drawing.SystemColors.Control;
      this.dgrdExpressionValues.DisplayLayout.Override.GroupByRowAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
      this.dgrdExpressionValues.DisplayLayout.Override.GroupByRowAppearance.BackGradientAlignment = GradientAlignment.Element;
      this.dgrdExpressionValues.DisplayLayout.Override.GroupByRowAppearance.BackGradientStyle = GradientStyle.Horizontal;
      this.dgrdExpressionValues.DisplayLayout.Override.GroupByRowAppearance.BorderColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.Override.HeaderAppearance.TextHAlignAsString = "Left";
      this.dgrdExpressionValues.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
      this.dgrdExpressionValues.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      this.dgrdExpressionValues.DisplayLayout.Override.RowAppearance.BackColor = System.Drawing.SystemColors.Window;
      this.dgrdExpressionValues.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.Silver;
      this.dgrdExpressionValues.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
      this.dgrdExpressionValues.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
      this.dgrdExpressionValues.DisplayLayout.Override.TemplateAddRowAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
      this.dgrdExpressionValues.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.dgrdExpressionValues.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.dgrdExpressionValues.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
      UltraGridBand _dgrdExpressionValues_0 = new UltraGridBand("Band 0", -1);
      UltraGridColumn _dgrdExpressionValues_0_0 = new UltraGridColumn("Value");
      _dgrdExpressionValues_0_0.CellMultiLine = DefaultableBoolean.True;
      _dgrdExpressionValues_0_0.Header.VisiblePosition = 0;
      _dgrdExpressionValues_0_0.Width = 103;
      UltraGridColumn _dgrdExpressionValues_0_1 = new UltraGridColumn("Argument");
      _dgrdExpressionValues_0_1.CellActivation = Activation.Disabled;
      _dgrdExpressionValues_0_1.CellClickAction = CellClickAction.RowSelect;
      _dgrdExpressionValues_0_1.Header.VisiblePosition = 1;
      _dgrdExpressionValues_0_1.Width = 86;
      UltraGridColumn _dgrdExpressionValues_0_2 = new UltraGridColumn(CnxFuncs_Description);
      _dgrdExpressionValues_0_2.CellActivation = Activation.Disabled;
      _dgrdExpressionValues_0_2.CellClickAction = CellClickAction.RowSelect;
      _dgrdExpressionValues_0_2.Header.VisiblePosition = 2;
      _dgrdExpressionValues_0.Columns.AddRange(new object[] {
            _dgrdExpressionValues_0_0,
            _dgrdExpressionValues_0_1,
            _dgrdExpressionValues_0_2});
      this.dgrdExpressionValues.DisplayLayout.BandsSerializer.Add(_dgrdExpressionValues_0);
      // 
      // btnMoreValuesInFunctionArgumentsGrid
      // 
      this.btnMoreValuesInFunctionArgumentsGrid.Location = new System.Drawing.Point(126, 8);
      this.btnMoreValuesInFunctionArgumentsGrid.Name = "btnMoreValuesInFunctionArgumentsGrid";
      this.btnMoreValuesInFunctionArgumentsGrid.Size = new System.Drawing.Size(86, 29);
      this.btnMoreValuesInFunctionArgumentsGrid.TabIndex = 52;
      this.btnMoreValuesInFunctionArgumentsGrid.Text = "&More Values";
      this.btnMoreValuesInFunctionArgumentsGrid.UseVisualStyleBackColor = true;
      this.btnMoreValuesInFunctionArgumentsGrid.Click += new System.EventHandler(this.btnMoreValuesInFunctionArgumentsGrid_Click);
      // 
      // txtAlias
      // 
      this.txtAlias.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtAlias.Location = new System.Drawing.Point(413, 12);
      this.txtAlias.Multiline = false;
      this.txtAlias.Name = "txtAlias";
      this.txtAlias.Size = new System.Drawing.Size(199, 24);
      this.txtAlias.TabIndex = 30;
      this.txtAlias.Text = "";
      this.txtAlias.TextChanged += new System.EventHandler(this.txtAlias_TextChanged);
      this.txtAlias.Enter += new System.EventHandler(this.txtAlias_Enter);
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(321, 18);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(86, 13);
      this.label1.TabIndex = 51;
      this.label1.Text = "Expression Alias:";
      // 
      // btnAddFuncToText
      // 
      this.btnAddFuncToText.Location = new System.Drawing.Point(8, 8);
      this.btnAddFuncToText.Name = "btnAddFuncToText";
      this.btnAddFuncToText.Size = new System.Drawing.Size(86, 29);
      this.btnAddFuncToText.TabIndex = 25;
      this.btnAddFuncToText.Text = "&Add Function";
      this.btnAddFuncToText.UseVisualStyleBackColor = true;
      this.btnAddFuncToText.Click += new System.EventHandler(this.btnAddFuncToText_Click);
      // 
      // txtExpression
      // 
      this.txtExpression.AutoWordSelection = true;
      this.txtExpression.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtExpression.EnableAutoDragDrop = true;
      this.txtExpression.HideSelection = false;
      this.txtExpression.Location = new System.Drawing.Point(0, 0);
      this.txtExpression.Name = "txtExpression";
      this.txtExpression.Size = new System.Drawing.Size(619, 143);
      this.txtExpression.TabIndex = 35;
      this.txtExpression.Text = "";
      this.txtExpression.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtExpression_DragDrop);
      this.txtExpression.SelectionChanged += new System.EventHandler(this.txtExpression_SelectionChanged);
      this.txtExpression.Click += new System.EventHandler(this.txtExpression_Click);
      this.txtExpression.TextChanged += new System.EventHandler(this.txtExpression_TextChanged);
      this.txtExpression.Leave += new System.EventHandler(this.txtExpression_Leave);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(526, 7);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(86, 29);
      this.btnCancel.TabIndex = 45;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnDone
      // 
      this.btnDone.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.btnDone.Location = new System.Drawing.Point(434, 7);
      this.btnDone.Name = "btnDone";
      this.btnDone.Size = new System.Drawing.Size(86, 29);
      this.btnDone.TabIndex = 40;
      this.btnDone.Text = "&Done";
      this.btnDone.UseVisualStyleBackColor = true;
      this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
      // FORM CONTROLS OTHER
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(790, 571);
      this.Controls.Add((this.splitMain));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(700, 500);
      this.Name = "QUANOZOExpressionBuilder";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "QUANOZO Expression Builder";
      this.Load += new System.EventHandler(this.QUANOZOExpressionBuilder_Load);
      this.splitMain.Panel1.ResumeLayout(false);
      this.splitMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
      this.splitMain.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.pageQUANOZOFunctions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeQUANOZOFunctions)).EndInit();
      this.pageColumnsAvailable.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.treeColumnsAvailable)).EndInit();
      this.splitDoneCancel.Panel1.ResumeLayout(false);
      this.splitDoneCancel.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitDoneCancel)).EndInit();
      this.splitDoneCancel.ResumeLayout(false);
      this.splitColumnList.Panel1.ResumeLayout(false);
      this.splitColumnList.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitColumnList)).EndInit();
      this.splitColumnList.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgrdFunctionName)).EndInit();
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
      this.splitContainer2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgrdExpressionValues)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
