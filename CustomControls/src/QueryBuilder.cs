/*
 * Hosts an ActiveQueryBuilder designer in a Windows Forms dialog. Its table and column metadata
 * come from two DataViews the caller supplies, not from a live connection. The constructor stores
 * the views and the starting SQL. On Load the form lays out its buttons, installs a syntax
 * provider, refreshes metadata and parses the held SQL; the refresh goes through the GetTables and
 * GetFields handlers wired in InitializeComponent. Each designer change is echoed into the text
 * box through SQLUpdated, and text edits are parsed back on Leave. Closing paths only hide the
 * form, so the caller then reads SQLString, QueryCancelled and CurrentQueryBuilderMode; one of the
 * SetQueryBuilderFor methods chooses what the Preview button does.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;


namespace CustomControls
{

	/// <summary>
	/// Query builder form.
	/// </summary>
	public class QueryBuilder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Outcome the caller reads through CurrentQueryBuilderMode once the form is hidden. This
		/// class itself assigns Cancelled, MoveToMainWindow and ExecuteSQL.
		/// </summary>
		public enum QueryBuilderFormMode
		{
			Cancelled,
			MoveToMainWindow,
			OpenCIQ,
			SaveCIQ,
			ExecuteSQL
		}

		#region  Datatypes
			/// <summary>
			/// Integer type codes as stored in the DATA_TYPE column of the column view;
			/// ColumnDataTypeName switches on them. Members without an explicit value number 0 to
			/// 12 in declaration order, so SQL_UNKNOWN_TYPE is 0 and SQL_VARCHAR is 12. The
			/// negative and high values must equal the codes the view holds, or those columns fall
			/// to the default case.
			/// </summary>
			public enum Sql_DataTypes
			{
				SQL_UNKNOWN_TYPE,
				SQL_CHAR,
				SQL_NUMERIC,
				SQL_DECIMAL,
				SQL_INTEGER,
				SQL_SMALLINT,
				SQL_FLOAT,
				SQL_REAL,
				SQL_DOUBLE,
				SQL_DATE,
				SQL_TIME,
				SQL_TIMESTAMP,
				SQL_VARCHAR,
				SQL_LONGVARCHAR = -1,
				SQL_BINARY = -2,
				SQL_VARBINARY = -3,
				SQL_LONGVARBINARY = -4,
				SQL_BIGINT = -5,
				SQL_TINYINT = -6,
				SQL_BIT = -7,
				SQL_WCHAR = -8,
				SQL_WVARCHAR = -9,
				SQL_WLONGVARCHAR = -10,
				SQL_GUID = -11,
				SQL_TYPE_DATE = 91,
				SQL_TYPE_TIME = 92,
				SQL_TYPE_TIMESTAMP = 93,
				SQL_INTERVAL_HOUR_TO_SECOND = 112,
				SQL_SS_TIMESTAMPOFFSET = -155,
				SQL_SS_TIME2 = -154
			}


		#endregion

		#region  Private variables
			/// <summary>
			/// Suffix appended to the caller's title by every SetQueryBuilderFor method.
			/// </summary>
			private const string QueryBuilderTitle = " - Query Builder";
			private TELVARENSyntaxProvider telvarenSyntaxProvider1;
			private DataView m_dvwTableColumns;
			private DataView m_dvwTables;
			/// <summary>
			/// Starts true and is cleared only by the Done paths, so any other way of leaving the
			/// form reports a cancel.
			/// </summary>
			private bool m_blnCancelled = true;
			/// <summary>
			/// The SQL handed in by the caller, kept until Load, where it is parsed only after the
			/// syntax provider and metadata are in place.
			/// </summary>
			private string m_strSQLHold = "";

			/// <summary>
			/// Size and position of the expression builder dialog, -1 and (0,0) before its first
			/// use. After each use they are saved so the next dialog reopens where the user left
			/// it.
			/// </summary>
			private int m_nExpressionBuilderHeight = -1;
			private int m_nExpressionBuilderWidth = -1;
			private Point m_nExpressionBuilderLocation = new Point(0, 0);
			private string m_connectionString;

			/// <summary>
			/// Starts as Cancelled and changes only in WriteSQLToMainDone (MoveToMainWindow) and
			/// the Execute branch of btnPreview_Click (ExecuteSQL).
			/// </summary>
			private QueryBuilderFormMode m_CurrentFormMode;

			// Catalog and schema column names
			private string m_strCatalogColumnName = "TABLE_CATALOG";
			/// <summary>
			/// Column names used to read catalog and schema from both views and to build the
			/// expression builder's table. Each SetQueryBuilderFor method replaces them, so the
			/// chosen method must run before Load triggers the metadata refresh.
			/// </summary>
			private string m_strSchemaColumnName = "TABLE_SCHEMA";
			/// <summary>
			/// Set by SetQueryBuilderForInfonaut and SetQueryBuilderForKPISync; makes the Preview
			/// button hide the form in ExecuteSQL mode.
			/// </summary>
			private bool m_blnForInfonaut;
			/// <summary>
			/// Set by SetQueryBuilderForDatasync and SetQueryBuilderForExcelAddIn; makes the
			/// Preview button run the external preview program on the current SQL.
			/// </summary>
			private bool m_blnForDataSync;
		#endregion

	//=======================================================
	#region  Constructors
	//=======================================================

		public QueryBuilder(DataView oDvwTableColumns, DataView oDvwTables, string sSQLTextIn,
							Point pFormLoc, int nFormHeight, int nFormWidth, string strConnectionString)
		{
			// Same as the overload below with system tables hidden.
			InitializeQueryBuilder(oDvwTableColumns, oDvwTables, sSQLTextIn, pFormLoc, nFormHeight, nFormWidth, strConnectionString, false);
		}

		public QueryBuilder(DataView oDvwTableColumns, DataView oDvwTables, string sSQLTextIn,
						Point pFormLoc, int nFormHeight, int nFormWidth, string strConnectionString, bool bShowSystemTables)
		{
			InitializeQueryBuilder(oDvwTableColumns, oDvwTables, sSQLTextIn, pFormLoc, nFormHeight, nFormWidth, strConnectionString, bShowSystemTables);
		}

		/// <summary>
		/// Shared setup for both constructors. The views are stored before InitializeComponent, and
		/// the menu item is touched only after it, because InitializeComponent is what creates the
		/// item.
		/// </summary>
		public void InitializeQueryBuilder(DataView oDvwTableColumns, DataView oDvwTables, string sSQLTextIn,
							Point pFormLoc, int nFormHeight, int nFormWidth, string strConnectionString, bool bShowSystemTables)
		{
			m_connectionString = strConnectionString;
			m_dvwTableColumns = oDvwTableColumns;
			m_dvwTables = oDvwTables;

			// Required for Windows Form Designer support
			InitializeComponent();

			m_strSQLHold = sSQLTextIn;
			// This checked state is what GetTables reads to decide whether its second pass adds
			// the system catalogs.
			mnuViewShowSystemTables.Checked = bShowSystemTables;

			// A location of (0,0) means no saved placement. The form then centres on its parent,
			// keeps its designer size and ignores the height and width arguments.
			if (pFormLoc.X == 0 && pFormLoc.Y == 0)
			{
				this.StartPosition = FormStartPosition.CenterParent;
			}
			else
			{
				this.StartPosition = FormStartPosition.Manual;
				this.SetDesktopLocation(pFormLoc.X, pFormLoc.Y);
				this.Height = nFormHeight;
				this.Width = nFormWidth;
			}

			m_CurrentFormMode = QueryBuilderFormMode.Cancelled;
		}

		/// <summary>
		/// Used for the execute-style setup: the Preview button becomes Execute and only reports
		/// ExecuteSQL mode. Call it before the form is shown, since the column names are read
		/// during Load.
		/// </summary>
		public void SetQueryBuilderForInfonaut(string sTitleName, string sCatalogColumnName, string sSchemaColumnName)
		{
			Text = sTitleName + QueryBuilderTitle;
			m_blnForInfonaut = true;
			btnPreview.Text = "&Execute";
			m_strCatalogColumnName = sCatalogColumnName;
			m_strSchemaColumnName = sSchemaColumnName;
		}

		/// <summary>
		/// Preview-style setup that runs the external preview program. The system-tables menu keeps
		/// the state passed to the constructor but is disabled, so the user cannot change it.
		/// </summary>
		public void SetQueryBuilderForDatasync(string sTitleName, string sCatalogColumnName, string sSchemaColumnName)
		{
			Text = sTitleName + QueryBuilderTitle;
			m_blnForDataSync = true;
			btnPreview.Text = "&Preview";
			m_strCatalogColumnName = sCatalogColumnName;
			m_strSchemaColumnName = sSchemaColumnName;
			mnuViewShowSystemTables.Enabled = false;
		}

		/// <summary>
		/// Same preview behaviour as SetQueryBuilderForDatasync, but the system-tables menu stays
		/// enabled.
		/// </summary>
		public void SetQueryBuilderForExcelAddIn(string sTitleName, string sCatalogColumnName, string sSchemaColumnName)
		{
			Text = sTitleName + QueryBuilderTitle;
			m_blnForDataSync = true;
			btnPreview.Text = "&Preview";
			m_strCatalogColumnName = sCatalogColumnName;
			m_strSchemaColumnName = sSchemaColumnName;
		}

		/// <summary>
		/// Same execute behaviour as SetQueryBuilderForInfonaut, with the system-tables menu
		/// disabled.
		/// </summary>
		public void SetQueryBuilderForKPISync(string sTitleName, string sCatalogColumnName, string sSchemaColumnName)
		{
			Text = sTitleName + QueryBuilderTitle;
			m_blnForInfonaut = true;
			btnPreview.Text = "&Execute";
			m_strCatalogColumnName = sCatalogColumnName;
			m_strSchemaColumnName = sSchemaColumnName;
			mnuViewShowSystemTables.Enabled = false;
		}
		#endregion

	//=======================================================
	//=======================================================
	#region " Events"
	//=======================================================
	//=======================================================

		private void QueryBuilder_Load(object sender, System.EventArgs e)
		{
			// Vertical offset for all three buttons. It stays 10 only when the bottom panel is
			// taller than a button but the centring gap rounds down to zero.
			int nYStart = 10;
			int nButtonHeight = this.btnPreview.Height;
			int nWidth;
			
			//-----------------------------------------------------
			//Adjust the button locations
			//-----------------------------------------------------
			this.splitContainer2.SplitterDistance = this.splitContainer2.Bottom - (9 + nButtonHeight + 9 + (this.splitContainer2.SplitterWidth));
			// The splitter is moved so the bottom panel holds a button plus 9 pixels above and
			// below. nHeight then measures that panel. Example: with both Bottom values at 255,
			// button height 29 and splitter width 3, the distance is 255-(9+29+9+3)=205, nHeight
			// is 255-205-3=47 and the gap is (47-29)/2=9.
			int nHeight = this.splitContainer2.Panel2.Bottom - this.splitContainer2.SplitterDistance - this.splitContainer2.SplitterWidth;
			int nYDelta;

			if (nHeight > nButtonHeight)
			{
				nYDelta = (nHeight - nButtonHeight) / 2;
				if (nYDelta > 0)
				{
					nYStart = nYDelta;
				}
			}
			else
			{
				// The panel is no taller than a button, so the buttons sit at its top edge.
				nYStart = 0;     // will be butted up against the botton of the grid
			}

			// Each button is placed from Panel2's right edge, leaving room for itself, the buttons
			// to its right, 6-pixel gaps and a 12-pixel margin. 504, 596 and 688 are used only
			// when the container is narrower than that span. Example: with Right at 1008 and
			// 86-pixel buttons, Preview goes to 1008-282=726, Done to 818 and Cancel to 910.
			int nXstart = 504;
			nWidth = this.btnPreview.Width + 6 + this.btnWriteSQLToMain.Width + 6 + this.btnCancel.Width + 12;
			if (this.splitContainer2.Right - nWidth > 0)
			{
				nXstart = this.splitContainer2.Panel2.Right - nWidth;
			}
			this.btnPreview.Location = new Point(nXstart, nYStart);

			nWidth = this.btnWriteSQLToMain.Width + 6 + this.btnCancel.Width + 12;
			nXstart = 596;
			if (this.splitContainer2.Right - nWidth > 0)
			{
				nXstart = this.splitContainer2.Panel2.Right - nWidth;
			}
			this.btnWriteSQLToMain.Location = new Point(nXstart, nYStart);

			nWidth = this.btnCancel.Width + 12;
			nXstart = 688;
			if (this.splitContainer2.Right - nWidth > 0)
			{
				nXstart = this.splitContainer2.Panel2.Right - nWidth;
			}
			this.btnCancel.Location = new Point(nXstart, nYStart);


			//-----------------------------------------------------
			// Initialize the Query Builder
			//-----------------------------------------------------
			telvarenSyntaxProvider1 = new TELVARENSyntaxProvider();

            // Order matters. The syntax provider is set first, RefreshMetadata then loads objects
            // through the GetTables handler, and only after that is the held SQL parsed.
            this.queryBuilder1.SyntaxProvider = telvarenSyntaxProvider1;
            this.queryBuilder1.RefreshMetadata();
            
			//SQLParser
			try
			{
				// A parse failure is only reported. The form still opens with whatever the
				// designer holds, and the SQLUpdated handler keeps the text box in step with it.
				queryBuilder1.SQL = m_strSQLHold;
			}
			catch (Exception edd)
			{
				MessageBox.Show(edd.Message, "Parsing error");
			}

            // Cleared so that the SQL just written into the box does not count as a user edit when
            // txtBuiltSQL_Leave checks Modified.
            this.txtBuiltSQL.Modified = false;
            // Reset here so only an explicit Done during this showing reports acceptance.
            m_blnCancelled = true; // assume the user will cancel

			//-----------------------------------------------------
			// Adjust the splitter to optimize the tables/fields view
			//-----------------------------------------------------
			int nNewTablesPanelWidth;
			bool blnGoodFit;
			int i;

			// find out if the tables in the treeview fit within the allotted space
			// in the looks for a tables tree that is 1/4 of the width of the querybuilder form (this) width
			// and width has already been adjust in the event handler
			if (this.queryBuilder1.MetadataTree.Height > (this.queryBuilder1.MetadataTree.DisplayRectangle.Height + 5))
			{
				// Target width for the tree, a quarter of the form; for example, 252 on a
				// 1008-pixel form.
				nNewTablesPanelWidth = this.Width / 4;

				Rectangle nMetaTreeDisplayRectangle = new Rectangle();
				nMetaTreeDisplayRectangle = this.queryBuilder1.MetadataTree.DisplayRectangle;

				// The do loop widens the panel 5 pixels per pass, at least once. It stops when the
				// tree's height drops below its display height plus 5, when the display width
				// passes the target, or when i exceeds 20. That is at most 22 passes, or 110
				// pixels.
				if (nMetaTreeDisplayRectangle.Width < nNewTablesPanelWidth)
				{
					blnGoodFit = true;
					i = 0;
					// iterate until we can fit the tables and fields into the allotted space
					do
					{
						this.queryBuilder1.MetadataPanel.Width = this.queryBuilder1.MetadataPanel.Width + 5;
						if ((this.queryBuilder1.MetadataTree.Height < (this.queryBuilder1.MetadataTree.DisplayRectangle.Height + 5))
							|| (this.queryBuilder1.MetadataTree.DisplayRectangle.Width > nNewTablesPanelWidth)
							|| (i > 20))
						{
							blnGoodFit = false;
						}
						i++;
					} while (blnGoodFit);
				}
			}
		}

		/// <summary>
		/// Provider callback for one table object. It scans every row of the column view and adds
		/// each column whose row names that table. Rows with an empty catalog are matched on table
		/// name only; other rows must also match catalog and schema. Each test accepts either the
		/// raw value or its quoted form, because GetTables registered quoted names. For example, an
		/// object named "ORDERS" with quotes matches a row whose TABLE_NAME is ORDERS.
		/// </summary>
		private void eventMetadataProvider1_GetFields(BaseMetadataProvider metadataProvider, MetadataObject metadataObject)
		{
			try
			{
                string sCatalog, sSchema, sTable, sColumn;
                int nDBDataType, nDataLength;

		        // Add Fields for the Native Tables
		        foreach(DataRowView vrow in m_dvwTableColumns)
		        { 
				    sCatalog = vrow[m_strCatalogColumnName].ToString();
				    sSchema = vrow[m_strSchemaColumnName].ToString();
				    sTable = vrow["TABLE_NAME"].ToString();
				    sColumn = vrow["COLUMN_NAME"].ToString();
				    // Convert.ToInt32 throws on DBNull, so a row missing DATA_TYPE or DataLength
				    // ends the scan through the outer catch.
				    nDBDataType = Convert.ToInt32(vrow["DATA_TYPE"]);
                    nDataLength = Convert.ToInt32(vrow["DataLength"]);
				    if (sCatalog == "")
				    {
					    if (metadataObject.NameStr == sTable || metadataObject.NameStr == AddDoubleQuotesIfNotAlreadyThere(sTable))
					    {
						    SQLQualifiedName column = queryBuilder1.SQLContext.ParseQualifiedName(sColumn);
						    // These unboxing casts need the stored cell types to be exactly
						    // DbType, int and bool. A DBNull or other type throws to the outer
						    // catch, which shows the error and stops adding fields for this
						    // object. A name that does not parse is added by its text, as below.
						    if (column == null)
						    {
							    metadataObject.Fields.AddField(sColumn);
						    }
						    else
						    {
							    metadataObject.Fields.AddField(column, (DbType)vrow["DataDbType"], (int)vrow["DataLength"], (bool)vrow["IS_NULLABLE"], false, "", "", "", this.ColumnDataTypeName(nDBDataType, nDataLength));
						    }
					    }                        
				    }
				    else if (metadataObject.DatabaseStr == sCatalog || metadataObject.DatabaseStr == AddDoubleQuotesIfNotAlreadyThere(sCatalog))
				    {
					    if (metadataObject.SchemaStr == sSchema || metadataObject.SchemaStr == AddDoubleQuotesIfNotAlreadyThere(sSchema))
					    {
						    if (metadataObject.NameStr == sTable || metadataObject.NameStr == AddDoubleQuotesIfNotAlreadyThere(sTable))
						    {
							    SQLQualifiedName column = queryBuilder1.SQLContext.ParseQualifiedName(sColumn);
							    if (column == null)
							    {
								    metadataObject.Fields.AddField(sColumn);
							    }
							    else
							    {
								    metadataObject.Fields.AddField(column, (DbType)vrow["DataDbType"], (int)vrow["DataLength"], (bool)vrow["IS_NULLABLE"], false, "", "", "", this.ColumnDataTypeName(nDBDataType, nDataLength));
							    }
						    }
					    }                        
				    }
			    }
			}
			catch (Exception ex)
			{
				// The error is shown and the remaining rows are not scanned, but fields already
				// added to this object stay.
				ShowQBErrorMessage(ex);
			}
		}

		/// <summary>
		/// Provider callback that fills the designer's object list from the table view in two
		/// passes. The first pass adds every named table whose quoted catalog lacks CONNXSCHEMA.
		/// The second pass runs only while Show System Tables is checked and adds the tables whose
		/// catalog contains it. Names are quoted; a row with no catalog is added by table name
		/// alone, and any other row as catalog.schema.table. Example: DB, dbo and T become
		/// "DB"."dbo"."T", each part in double quotes.
		/// </summary>
		private void eventMetadataProvider1_GetTables(BaseMetadataProvider metadataProvider, SQLQualifiedNameList databaseObjects)
		{
            int lenTableName, lenCatalog;
            string sCatalog, sSchema, sTableName;

            try
			{
				foreach(DataRowView vrow in m_dvwTables)
				{ 
					// Rows with a blank or whitespace-only table name are skipped in both passes.
					lenTableName = vrow["TABLE_NAME"].ToString().Trim().Length;

					if (lenTableName > 0)
					{
						// Measured on the trimmed raw value, so a DBNull, empty or all-space
						// catalog gives 0 and the table is added without qualifiers.
						lenCatalog = vrow[m_strCatalogColumnName].ToString().Trim().Length;
						sCatalog = AddDoubleQuotesIfNotAlreadyThere(vrow[m_strCatalogColumnName].ToString());
						sSchema = AddDoubleQuotesIfNotAlreadyThere(vrow[m_strSchemaColumnName].ToString());
						sTableName = AddDoubleQuotesIfNotAlreadyThere(vrow["TABLE_NAME"].ToString());

						// A row whose Add throws is skipped and the loop goes on with the next
						// row.
						try
						{
							if (sCatalog.IndexOf("CONNXSCHEMA") == -1)
							{
								if (lenCatalog == 0) //  null has length of zero
								{
									databaseObjects.Add(sTableName);
								}
								else
								{
                                    databaseObjects.Add(sCatalog + "." + sSchema + "." + sTableName);
								}
							}
						}
						catch
						{
						}
					}
				}

				// Reads the menu's current state, so toggling it and calling RefreshMetadata
				// changes which catalogs appear.
				if (mnuViewShowSystemTables.Checked)
				{
					foreach(DataRowView vrow in m_dvwTables)
					{ 
						lenTableName = vrow["TABLE_NAME"].ToString().Trim().Length;

						if (lenTableName > 0)
						{
							lenCatalog = vrow[m_strCatalogColumnName].ToString().Trim().Length;
							sCatalog = AddDoubleQuotesIfNotAlreadyThere(vrow[m_strCatalogColumnName].ToString());
							sSchema = AddDoubleQuotesIfNotAlreadyThere(vrow[m_strSchemaColumnName].ToString());
							sTableName = AddDoubleQuotesIfNotAlreadyThere(vrow["TABLE_NAME"].ToString());

							try
							{
								if (sCatalog.IndexOf("CONNXSCHEMA") > -1)
								{
									if (lenCatalog == 0) //  null has length of zero
									{
										databaseObjects.Add(sTableName);
                                    }
									else
									{
                                        databaseObjects.Add(sCatalog + "." + sSchema + "." + sTableName);
                                    }
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			catch (Exception exe)
			{
				ShowQBErrorMessage(exe);
			}
		}
	
		/// <summary>
		/// Every designer change overwrites the text box, including the reformatted SQL produced
		/// after txtBuiltSQL_Leave parses an edit.
		/// </summary>
		private void plainTextSQLBuilder1_SQLUpdated(object sender, System.EventArgs e)
		{
			this.txtBuiltSQL.Text = this.plainTextSQLBuilder1.SQL;
		}
		
		/// <summary>
		/// Empties the SQL and hides the form without touching m_blnCancelled or the form mode.
		/// </summary>
		private void mnuCancel_Click(object sender, System.EventArgs e)
		{
			this.txtBuiltSQL.Text = "";
			this.Hide();
		}
		
		/// <summary>
		/// Marks the query accepted and hides the form, leaving the form mode as it was.
		/// </summary>
		private void mnuWriteAndExit_Click(object sender, System.EventArgs e)
		{
			m_blnCancelled = false;
			this.Hide();
		}


		/// <summary>
		/// The form's title is the caption, so the user can see which window raised the error.
		/// </summary>
		private void ShowQBErrorMessage(string sErrorMessage)
		{
			// show the exception message, noting we are on the QueryBuilder Window
			MessageBox.Show(sErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Only the message is shown, with a newline appended; the stack trace is not.
		/// </summary>
		private void ShowQBErrorMessage(Exception ex)
		{
            // show the exception message, noting we are on the QueryBuilder Window
            string sExceptionMessage = ex.Message + "\n";
		    ShowQBErrorMessage(sExceptionMessage);
		}



        /// <summary>
        /// When the user has edited the SQL text and leaves the box, the text is parsed back into
        /// the designer. On success, SQLUpdated rewrites the box in the designer's own format. On a
        /// parse error the typed text stays and the designer keeps its previous query. In both
        /// cases Modified is cleared, so the same text is not parsed again until it is edited.
        /// </summary>
        private void txtBuiltSQL_Leave(object sender, System.EventArgs e)
        {
            try
            {
                //SQLParser
                if (txtBuiltSQL.Modified)
                {
                    try
                    {
                        queryBuilder1.SQL = txtBuiltSQL.Text;
                    }
                    catch (Exception edd)
                    {
                        MessageBox.Show(edd.Message, "Parsing error");
                    }

                    txtBuiltSQL.Modified = false;
                }

            }
            catch (Exception ex)
            {
				ShowQBErrorMessage(ex);
            }
        }
        #endregion
        //=======================================================
        //=======================================================
        #region " Touch and Control Events"
        //=======================================================
        //=======================================================


        private void btnWriteSQLToMain_Click(object sender, System.EventArgs e)
        {
            // Button route to the same accept path as File > Done.
            WriteSQLToMainDone();
        }

        /// <summary>
        /// Accept path: the query is marked not cancelled, the mode becomes MoveToMainWindow and
        /// the form is hidden, not closed, so the caller can still read SQLString.
        /// </summary>
        private void WriteSQLToMainDone()
        {
            this.m_blnCancelled = false;
            this.m_CurrentFormMode = QueryBuilderFormMode.MoveToMainWindow;
            this.Hide();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            CancelQueryBuilder();
        }

        /// <summary>
        /// Cancel path for both the button and the menu. SQLString becomes empty; m_blnCancelled
        /// and the mode keep their current values.
        /// </summary>
        private void CancelQueryBuilder()
        {
            this.txtBuiltSQL.Text = "";
            this.Hide();
        }
        #endregion    // Touch and Control Events
        //=======================================================
        //=======================================================

        private void btnPreview_Click(System.Object sender, System.EventArgs e)
		{
            // Execute-style setups hand the query back to the caller to run. The form is hidden
            // with ExecuteSQL mode while QueryCancelled stays true.
            if (m_blnForInfonaut)
            {
                m_CurrentFormMode = QueryBuilderFormMode.ExecuteSQL;
                Hide();
            }

            // Preview-style setups write the query to a temporary file and start the external
            // program on it. They wait for the program to exit, then read the file back in case it
            // supplied a revised query.
            if (m_blnForDataSync)
            {
                string qry;                                     // declare the query string (used twice)
                string strconnectinst32 = "HKEY_LOCAL_MACHINE\\Software\\QUANOZO Solutions\\QUANOZO"; // location of QUANOZO
                string strdependfile = "INST32";
                object inst32Value;
                string inst32location;

                // GetValue returns null when the key is absent and "" when only the value is
                // missing. Either way the program path then begins at "infonaut", and a failed
                // start is reported by the catch below.
                inst32Value = Microsoft.Win32.Registry.GetValue(strconnectinst32, strdependfile, "");
                // A missing key gives null and is treated the same as an empty value.
                inst32location = inst32Value == null ? "" : inst32Value.ToString();

                try
                {
                    string sConvertedQuery = "";
                    // The row cap is added before encoding, and the newlines and tabs are encoded
                    // so the whole query fits on the file's single line.
                    sConvertedQuery = ConvertConnQueryFromRawToXMLSave(txtBuiltSQL.Text + " {maxrows 50}");
                    qry = "CONNECTION=" + m_connectionString;
                    // Rewrites one application tag in the connection string; connection strings
                    // without that exact text pass through unchanged.
                    qry = qry.Replace("APPLICATION=QUANOZODataSync,CONNXSCHEMA", "APPLICATION=ONDEMAND");
                    // The file line has the form CONNECTION=<connection string>|QUERY=<encoded
                    // query>.
                    qry = qry + "|QUERY=" + sConvertedQuery;

                    // cre tmp infofile
                    string tempFile = Path.GetTempFileName();
                    TextWriter tmpTW1 = new StreamWriter(tempFile, true, Encoding.UTF8);
                    tmpTW1.WriteLine(qry);
                    tmpTW1.Close();

                    // start infonaut with tmp infonaut file
                    Process p = new Process();
                    p.StartInfo.FileName = Path.Combine(inst32location, "infonaut", "Infonaut.exe");
                    qry = "InfoFile=" + tempFile;
                    // The argument is wrapped in quotes so that a temp path with spaces reaches
                    // the program as a single argument.
                    p.StartInfo.Arguments = "\"" + qry + "\"";
                    p.Start();
                    // Blocks this form's thread until the program exits, so the read below sees
                    // the file in its final state.
                    p.WaitForExit();

                    //new: copy back the unconverted query
                    TextReader tmpTRd1 = new StreamReader(tempFile, Encoding.UTF8);
                    // Only the first line is read; the program signals a revision by putting
                    // REVISEDQUERY= in that line.
                    sConvertedQuery = tmpTRd1.ReadLine();

				    if (sConvertedQuery.Contains ("REVISEDQUERY="))	// Bring back the revised query from the comment line in the connection string
				    {
					    //Read temp file and set revised query
					    sConvertedQuery = sConvertedQuery.Substring(sConvertedQuery.IndexOf("REVISEDQUERY=") + 13);
					    sConvertedQuery = sConvertedQuery.Replace("{maxrows 50}", "").Trim();
					    txtBuiltSQL.Text = ConvertConnQueryFromXMLSaveToRaw(sConvertedQuery);

				    }

                    tmpTRd1.Close();
                }
                catch (Exception ex1)
                {
                    ShowQBErrorMessage(ex1);
                }
            }
        }

        /// <summary>
        /// Turns a multi-line query into one line. It trims, maps \n to ¼, \r to ½ and \t to ¾,
        /// then replaces each "½¼½¼" with "½¼". Replace works left to right without overlap, so
        /// three CRLFs in a row become two: "A½¼½¼½¼B" gives "A½¼½¼B".
        /// </summary>
        public string ConvertConnQueryFromRawToXMLSave(string sStringToConvert)
        {
            string sNewString = sStringToConvert.Trim();

            // Conver cr, nl and tab
            sNewString = sNewString.Replace('\n', '¼');
            sNewString = sNewString.Replace('\r', '½');
            sNewString = sNewString.Replace('\t', '¾');

			// If there are any double characters of "½¼½¼½¼" then replace them with single characters
			// example:
			// SELECT
			// "IS01_CIMS","CLAIM_ITEMS"."CLAIM_NUMBER","MED_VA_CLAIM","CLAIM_AMOUNT_BILLED"
			// FROM
			// "IS01_CIMS","CLAIM_ITEMS"
			// >>>
			// SELECT¼
			// "IS01_CIMS","CLAIM_ITEMS"."CLAIM_NUMBER","MED_VA_CLAIM","CLAIM_AMOUNT_BILLED"½¼
			// FROM¼
			// "IS01_CIMS","CLAIM_ITEMS"

			char[] arrDoubleConvertHold = { '½', '¼', '½', '¼' };
			string sConvertHoldStr; 
			char[] arrSingleConvertHold = { '½', '¼' };
			string sSingleConvertHoldStr; 
	  
			sConvertHoldStr = new string(arrDoubleConvertHold);
			sSingleConvertHoldStr = new string(arrSingleConvertHold);

			if (sNewString.Length > 0)
			{
				if (sNewString.IndexOf(sConvertHoldStr) > -1)
				{
					sNewString = sNewString.Replace(sConvertHoldStr, sSingleConvertHoldStr);
				}
			}

            return sNewString;
        }

        /// <summary>
        /// Inverse mapping of ConvertConnQueryFromRawToXMLSave. Any ¼, ½ or ¾ in the text,
        /// including one typed literally, comes back as a newline, carriage return or tab.
        /// Collapsed blank lines are not restored.
        /// </summary>
        public string ConvertConnQueryFromXMLSaveToRaw(string sStringToConvert)
        {
            string sNewString = sStringToConvert.Replace('¼', '\n');
            sNewString = sNewString.Replace('½', '\r');
            sNewString = sNewString.Replace('¾', '\t');

            return sNewString;
        }

        /// <summary>
        /// Replaces the designer's expression editor. It gathers the columns of every table in the
        /// active union subquery into a DataView, opens the expression builder dialog with the
        /// current expression and alias, and writes the result back unless the dialog was
        /// cancelled.
        /// </summary>
        private void queryBuilder1_CustomExpressionBuilder(ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder queryBuilder, CriteriaItem criteriaItem, int conditionIndex, string expression)
		{
			System.Collections.ArrayList ArrayList1 = new System.Collections.ArrayList();
			UnionSubQuery usq = ((SubQuery)queryBuilder1.Query).ActiveUnionSubquery;
			// Fills ArrayList1 with the active subquery's FROM data sources; an empty query leaves
			// the list and the column table empty.
			usq.FromClause.GetDatasourceByClass(typeof(DataSource), ArrayList1);
			
			// Cleared as soon as any column row has an empty catalog, whether or not that row's
			// table is in the query. It is cleared only when at least one data source exists.
			bool blnInCurrentDataSource = true;

			DataTable dt = new DataTable();
			dt.Columns.Add(m_strCatalogColumnName, typeof(string));
			dt.Columns.Add(m_strSchemaColumnName, typeof(string));
			dt.Columns.Add("TABLE_NAME", typeof(string));
			dt.Columns.Add("COLUMN_NAME", typeof(string));

			//For each table in the query...
			for (int i = 0; i < ArrayList1.Count; i++)
			{
				DataSourceObject dso = (DataSourceObject)(ArrayList1[i]);
				// GetTables registered the names quoted; the check names below are not.
				string sTableName = ((SQLQualifiedName)dso.DatabaseObject).QualifiedName.Replace("\"", "");

				//Find all columns that belong to the table.
				foreach(DataRowView vrow in m_dvwTableColumns)
				{
					string sCheckTableName;
					if (vrow[m_strCatalogColumnName].ToString() == "")
					{
						 sCheckTableName = vrow["TABLE_NAME"].ToString();  
						  blnInCurrentDataSource = false;
					}
					else
					{
						// Rows with a catalog are keyed as catalog.schema.table without quotes and
						// compared case-insensitively. For example, "DB"."dbo"."T" in the query,
						// quotes stripped, matches a row DB, dbo, t.
						sCheckTableName = vrow[m_strCatalogColumnName].ToString() + "." + vrow[m_strSchemaColumnName].ToString() + "." + vrow["TABLE_NAME"].ToString();  
					}
					
					if (sTableName.ToUpper() == sCheckTableName.ToUpper())
					{
						//Add name of column to appropriate table to the DataTable
						DataRow dr = dt.NewRow();
						dr[m_strCatalogColumnName] = vrow[m_strCatalogColumnName].ToString();
						dr[m_strSchemaColumnName] = vrow[m_strSchemaColumnName].ToString();
						dr["TABLE_NAME"] = vrow["TABLE_NAME"].ToString();
						dr["COLUMN_NAME"] = vrow["COLUMN_NAME"].ToString();
						dt.Rows.Add(dr);
					}
				}
			}

			DataView dv = new DataView(dt);

			// The alias goes in as "expr AS alias" so the dialog shows both; the dialog returns
			// the expression and the alias separately.
			string strExpressionWithAlias = expression;
			if (criteriaItem.AliasString.Trim().Length > 0)
			{
				strExpressionWithAlias = strExpressionWithAlias + " AS " + criteriaItem.AliasString;
			}

			QUANOZOExpressionBuilder frmexp = new QUANOZOExpressionBuilder(strExpressionWithAlias, dv, blnInCurrentDataSource, true, m_nExpressionBuilderLocation, m_nExpressionBuilderHeight, m_nExpressionBuilderWidth);
			frmexp.ShowDialog(this);
			// Only a confirmed dialog changes the criteria item; the dialog's position and size
			// are saved either way.
			if (!frmexp.ExpressionBuilderCanceled)
			{
                criteriaItem.ExpressionString = frmexp.ExpressionToReturnWithoutAlias;
                criteriaItem.AliasString = frmexp.ExpressionAlias;
			}

			m_nExpressionBuilderLocation = frmexp.Location;
			m_nExpressionBuilderHeight = frmexp.Height;
			m_nExpressionBuilderWidth = frmexp.Width;

			frmexp.Dispose();
		}

		//Add qualifier "" around a name
		private string AddDoubleQuotesIfNotAlreadyThere(string sNameToCheck)
		{
			string sReturnName = "";
			// Trims the name, then quotes it unless it already starts and ends with a double
			// quote. An empty name stays empty, and any one-character name is quoted, even a lone
			// quote mark. Example: " dbo " becomes "dbo" in quotes, while a name already in quotes
			// is returned unchanged.
			string sTempName = sNameToCheck.Trim();

			if (sTempName.Length == 0)
			{
				sReturnName = sTempName;
			}
			else
			{
				if (sTempName.Length == 1)
				{
					sReturnName = "\"" + sTempName + "\"";
				}
				else
				{
					string sStartChar = sTempName.Substring(0, 1);
					string sEndChar = sTempName.Substring(sTempName.Length - 1, 1);
					if (sStartChar == "\"" && sEndChar == "\"")
					{
						sReturnName = sTempName;
					}
					else
					{
						sReturnName = "\"" + sTempName + "\"";
					}
				}
			}

			return sReturnName;
		}

		/// <summary>
		/// Menu route to the same accept path as the Done button.
		/// </summary>
		private void mnuFileDone_Click(object sender, System.EventArgs e)
        {
            WriteSQLToMainDone();
        }

        /// <summary>
        /// Menu route to the same cancel path as the Cancel button.
        /// </summary>
        private void mnuFileCancel_Click(object sender, System.EventArgs e)
        {
            CancelQueryBuilder();
        }

        /// <summary>
        /// Text box contents at the time of the call; empty after either cancel path.
        /// </summary>
        public string SQLString
        {
            get
            {
                return txtBuiltSQL.Text;
            }
        }

        /// <summary>
        /// True unless a Done path ran while the form was showing.
        /// </summary>
        public bool QueryCancelled
        {
            get
            {
                return m_blnCancelled;
            }
        }

        public QueryBuilderFormMode CurrentQueryBuilderMode
        {
            get { return m_CurrentFormMode; }
        }

		/// <summary>
		/// Lets the caller keep the user's choice and pass it to the next constructor.
		/// </summary>
		public bool ShowSystemTables
		{
			get { return mnuViewShowSystemTables.Checked; }
		}

		/// <summary>
		/// Flips the check mark, then refreshes metadata so GetTables runs again and adds or drops
		/// the system catalogs.
		/// </summary>
		private void mnuViewShowSystemTables_Click(object sender, System.EventArgs e)
		{
			if	(mnuViewShowSystemTables.Checked)
			{
				mnuViewShowSystemTables.Checked = false;
			}
			else
			{
				mnuViewShowSystemTables.Checked = true;
			}

			queryBuilder1.RefreshMetadata();
		}

        /// <summary>
        /// Maps a type code from the column view to the lowercase type name given to the designer
        /// for each field. FLOAT depends on length: 53 gives "double" and 24 gives "real". Code 0
        /// gives "varbinary" below length 32768 and "longvarbinary" from 32768 up; GUID maps to
        /// "binary".
        /// </summary>
        private string ColumnDataTypeName(int nColumnDatatype, int nColumnLength)
        {
            string strDataType = "";
            int i = nColumnDatatype;

            switch (i)
            {
                case (int)Sql_DataTypes.SQL_CHAR: {strDataType = "CHAR"; break;}
                case (int)Sql_DataTypes.SQL_VARCHAR: { strDataType = "VARCHAR"; break; }
                case (int)Sql_DataTypes.SQL_LONGVARCHAR: { strDataType = "LONGVARCHAR"; break; }
                case (int)Sql_DataTypes.SQL_WCHAR: { strDataType = "NCHAR"; break; }
                case (int)Sql_DataTypes.SQL_WLONGVARCHAR: { strDataType = "NCLOB"; break; }
                case (int)Sql_DataTypes.SQL_WVARCHAR: { strDataType = "NVARCHAR"; break; }
                case (int)Sql_DataTypes.SQL_DECIMAL: { strDataType = "DECIMAL"; break; }
                case (int)Sql_DataTypes.SQL_NUMERIC: { strDataType = "NUMERIC"; break; }
                case (int)Sql_DataTypes.SQL_BIT: { strDataType = "BIT"; break; }
                case (int)Sql_DataTypes.SQL_TINYINT: { strDataType = "TINYINT"; break; }
                case (int)Sql_DataTypes.SQL_SMALLINT: { strDataType = "SMALLINT"; break; }
                case (int)Sql_DataTypes.SQL_INTEGER: { strDataType = "INTEGER"; break; }
                case (int)Sql_DataTypes.SQL_BIGINT: { strDataType = "BIGINT"; break; }
                case (int)Sql_DataTypes.SQL_REAL: { strDataType = "REAL"; break; }
                case (int)Sql_DataTypes.SQL_FLOAT:
                    {
                        if (nColumnLength > 24)
                        {
                            strDataType = "DOUBLE";
                        }
                        else
                        {
                            strDataType = "REAL";
                        }
                        break;
                    }
                case (int)Sql_DataTypes.SQL_DOUBLE: { strDataType = "DOUBLE"; break; }
                case (int)Sql_DataTypes.SQL_BINARY: { strDataType = "BINARY"; break; }
                case (int)Sql_DataTypes.SQL_GUID: { strDataType = "BINARY"; break; }
                case (int)Sql_DataTypes.SQL_UNKNOWN_TYPE:
                    {
                        if (nColumnLength < 32768)
                        {
                            strDataType = "VARBINARY";
                        }
                        else
                        {
                            strDataType = "LONGVARBINARY";
                        }
                        break;
                    }
                case (int)Sql_DataTypes.SQL_VARBINARY: { strDataType = "VARBINARY"; break; }
                case (int)Sql_DataTypes.SQL_LONGVARBINARY: { strDataType = "LONGVARBINARY"; break; }
                case (int)Sql_DataTypes.SQL_DATE:
                case (int)Sql_DataTypes.SQL_TYPE_DATE: { strDataType = "DATE"; break; }
                case (int)Sql_DataTypes.SQL_TIME:
                case (int)Sql_DataTypes.SQL_SS_TIME2:
                case (int)Sql_DataTypes.SQL_TYPE_TIME: { strDataType = "TIME"; break; }
                case (int)Sql_DataTypes.SQL_TIMESTAMP:
                case (int)Sql_DataTypes.SQL_SS_TIMESTAMPOFFSET:
                case (int)Sql_DataTypes.SQL_TYPE_TIMESTAMP: { strDataType = "TIMESTAMP"; break; }
                case (int)Sql_DataTypes.SQL_INTERVAL_HOUR_TO_SECOND: { strDataType = "INTERVAL"; break; }
                default: { strDataType = "VARBINARY";  break; }   //Equivalent of Quanozo's VDEFAULTDataType
            }

            // The names are written in upper case above and lowered here, so every result is
            // lowercase.
            return strDataType.ToLower();
        }
		#region " Windows Form Designer generated code "

		/// <summary>
		/// Disposes the designer-created components container before the base form cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The ActiveQueryBuilder designer control itself; its SQL is set on Load and from text
        /// edits.
        /// </summary>
        private ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder queryBuilder1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnWriteSQLToMain;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.TextBox txtBuiltSQL;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuFileDone;
        private System.Windows.Forms.MenuItem mnuFileCancel;
       	private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuViewShowSystemTables;
		/// <summary>
		/// Supplies metadata only through its GetTables and GetFields events; its Connection is set
		/// to null, so everything comes from the two views.
		/// </summary>
		private ActiveDatabaseSoftware.ActiveQueryBuilder.EventMetadataProvider eventMetadataProvider1;
		/// <summary>
		/// Produces the SQL text with uppercase keywords and raises SQLUpdated whenever the
		/// designer's query changes.
		/// </summary>
		private ActiveDatabaseSoftware.ActiveQueryBuilder.PlainTextSQLBuilder plainTextSQLBuilder1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryBuilder));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.queryBuilder1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder();
			this.eventMetadataProvider1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.EventMetadataProvider(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.txtBuiltSQL = new System.Windows.Forms.TextBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnWriteSQLToMain = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.plainTextSQLBuilder1 = new ActiveDatabaseSoftware.ActiveQueryBuilder.PlainTextSQLBuilder(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuView = new System.Windows.Forms.MenuItem();
            this.mnuViewShowSystemTables = new System.Windows.Forms.MenuItem();
            this.mnuFileDone = new System.Windows.Forms.MenuItem();
            this.mnuFileCancel = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleName = "Container1";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleName = "Container1Panel1";
            this.splitContainer1.Panel1.Controls.Add(this.queryBuilder1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleName = "Container1Panel2";
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1008, 745);
            this.splitContainer1.SplitterDistance = 487;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 1;
            // 
            // queryBuilder1
            // 
			this.queryBuilder1.AddObjectFormOptions.Height = 342;
			this.queryBuilder1.AddObjectFormOptions.MinimumSize = new System.Drawing.Size(430, 430);
			this.queryBuilder1.AddObjectFormOptions.Width = 294;
			this.queryBuilder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryBuilder1.FieldListOptions.MarkColumnOptions.PKIcon = ((System.Drawing.Image)(resources.GetObject("resource.PKIcon")));
            this.queryBuilder1.Location = new System.Drawing.Point(0, 0);
			this.queryBuilder1.MetadataProvider = this.eventMetadataProvider1;
			this.queryBuilder1.MetadataTreeOptions.GroupingType = ActiveDatabaseSoftware.ActiveQueryBuilder.ObjectsGroupingType.BySchema;
			this.queryBuilder1.MetadataTreeOptions.ImageList = null;
			this.queryBuilder1.MetadataTreeOptions.ProceduresNodeText = null;
			this.queryBuilder1.MetadataTreeOptions.SortingType = ActiveDatabaseSoftware.ActiveQueryBuilder.ObjectsSortingType.TablesSchemasDatabases;
			this.queryBuilder1.MetadataTreeOptions.SynonymsNodeText = null;
			this.queryBuilder1.MetadataTreeOptions.TablesNodeText = null;
			this.queryBuilder1.MetadataTreeOptions.TreeWidth = 200;
			this.queryBuilder1.MetadataTreeOptions.ViewsNodeText = null;
            this.queryBuilder1.Name = "queryBuilder1";
			this.queryBuilder1.QueryStructureTreeOptions.ExpandFieldsNodes = false;
			this.queryBuilder1.QueryStructureTreeOptions.ExpandFromNodes = false;
			this.queryBuilder1.QueryStructureTreeOptions.ExpandQueryNodes = false;
			this.queryBuilder1.QueryStructureTreeOptions.ExpandUnionsNodes = false;
			this.queryBuilder1.QueryStructureTreeOptions.ImageList = null;
			this.queryBuilder1.QueryStructureTreeOptions.TreeWidth = 112;
            this.queryBuilder1.Size = new System.Drawing.Size(1008, 487);
			this.queryBuilder1.SleepModeText = null;
			this.queryBuilder1.SyntaxProvider = null;
            this.queryBuilder1.TabIndex = 0;
			this.queryBuilder1.UseCustomExpressionBuilder = ActiveDatabaseSoftware.ActiveQueryBuilder.CustomExpressionBuilderColumns.All;
			this.queryBuilder1.CustomExpressionBuilder += new ActiveDatabaseSoftware.ActiveQueryBuilder.CustomExpressionBuilderEventHandler(this.queryBuilder1_CustomExpressionBuilder);
			// 
			// eventMetadataProvider1
			// 
			this.eventMetadataProvider1.Connection = null;
			this.eventMetadataProvider1.GetTables += new ActiveDatabaseSoftware.ActiveQueryBuilder.GetObjectNamesEventHandler(this.eventMetadataProvider1_GetTables);
			this.eventMetadataProvider1.GetFields += new ActiveDatabaseSoftware.ActiveQueryBuilder.GetFieldNamesEventHandler(this.eventMetadataProvider1_GetFields);
			// 
			// splitContainer2
			// 
			this.splitContainer2.AccessibleName = "Container2";
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.AccessibleName = "Container2Panel1";
			this.splitContainer2.Panel1.Controls.Add(this.txtBuiltSQL);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.AccessibleName = "Container2Panel2";
			this.splitContainer2.Panel2.Controls.Add(this.btnPreview);
			this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
			this.splitContainer2.Panel2.Controls.Add(this.btnWriteSQLToMain);
			this.splitContainer2.Size = new System.Drawing.Size(1008, 255);
			this.splitContainer2.SplitterDistance = 208;
			this.splitContainer2.SplitterWidth = 3;
			this.splitContainer2.TabIndex = 70;
			// 
			// txtBuiltSQL
			// 
			this.txtBuiltSQL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtBuiltSQL.Location = new System.Drawing.Point(0, 0);
			this.txtBuiltSQL.Multiline = true;
			this.txtBuiltSQL.Name = "txtBuiltSQL";
            this.txtBuiltSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBuiltSQL.Size = new System.Drawing.Size(1008, 208);
			this.txtBuiltSQL.TabIndex = 2;
			// 
			// btnPreview
			// 
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreview.Location = new System.Drawing.Point(797, 17);
			this.btnPreview.Margin = new System.Windows.Forms.Padding(2);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(86, 29);
			this.btnPreview.TabIndex = 70;
			this.btnPreview.Text = "Preview";
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(935, 17);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 29);
			this.btnCancel.TabIndex = 69;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnWriteSQLToMain
			// 
			this.btnWriteSQLToMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWriteSQLToMain.Location = new System.Drawing.Point(865, 17);
			this.btnWriteSQLToMain.Margin = new System.Windows.Forms.Padding(2);
			this.btnWriteSQLToMain.Name = "btnWriteSQLToMain";
			this.btnWriteSQLToMain.Size = new System.Drawing.Size(86, 29);
			this.btnWriteSQLToMain.TabIndex = 68;
			this.btnWriteSQLToMain.Text = "&Done";
			this.btnWriteSQLToMain.UseVisualStyleBackColor = true;
			this.btnWriteSQLToMain.Click += new System.EventHandler(this.btnWriteSQLToMain_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile,
            this.mnuView});
            // 
            // plainTextSQLBuilder1
			// 
			this.plainTextSQLBuilder1.KeywordFormat = ActiveDatabaseSoftware.ActiveQueryBuilder.KeywordFormat.UpperCase;
			this.plainTextSQLBuilder1.QueryBuilder = this.queryBuilder1;
			this.plainTextSQLBuilder1.SQLUpdated += new System.EventHandler(this.plainTextSQLBuilder1_SQLUpdated);
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileDone,
            this.mnuFileCancel});
			this.mnuFile.Text = "&File";
			// 
			// mnuView
			// 
			this.mnuView.Index = 1;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuViewShowSystemTables});
			this.mnuView.Text = "&View";
			// 
			// mnuViewShowSystemTables
			// 
			this.mnuViewShowSystemTables.Index = 0;
			this.mnuViewShowSystemTables.Text = "&Show System Tables";
			this.mnuViewShowSystemTables.Click += new System.EventHandler(this.mnuViewShowSystemTables_Click);
			// 
			// mnuFileDone
			// 
			this.mnuFileDone.Index = 0;
			this.mnuFileDone.Text = "&Done";
			this.mnuFileDone.Click += new System.EventHandler(this.mnuFileDone_Click);
			// 
			// mnuFileCancel
			// 
			this.mnuFileCancel.Index = 1;
			this.mnuFileCancel.Text = "&Cancel";
			this.mnuFileCancel.Click += new System.EventHandler(this.mnuFileCancel_Click);
			// 
			// QueryBuilder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 745);
			this.Controls.Add(this.splitContainer1);
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(696, 545);
			this.Name = "QueryBuilder";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "QueryBuilder";
			this.Load += new System.EventHandler(this.QueryBuilder_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
	}

}
