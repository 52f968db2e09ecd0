/*
 * Provides a WinForms user control where a user pairs source table columns with target table
 * columns in an Infragistics grid bound to a DataTable of mapping rows. The host fills a second
 * table of available columns, sets table IDs and mode flags, then calls SetupColumnMap. That call
 * binds the grid and either pre-fills rows for an existing target or enables adding, deleting and
 * reordering rows for a new one. Picking a column name fills in its type details through
 * ResolveColumnInfo, which shares the available-columns table. The host reads results through row
 * wrappers or a table copy, and Done and Cancel raise events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.IO;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace CustomControls
{
    /// <summary>
    /// Holds three in-memory tables: the mapping rows shown in the grid, the data type names for
    /// the Datatype drop-downs, and the columns the host makes available. The grid's columns are
    /// declared in the designer with keys equal to the ColumnMap_ constants, so renaming one means
    /// changing both the constant and the designer column.
    /// </summary>
    public class ColumnMap : System.Windows.Forms.UserControl
    {
		#region Nested Classes/Enums
        /// <summary>
        /// Integer codes stored in the Datatype columns of both tables. BuildDataTypeList and
        /// GetSQLDataTypeStringFromInt each pair these values with the same display names, so a new
        /// member must be added in both places to appear in the drop-down and to convert back to
        /// text.
        /// </summary>
        public enum Sql_DataTypes 
        {
            SQL_UNKNOWN_TYPE    = 0,
            SQL_CHAR            = 1,
            SQL_NUMERIC         = 2,
            SQL_DECIMAL         = 3,
            SQL_INTEGER         = 4,
            SQL_SMALLINT        = 5,
            SQL_FLOAT           = 6,
            SQL_REAL            = 7,
            SQL_DOUBLE          = 8,
            SQL_DATE            = 9,
            SQL_TIME            = 10,
            SQL_TIMESTAMP       = 11,
            SQL_VARCHAR         = 12,
            SQL_LONGVARCHAR     = (-1),
            SQL_BINARY          = (-2),
            SQL_VARBINARY       = (-3),
            SQL_LONGVARBINARY   = (-4),
            SQL_BIGINT          = (-5),
            SQL_TINYINT         = (-6),
            SQL_BIT             = (-7),
            SQL_WCHAR           = (-8),
            SQL_WVARCHAR        = (-9),
            SQL_WLONGVARCHAR    = (-10),
            SQL_GUID            = (-11),
            SQL_INTERVAL_HOUR_TO_SECOND = 112
        } 

        //Base classes for dynamically  hooking up an external cancel method/function
        public delegate void CancelClickedHandler();

        //Base classes for dynamically  hooking up an external done method/function
        public delegate void DoneClickedHandler();
        #endregion

		#region Constants
        private const int NewReplicationID = -1;
        private const int NewTableID = -1;
        private const int NoTableID = -2;
        /// <summary>
        /// Written as the TargetColumnID of rows added through AddRowToTempColumnMapDataTable; rows
        /// made by NewColumnMapSourceRow get 0 there instead.
        /// </summary>
        private const int NewColumnID = -1;
        private const int NewIndexID = -1;
        private const int NewReplicationServerID=-1;
        public const int ExpColumnID = -2;
        /// <summary>
        /// Owner ID given to a row added to an empty mapping table; once rows exist,
        /// AddRowToTempColumnMapDataTable copies the last row's owner ID instead.
        /// </summary>
        private const int DBOOwnerID = -1;

        //Form Constants
        private const string ColumnMapHeader = " - Map Columns";

        //Column in the AvailableColumnsForSourceColumnDataTable
        private const string ColsAvailForMap_ColumnID = "ColumnID";
        /// <summary>
        /// Column names of the available-columns table. InitializeColumnsAvailableForMap,
        /// AvailableColumnsRow, ResolveColumnInfo, SetupExistingColumns and the value-list builders
        /// index by these constants, but the Select filter strings in
        /// DeleteColumnMapSourceRowsNotInSourceTable and ShowExpressionBuilder spell ColumnName and
        /// TableName literally, so those must change together.
        /// </summary>
        private const string ColsAvailForMap_ColumnName = "ColumnName";
        private const string ColsAvailForMap_ColumnDatatype = "ColumnDatatype";
        private const string ColsAvailForMap_ColumnLength = "ColumnLength";
        private const string ColsAvailForMap_ColumnPrecision = "ColumnPrecision";
        private const string ColsAvailForMap_ColumnScale = "ColumnScale";
        private const string ColsAvailForMap_ColumnArrayOffset = "ColumnArrayOffset";
        private const string ColsAvailForMap_ColumnFlag = "ColumnFlag";
        private const string ColsAvailForMap_ColumnOrdinal = "ColumnOrdinal";
        private const string ColsAvailForMap_TableID = "TableID";
        private const string ColsAvailForMap_DatabaseID = "DatabaseID";
        private const string ColsAvailForMap_TableName = "TableName";
        private const string ColsAvailForMap_OwnerID = "OwnerID";
        private const string ColsAvailForMap_ColumnIsNullable = "ColumnIsNullable";

        //Constants for the DataTypeList
        private const string DataTypeList_SQLDataTypeID = "SQLDataTypeID";
        /// <summary>
        /// Columns of the data type table; GetDataTypeValueList uses the ID as each item's stored
        /// value and the name as its display text.
        /// </summary>
        private const string DataTypeList_SQLDataTypeName = "SQLDataTypeName";

        /// <summary>
        /// Public keys shared by the mapping DataTable and the grid band, so the host can read
        /// cells by the same names. The designer's grid columns use identical strings.
        /// InitializeColumnMapSource, ReorderColumnMapDataTable, AddRowToTempColumnMapDataTable and
        /// ColumnMapSourceRowNew each handle all 25 of them, so a new key has to be added in every
        /// one of those places.
        /// </summary>
        public const string ColumnMap_ColIndex = "ColIndex";
        public const string ColumnMap_SourceColumnID = "SourceColumnID";
        public const string ColumnMap_SourceInternalTableID = "SourceInternalTableID";
        public const string ColumnMap_SourceColumnName = "SourceColumnName";
        public const string ColumnMap_SourceColumnDatatype = "SourceColumnDatatype";
        public const string ColumnMap_SourceColumnLength = "SourceColumnLength";
        public const string ColumnMap_SourceColumnPrecision = "SourceColumnPrecision";
        public const string ColumnMap_SourceColumnScale = "SourceColumnScale";
        public const string ColumnMap_SourceColumnArrayOffset = "SourceColumnArrayOffset";
        public const string ColumnMap_SourceColumnFlag = "SourceColumnFlag";
        public const string ColumnMap_SourceColumnOrdinal = "SourceColumnOrdinal";
        public const string ColumnMap_TargetColumnID = "TargetColumnID";
        public const string ColumnMap_TargetInternalTableID = "TargetInternalTableID";
        public const string ColumnMap_TargetColumnName = "TargetColumnName";
        public const string ColumnMap_TargetColumnDatatype = "TargetColumnDatatype";
        public const string ColumnMap_TargetColumnLength = "TargetColumnLength";
        public const string ColumnMap_TargetColumnPrecision = "TargetColumnPrecision";
        public const string ColumnMap_TargetColumnScale = "TargetColumnScale";
        public const string ColumnMap_TargetDatabaseID = "TargetDatabaseID";
        public const string ColumnMap_TargetTableOwnerID = "TargetTableOwnerID";
        public const string ColumnMap_TargetTableName = "TargetTableName";
        public const string ColumnMap_ReplicationID = "ReplicationID";
        public const string ColumnMap_TargetTableOrder = "TargetTableOrder";
        public const string ColumnMap_SourceColumnExpression = "SourceColumnExpression";
        public const string ColumnMap_TargetIsNullable = "TargetIsNullable";
         #endregion

		#region Private Variables
        //In-Memory DataTables
        private DataTable m_dtblColumnMapSource;
        /// <summary>
        /// Maps each data type code to its display name. BuildDataTypeList fills it once, and
        /// GetDataTypeValueList turns it into the grid's drop-down list.
        /// </summary>
        private DataTable m_dtblDataTypeList;
        /// <summary>
        /// Columns the host supplies for both sides. objGetColInfo keeps this same instance, and
        /// ClearAvailableColumns empties it in place, so that reference stays current.
        /// </summary>
        private DataTable m_dtblColumnsAvailableForMap;
        //Value lists
        private ValueList m_DataTypeValueList;
        /// <summary>
        /// Rebuilt on each SetFormControls call from the available columns, each list starting with
        /// a blank item that gives the user a way to empty a name cell.
        /// </summary>
        private ValueList m_SourceColumnList;
        private ValueList m_TargetColumnList;
        //Public members
        private int m_SourceTableID;
        /// <summary>
        /// Passed with the cell text to ResolveColumnInfo when a target name cell changes. It must
        /// equal the TableID of the target's rows in the available-columns table or no match is
        /// found; SourceTableID plays the same part for source names.
        /// </summary>
        private int m_TargetTableID;
        /// <summary>
        /// Backs TargetTableIsNew and starts true. When true, SetFormControls shows the row
        /// functions and lets the target name, type, length, precision and scale be typed. When
        /// false, it pre-fills rows and limits target names to the drop-down list.
        /// </summary>
        private bool m_TargetTableIsVirtual = true;
        //Private members
        private bool m_blnUseIndexColumn = true;
        /// <summary>
        /// Guards the one-time widening of the name columns in SetFormControls, so a second
        /// SetupColumnMap call doesn't add the extra 17 and 18 pixels again.
        /// </summary>
        private bool m_blnFirstTimeSetup = true;
        private string m_strSourceTableName = "";
        private string m_strTargetTableName = "";
        private string m_strFormHeader;
        /// <summary>
        /// Set by SetFormControls. Until then SetugridColumnMapColumnSize does nothing, so Resize
        /// events raised during construction and layout leave the designer widths alone.
        /// </summary>
        private bool m_blnFormActivated;

        //Other declarations
        private bool m_blnCanModifySourceColumns = true;
        /// <summary>
        /// Created in the constructor over the available-columns table. CellChange uses it to turn
        /// a chosen column name into its ID and type details.
        /// </summary>
        private ResolveColumnInfo objGetColInfo;
        /// <summary>
        /// Set by a right-click MouseDown in the grid and read by the context menu's Opening
        /// handler; true means the last right-click was not over a cell.
        /// </summary>
        private bool m_blnNothingSelectedinGrid = true;
        //Last size and position of the expression builder
        private int m_nExpressionBuilderHeight = -1;
        /// <summary>
        /// Expression builder geometry remembered between openings; the first opening receives -1
        /// sizes and the origin point.
        /// </summary>
        private int m_nExpressionBuilderWidth = -1;
        private Point m_nExpressionBuilderLocation = new Point(0, 0);

        //Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpNewTableFuncs;
        private System.Windows.Forms.Button btnMoveRowUp;
        private System.Windows.Forms.Button btnMoveRowDown;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.Button btnDeleteRow;
        private System.Windows.Forms.GroupBox grpExistTableFuncs;
        private System.Windows.Forms.RadioButton radSourceCols;
        private System.Windows.Forms.RadioButton radTargetCols;
        private System.Windows.Forms.Button btnClearSource;
        private System.Windows.Forms.Button btnClearTarget;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFormCollection;
        private System.Windows.Forms.ToolStripMenuItem mnuDone;
        private System.Windows.Forms.ToolStripMenuItem mnuCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCollection;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ToolStripMenuItem mnuRowFunctionsCollection;
        private System.Windows.Forms.ToolStripMenuItem mnuRowUp;
        private System.Windows.Forms.ToolStripMenuItem mnuRowDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuAddRow;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem mnuColumnsCollection;
        private System.Windows.Forms.ToolStripMenuItem mnuSourceColumns;
        private System.Windows.Forms.ToolStripMenuItem mnuTargetColumns;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuClearTarget;
        private System.Windows.Forms.ToolStripMenuItem mnuClearSource;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridColumnMap;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem expressionBuilderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        #endregion

        #region Constructor/Dispose
        /// <summary>
        /// Order matters here. The data type table must exist before BuildDataTypeList fills it,
        /// and the available-columns table must exist before ResolveColumnInfo takes its reference.
        /// The grid isn't bound yet; SetupColumnMap does that.
        /// </summary>
        public ColumnMap()
        {
            InitializeComponent();

            //Build the in-memory tables
            InitializeDataTypeList();
            BuildDataTypeList();
            InitializeColumnsAvailableForMap();
            InitializeColumnMapSource();

            m_strFormHeader = ColumnMapHeader;
            objGetColInfo = new ResolveColumnInfo(m_dtblColumnsAvailableForMap);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

		#region Events
        /// <summary>
        /// Raised by both the Cancel button and the Cancel menu item through CancelClicked. The
        /// control does nothing else on cancel, so closing the host or discarding rows is up to the
        /// subscriber.
        /// </summary>
        [Category("Action"),
        Description("Fires when the Cancel button is clicked")]
        public event CancelClickedHandler OnCancelClicked;
        /// <summary>
        /// Calls subscribers only when any are attached, so a Cancel click with no handler does
        /// nothing.
        /// </summary>
        protected virtual void CancelClicked()
        {
            if (OnCancelClicked != null) 
            {
                OnCancelClicked();
            }
        }
        
        /// <summary>
        /// Raised by the Done button and menu item. The mapping rows are neither checked nor copied
        /// first, so a subscriber reads them through GetCopyOfColumnMapSource or
        /// GetColumnMapSourceRow.
        /// </summary>
        [Category("Action"),
        Description("Fires when the Done button is clicked")]
        public event DoneClickedHandler OnDoneClicked;
        protected virtual void DoneClicked()
        {
            if (OnDoneClicked != null) 
            {
                OnDoneClicked();
            }
        }
        #endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnMap));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ColIndex");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceInternalTableID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnDatatype");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnLength");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnPrecision");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnScale");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnArrayOffset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnFlag");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetInternalTableID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnDatatype");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnLength");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnPrecision");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetColumnScale");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetDatabaseID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetTableOwnerID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetTableName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReplicationID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetTableOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnExpression");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceColumnOrdinal", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetIsNullable", 1);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            this.grpNewTableFuncs = new System.Windows.Forms.GroupBox();
            this.btnMoveRowUp = new System.Windows.Forms.Button();
            this.btnMoveRowDown = new System.Windows.Forms.Button();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.grpExistTableFuncs = new System.Windows.Forms.GroupBox();
            this.radSourceCols = new System.Windows.Forms.RadioButton();
            this.radTargetCols = new System.Windows.Forms.RadioButton();
            this.btnClearSource = new System.Windows.Forms.Button();
            this.btnClearTarget = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFormCollection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDone = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCollection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRowFunctionsCollection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRowUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRowDown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuColumnsCollection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSourceColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTargetColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClearTarget = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearSource = new System.Windows.Forms.ToolStripMenuItem();
            this.ugridColumnMap = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expressionBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpNewTableFuncs.SuspendLayout();
            this.grpExistTableFuncs.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridColumnMap)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpNewTableFuncs
            // 
            this.grpNewTableFuncs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpNewTableFuncs.Controls.Add(this.btnMoveRowUp);
            this.grpNewTableFuncs.Controls.Add(this.btnMoveRowDown);
            this.grpNewTableFuncs.Controls.Add(this.btnAddRow);
            this.grpNewTableFuncs.Controls.Add(this.btnDeleteRow);
            this.grpNewTableFuncs.Location = new System.Drawing.Point(3, 448);
            this.grpNewTableFuncs.Name = "grpNewTableFuncs";
            this.grpNewTableFuncs.Size = new System.Drawing.Size(232, 80);
            this.grpNewTableFuncs.TabIndex = 55;
            this.grpNewTableFuncs.TabStop = false;
            this.grpNewTableFuncs.Text = "Row Functions";
            // 
            // btnMoveRowUp
            // 
            this.btnMoveRowUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveRowUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveRowUp.Image")));
            this.btnMoveRowUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveRowUp.Location = new System.Drawing.Point(16, 16);
            this.btnMoveRowUp.Name = "btnMoveRowUp";
            this.btnMoveRowUp.Size = new System.Drawing.Size(96, 23);
            this.btnMoveRowUp.TabIndex = 40;
            this.btnMoveRowUp.Text = "    Row &Up";
            this.btnMoveRowUp.Click += new System.EventHandler(this.btnMoveRowUp_Click);
            // 
            // btnMoveRowDown
            // 
            this.btnMoveRowDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoveRowDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveRowDown.Image")));
            this.btnMoveRowDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveRowDown.Location = new System.Drawing.Point(16, 48);
            this.btnMoveRowDown.Name = "btnMoveRowDown";
            this.btnMoveRowDown.Size = new System.Drawing.Size(96, 24);
            this.btnMoveRowDown.TabIndex = 45;
            this.btnMoveRowDown.Text = "    Row Dow&n";
            this.btnMoveRowDown.Click += new System.EventHandler(this.btnMoveRowDown_Click);
            // 
            // btnAddRow
            // 
            this.btnAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRow.Image")));
            this.btnAddRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRow.Location = new System.Drawing.Point(124, 16);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(96, 24);
            this.btnAddRow.TabIndex = 47;
            this.btnAddRow.Text = "   &Add Row";
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteRow.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteRow.Image")));
            this.btnDeleteRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteRow.Location = new System.Drawing.Point(124, 48);
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.Size = new System.Drawing.Size(96, 24);
            this.btnDeleteRow.TabIndex = 49;
            this.btnDeleteRow.Text = "   De&lete Row";
            this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // grpExistTableFuncs
            // 
            this.grpExistTableFuncs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpExistTableFuncs.Controls.Add(this.radSourceCols);
            this.grpExistTableFuncs.Controls.Add(this.radTargetCols);
            this.grpExistTableFuncs.Controls.Add(this.btnClearSource);
            this.grpExistTableFuncs.Controls.Add(this.btnClearTarget);
            this.grpExistTableFuncs.Location = new System.Drawing.Point(252, 448);
            this.grpExistTableFuncs.Name = "grpExistTableFuncs";
            this.grpExistTableFuncs.Size = new System.Drawing.Size(232, 80);
            this.grpExistTableFuncs.TabIndex = 54;
            this.grpExistTableFuncs.TabStop = false;
            this.grpExistTableFuncs.Text = "Populate columns";
            // 
            // radSourceCols
            // 
            this.radSourceCols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radSourceCols.Checked = true;
            this.radSourceCols.Location = new System.Drawing.Point(24, 24);
            this.radSourceCols.Name = "radSourceCols";
            this.radSourceCols.Size = new System.Drawing.Size(112, 16);
            this.radSourceCols.TabIndex = 7;
            this.radSourceCols.TabStop = true;
            this.radSourceCols.Text = "Sou&rce Columns";
            this.radSourceCols.CheckedChanged += new System.EventHandler(this.radSourceCols_CheckedChanged);
            // 
            // radTargetCols
            // 
            this.radTargetCols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radTargetCols.Location = new System.Drawing.Point(24, 48);
            this.radTargetCols.Name = "radTargetCols";
            this.radTargetCols.Size = new System.Drawing.Size(112, 16);
            this.radTargetCols.TabIndex = 8;
            this.radTargetCols.Text = "Tar&get Columns";
            // 
            // btnClearSource
            // 
            this.btnClearSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearSource.Location = new System.Drawing.Point(136, 48);
            this.btnClearSource.Name = "btnClearSource";
            this.btnClearSource.Size = new System.Drawing.Size(88, 24);
            this.btnClearSource.TabIndex = 31;
            this.btnClearSource.Text = "Clear &Source";
            this.btnClearSource.Click += new System.EventHandler(this.btnClearSource_Click);
            // 
            // btnClearTarget
            // 
            this.btnClearTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearTarget.Location = new System.Drawing.Point(136, 16);
            this.btnClearTarget.Name = "btnClearTarget";
            this.btnClearTarget.Size = new System.Drawing.Size(88, 24);
            this.btnClearTarget.TabIndex = 30;
            this.btnClearTarget.Text = "Clear &Target";
            this.btnClearTarget.Click += new System.EventHandler(this.btnClearTarget_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(678, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(678, 472);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(88, 24);
            this.btnDone.TabIndex = 52;
            this.btnDone.Text = "&Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormCollection,
            this.mnuEditCollection,
            this.mnuRowFunctionsCollection,
            this.mnuColumnsCollection});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(781, 24);
            this.menuStrip1.TabIndex = 56;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFormCollection
            // 
            this.mnuFormCollection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDone,
            this.mnuCancel,
            this.toolStripSeparator3,
            this.mnuExport});
            this.mnuFormCollection.Name = "mnuFormCollection";
            this.mnuFormCollection.Size = new System.Drawing.Size(59, 20);
            this.mnuFormCollection.Text = "&Mapping";
            // 
            // mnuDone
            // 
            this.mnuDone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuDone.Name = "mnuDone";
            this.mnuDone.Size = new System.Drawing.Size(106, 22);
            this.mnuDone.Text = "&Done";
            this.mnuDone.Click += new System.EventHandler(this.mnuDone_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuCancel.Name = "mnuCancel";
            this.mnuCancel.Size = new System.Drawing.Size(106, 22);
            this.mnuCancel.Text = "&Cancel";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(103, 6);
            // 
            // mnuExport
            // 
            this.mnuExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(106, 22);
            this.mnuExport.Text = "&Export";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // mnuEditCollection
            // 
            this.mnuEditCollection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFind});
            this.mnuEditCollection.Name = "mnuEditCollection";
            this.mnuEditCollection.Size = new System.Drawing.Size(37, 20);
            this.mnuEditCollection.Text = "&Edit";
            // 
            // mnuFind
            // 
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuFind.Size = new System.Drawing.Size(132, 22);
            this.mnuFind.Text = "&Find";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // mnuRowFunctionsCollection
            // 
            this.mnuRowFunctionsCollection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuRowFunctionsCollection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRowUp,
            this.mnuRowDown,
            this.toolStripSeparator2,
            this.mnuAddRow,
            this.mnuDeleteRow});
            this.mnuRowFunctionsCollection.Name = "mnuRowFunctionsCollection";
            this.mnuRowFunctionsCollection.Size = new System.Drawing.Size(89, 20);
            this.mnuRowFunctionsCollection.Text = "Ro&w Functions";
            // 
            // mnuRowUp
            // 
            this.mnuRowUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuRowUp.Name = "mnuRowUp";
            this.mnuRowUp.Size = new System.Drawing.Size(129, 22);
            this.mnuRowUp.Text = "Row &Up";
            this.mnuRowUp.Click += new System.EventHandler(this.btnMoveRowUp_Click);
            // 
            // mnuRowDown
            // 
            this.mnuRowDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuRowDown.Name = "mnuRowDown";
            this.mnuRowDown.Size = new System.Drawing.Size(129, 22);
            this.mnuRowDown.Text = "Row Dow&n";
            this.mnuRowDown.Click += new System.EventHandler(this.btnMoveRowDown_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(126, 6);
            // 
            // mnuAddRow
            // 
            this.mnuAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuAddRow.Name = "mnuAddRow";
            this.mnuAddRow.Size = new System.Drawing.Size(129, 22);
            this.mnuAddRow.Text = "&Add Row";
            this.mnuAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // mnuDeleteRow
            // 
            this.mnuDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuDeleteRow.Name = "mnuDeleteRow";
            this.mnuDeleteRow.Size = new System.Drawing.Size(129, 22);
            this.mnuDeleteRow.Text = "De&lete Row";
            this.mnuDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
            // 
            // mnuColumnsCollection
            // 
            this.mnuColumnsCollection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSourceColumns,
            this.mnuTargetColumns,
            this.toolStripSeparator1,
            this.mnuClearTarget,
            this.mnuClearSource});
            this.mnuColumnsCollection.Name = "mnuColumnsCollection";
            this.mnuColumnsCollection.Size = new System.Drawing.Size(59, 20);
            this.mnuColumnsCollection.Text = "C&olumns";
            // 
            // mnuSourceColumns
            // 
            this.mnuSourceColumns.Checked = true;
            this.mnuSourceColumns.CheckOnClick = true;
            this.mnuSourceColumns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuSourceColumns.Name = "mnuSourceColumns";
            this.mnuSourceColumns.Size = new System.Drawing.Size(150, 22);
            this.mnuSourceColumns.Text = "Source Columns";
            this.mnuSourceColumns.Click += new System.EventHandler(this.mnuSourceColumns_Click);
            // 
            // mnuTargetColumns
            // 
            this.mnuTargetColumns.Name = "mnuTargetColumns";
            this.mnuTargetColumns.Size = new System.Drawing.Size(150, 22);
            this.mnuTargetColumns.Text = "Target Columns";
            this.mnuTargetColumns.Click += new System.EventHandler(this.mnuTargetColumns_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
            // 
            // mnuClearTarget
            // 
            this.mnuClearTarget.Name = "mnuClearTarget";
            this.mnuClearTarget.Size = new System.Drawing.Size(150, 22);
            this.mnuClearTarget.Text = "Clear &Target";
            this.mnuClearTarget.Click += new System.EventHandler(this.mnuClearTarget_Click);
            // 
            // mnuClearSource
            // 
            this.mnuClearSource.Name = "mnuClearSource";
            this.mnuClearSource.Size = new System.Drawing.Size(150, 22);
            this.mnuClearSource.Text = "Clear &Source";
            this.mnuClearSource.Click += new System.EventHandler(this.mnuClearSource_Click);
            // 
            // ugridColumnMap
            // 
            this.ugridColumnMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugridColumnMap.ContextMenuStrip = this.contextMenuStrip1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugridColumnMap.DisplayLayout.Appearance = appearance1;
            appearance2.FontData.SizeInPoints = 7F;
            ultraGridColumn1.Header.Appearance = appearance2;
            ultraGridColumn1.Header.Caption = "Index";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Style = ((ColumnStyle)(39));
            ultraGridColumn1.Width = 35;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.Header.Caption = "Source Column";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn4.Style = ColumnStyle.DropDown;
            ultraGridColumn4.Width = 150;
            ultraGridColumn5.Header.Caption = "Data Type";
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Style = ColumnStyle.DropDownList;
            ultraGridColumn5.Width = 104;
            appearance3.FontData.SizeInPoints = 7F;
            ultraGridColumn6.Header.Appearance = appearance3;
            ultraGridColumn6.Header.Caption = "Length";
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Style = ColumnStyle.Integer;
            ultraGridColumn6.Width = 45;
            appearance4.FontData.SizeInPoints = 7F;
            ultraGridColumn7.Header.Appearance = appearance4;
            ultraGridColumn7.Header.Caption = "Prec";
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Style = ColumnStyle.Integer;
            ultraGridColumn7.Width = 35;
            appearance5.FontData.SizeInPoints = 7F;
            ultraGridColumn8.Header.Appearance = appearance5;
            ultraGridColumn8.Header.Caption = "Scale";
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Style = ColumnStyle.Integer;
            ultraGridColumn8.Width = 35;
            ultraGridColumn9.Header.VisiblePosition = 21;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 22;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.Header.VisiblePosition = 9;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 10;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.Header.Caption = "Target Column";
            ultraGridColumn13.Header.VisiblePosition = 11;
            ultraGridColumn13.Nullable = Infragistics.Win.UltraWinGrid.Nullable.EmptyString;
            ultraGridColumn13.Style = ColumnStyle.DropDown;
            ultraGridColumn13.Width = 150;
            ultraGridColumn14.Header.Caption = "Data Type";
            ultraGridColumn14.Header.VisiblePosition = 12;
            ultraGridColumn14.Style = ColumnStyle.DropDownList;
            ultraGridColumn14.Width = 104;
            appearance6.FontData.SizeInPoints = 7F;
            ultraGridColumn15.Header.Appearance = appearance6;
            ultraGridColumn15.Header.Caption = "Length";
            ultraGridColumn15.Header.VisiblePosition = 13;
            ultraGridColumn15.Style = ColumnStyle.Integer;
            ultraGridColumn15.Width = 45;
            appearance7.FontData.SizeInPoints = 7F;
            ultraGridColumn16.Header.Appearance = appearance7;
            ultraGridColumn16.Header.Caption = "Prec";
            ultraGridColumn16.Header.VisiblePosition = 14;
            ultraGridColumn16.Style = ColumnStyle.Integer;
            ultraGridColumn16.Width = 35;
            appearance8.FontData.SizeInPoints = 7F;
            ultraGridColumn17.Header.Appearance = appearance8;
            ultraGridColumn17.Header.Caption = "Scale";
            ultraGridColumn17.Header.VisiblePosition = 15;
            ultraGridColumn17.Style = ColumnStyle.Integer;
            ultraGridColumn17.Width = 35;
            ultraGridColumn18.Header.VisiblePosition = 16;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn19.Header.VisiblePosition = 17;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn20.Header.VisiblePosition = 18;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn21.Header.VisiblePosition = 19;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn22.Header.VisiblePosition = 20;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn23.Header.VisiblePosition = 23;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn24.Header.VisiblePosition = 8;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn25.Header.VisiblePosition = 24;
            ultraGridColumn25.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25});
            this.ugridColumnMap.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugridColumnMap.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugridColumnMap.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridColumnMap.DisplayLayout.GroupByBox.Appearance = appearance9;
            appearance10.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridColumnMap.DisplayLayout.GroupByBox.BandLabelAppearance = appearance10;
            this.ugridColumnMap.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugridColumnMap.DisplayLayout.GroupByBox.Hidden = true;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridColumnMap.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
            this.ugridColumnMap.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridColumnMap.DisplayLayout.MaxRowScrollRegions = 1;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridColumnMap.DisplayLayout.Override.ActiveCellAppearance = appearance12;
            appearance13.BackColor = System.Drawing.SystemColors.Highlight;
            appearance13.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridColumnMap.DisplayLayout.Override.ActiveRowAppearance = appearance13;
            this.ugridColumnMap.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugridColumnMap.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugridColumnMap.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            this.ugridColumnMap.DisplayLayout.Override.CardAreaAppearance = appearance14;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            appearance15.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugridColumnMap.DisplayLayout.Override.CellAppearance = appearance15;
            this.ugridColumnMap.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridColumnMap.DisplayLayout.Override.CellPadding = 0;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridColumnMap.DisplayLayout.Override.GroupByRowAppearance = appearance16;
            appearance17.TextHAlignAsString = "Left";
            this.ugridColumnMap.DisplayLayout.Override.HeaderAppearance = appearance17;
            this.ugridColumnMap.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            this.ugridColumnMap.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance18.BackColor = System.Drawing.SystemColors.Window;
            appearance18.BorderColor = System.Drawing.Color.Silver;
            this.ugridColumnMap.DisplayLayout.Override.RowAppearance = appearance18;
            this.ugridColumnMap.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugridColumnMap.DisplayLayout.Override.TemplateAddRowAppearance = appearance19;
            this.ugridColumnMap.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugridColumnMap.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridColumnMap.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugridColumnMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugridColumnMap.Location = new System.Drawing.Point(3, 27);
            this.ugridColumnMap.Name = "ugridColumnMap";
            this.ugridColumnMap.Size = new System.Drawing.Size(776, 413);
            this.ugridColumnMap.TabIndex = 57;
            this.ugridColumnMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugridColumnMap_MouseDown);
            this.ugridColumnMap.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugridColumnMap_InitializeLayout);
            this.ugridColumnMap.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugridColumnMap_CellChange);
            this.ugridColumnMap.Resize += new System.EventHandler(this.ugridColumnMap_Resize);
            this.ugridColumnMap.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ugridColumnMap_DoubleClickCell);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expressionBuilderToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(162, 136);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // expressionBuilderToolStripMenuItem
            // 
            this.expressionBuilderToolStripMenuItem.Name = "expressionBuilderToolStripMenuItem";
            this.expressionBuilderToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.expressionBuilderToolStripMenuItem.Text = "Expression Builder";
            this.expressionBuilderToolStripMenuItem.Click += new System.EventHandler(this.expressionBuilderToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // ColumnMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ugridColumnMap);
            this.Controls.Add(this.grpNewTableFuncs);
            this.Controls.Add(this.grpExistTableFuncs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ColumnMap";
            this.Size = new System.Drawing.Size(781, 536);
            this.grpNewTableFuncs.ResumeLayout(false);
            this.grpExistTableFuncs.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridColumnMap)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Properties
        /// <summary>
        /// SetFormControls reads this only during SetupColumnMap, so changing it afterwards alters
        /// the grid layout only after another SetupColumnMap call. ShowExpressionBuilder, however,
        /// reads it at each opening.
        /// </summary>
        [Category("Appearance"),
        Description("Sets if the Target Table exists or not")]
        public bool TargetTableIsNew
        {
            get 
            {
                return m_TargetTableIsVirtual;
            }
            set
            {
                m_TargetTableIsVirtual = value;
            }
        }
        #endregion
        #endregion

        #region Member Methods
        #region Layout Methods
        /// <summary>
        /// Gives the Done button and its menu item the same caption. Position and size apply to the
        /// button only, and its bottom-right anchor from the designer still applies after the move.
        /// </summary>
        public void SetParametersOfDoneButton(string sText, Point ptLocation, int nWidth, int nHeight)
        {
            mnuDone.Text = sText;
            btnDone.Text = sText;
            btnDone.Location = ptLocation;
            btnDone.Width = nWidth;
            btnDone.Height = nHeight;
        }

        /// <summary>
        /// Counterpart of SetParametersOfDoneButton for the Cancel button and its menu item.
        /// </summary>
        public void SetParametersOfCancelButton(string sText, Point ptLocation, int nWidth, int nHeight)
        {
            mnuCancel.Text = sText;
            btnCancel.Text = sText;
            btnCancel.Location = ptLocation;
            btnCancel.Width = nWidth;
            btnCancel.Height = nHeight;
        }

        #endregion
 
        /// <summary>
        /// Entry point the host calls after filling the available columns and setting
        /// TargetTableIsNew and CanModifySourceColumns. SetFormControls reads those flags and the
        /// table names, and builds the name drop-downs from the rows present at that moment;
        /// SourceTableID and TargetTableID are read later by CellChange. Assigning the DataSource
        /// raises the grid's InitializeLayout, which attaches the data type list.
        /// </summary>
        public void SetupColumnMap(string sSourceTableName, string sTargetTableName, bool bUseIndexColumn)
        {
            m_strSourceTableName = sSourceTableName;
            m_strTargetTableName = sTargetTableName;
            m_blnUseIndexColumn = bUseIndexColumn;
            //Anchor this table to the columnmap
            ugridColumnMap.DataSource = m_dtblColumnMapSource;

            SetFormControls();
        }

        #region Column Map Accessors
        /// <summary>
        /// Exposes the grid itself, so a host can read or restyle it directly; a later
        /// SetupColumnMap call can override such changes.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid ColumnMapUltraGrid
        {
            get
            {
                return ugridColumnMap;
            }
        }

        public int SourceTableID
        {
            get
            {
                return m_SourceTableID;
            }
            set
            {
                m_SourceTableID = value;
            }
        }

        public int TargetTableID
        {
            get
            {
                return m_TargetTableID;
            }
            set
            {
                m_TargetTableID = value;
            }
        }

		/// <summary>
		/// Read by SetFormControls to enable or lock the source cells and the add and delete row
		/// commands. It is also read at each double-click, expression builder menu click and
		/// context menu opening, allowing or blocking the builder and the cut, copy, paste and
		/// delete menu.
		/// </summary>
		public bool CanModifySourceColumns
		{
			get
			{
				return m_blnCanModifySourceColumns;
			}
			set
			{
				m_blnCanModifySourceColumns = value;
			}
		}

        /// <summary>
        /// Set only through SetupColumnMap. SetupExistingColumns and GetSourceColumnValueList
        /// compare it with available table names case-sensitively, while target names are compared
        /// ignoring case.
        /// </summary>
        public string SourceTableName
		{
			get
			{
				return m_strSourceTableName;
			}
		}

		public string TargetTableName
		{
			get
			{
				return m_strTargetTableName;
			}
		}
		#endregion

		#region Form Control Methods
        /// <summary>
        /// Applies the mode flags to the grid and the button groups. It first sets everything up
        /// for an existing target, then either overrides those settings for a new target or
        /// pre-fills rows through SetupExistingColumns. Any exception is shown in a message box,
        /// and the steps after the failing one are skipped.
        /// </summary>
        private void SetFormControls()
        {
            try
            {
				m_blnFormActivated = true; //set this to make sure the which lets you know its okay to start recalculating.
                //Define Value Lists
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnName].ValueList = GetSourceColumnValueList();
				// Both name lists are rebuilt here from the current available columns, so names
				// added after this call don't appear until SetupColumnMap runs again.
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnName].ValueList = GetTargetColumnValueList();

                //Initial Grid Setup (Defaults to Existing Table Operations)
                grpExistTableFuncs.Visible = true;
                grpNewTableFuncs.Visible = false;
                mnuColumnsCollection.Visible = true;
                mnuRowFunctionsCollection.Visible = false;

                //Control Grid Appearance
                if (m_blnUseIndexColumn == false)
                {
					// With the index column hidden, its width goes to the two name columns: 17
					// pixels to source and 18 to target. That is 35 in total, the index column's
					// designer width.
					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_ColIndex].Hidden = true;
                    if (m_blnFirstTimeSetup)
                    {
						ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnName].Width += 17;
						ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnName].Width += 18;
                        m_blnFirstTimeSetup = false;
                    }
                }
				// The index column gets a plain edit style whether or not it is visible.
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_ColIndex].Style = ColumnStyle.Edit;
                // The source data type stays disabled even in this branch, because CellChange
                // fills it in when a name is picked. Only when source columns are modifiable is
                // the Target Columns radio enabled.
                if (m_blnCanModifySourceColumns)
                {
                    //Allow Modifiable Source Columns
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnName].Style = ColumnStyle.DropDown;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnDatatype].Style = ColumnStyle.DropDownList;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnLength].Style = ColumnStyle.Integer;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnPrecision].Style = ColumnStyle.Integer;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnScale].Style = ColumnStyle.Integer;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnName].CellActivation =     Activation.AllowEdit;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnDatatype].CellActivation = Activation.Disabled;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnLength].CellActivation =   Activation.AllowEdit;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnPrecision].CellActivation =Activation.AllowEdit;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnScale].CellActivation =    Activation.AllowEdit;
                    radTargetCols.Enabled = true;
                }
                else
                {
                    //Allow Read-Only Source Columns
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnName].CellActivation =     Activation.Disabled;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnDatatype].CellActivation = Activation.Disabled;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnLength].CellActivation =   Activation.Disabled;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnPrecision].CellActivation =Activation.Disabled;
                    ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_SourceColumnScale].CellActivation =    Activation.Disabled;
                    radTargetCols.Enabled = false;
                }
                //Target Table columns default to an existing table
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnName].Style = ColumnStyle.DropDownList;
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnDatatype].Style = ColumnStyle.DropDownList;
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnDatatype].CellActivation = Activation.Disabled;
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnLength].Style = ColumnStyle.Integer;
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnPrecision].Style = ColumnStyle.Integer;
				ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnScale].Style = ColumnStyle.Integer;
                // For a new target, the name can be typed freely as a DropDown and the type
                // chosen, while length, precision and scale become plain edit cells. Adding and
                // deleting rows follows CanModifySourceColumns.
                if (m_TargetTableIsVirtual == true)
                {
                    //Setup a new Table
                    //Controls are Differant
                    grpExistTableFuncs.Visible = false;
                    grpNewTableFuncs.Visible = true;
                    mnuColumnsCollection.Visible = false;
                    mnuRowFunctionsCollection.Visible = true;

					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnName].Style = ColumnStyle.DropDown;
					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnDatatype].CellActivation = Activation.AllowEdit;
					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnLength].Style = ColumnStyle.Edit;
					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnPrecision].Style = ColumnStyle.Edit;
					ugridColumnMap.DisplayLayout.Bands[0].Columns[ColumnMap_TargetColumnScale].Style = ColumnStyle.Edit;

					btnAddRow.Enabled = m_blnCanModifySourceColumns;
					btnDeleteRow.Enabled = m_blnCanModifySourceColumns;

					mnuAddRow.Enabled = m_blnCanModifySourceColumns;
					mnuDeleteRow.Enabled = m_blnCanModifySourceColumns;
                }
                else
                {
                    //Setup to Render an Existing Table - default to source columns
                    SetupExistingColumns(false);
                    // SetupExistingColumns(false) has just kept rows that already have both names
                    // and added the missing columns of whichever side the radio selects; the
                    // designer starts with Source checked. This call then matches the clear
                    // buttons and menu checks to that side.
                    this.SetSourceTargetButton();
                }
                // When Target was selected, forcing Source back on raises
                // radSourceCols.CheckedChanged, which repopulates from source columns and resets
                // the buttons. When Source is already checked, no event fires.
                radSourceCols.Checked = true;
                radTargetCols.Checked = false;

            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);
			}
        }
        /// <summary>
        /// Disables the Clear button for the side being populated and enables the other, keeping
        /// the menu items in step. Both Clear buttons run SetupExistingColumns(true), which wipes
        /// every row and refills only the selected side, so the enabled button is named after the
        /// side it leaves empty.
        /// </summary>
        private void SetSourceTargetButton()
        {
            if (radSourceCols.Checked) 
            {
                btnClearSource.Enabled = false;
                btnClearTarget.Enabled = true;
                mnuClearSource.Enabled = false;
                mnuClearTarget.Enabled = true;
                mnuSourceColumns.Checked = true;
                mnuTargetColumns.Checked = false;
            }
            else 
            {
                btnClearSource.Enabled = true;
                btnClearTarget.Enabled = false;
                mnuClearSource.Enabled = true;
                mnuClearTarget.Enabled = false;
                mnuSourceColumns.Checked = false;
                mnuTargetColumns.Checked = true;
            }
        }
		/// <summary>
		/// Splits the width left after both sides' fixed type, length, precision and scale columns
		/// evenly between the two name columns. With the designer widths (104, 45, 35 and 35 per
		/// side, 438 in all) and a 776-pixel grid, source gets (776-438-2)/2 = 168 and target gets
		/// (776-438-1)/2 = 168 after integer division. Does nothing before SetFormControls or while
		/// the grid has no width.
		/// </summary>
		private void SetugridColumnMapColumnSize()
		{
			if( m_blnFormActivated && ugridColumnMap.Width > 0 )
			{
				ColumnsCollection objColumns = ugridColumnMap.DisplayLayout.Bands[0].Columns;
				int fixedColumnSpace = objColumns["SourceColumnDataType"].Width
					+ objColumns[ColumnMap_SourceColumnLength].Width
					+ objColumns[ColumnMap_SourceColumnPrecision].Width
					+ objColumns[ColumnMap_SourceColumnScale].Width;
				fixedColumnSpace += objColumns["TargetColumnDataType"].Width
					+ objColumns[ColumnMap_TargetColumnLength].Width
					+ objColumns[ColumnMap_TargetColumnPrecision].Width
					+ objColumns[ColumnMap_TargetColumnScale].Width;

				//Set Column Name Sort
				objColumns[ColumnMap_SourceColumnName].Width = ( ugridColumnMap.Width - fixedColumnSpace - 2 ) / 2;
				objColumns[ColumnMap_TargetColumnName].Width = ( ugridColumnMap.Width - fixedColumnSpace - 1 ) / 2;
			}
		}
		#endregion
 
		#region Methods to Build Column Map DataTable
        /// <summary>
        /// Creates an empty column map data table
        /// </summary>
        private void CreateColumnMapDataTable()
        {
        }
		#endregion

		#region DataType List DataTable
        /// <summary>
        /// Returns a value list representing all the SQL data types
        /// </summary>
        /// <returns>Created data type value list</returns>
        private ValueList GetDataTypeValueList()
        {
            // Built once and cached, so both Datatype columns share one list, and later changes to
            // m_dtblDataTypeList don't reach it. Item values are the integer codes, so cells store
            // codes and display names.
            if (m_DataTypeValueList != null) 
            { 
                return m_DataTypeValueList;
            }
            m_DataTypeValueList = new ValueList();
            foreach (DataRow dr in m_dtblDataTypeList.Rows) 
            {
                m_DataTypeValueList.ValueListItems.Add(dr[DataTypeList_SQLDataTypeID], dr[DataTypeList_SQLDataTypeName].ToString());
            }

            return m_DataTypeValueList;
        }

        /// <summary>
        /// Builds the data type list (with ID's and Type Names) from the SQLDataTypes Enum
        /// </summary>
        public void BuildDataTypeList()
        {
            // Adds one row per enum member, 25 in all, in alphabetical order of display name,
            // which becomes the drop-down order. It appends without clearing, and the constructor
            // already calls it once.
            DataRow drNewRow;
            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_BIGINT);
            drNewRow[DataTypeList_SQLDataTypeName] = "BIGINT";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_BINARY);
            drNewRow[DataTypeList_SQLDataTypeName] = "BINARY";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_BIT);
            drNewRow[DataTypeList_SQLDataTypeName] = "BIT";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_CHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "CHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_DATE);
            drNewRow[DataTypeList_SQLDataTypeName] = "DATE";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_DECIMAL);
            drNewRow[DataTypeList_SQLDataTypeName] = "DECIMAL";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_DOUBLE);
            drNewRow[DataTypeList_SQLDataTypeName] = "DOUBLE";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_FLOAT);
            drNewRow[DataTypeList_SQLDataTypeName] = "FLOAT";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_GUID);
            drNewRow[DataTypeList_SQLDataTypeName] = "GUID";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_INTEGER);
            drNewRow[DataTypeList_SQLDataTypeName] = "INTEGER";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            // The interval member's code is listed under the shorter name INTERVAL, the same text
            // GetSQLDataTypeStringFromInt returns for it.
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_INTERVAL_HOUR_TO_SECOND);
            drNewRow[DataTypeList_SQLDataTypeName] = "INTERVAL";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_LONGVARBINARY);
            drNewRow[DataTypeList_SQLDataTypeName] = "LONGVARBINARY";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_LONGVARCHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "LONGVARCHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_NUMERIC);
            drNewRow[DataTypeList_SQLDataTypeName] = "NUMERIC";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_REAL);
            drNewRow[DataTypeList_SQLDataTypeName] = "REAL";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_SMALLINT);
            drNewRow[DataTypeList_SQLDataTypeName] = "SMALLINT";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_TIME);
            drNewRow[DataTypeList_SQLDataTypeName] = "TIME";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_TIMESTAMP);
            drNewRow[DataTypeList_SQLDataTypeName] = "TIMESTAMP";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_TINYINT);
            drNewRow[DataTypeList_SQLDataTypeName] = "TINYINT";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_UNKNOWN_TYPE);
            drNewRow[DataTypeList_SQLDataTypeName] = "UNKNOWN";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_VARBINARY);
            drNewRow[DataTypeList_SQLDataTypeName] = "VARBINARY";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_VARCHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "VARCHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_WCHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "WCHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_WLONGVARCHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "WLONGVARCHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);

            drNewRow = m_dtblDataTypeList.NewRow();
            drNewRow[DataTypeList_SQLDataTypeID] = (int)(ColumnMap.Sql_DataTypes.SQL_WVARCHAR);
            drNewRow[DataTypeList_SQLDataTypeName] = "WVARCHAR";
            m_dtblDataTypeList.Rows.Add(drNewRow);
        }

        /// <summary>
        /// Converts a SQLData type as an int to the equivalent string
        /// </summary>
        /// <param name="nDataType">The int to convert</param>
        /// <returns>The string of that represents the int</returns>
        public string GetSQLDataTypeStringFromInt(int nDataType)
        {
            // Starting from UNKNOWN means any code outside the enum, for example 99, comes back as
            // UNKNOWN, just like code 0; a code of -1 returns LONGVARCHAR. The names match those
            // of BuildDataTypeList, so the result equals what the grid displays for that code.
            string sDataType = "UNKNOWN";
            switch (nDataType)
            {
                case ((int)(ColumnMap.Sql_DataTypes.SQL_BIGINT)):
                    sDataType = "BIGINT";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_BINARY)):
                    sDataType = "BINARY";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_BIT)):
                    sDataType = "BIT";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_CHAR)):
                    sDataType = "CHAR";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_DATE)):
                    sDataType = "DATE";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_DECIMAL)):
                    sDataType = "DECIMAL";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_DOUBLE)):
                    sDataType = "DOUBLE";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_FLOAT)):
                    sDataType = "FLOAT";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_GUID)):
                    sDataType = "GUID";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_INTEGER)):
                    sDataType = "INTEGER";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_INTERVAL_HOUR_TO_SECOND)):
                    sDataType = "INTERVAL";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_LONGVARBINARY)):
                    sDataType = "LONGVARBINARY";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_LONGVARCHAR)):
                    sDataType = "LONGVARCHAR";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_NUMERIC)):
                    sDataType = "NUMERIC";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_REAL)):
                    sDataType = "REAL";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_SMALLINT)):
                    sDataType = "SMALLINT";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_TIME)):
                    sDataType = "TIME";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_TIMESTAMP)):
                    sDataType = "TIMESTAMP";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_TINYINT)):
                    sDataType = "TINYINT";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_UNKNOWN_TYPE)):
                    sDataType = "UNKNOWN";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_VARBINARY)):
                    sDataType = "VARBINARY";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_VARCHAR)):
                    sDataType = "VARCHAR";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_WCHAR)):
                    sDataType = "WCHAR";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_WLONGVARCHAR)):
                    sDataType = "WLONGVARCHAR";
                    break;
                case ((int)(ColumnMap.Sql_DataTypes.SQL_WVARCHAR)):
                    sDataType = "WVARCHAR";
                    break;
            }
            return sDataType;
        }

        /// <summary>
        /// Creates the empty datatype list data table
        /// </summary>
        private void InitializeDataTypeList()
        {
            // Creates the schema only; BuildDataTypeList adds the rows, and the constructor runs
            // the two in that order.
            m_dtblDataTypeList = new DataTable();
            m_dtblDataTypeList.Columns.Add(DataTypeList_SQLDataTypeID, typeof(Int32));
            m_dtblDataTypeList.Columns.Add(DataTypeList_SQLDataTypeName, typeof(string));
        }
		#endregion

		#region Column Map DataTable Methods
        /// <summary>
        /// Reorders the in-mem data table based on the new user modification
        /// </summary>
        /// <param name="bMoveUp">Whether to move up or not (false = down)</param>
        /// <param name="nOriginalOrderNumber">Target table order of the row to move</param>
        public void ReorderColumnMapDataTable(bool bMoveUp, int nOriginalOrderNumber)
        {
            // Swaps the TargetTableOrder of the given row with its neighbour's, then rebuilds the
            // table in order. Example with rows A, B, C holding orders 0, 1, 2: moving order 2 up
            // gives C order 1 and B order 2, and the rebuild yields A, C, B. The rebuild looks for
            // orders 0 through Count-1, so the orders must form exactly that run. A row whose
            // order lies outside it isn't copied back, and for a repeated order only the first row
            // is kept.
            int nNewOrderNumber;
            DataRow drCurrent;
            DataRow drNeighbor;
            if (bMoveUp == true) 
            {
                nNewOrderNumber = nOriginalOrderNumber - 1;
            }
            else 
            {
                nNewOrderNumber = nOriginalOrderNumber + 1;
            }

            //Move the actual current order number first
            int I;
            for (I = 0; I < m_dtblColumnMapSource.Rows.Count; I++)
            {
                drCurrent = m_dtblColumnMapSource.Rows[I];
                // The (int) cast expects every row to hold an integer order; rows created by
                // NewColumnMapSourceRow and AddRowToTempColumnMapDataTable set one.
                if ((int)drCurrent[ColumnMap_TargetTableOrder] == nOriginalOrderNumber)
                {
                    drCurrent[ColumnMap_TargetTableOrder] = nNewOrderNumber;
                    //Now move order number of the neighbor
                    if (bMoveUp == true)
                    {
                        //The following assumes that the neighbor will be found in the
                        //.rows collection between the previous entry and the current
                        //row in the collection.  The previous row to the current one will
                        //need to have changed from above.
                        drNeighbor = m_dtblColumnMapSource.Rows[I - 1];
                        drNeighbor[ColumnMap_TargetTableOrder] = nOriginalOrderNumber;
                        break; //we got the two entries we wanted
                    }
                    // Moving down takes the next row in the collection as the neighbour, so that
                    // row must hold the next order number. btnMoveRowDown calls this only when the
                    // order is below the highest one.
                    drNeighbor = m_dtblColumnMapSource.Rows[I + 1];
                    drNeighbor[ColumnMap_TargetTableOrder] = nOriginalOrderNumber;
                    break;  //we got the two entries we wanted
                }
            }
            //Remove and reorder the data table
            DataTable dtblCopy = m_dtblColumnMapSource.Copy();
            m_dtblColumnMapSource.Clear();
            

            //Search through the copy for the first matching row with the target table order
            //.. and add it into the original data table.
            DataRow drNewRow;
            // The outer loop picks orders 0, 1, 2 and so on, and the inner scan copies the first
            // row carrying that order, so the table ends up sorted by TargetTableOrder. The work
            // grows with the square of the row count.
            for (int I2 = 0; I2 < dtblCopy.Rows.Count; I2++) 
            {
                foreach(DataRow drFromCopy in dtblCopy.Select()) 
                {
                    if ((int)drFromCopy[ColumnMap_TargetTableOrder] == I2) 
                    {
                        drNewRow = m_dtblColumnMapSource.NewRow();
                        drNewRow[ColumnMap_ColIndex] = drFromCopy[ColumnMap_ColIndex];
                        drNewRow[ColumnMap_SourceColumnID] = drFromCopy[ColumnMap_SourceColumnID];
                        drNewRow[ColumnMap_SourceInternalTableID] = drFromCopy[ColumnMap_SourceInternalTableID];
                        drNewRow[ColumnMap_SourceColumnName] = drFromCopy[ColumnMap_SourceColumnName];
                        drNewRow[ColumnMap_SourceColumnDatatype] = drFromCopy[ColumnMap_SourceColumnDatatype];
                        drNewRow[ColumnMap_SourceColumnLength] = drFromCopy[ColumnMap_SourceColumnLength];
                        drNewRow[ColumnMap_SourceColumnPrecision] = drFromCopy[ColumnMap_SourceColumnPrecision];
                        drNewRow[ColumnMap_SourceColumnScale] = drFromCopy[ColumnMap_SourceColumnScale];
                        drNewRow[ColumnMap_SourceColumnArrayOffset] = drFromCopy[ColumnMap_SourceColumnArrayOffset];
                        drNewRow[ColumnMap_SourceColumnFlag] = drFromCopy[ColumnMap_SourceColumnFlag];
                        drNewRow[ColumnMap_SourceColumnOrdinal] = drFromCopy[ColumnMap_SourceColumnOrdinal];
                        drNewRow[ColumnMap_TargetColumnID] = drFromCopy[ColumnMap_TargetColumnID];
                        drNewRow[ColumnMap_TargetInternalTableID] = drFromCopy[ColumnMap_TargetInternalTableID];
                        drNewRow[ColumnMap_TargetColumnName] = drFromCopy[ColumnMap_TargetColumnName];
                        drNewRow[ColumnMap_TargetColumnDatatype] = drFromCopy[ColumnMap_TargetColumnDatatype];
                        drNewRow[ColumnMap_TargetColumnLength] = drFromCopy[ColumnMap_TargetColumnLength];
                        drNewRow[ColumnMap_TargetColumnPrecision] = drFromCopy[ColumnMap_TargetColumnPrecision];
                        drNewRow[ColumnMap_TargetColumnScale] = drFromCopy[ColumnMap_TargetColumnScale];
                        drNewRow[ColumnMap_TargetDatabaseID] = drFromCopy[ColumnMap_TargetDatabaseID];
                        drNewRow[ColumnMap_TargetTableOwnerID] = drFromCopy[ColumnMap_TargetTableOwnerID];
                        drNewRow[ColumnMap_TargetTableName] = drFromCopy[ColumnMap_TargetTableName];
                        drNewRow[ColumnMap_ReplicationID] = drFromCopy[ColumnMap_ReplicationID];
                        drNewRow[ColumnMap_TargetTableOrder] = drFromCopy[ColumnMap_TargetTableOrder];
                        drNewRow[ColumnMap_SourceColumnExpression] = drFromCopy[ColumnMap_SourceColumnExpression];
                        drNewRow[ColumnMap_TargetIsNullable] = drFromCopy[ColumnMap_TargetIsNullable];

                        m_dtblColumnMapSource.Rows.Add(drNewRow);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the Column order after a rehsuffling of the column order
        /// </summary>
        public void ResetSourceColumnOrdinal()
        {
            // Sets each row's SourceColumnOrdinal to its current position in the table, so
            // ordinals 4, 1, 7 become 0, 1, 2.
            DataRow drCurrent;
            for (int I = 0; I < m_dtblColumnMapSource.Rows.Count; I++) 
            {
                drCurrent = m_dtblColumnMapSource.Rows[I];
                drCurrent[ColumnMap_SourceColumnOrdinal] = I;
            }
            
        }

        /// <summary>
        /// Resets the Column order after a rehsuffling of the column order
        /// </summary>
        public void ResetTargetColumnOrdinal()
        {
            // The same renumbering for TargetTableOrder. Afterwards the orders run 0 to Count-1,
            // the run that ReorderColumnMapDataTable and btnMoveRowDown rely on.
            DataRow drCurrent;
            for (int I = 0; I < m_dtblColumnMapSource.Rows.Count; I++) 
            {
                drCurrent = m_dtblColumnMapSource.Rows[I];
                drCurrent[ColumnMap_TargetTableOrder] = I;
            }            
        }

        /// <summary>
        /// Automatically populates existing columns into the given grid
        /// </summary>
        /// <param name="bInitTable">Whether or not the table should be initialized or added to the DataTable</param>
        private void SetupExistingColumns(bool bInitTable)
        {
            // Reads the radio choice once: true fills from source columns, false from target
            // columns. With bInitTable true every row is cleared first; otherwise only rows
            // missing a source or target name are removed, which keeps completed pairs.
            bool blnIsSourcePopulate = radSourceCols.Checked;
            if (bInitTable == true)
            {
                //Clear the data in the table - active button is click (originally)
                m_dtblColumnMapSource.Clear();
            }
            else
            {
                //Only Clear the data in the table for blank entries
                foreach (DataRow drClear in m_dtblColumnMapSource.Select())
                {
                    // Deleting inside the loop works because Select() returned a separate array.
                    // AcceptChanges below then removes the deleted rows for good, so the duplicate
                    // checks and the grid no longer see them.
                    if (((drClear[ColumnMap_SourceColumnName].ToString() == "") || (drClear[ColumnMap_TargetColumnName].ToString() == "")))
                    {
                        drClear.Delete();
                    }

                }
                m_dtblColumnMapSource.AcceptChanges();
            }

            //Populate the data
            bool blnInTable;
            ColumnMapSourceRow cmsrNew;
            // Only rows from the table on the chosen side are used. Source table names must match
            // exactly, with the available name trimmed, while target table names match ignoring
            // case. A column already present under the same trimmed name on that side is skipped,
            // so repeat calls add only missing columns.
            foreach (DataRow dr in m_dtblColumnsAvailableForMap.Select())
            {
                if ((dr[ColsAvailForMap_TableName].ToString().Trim() == m_strSourceTableName) && (blnIsSourcePopulate != false))
                {
                    blnInTable = false;
                    foreach (DataRow drCompare in m_dtblColumnMapSource.Select())
                    {
                        if ((drCompare[ColumnMap_SourceColumnName].ToString().Trim() == dr[ColsAvailForMap_ColumnName].ToString().Trim()))
                        {
                            blnInTable = true;
                            break;
                        }
                    }
                    if (blnInTable == false)
                    {
                        // New source rows start from the NewColumnMapSourceRow defaults, so their
                        // target side is blank and TargetTableOrder stays 0, while
                        // SourceColumnOrdinal takes the column's position. The (int) casts need
                        // the available row to hold integers, which rows made through
                        // NewAvailableColumnsRow do.
                        cmsrNew = this.NewColumnMapSourceRow();
                        cmsrNew.SourceColumnName = dr[ColsAvailForMap_ColumnName].ToString();
                        cmsrNew.SourceColumnDatatype = (int)dr[ColsAvailForMap_ColumnDatatype];
                        cmsrNew.SourceColumnLength = (int)dr[ColsAvailForMap_ColumnLength];
                        cmsrNew.SourceColumnPrecision = (int)dr[ColsAvailForMap_ColumnPrecision];
                        cmsrNew.SourceColumnScale = (int)dr[ColsAvailForMap_ColumnScale];
                        cmsrNew.SourceColumnOrdinal = (int)dr[ColsAvailForMap_ColumnOrdinal];
                        this.AddColumnMapSourceRow(cmsrNew);
                    }
                }
                else if ((dr[ColsAvailForMap_TableName].ToString().ToUpper().Trim() == m_strTargetTableName.ToUpper()) && (blnIsSourcePopulate == false))
                {
                    blnInTable = false;
                    foreach (DataRow drCompare in m_dtblColumnMapSource.Select())
                    {
                        if ((drCompare[ColumnMap_TargetColumnName].ToString().Trim() == dr[ColsAvailForMap_ColumnName].ToString().Trim()))
                        {
                            blnInTable = true;
                            break;
                        }
                    }

                    if (blnInTable == false)
                    {
                        // Target rows take the column's ordinal as TargetTableOrder and copy its
                        // nullability; the source side stays blank for the user to pick.
                        cmsrNew = this.NewColumnMapSourceRow();
                        cmsrNew.TargetColumnName = dr[ColsAvailForMap_ColumnName].ToString();
                        cmsrNew.TargetColumnDatatype = (int)dr[ColsAvailForMap_ColumnDatatype];
                        cmsrNew.TargetColumnLength = (int)dr[ColsAvailForMap_ColumnLength];
                        cmsrNew.TargetColumnPrecision = (int)dr[ColsAvailForMap_ColumnPrecision];
                        cmsrNew.TargetColumnScale = (int)dr[ColsAvailForMap_ColumnScale];
                        cmsrNew.TargetTableOrder = (int)dr[ColsAvailForMap_ColumnOrdinal];
                        cmsrNew.TargetIsNullable = (int)dr[ColsAvailForMap_ColumnIsNullable];
                        this.AddColumnMapSourceRow(cmsrNew);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row to the in-mem data table
        /// </summary>
        public void AddRowToTempColumnMapDataTable()
        {
            // A new row copies the internal table, database, owner and replication IDs from the
            // last row, and takes the highest order plus one. On an empty table the defaults below
            // are used and the order becomes 0.
            int nSourceInternalTableID = -1;
            int nTargetInternalTableID = -1;
            int nTargetDatabaseID = 0;
            int nTargetTableOwnerID = DBOOwnerID;
            string sTargetTableName = "";
            int nReplicationID = -1;
            int nTargetTableOrder = -1;

            // Each pass overwrites the ID fields, so they end with the values of the last row
            // visited, while nTargetTableOrder keeps the maximum. Example: orders 0, 3 and 1 leave
            // 3, and the new row gets 4.
            foreach (DataRow dr in m_dtblColumnMapSource.Select())
            {
                nSourceInternalTableID = (int)dr[ColumnMap_SourceInternalTableID];
                nTargetInternalTableID = (int)dr[ColumnMap_TargetInternalTableID];
                nTargetDatabaseID = (int)dr[ColumnMap_TargetDatabaseID];
                nTargetTableOwnerID = (int)dr[ColumnMap_TargetTableOwnerID];
                sTargetTableName = dr[ColumnMap_TargetTableName].ToString();
                nReplicationID = (int)dr[ColumnMap_ReplicationID];
                if (nTargetTableOrder < (int)dr[ColumnMap_TargetTableOrder])
                {
                    nTargetTableOrder = (int)dr[ColumnMap_TargetTableOrder];
                }
            }
            nTargetTableOrder = nTargetTableOrder + 1;
            DataRow drNew = m_dtblColumnMapSource.NewRow();
            // Unlike NewColumnMapSourceRow, this sets the target column ID to NewColumnID rather
            // than 0. SourceColumnID is 0, and TargetIsNullable is 1.
            drNew[ColumnMap_ColIndex] = 0;
            drNew[ColumnMap_SourceColumnID] = 0;
            drNew[ColumnMap_SourceInternalTableID] = nSourceInternalTableID;
            drNew[ColumnMap_SourceColumnName] = "";
            drNew[ColumnMap_SourceColumnDatatype] = 0;
            drNew[ColumnMap_SourceColumnLength] = 0;
            drNew[ColumnMap_SourceColumnPrecision] = 0;
            drNew[ColumnMap_SourceColumnScale] = 0;
            drNew[ColumnMap_SourceColumnArrayOffset] = 0;
            drNew[ColumnMap_SourceColumnFlag] = 0;
            drNew[ColumnMap_SourceColumnOrdinal] = 0;
            drNew[ColumnMap_TargetColumnID] = NewColumnID;
            drNew[ColumnMap_TargetInternalTableID] = nTargetInternalTableID;
            drNew[ColumnMap_TargetColumnName] = "";
            drNew[ColumnMap_TargetColumnDatatype] = 0;
            drNew[ColumnMap_TargetColumnLength] = 0;
            drNew[ColumnMap_TargetColumnPrecision] = 0;
            drNew[ColumnMap_TargetColumnScale] = 0;
            drNew[ColumnMap_TargetDatabaseID] = nTargetDatabaseID;
            drNew[ColumnMap_TargetTableOwnerID] = nTargetTableOwnerID;
            drNew[ColumnMap_TargetTableName] = sTargetTableName;
            drNew[ColumnMap_ReplicationID] = nReplicationID;
            drNew[ColumnMap_TargetTableOrder] = nTargetTableOrder;
            drNew[ColumnMap_SourceColumnExpression] = "";
            drNew[ColumnMap_TargetIsNullable] = 1;

            // Adding to the bound table makes the new row appear in the grid.
            m_dtblColumnMapSource.Rows.Add(drNew);


        }
		#endregion
        
		#region Value List Methods
        /// <summary>
        /// Returns a value list representing all the tables (part of ColumnsAvailableForMap)
        /// </summary>
        /// <returns>Created source column value list</returns>
        private ValueList GetSourceColumnValueList()
        {
            // Makes a new list on each call, starting with a blank item, then adds every available
            // column whose untrimmed table name equals the source name exactly. The value and
            // display text are both the column name, so the cell stores the name itself.
            m_SourceColumnList = new ValueList();
            m_SourceColumnList.ValueListItems.Add("", "");
            foreach (DataRow dr in m_dtblColumnsAvailableForMap.Rows)
            {
                if (dr[ColsAvailForMap_TableName].ToString() == m_strSourceTableName)
                {
                    m_SourceColumnList.ValueListItems.Add(dr[ColsAvailForMap_ColumnName].ToString(),
                         dr[ColsAvailForMap_ColumnName].ToString());
                }
            }
            return m_SourceColumnList;
        }

        /// <summary>
        /// Returns a value list representing all the columns in a given target table
        /// </summary>
        /// <returns>Created target column value list</returns>
        private ValueList GetTargetColumnValueList()
        {
            // Built the same way as the source list, but the table name comparison ignores case,
            // matching the target test in SetupExistingColumns apart from trimming.
            m_TargetColumnList = new ValueList();
            m_TargetColumnList.ValueListItems.Add("", "");
            foreach (DataRow dr in m_dtblColumnsAvailableForMap.Rows)
            {
                if (dr[ColsAvailForMap_TableName].ToString().ToUpper() == m_strTargetTableName.ToUpper())
                {
                    m_TargetColumnList.ValueListItems.Add(dr[ColsAvailForMap_ColumnName].ToString(),
                         dr[ColsAvailForMap_ColumnName].ToString());
                }
            }
            return m_TargetColumnList;
        }
		#endregion

		#region Available Columns For Map DataTable Methods
        /// <summary>
        /// Creates the AvailableColumnsForMap data table
        /// </summary>
        private void InitializeColumnsAvailableForMap()
        {
            // Every numeric column is Int32, which is what the (int) casts in the row wrappers,
            // ResolveColumnInfo and SetupExistingColumns expect.
            m_dtblColumnsAvailableForMap = new DataTable();
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnID, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnName, typeof(string));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnDatatype, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnLength, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnPrecision, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnScale, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnArrayOffset, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnFlag, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnOrdinal, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_TableID, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_DatabaseID, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_TableName, typeof(string));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_OwnerID, typeof(Int32));
            m_dtblColumnsAvailableForMap.Columns.Add(ColsAvailForMap_ColumnIsNullable, typeof(Int32));
        }

		/// <summary>
		/// Wraps an existing row, so its setters write straight into the table. An index outside 0
		/// to AvailableColumnsRowCount-1 makes Rows[] throw.
		/// </summary>
		public AvailableColumnsRow GetAvailableColumnsRow(int nRowIndex)
		{
			AvailableColumnsRow popat = new AvailableColumnsRow(ref m_dtblColumnsAvailableForMap, nRowIndex);
			return popat;
		}

		/// <summary>
		/// Returns a detached row pre-filled with zeros, blank strings and a nullable flag of 1; it
		/// isn't in the table until passed to AddAvailableColumnsRow. Typical host use: create the
		/// row, set TableName, TableID, ColumnName and the type fields, then add it.
		/// </summary>
		public AvailableColumnsRow NewAvailableColumnsRow()
		{
			AvailableColumnsRow drNew = new AvailableColumnsRow(m_dtblColumnsAvailableForMap.NewRow());
			return drNew;
		}

		/// <summary>
		/// Rows.Add throws if the wrapped DataRow is already in the table or belongs to another
		/// table.
		/// </summary>
		public void AddAvailableColumnsRow(AvailableColumnsRow drAvailableColumnRow)
		{
			m_dtblColumnsAvailableForMap.Rows.Add(drAvailableColumnRow.SelectedRow);
		}

		/// <summary>
		/// Removes the rows but keeps the instance shared with ResolveColumnInfo. The grid's name
		/// lists still hold the old names until SetupColumnMap rebuilds them.
		/// </summary>
		public void ClearAvailableColumns()
		{
			m_dtblColumnsAvailableForMap.Clear();
		}

		public int AvailableColumnsRowCount
		{
			get
			{
				return m_dtblColumnsAvailableForMap.Rows.Count;
			}
		}
		#endregion

		#region ColumnMapSource DataTable methods
        /// <summary>
        /// Creates the ColumnMapSource data table
        /// </summary>
        private void InitializeColumnMapSource()
        {
            // Created once in the constructor and kept for the control's lifetime.
            // ClearColumnMapSource and the reorder empty it in place, so the grid's DataSource
            // reference stays valid.
            m_dtblColumnMapSource = new DataTable();
            m_dtblColumnMapSource.Columns.Add(ColumnMap_ColIndex, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceInternalTableID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnName, typeof(string));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnDatatype, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnLength, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnPrecision, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnScale, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnArrayOffset, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnFlag, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnOrdinal, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetInternalTableID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnName, typeof(string));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnDatatype, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnLength, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnPrecision, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetColumnScale, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetDatabaseID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetTableOwnerID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetTableName, typeof(string));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_ReplicationID, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetTableOrder, typeof(Int32));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_SourceColumnExpression, typeof(string));
            m_dtblColumnMapSource.Columns.Add(ColumnMap_TargetIsNullable, typeof(Int32));
        }

        /// <summary>
        /// Wraps the live row at that position, giving the host typed read and write access.
        /// Indexes run 0 to ColumnMapSourceRowCount-1, and a later reorder or clear replaces the
        /// table's rows, leaving an older wrapper pointing at a row no longer in it.
        /// </summary>
        public ColumnMapSourceRow GetColumnMapSourceRow(int nRowIndex)
        {
            ColumnMapSourceRow popat = new ColumnMapSourceRow();
            popat.ColumnMapSourceRowNew(ref m_dtblColumnMapSource, nRowIndex);
            return popat;
        }

        /// <summary>
        /// Returns a detached row with every field defaulted, so the int getters never meet DBNull;
        /// AddColumnMapSourceRow puts it into the table and the grid.
        /// </summary>
        public ColumnMapSourceRow NewColumnMapSourceRow()
        {
            ColumnMapSourceRow drNew = new ColumnMapSourceRow();
            drNew.ColumnMapSourceRowNew(m_dtblColumnMapSource.NewRow());
            return drNew;
        }

        public void AddColumnMapSourceRow(ColumnMapSourceRow drColumnMapRow)
        {
            m_dtblColumnMapSource.Rows.Add(drColumnMapRow.SelectedRow);
        }

        /// <summary>
        /// Deletes any rows in the ColumnMapDataTable whose source column is not in the source table
        /// </summary>
        public void DeleteColumnMapSourceRowsNotInSourceTable(string sSourceTableName)
        {
            // Removes mapping rows whose source name has no entry for the given table among the
            // available columns. The flag starts true for each row and is cleared on the first
            // match, so it stays true only when nothing matched, and then the row is deleted. Rows
            // with a blank source name are removed too, unless an available column with a blank
            // name exists for that table.
            bool blnExists = false;
            string strCheckSelectWhere;
            string sSourceColumnName;
            foreach (DataRow dr in m_dtblColumnMapSource.Select())
            {
                blnExists = true;
                sSourceColumnName = dr[ColumnMap_SourceColumnName].ToString();
                // Single quotes are doubled for the DataTable.Select filter syntax, so a column
                // named x'y becomes ColumnName='x''y', and a null table name counts as blank. By
                // default Select compares strings ignoring case, unlike the exact test in
                // SetupExistingColumns.
                strCheckSelectWhere = "ColumnName='" + sSourceColumnName.Replace("'", "''") + "'" + " AND " +
                                          "TableName='" + (sSourceTableName ?? "").Replace("'", "''") + "'";
                DataRow[] drCheck = m_dtblColumnsAvailableForMap.Select(strCheckSelectWhere);
                for (int I = 0; I < drCheck.Length; I++)
                {
                    DataRow drSingle = drCheck[I];
                    blnExists = false;
                    break;
                }

                if (blnExists == true)
                {
                    dr.Delete();
                }
            }
            // AcceptChanges turns the Delete marks into real removals; it also commits any other
            // pending edits in the table.
            m_dtblColumnMapSource.AcceptChanges();
        }

        /// <summary>
        /// Removes all mapping rows but keeps the table bound to the grid.
        /// </summary>
        public void ClearColumnMapSource()
        {
            m_dtblColumnMapSource.Clear();
        }

        /// <summary>
        /// Commits pending adds, edits and deletes, after which every remaining row's RowState
        /// reads Unchanged.
        /// </summary>
        public void AcceptColumnMapChanges()
        {
            m_dtblColumnMapSource.AcceptChanges();
        }

        public int ColumnMapSourceRowCount
        {
            get
            {
                return m_dtblColumnMapSource.Rows.Count;
            }
        }

        /// <summary>
        /// Returns schema and data as a separate DataTable, so the host can keep the result through
        /// later edits, reorders or clears of the grid's table.
        /// </summary>
        public System.Data.DataTable GetCopyOfColumnMapSource()
        {
            return m_dtblColumnMapSource.Copy();
        }

        #endregion
 
        #endregion

        #region Event Handlers
        /// <summary>
        /// The Cancel button and the Cancel menu item both route to CancelClicked, so the event
        /// fires the same way from either.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            CancelClicked();
        }

        private void mnuCancel_Click(object sender, System.EventArgs e)
        {
            CancelClicked();
        }

        /// <summary>
        /// The Done button and the Done menu item both route to DoneClicked.
        /// </summary>
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            DoneClicked();
        }

        private void mnuDone_Click(object sender, System.EventArgs e)
        {
            DoneClicked();
        }

        /// <summary>
        /// Exports the visible grid columns to a comma delimited file
        /// </summary>
        private void mnuExport_Click(object sender, System.EventArgs e)
        {
            // Writes the grid as CSV: a header line from the captions of the visible columns, then
            // one line per top-level row with the visible cells' displayed text. Hidden columns,
            // including the index column when it is turned off, are left out. Any failure, such as
            // an unwritable file, is shown in a message box titled with the form header.
            try
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Title = " - Save";
                dlgSave.Filter = "Comma Delimited File (*.csv)|*.csv";
                dlgSave.FilterIndex = 1;
                dlgSave.OverwritePrompt = true;
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    string sFileName = dlgSave.FileName;
                    string sLine = "";
                    StreamWriter swExport = new StreamWriter(sFileName);

                    //Write the header line
                    for (int nCol = 0; nCol < ugridColumnMap.DisplayLayout.Bands[0].Columns.Count; nCol++)
                    {
                        if (!ugridColumnMap.DisplayLayout.Bands[0].Columns[nCol].Hidden)
                        {
                            sLine = sLine + ugridColumnMap.DisplayLayout.Bands[0].Columns[nCol].Header.Caption + ",";
                        }
                    }
                    sLine = sLine.TrimEnd(',');
                    swExport.WriteLine(sLine);

                    //Write the rows
                    sLine = "";
                    string sCellText = "";
                    for (int nRow = 0; nRow < ugridColumnMap.Rows.Count; nRow++)
                    {
                        for (int nCol = 0; nCol < ugridColumnMap.DisplayLayout.Bands[0].Columns.Count; nCol++)
                        {
                            if (!ugridColumnMap.DisplayLayout.Bands[0].Columns[nCol].Hidden)
                            {
                                // Cells are indexed by the same position as the band columns, so
                                // each value lines up with its header. Quotes are doubled, and the
                                // field is wrapped in quotes if it contains a comma or a quote, so
                                // 5"x becomes "5""x".
                                sCellText = ugridColumnMap.Rows[nRow].Cells[nCol].Text.Trim();
                                sCellText = sCellText.Replace("\"", "\"\"");
                                if (sCellText.IndexOf(",") != -1 || sCellText.IndexOf("\"") != -1)
                                {
                                    sCellText = "\"" + sCellText + "\"";
                                }
                                sLine = sLine + sCellText + ",";
                            }
                        }
                        sLine = sLine.TrimEnd(',');
                        swExport.WriteLine(sLine);
                        sLine = "";
                    }
                    swExport.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_strFormHeader, MessageBoxButtons.OK);
            }
        }

        private void mnuFind_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs when SetupColumnMap assigns the DataSource. It attaches the shared, cached data
        /// type list to both Datatype columns, so their codes display as names.
        /// </summary>
        private void ugridColumnMap_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Columns["SourceColumnDataType"].ValueList = GetDataTypeValueList();
            e.Layout.Bands[0].Columns["TargetColumnDataType"].ValueList = GetDataTypeValueList();
        }

        /// <summary>
        /// Also handles the Row Up menu item. It works from the row's TargetTableOrder, not its
        /// grid position, and does nothing at order 0. The grid index is saved before the reorder
        /// clears and re-adds every row, and the row above is then activated so the moved mapping
        /// stays selected.
        /// </summary>
        private void btnMoveRowUp_Click(object sender, System.EventArgs e)
        {
            if (ugridColumnMap.ActiveRow != null)
            {
                int nOrder = (int)ugridColumnMap.ActiveRow.Cells[ColumnMap_TargetTableOrder].Value;
                if (nOrder > 0)
                {
                    int nRowIndex = ugridColumnMap.ActiveRow.Index;
                    ReorderColumnMapDataTable(true, nOrder);
                    ugridColumnMap.Rows[nRowIndex - 1].Activate();
                }
            }
            else
            {
                MessageBox.Show("There is no active row.", m_strFormHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Also handles the Row Down menu item. It first finds the highest order, starting from 0,
        /// so a row already at that maximum isn't moved; for example, with orders 0, 1, 2 and the
        /// active row at 2, nothing happens.
        /// </summary>
        private void btnMoveRowDown_Click(object sender, System.EventArgs e)
        {
            if (ugridColumnMap.ActiveRow != null)
            {
                //Find the highest order number
                int nMaxOrder = 0;
                foreach (DataRow dr in m_dtblColumnMapSource.Rows)
                {
                    if ((int)dr[ColumnMap_TargetTableOrder] > nMaxOrder)
                    {
                        nMaxOrder = (int)dr[ColumnMap_TargetTableOrder];
                    }
                }

                int nOrder = (int)ugridColumnMap.ActiveRow.Cells[ColumnMap_TargetTableOrder].Value;
                if (nOrder < nMaxOrder)
                {
                    int nRowIndex = ugridColumnMap.ActiveRow.Index;
                    ReorderColumnMapDataTable(false, nOrder);
                    ugridColumnMap.Rows[nRowIndex + 1].Activate();
                }
            }
            else
            {
                MessageBox.Show("There is no active row.", m_strFormHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Also handles the Add Row menu item; both are shown only for a new target and are enabled
        /// by CanModifySourceColumns.
        /// </summary>
        private void btnAddRow_Click(object sender, System.EventArgs e)
        {
            AddRowToTempColumnMapDataTable();
        }

        /// <summary>
        /// Also handles the Delete Row menu item. AcceptChanges removes the deleted row before
        /// renumbering, and the remaining orders then become 0 to Count-1 in table order: orders 0,
        /// 1, 2, 3 with order 1 deleted become 0, 1, 2.
        /// </summary>
        private void btnDeleteRow_Click(object sender, System.EventArgs e)
        {
            if (ugridColumnMap.ActiveRow != null)
            {
                ugridColumnMap.ActiveRow.Delete();
                m_dtblColumnMapSource.AcceptChanges();

                //Renumber the target table order
                int nOrder = 0;
                foreach (DataRow dr in m_dtblColumnMapSource.Rows)
                {
                    dr[ColumnMap_TargetTableOrder] = nOrder++;
                }
            }
            else
            {
                MessageBox.Show("There is no active row.", m_strFormHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Fires while a cell is being edited. For a name cell, its Text, the value the editor
        /// shows, is looked up with that side's table ID, and a hit copies the ID, type, length,
        /// precision and scale into the same side of the row. On a miss the source fields are reset
        /// to 0, while the target fields keep their previous values. Edits to other columns are
        /// ignored.
        /// </summary>
        private void ugridColumnMap_CellChange(object sender, CellEventArgs e)
        {
            bool blnFound = false;
            try
            {
                if (ColumnMap_TargetColumnName.Equals(e.Cell.Column.Key))
                {
                    blnFound = objGetColInfo.GetDataFromName(e.Cell.Row.Cells[ColumnMap_TargetColumnName].Text, m_TargetTableID);
                    if (blnFound)
                    {
                        e.Cell.Row.Cells[ColumnMap_TargetColumnID].Value = objGetColInfo.ColumnID;
                        e.Cell.Row.Cells[ColumnMap_TargetColumnDatatype].Value = objGetColInfo.ColumnDatatype;
                        e.Cell.Row.Cells[ColumnMap_TargetColumnLength].Value = objGetColInfo.ColumnLength;
                        e.Cell.Row.Cells[ColumnMap_TargetColumnPrecision].Value = objGetColInfo.ColumnPrecision;
                        e.Cell.Row.Cells[ColumnMap_TargetColumnScale].Value = objGetColInfo.ColumnScale;
                    }
                }
                else if (ColumnMap_SourceColumnName.Equals(e.Cell.Column.Key))
                {
                    blnFound = objGetColInfo.GetDataFromName(e.Cell.Row.Cells[ColumnMap_SourceColumnName].Text, m_SourceTableID);
                    if (blnFound)
                    {
                        e.Cell.Row.Cells[ColumnMap_SourceColumnID].Value = objGetColInfo.ColumnID;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnDatatype].Value = objGetColInfo.ColumnDatatype;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnLength].Value = objGetColInfo.ColumnLength;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnPrecision].Value = objGetColInfo.ColumnPrecision;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnScale].Value = objGetColInfo.ColumnScale;
                    }
                    else
                    {
                        e.Cell.Row.Cells[ColumnMap_SourceColumnID].Value = 0;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnDatatype].Value = 0;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnLength].Value = 0;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnPrecision].Value = 0;
                        e.Cell.Row.Cells[ColumnMap_SourceColumnScale].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_strFormHeader, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The two radios share a group box, so this fires both when Source is checked and when it
        /// is unchecked because Target was chosen; one handler covers both directions. It
        /// repopulates from the newly selected side without dropping completed pairs, and updates
        /// the buttons even if population failed.
        /// </summary>
        private void radSourceCols_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SetupExistingColumns(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_strFormHeader, MessageBoxButtons.OK);
            }
            SetSourceTargetButton();
        }

        /// <summary>
        /// Setting the radio raises radSourceCols.CheckedChanged, which does the populating and the
        /// menu checks; the guard makes a click on the side already chosen do nothing.
        /// </summary>
        private void mnuSourceColumns_Click(object sender, System.EventArgs e)
        {
            if (!radSourceCols.Checked)
            {
                radSourceCols.Checked = true;
            }
        }

        /// <summary>
        /// Checking Target unchecks Source, and that is what triggers repopulation through
        /// radSourceCols_CheckedChanged.
        /// </summary>
        private void mnuTargetColumns_Click(object sender, System.EventArgs e)
        {
            if (!radTargetCols.Checked)
            {
                radTargetCols.Checked = true;
            }
        }

        /// <summary>
        /// Both Clear handlers do the same thing: clear every row and refill from the side the
        /// radio selects. SetSourceTargetButton decides which of the two is enabled.
        /// </summary>
        private void btnClearTarget_Click(object sender, System.EventArgs e)
        {
            SetupExistingColumns(true);
        }

        private void btnClearSource_Click(object sender, System.EventArgs e)
        {
            SetupExistingColumns(true);
        }

        /// <summary>
        /// The Clear menu items reuse the button handlers.
        /// </summary>
        private void mnuClearTarget_Click(object sender, System.EventArgs e)
        {
            btnClearTarget_Click(sender, e);
        }

        private void mnuClearSource_Click(object sender, System.EventArgs e)
        {
            btnClearSource_Click(sender, e);
        }

        /// <summary>
        /// Opens the expression builder for a source name cell when source columns are modifiable;
        /// double-clicks on any other cell do nothing here.
        /// </summary>
        private void ugridColumnMap_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (m_blnCanModifySourceColumns && ColumnMap_SourceColumnName.Equals(e.Cell.Column.Key))
            {
                ShowExpressionBuilder(e.Cell);
            }
        }

        /// <summary>
        /// Re-splits the name column widths whenever the grid resizes, for example when the host
        /// resizes the control and the anchored grid follows.
        /// </summary>
        private void ugridColumnMap_Resize(object sender, System.EventArgs e)
        {
            SetugridColumnMapColumnSize();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            //Only show the context menu over a cell
            if (m_blnNothingSelectedinGrid || !m_blnCanModifySourceColumns)
            {
                e.Cancel = true;
            }
            // Resetting the flag means each opening needs its own right-click over a cell first.
            // An opening with no such MouseDown beforehand, for example one from the keyboard, is
            // cancelled.
            m_blnNothingSelectedinGrid = true;
        }

        private void ugridColumnMap_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Hit-tests the click point and asks the element under it for an enclosing cell.
                // Headers and empty space give no cell and leave the flag true.
                UIElement element = ugridColumnMap.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                if (cell != null)
                {
                    m_blnNothingSelectedinGrid = false;
                    return;
                }
                m_blnNothingSelectedinGrid = true;
            }
        }

        /// <summary>
        /// Opens the builder for the source name cell of the grid's active row; nothing happens
        /// when no row is active.
        /// </summary>
        private void expressionBuilderToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_blnCanModifySourceColumns)
            {
                UltraGridRow rowActive = ugridColumnMap.ActiveRow;
                if (rowActive != null)
                {
                    UltraGridCell cellSource = rowActive.Cells[ColumnMap_SourceColumnName];
                    ShowExpressionBuilder(cellSource);
                }
            }
        }

        /// <summary>
        /// Shows the expression builder for the given source column cell
        /// </summary>
        private void ShowExpressionBuilder(UltraGridCell dgrdCell)
        {
            //Build the column list of the source table
            DataTable dtblColumns = new DataTable();
            // Builds a four-column schema-style table of catalog, schema, table and column,
            // listing the source table's available columns with catalog and schema left blank, and
            // hands a view of it to the builder.
            dtblColumns.Columns.Add("TABLE_CATALOG", typeof(string));
            dtblColumns.Columns.Add("TABLE_SCHEMA", typeof(string));
            dtblColumns.Columns.Add("TABLE_NAME", typeof(string));
            dtblColumns.Columns.Add("COLUMN_NAME", typeof(string));
            DataRow drNew;
            // The Select filter needs single quotes doubled, a null source name counts as blank,
            // and by default the match ignores case.
            foreach (DataRow dr in m_dtblColumnsAvailableForMap.Select("TableName = '" + (m_strSourceTableName ?? "").Replace("'", "''") + "'"))
            {
                drNew = dtblColumns.NewRow();
                drNew["TABLE_CATALOG"] = "";
                drNew["TABLE_SCHEMA"] = "";
                drNew["TABLE_NAME"] = m_strSourceTableName;
                drNew["COLUMN_NAME"] = dr[ColsAvailForMap_ColumnName];
                dtblColumns.Rows.Add(drNew);
            }

            DataView dvColumns = new DataView(dtblColumns);
            // Seeds the builder with the cell text, then AS, then the target name: a source of
            // Price * 2 and a target of Total give Price * 2 AS Total.
            string sExpression = dgrdCell.Text + " AS " + dgrdCell.Row.Cells[ColumnMap_TargetColumnName].Value;

            // Passes in the last saved location and size; on the first opening these are the
            // origin and -1.
            QUANOZOExpressionBuilder frmExpressionBuilder = new QUANOZOExpressionBuilder(sExpression, dvColumns, false, false, m_nExpressionBuilderLocation, m_nExpressionBuilderHeight, m_nExpressionBuilderWidth);
            // For an existing target the alias is disabled, and the branch below never writes a
            // target name in that case.
            if (!m_TargetTableIsVirtual)
            {
                frmExpressionBuilder.AliasIsEnabled = false;
            }
            frmExpressionBuilder.ShowDialog(this);
            if (!frmExpressionBuilder.ExpressionBuilderCanceled)
            {
                // Only the expression without its alias goes into the passed cell; for a new
                // target, a non-blank alias also becomes the target column name. Cancelling leaves
                // both cells unchanged, though the geometry below is saved either way.
                dgrdCell.Value = frmExpressionBuilder.ExpressionToReturnWithoutAlias;
                if (m_TargetTableIsVirtual && frmExpressionBuilder.ExpressionAlias.Trim().Length > 0)
                {
                    dgrdCell.Row.Cells[ColumnMap_TargetColumnName].Value = frmExpressionBuilder.ExpressionAlias;
                }
            }

            //Remember size and position for the next time
            m_nExpressionBuilderLocation = frmExpressionBuilder.Location;
            m_nExpressionBuilderHeight = frmExpressionBuilder.Height;
            m_nExpressionBuilderWidth = frmExpressionBuilder.Width;
            // A form shown with ShowDialog isn't disposed when it closes, so it is disposed here
            // once its properties have been read.
            frmExpressionBuilder.Dispose();
        }

        /// <summary>
        /// This and the next three handlers use the grid's own clipboard and delete actions on the
        /// active cell or selection. The context menu holding them opens only over a cell, and only
        /// when source columns are modifiable.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ugridColumnMap.PerformAction(UltraGridAction.Cut);
        }

        private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ugridColumnMap.PerformAction(UltraGridAction.Copy);
        }

        private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ugridColumnMap.PerformAction(UltraGridAction.Paste);
        }

        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ugridColumnMap.PerformAction(UltraGridAction.DeleteCells);
        }
        #endregion

        /// <summary>
        /// Typed view over one row of the mapping table. It has only the default constructor, so
        /// one of the two ColumnMapSourceRowNew methods must run before any property is used, or
        /// the properties hit a null row; GetColumnMapSourceRow and NewColumnMapSourceRow do this.
        /// </summary>
        public class ColumnMapSourceRow
        {
            private DataRow m_drRowToReturn;

            /// <summary>
            /// Wraps the row at that index without changing it; GetColumnMapSourceRow passes the
            /// mapping table here, whatever the parameter is called.
            /// </summary>
            public void ColumnMapSourceRowNew(ref DataTable dtblColumnsAvailableForMap, int nRowIndex)
            {
                m_drRowToReturn = dtblColumnsAvailableForMap.Rows[nRowIndex];
            }

            /// <summary>
            /// Fills every field of a fresh row with defaults: zeros, blank strings, a
            /// TargetColumnID of 0 and TargetIsNullable 1.
            /// </summary>
            public void ColumnMapSourceRowNew(DataRow drNew)
            {
                m_drRowToReturn = drNew;
                m_drRowToReturn[ColumnMap_ColIndex] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnID] = 0;
                m_drRowToReturn[ColumnMap_SourceInternalTableID] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnName] = "";
                m_drRowToReturn[ColumnMap_SourceColumnDatatype] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnLength] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnPrecision] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnScale] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnArrayOffset] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnFlag] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnOrdinal] = 0;
                m_drRowToReturn[ColumnMap_TargetColumnID] = 0;
                m_drRowToReturn[ColumnMap_TargetInternalTableID] = 0;
                m_drRowToReturn[ColumnMap_TargetColumnName] = "";
                m_drRowToReturn[ColumnMap_TargetColumnDatatype] = 0;
                m_drRowToReturn[ColumnMap_TargetColumnLength] = 0;
                m_drRowToReturn[ColumnMap_TargetColumnPrecision] = 0;
                m_drRowToReturn[ColumnMap_TargetColumnScale] = 0;
                m_drRowToReturn[ColumnMap_TargetDatabaseID] = 0;
                m_drRowToReturn[ColumnMap_TargetTableOwnerID] = 0;
                m_drRowToReturn[ColumnMap_TargetTableName] = "";
                m_drRowToReturn[ColumnMap_ReplicationID] = 0;
                m_drRowToReturn[ColumnMap_TargetTableOrder] = 0;
                m_drRowToReturn[ColumnMap_SourceColumnExpression] = "";
                m_drRowToReturn[ColumnMap_TargetIsNullable] = 1;
            }
            /// <summary>
            /// The underlying DataRow; AddColumnMapSourceRow adds this to the table.
            /// </summary>
            public DataRow SelectedRow
            {
                get
                {
                    return m_drRowToReturn;
                }
            }

            /// <summary>
            /// The int getters cast the stored value directly, so they throw if a field holds
            /// DBNull, for example in a row created without these defaults.
            /// </summary>
            public int ColIndex
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_ColIndex];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_ColIndex] = value;
                }
            }

            public int SourceColumnID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnID] = value;
                }
            }

            public int SourceInternalTableID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceInternalTableID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceInternalTableID] = value;
                }
            }

            /// <summary>
            /// The string getters use ToString, so a DBNull field reads as an empty string instead
            /// of throwing.
            /// </summary>
            public string SourceColumnName
            {
                get
                {
                    return m_drRowToReturn[ColumnMap_SourceColumnName].ToString();
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnName] = value;
                }
            }

            public int SourceColumnDatatype
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnDatatype];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnDatatype] = value;
                }
            }

            public int SourceColumnLength
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnLength];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnLength] = value;
                }
            }

            public int SourceColumnPrecision
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnPrecision];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnPrecision] = value;
                }
            }

            public int SourceColumnScale
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnScale];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnScale] = value;
                }
            }

            public int SourceColumnArrayOffset
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnArrayOffset];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnArrayOffset] = value;
                }
            }

            public int SourceColumnFlag
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnFlag];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnFlag] = value;
                }
            }

            /// <summary>
            /// Set from the available column's ordinal when source columns are populated, and
            /// renumbered by ResetSourceColumnOrdinal.
            /// </summary>
            public int SourceColumnOrdinal
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_SourceColumnOrdinal];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnOrdinal] = value;
                }
            }

            public int TargetColumnID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetColumnID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnID] = value;
                }
            }

            public int TargetInternalTableID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetInternalTableID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetInternalTableID] = value;
                }
            }

            public string TargetColumnName
            {
                get
                {
                    return m_drRowToReturn[ColumnMap_TargetColumnName].ToString();
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnName] = value;
                }
            }

            public int TargetColumnDatatype
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetColumnDatatype];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnDatatype] = value;
                }
            }

            public int TargetColumnLength
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetColumnLength];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnLength] = value;
                }
            }

            public int TargetColumnPrecision
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetColumnPrecision];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnPrecision] = value;
                }
            }

            public int TargetColumnScale
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetColumnScale];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetColumnScale] = value;
                }
            }

            public int TargetDatabaseID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetDatabaseID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetDatabaseID] = value;
                }
            }

            public int TargetTableOwnerID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetTableOwnerID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetTableOwnerID] = value;
                }
            }

            public string TargetTableName
            {
                get
                {
                    return m_drRowToReturn[ColumnMap_TargetTableName].ToString();
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetTableName] = value;
                }
            }

            public int ReplicationID
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_ReplicationID];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_ReplicationID] = value;
                }
            }

            /// <summary>
            /// Position among the mapping rows, used by the row up, row down and delete handlers;
            /// it must form the 0 to Count-1 run that ReorderColumnMapDataTable expects.
            /// </summary>
            public int TargetTableOrder
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetTableOrder];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetTableOrder] = value;
                }
            }

            public string SourceColumnExpression
            {
                get
                {
                    return m_drRowToReturn[ColumnMap_SourceColumnExpression].ToString();
                }
                set
                {
                    m_drRowToReturn[ColumnMap_SourceColumnExpression] = value;
                }
            }

            /// <summary>
            /// Stored as an integer. New rows default to 1, and SetupExistingColumns copies the
            /// available column's ColumnIsNullable into target rows.
            /// </summary>
            public int TargetIsNullable
            {
                get
                {
                    return (int)m_drRowToReturn[ColumnMap_TargetIsNullable];
                }
                set
                {
                    m_drRowToReturn[ColumnMap_TargetIsNullable] = value;
                }
            }

        }

        /// <summary>
        /// Typed view over one row of the available-columns table, built either over an existing
        /// row or over a new detached row that it fills with defaults.
        /// </summary>
        public class AvailableColumnsRow
        {
            private DataRow m_drRowToReturn;

            public AvailableColumnsRow(ref DataTable dtblColumnsAvailableForMap, int nRowIndex)
            {
                m_drRowToReturn = dtblColumnsAvailableForMap.Rows[nRowIndex];
            }

            /// <summary>
            /// The default TableID of 0 equals the initial SourceTableID and TargetTableID, so
            /// ResolveColumnInfo can match a row whose TableID was never set as long as the host
            /// hasn't set those IDs either.
            /// </summary>
            public AvailableColumnsRow(DataRow drNew)
            {
                m_drRowToReturn = drNew;
                m_drRowToReturn[ColsAvailForMap_ColumnID] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnName] = "";
                m_drRowToReturn[ColsAvailForMap_ColumnDatatype] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnLength] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnPrecision] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnScale] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnArrayOffset] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnFlag] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnOrdinal] = 0;
                m_drRowToReturn[ColsAvailForMap_TableID] = 0;
                m_drRowToReturn[ColsAvailForMap_DatabaseID] = 0;
                m_drRowToReturn[ColsAvailForMap_TableName] = "";
                m_drRowToReturn[ColsAvailForMap_OwnerID] = 0;
                m_drRowToReturn[ColsAvailForMap_ColumnIsNullable] = 1;
            }

            public DataRow SelectedRow
            {
                get
                {
                    return m_drRowToReturn;
                }
            }
           
            /// <summary>
            /// Copied into the SourceColumnID or TargetColumnID cell when CellChange resolves this
            /// column's name.
            /// </summary>
            public int ColumnID
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnID];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnID] = value;
                }
            }

            public string ColumnName
            {
                get
                {
                    return m_drRowToReturn[ColsAvailForMap_ColumnName].ToString();
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnName] = value;
                }
            }

            public int ColumnDatatype
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnDatatype];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnDatatype] = value;
                }
            }

            public int ColumnLength
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnLength];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnLength] = value;
                }
            }

            public int ColumnPrecision
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnPrecision];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnPrecision] = value;
                }
            }

            public int ColumnScale
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnScale];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnScale] = value;
                }
            }

            public int ColumnArrayOffset
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnArrayOffset];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnArrayOffset] = value;
                }
            }

            public int ColumnFlag
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnFlag];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnFlag] = value;
                }
            }

            /// <summary>
            /// Becomes the SourceColumnOrdinal or the TargetTableOrder of a populated row,
            /// depending on the side being populated.
            /// </summary>
            public int ColumnOrdinal
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnOrdinal];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnOrdinal] = value;
                }
            }

            /// <summary>
            /// Must equal SourceTableID or TargetTableID for CellChange lookups to find this
            /// column, while population and the name lists match on TableName instead, so the two
            /// have to agree.
            /// </summary>
            public int TableID
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_TableID];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_TableID] = value;
                }
            }

            public int DatabaseID
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_DatabaseID];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_DatabaseID] = value;
                }
            }

            /// <summary>
            /// Compared with the source name case-sensitively and with the target name ignoring
            /// case, in both SetupExistingColumns and the value lists.
            /// </summary>
            public string TableName
            {
                get
                {
                    return m_drRowToReturn[ColsAvailForMap_TableName].ToString();
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_TableName] = value;
                }
            }

            public int OwnerID
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_OwnerID];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_OwnerID] = value;
                }
            }

            /// <summary>
            /// Copied into TargetIsNullable when target columns are populated.
            /// </summary>
            public int ColumnIsNullable
            {
                get
                {
                    return (int)m_drRowToReturn[ColsAvailForMap_ColumnIsNullable];
                }
                set
                {
                    m_drRowToReturn[ColsAvailForMap_ColumnIsNullable] = value;
                }
            }
        }

        /// <summary>
        /// Looks up one available column by name and table ID and keeps its details in fields for
        /// the caller to read right after. It shares the table passed in, so rows the host adds
        /// later are seen on the next lookup.
        /// </summary>
        private class ResolveColumnInfo
        {
            private DataTable dtblAvailColsForMap;
            private int nColumnID;
            private string strColumnName;
            private int nColumnDatatype;
            private int nColumnLength;
            private int nColumnPrecision;
            private int nColumnScale;
            private int nColumnOrdinal;
            private int nColumnIsNullable;

            public ResolveColumnInfo(DataTable dAvailableColumnsForMap)
            {
                dtblAvailColsForMap = dAvailableColumnsForMap;
                strColumnName = "";
                nColumnID = 0;
                nColumnDatatype = 0;
                nColumnLength = 0;
                nColumnPrecision = 0;
                nColumnScale = 0;
                nColumnOrdinal = 0;
                nColumnIsNullable = 1;
            }

            public int ColumnID
            {
                get
                {
                    return nColumnID;
                }
            }

            public int ColumnDatatype
            {
                get
                {
                    return nColumnDatatype;
                }
            }

            public int ColumnLength
            {
                get
                {
                    return nColumnLength;
                }
            }

            public int ColumnPrecision
            {
                get
                {
                    return nColumnPrecision;
                }
            }

            public int ColumnScale
            {
                get
                {
                    return nColumnScale;
                }
            }

            public int ColumnOrdinal
            {
                get
                {
                    return nColumnOrdinal;
                }
            }

            public int ColumnIsNullable
            {
                get
                {
                    return nColumnIsNullable;
                }
            }

            /// <summary>
            /// Scans every row for an exact, case-sensitive name match with the same TableID, takes
            /// the first such row and returns true. On a miss it returns false and leaves the
            /// fields holding the previous hit, so callers read the properties only after a true
            /// result. A DBNull TableID in a scanned row makes the cast throw.
            /// </summary>
            public bool GetDataFromName(string sColName, int nTableID)
            {
                bool blnCompleted = false;

                foreach (DataRow drAvail in dtblAvailColsForMap.Rows)
                {
                    if ((drAvail[ColsAvailForMap_ColumnName].ToString() == sColName) &&
                        ((int)drAvail[ColsAvailForMap_TableID] == nTableID))
                    {
                        strColumnName = sColName;
                        nColumnID = (int)drAvail[ColsAvailForMap_ColumnID];
                        nColumnDatatype = (int)drAvail[ColsAvailForMap_ColumnDatatype];
                        nColumnLength = (int)drAvail[ColsAvailForMap_ColumnLength];
                        nColumnPrecision = (int)drAvail[ColsAvailForMap_ColumnPrecision];
                        nColumnScale = (int)drAvail[ColsAvailForMap_ColumnScale];
                        nColumnOrdinal = (int)drAvail[ColsAvailForMap_ColumnOrdinal];
                        nColumnIsNullable = (int)drAvail[ColsAvailForMap_ColumnIsNullable];
                        blnCompleted = true;
                        break;
                    }
                }
                return blnCompleted;
            }

        }
    }
}
