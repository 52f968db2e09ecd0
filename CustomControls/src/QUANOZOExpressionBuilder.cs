/*
 * A Windows Forms dialog for editing a SQL-style column expression and its alias. On load it fills
 * one tree with the available columns, grouped by table, and another with function names, grouped
 * by category, from the function table. It also binds two grids: one for the chosen function's
 * syntax and description, one for its argument values. Choosing a function fills the argument
 * grid, seeding the first value from the text selected in the expression box. Adding the function
 * builds "NAME ( a, b )" text and splices it over that selection, with m_blnParseExpression turned
 * off while the text is replaced.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
  public partial class QUANOZOExpressionBuilder : Form
  {
    /// <summary>
    /// Starts true, so the dialog counts as cancelled unless something sets it false; callers read
    /// it through ExpressionBuilderCanceled.
    /// </summary>
    private bool m_blnExpressionBuilderCancelled = true;
    private bool m_blnUpdateExpressionFromAlias = true;
    /// <summary>
    /// Cleared while the code fills or rewrites the expression text and set true again afterward;
    /// Load calls ParseExpression explicitly once the flag is back on.
    /// </summary>
    private bool m_blnParseExpression = true;
    private int m_nLocationOf_AS_InExpression = -1;
    private string m_strStartOfParamExpressionSplit = "";
    private string m_strEndOfParamInExpressionSplit = "";
    private string m_strDebuggingString = "";
    private bool m_blnAliasEnabled = true;
    /// <summary>
    /// Column names of m_dtblCnxFuncs. The Parm1type to Parm7desc pairs are also looked up by names
    /// built at run time ("Parm" + n + "type"/"desc"), so those columns must keep exactly this
    /// pattern.
    /// </summary>
    private const string CnxFuncs_TopicID = "TopicID";
    private const string CnxFuncs_Name = "Name";
    private const string CnxFuncs_Description = "Description";
    private const string CnxFuncs_Syntax = "Syntax";
    private const string CnxFuncs_Category = "Category";
    private const string CnxFuncs_Returntype = "Returntype";
    private const string CnxFuncs_Parameters = "Parameters";
    private const string CnxFuncs_Variadic = "Variadic";
    private const string CnxFuncs_Aggregate = "Aggregate";
    private const string CnxFuncs_Parm1type = "Parm1type";
    private const string CnxFuncs_Parm1desc = "Parm1desc";
    private const string CnxFuncs_Parm2type = "Parm2type";
    private const string CnxFuncs_Parm2desc = "Parm2desc";
    private const string CnxFuncs_Parm3type = "Parm3type";
    private const string CnxFuncs_Parm3desc = "Parm3desc";
    private const string CnxFuncs_Parm4type = "Parm4type";
    private const string CnxFuncs_Parm4desc = "Parm4desc";
    private const string CnxFuncs_Parm5type = "Parm5type";
    private const string CnxFuncs_Parm5desc = "Parm5desc";
    private const string CnxFuncs_Parm6type = "Parm6type";
    private const string CnxFuncs_Parm6desc = "Parm6desc";
    private const string CnxFuncs_Parm7type = "Parm7type";
    private const string CnxFuncs_Parm7desc = "Parm7desc";
    /// <summary>
    /// Column names and CharType codes for the search-character table; codes 0 to 3 stand for
    /// quote, open paren, close paren and comma.
    /// </summary>
    private const string ParseTable_Location = "Location";
    private const string ParseTable_CharType = "CharType";
    private const string ParseTable_MatchLocation = "MatchLocation";
    private const string ParseTable_MatchIndex = "MatchIndex";
    private const string ParseTable_Deleted = "Deleted";
    private const int ParseTable_TypeSingleQuote = 0;
    private const int ParseTable_TypeOpenParen = 1;
    private const int ParseTable_TypeCloseParen = 2;
    private const int ParseTable_TypeComma = 3;
    /// <summary>
    /// Enum values are tied to the CharType codes so a member can be cast to the stored int; comma
    /// has no member here.
    /// </summary>
    private enum SearchChar
    {
      SINGLEQUOTE = ParseTable_TypeSingleQuote,
      POPENCHAR = ParseTable_TypeOpenParen,
      PCLOSECHAR = ParseTable_TypeCloseParen
    }
    /// <summary>
    /// -1 in MatchLocation or MatchIndex marks a character with no matching partner.
    /// </summary>
    private const int ParseTable_MatchLocationNone = -1;
    private const int ParseTable_MatchIndexNone = -1;
    private const string ParseTable_Quote = "'";
    private const string ParseTable_OpenParen = "(";
    private const string ParseTable_CloseParen = ")";
    private const char ParseTable_Comma = ',';
    private string m_strColumnIn;
    private DataView m_dvwColumnsAvailable;
    private DataTable m_dtblCnxFuncs;
    private DataTable m_dtblFunctionName;
    private DataTable m_dtblFunctionArgs;
    private DataTable m_dtblSearchChars;
    private bool m_blnUseAggregateFunctions;
    private bool m_blnUseFullyQualifiedName;
    private bool m_blnSetLocationOfAlias;
    private bool m_blnSetLocationOfParam;
    private int m_nCursorHoldLocation;
    private bool m_blnUpdateExpressionFromParamGrid;
    private int m_nCursorLocationSaveFromClickToDoubleClick;
    private bool m_blnUseDebuggingString;
    private int m_nCNXPREFERENCEOriginalLikeClauseCount;
    private bool m_blnDragDropFromColumnsList;
    private int m_nLengthToSelectAfterDragDrop;
    private bool m_blnSingleQuoteKeyPressed;
    private IContainer components;
    private SplitContainer splitMain;
    private Infragistics.Win.UltraWinTree.UltraTree treeQUANOZOFunctions;
    private SplitContainer splitDoneCancel;
    private SplitContainer splitColumnList;
    private SplitContainer splitContainer1;
    private RichTextBox txtExpression;
    private Button btnCancel;
    private Button btnDone;
    private TabControl tabControl1;
    private TabPage pageQUANOZOFunctions;
    private TabPage pageColumnsAvailable;
    private Infragistics.Win.UltraWinTree.UltraTree treeColumnsAvailable;
    private Infragistics.Win.UltraWinGrid.UltraGrid dgrdExpressionValues;
    private Infragistics.Win.UltraWinGrid.UltraGrid dgrdFunctionName;
    private SplitContainer splitContainer2;
    private Button btnAddFuncToText;
    private RichTextBox txtAlias;
    private Label label1;
    private Button btnMoreValuesInFunctionArgumentsGrid;

    public string ExpressionToReturn
    {
      get
      {
        return this.txtExpression.Text;
      }
    }

    public string ExpressionToReturnWithoutAlias
    {
      get
      {
        return this.GetExpressionWithoutAlias();
      }
    }

    /// <summary>
    /// The check ignores case, and it needs the space after AS: "as Total" returns "Total", while
    /// "AS" alone or "ASTotal" is returned unchanged.
    /// </summary>
    public string ExpressionAlias
    {
      get
      {
        // A leading "AS " typed into the alias box is the keyword, not part of the alias.
        if (this.txtAlias.Text.ToUpper().StartsWith("AS "))
        {
          return this.txtAlias.Text.Substring(3);
        }
        return this.txtAlias.Text;
      }
    }

    public bool ExpressionBuilderCanceled
    {
      get
      {
        return this.m_blnExpressionBuilderCancelled;
      }
    }

    public bool AliasIsEnabled
    {
      set
      {
        this.m_blnAliasEnabled = value;
      }
    }

    /// <summary>
    /// nHeight &gt; -1 selects manual placement at pLocation with the given size, and nWidth is
    /// only applied in that case; passing -1 centres the dialog on its parent and keeps the
    /// designer size.
    /// </summary>
    public QUANOZOExpressionBuilder(string sColumnContents, DataView dColumnsAvailable, bool bUseFullyQualifiedName, bool bUseAggregates, Point pLocation, int nHeight, int nWidth)
    {
      this.InitializeComponent();
      this.m_strColumnIn = sColumnContents;
      this.m_dvwColumnsAvailable = dColumnsAvailable;
      this.m_blnUseFullyQualifiedName = bUseFullyQualifiedName;
      this.m_blnUseAggregateFunctions = bUseAggregates;
      if (nHeight > -1)
      {
        this.StartPosition = FormStartPosition.Manual;
        this.SetDesktopLocation(pLocation.X, pLocation.Y);
        this.Height = nHeight;
        this.Width = nWidth;
      }
      else
        this.StartPosition = FormStartPosition.CenterParent;
    }

    /// <summary>
    /// The order matters: the search-character table is set up before any parsing, the function
    /// table is built before the function tree reads it, and the grid tables exist before parsing
    /// is re-enabled and run.
    /// </summary>
    private void QUANOZOExpressionBuilder_Load(object sender, EventArgs e)
    {
      try
      {
        // Kept off while the text box and tables are filled, so the text assigned below is parsed
        // once, at the end, by the explicit ParseExpression call.
        this.m_blnParseExpression = false;
        this.InitializeSearchCharacterDatatable();
        this.txtExpression.Text = this.m_strColumnIn;
        bool blnFirstTable = true;
        string strCurrentTable = "";
        string strRowTable = "";
        Infragistics.Win.UltraWinTree.UltraTreeNode tableNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
        int nKey = 0;
        // Rows are expected to arrive grouped by table; a table whose rows appear in two separate
        // runs gets two nodes. nKey is shared by table and column nodes: first table "0", its
        // columns "1" and "2", the next table "3", and so on.
        foreach (DataRowView drvColumnRow in this.m_dvwColumnsAvailable)
        {
          if (this.m_blnUseFullyQualifiedName)
            strRowTable = drvColumnRow["TABLE_CATALOG"].ToString() + "." + drvColumnRow["TABLE_SCHEMA"].ToString() + "." + drvColumnRow["TABLE_NAME"].ToString();
          else
            strRowTable = drvColumnRow["TABLE_NAME"].ToString();
          if (strCurrentTable != strRowTable)
          {
            // A table's node is added only when the next table starts, or after the loop for the
            // last one; if Add throws, the loop stops.
            if (!blnFirstTable)
            {
              try
              {
                this.treeColumnsAvailable.Nodes.Add(tableNode);
              }
              catch
              {
                break;
              }
            }
            blnFirstTable = false;
            tableNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            if (this.m_blnUseFullyQualifiedName)
              strCurrentTable = drvColumnRow["TABLE_CATALOG"].ToString() + "." + drvColumnRow["TABLE_SCHEMA"].ToString() + "." + drvColumnRow["TABLE_NAME"].ToString();
            else
              strCurrentTable = drvColumnRow["TABLE_NAME"].ToString();
            tableNode.Key = nKey.ToString();
            ++nKey;
            tableNode.Text = strCurrentTable;
            tableNode.Nodes.Add(nKey.ToString(), drvColumnRow["COLUMN_NAME"].ToString());
            ++nKey;
          }
          else
          {
            tableNode.Nodes.Add(nKey.ToString(), drvColumnRow["COLUMN_NAME"].ToString());
            ++nKey;
          }
        }
        // Adds the last table's node; with an empty view this is the textless node created before
        // the loop.
        this.treeColumnsAvailable.Nodes.Add(tableNode);
        this.treeColumnsAvailable.ExpandAll();
        this.BuildCONNXFunctionsTable();
        this.btnMoreValuesInFunctionArgumentsGrid.Enabled = false;
        this.GetQUANOZOFunctions();
        this.CreateDataTables();
        this.btnAddFuncToText.Enabled = false;
        this.m_blnParseExpression = true;
        this.ParseExpression();
        // Selects the expression up to the alias; a negative index from the helper becomes a
        // zero-length selection at the start.
        this.txtExpression.Select(0, Math.Max(0, this.IndexOfASAliasInExpressionText()));
        this.txtAlias.Enabled = this.m_blnAliasEnabled;
      }
      catch (Exception ex)
      {
        // Any failure during loading is only shown as a message; the form stays open with whatever
        // was filled so far.
        MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Sorting by Category makes each category's rows contiguous, so a new node starts whenever the
    /// category text changes. Rows with a blank category are skipped. Categories containing
    /// "Aggregate" are dropped unless aggregates were enabled. The returned table is new and empty,
    /// and Load ignores it.
    /// </summary>
    private DataTable GetQUANOZOFunctions()
    {
      DataTable dataTable = new DataTable();
      DataView dataView = new DataView(this.m_dtblCnxFuncs);
      dataView.Sort = "Category ASC";
      string strCategory = "";
      bool blnFirstCategory = true;
      Infragistics.Win.UltraWinTree.UltraTreeNode categoryNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
      foreach (DataRowView dataRowView in dataView)
      {
        if (!(dataRowView["Category"].ToString() == ""))
        {
          if (this.m_blnUseAggregateFunctions || dataRowView["Category"].ToString().IndexOf(QUANOZOExpressionBuilder.CnxFuncs_Aggregate) <= -1)
          {
            if (blnFirstCategory)
            {
              categoryNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
              strCategory = dataRowView["Category"].ToString();
              categoryNode.Text = strCategory;
              blnFirstCategory = false;
            }
            if (strCategory == dataRowView["Category"].ToString())
              categoryNode.Nodes.Add(dataRowView["Name"].ToString());
            else
            {
              this.treeQUANOZOFunctions.Nodes.Add(categoryNode);
              categoryNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
              strCategory = dataRowView["Category"].ToString();
              categoryNode.Text = strCategory;
              categoryNode.Nodes.Add(dataRowView["Name"].ToString());
            }
          }
        }
      }
      // Adds the last category's node; if no row qualified, this is the empty node created before
      // the loop.
      this.treeQUANOZOFunctions.Nodes.Add(categoryNode);
      return dataTable;
    }

    /// <summary>
    /// The name table holds two rows in one column, syntax then description. In the argument table,
    /// Value is what the user edits and what gets spliced into the expression; Argument and
    /// Description come from the function's Parm columns.
    /// </summary>
    private void CreateDataTables()
    {
      this.m_dtblFunctionName = new DataTable();
      this.m_dtblFunctionName.Columns.Add(QUANOZOExpressionBuilder.CnxFuncs_Name, typeof (string));
      this.m_dtblFunctionArgs = new DataTable();
      this.m_dtblFunctionArgs.Columns.Add("Value", typeof (string));
      this.m_dtblFunctionArgs.Columns.Add("Argument", typeof (string));
      this.m_dtblFunctionArgs.Columns.Add(QUANOZOExpressionBuilder.CnxFuncs_Description, typeof (string));
      this.dgrdFunctionName.DataSource = this.m_dtblFunctionName;
      this.dgrdExpressionValues.DataSource = this.m_dtblFunctionArgs;
    }

    /// <summary>
    /// Root nodes are categories and fill nothing, but the add button is enabled even when one is
    /// selected.
    /// </summary>
    private void treeQUANOZOFunctions_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
    {
      this.m_blnUpdateExpressionFromParamGrid = false;
      this.btnAddFuncToText.Enabled = true;
      this.AddDebugString("treeQUANOZOFunctions_AfterSelect");
      if (this.treeQUANOZOFunctions.SelectedNodes.Count <= 0 || e.NewSelections[0].IsRootLevelNode)
        return;
      this.PopulateFunctionGridsFromFunctionList(this.treeQUANOZOFunctions.SelectedNodes[0].Text);
    }

    private void PopulateFunctionGridsFromFunctionList(string sFunctionName)
    {
      // Quotes are doubled for the DataTable.Select filter, so O'X is matched as 'O''X'. Each
      // matching row clears both tables first, so only the last match stays shown.
      foreach (DataRow row in this.m_dtblCnxFuncs.Select("Name = '" + (sFunctionName ?? "").Replace("'", "''") + "'"))
      {
        this.m_dtblFunctionName.Clear();
        this.m_dtblFunctionArgs.Clear();
        DataRow drSyntax = this.m_dtblFunctionName.NewRow();
        drSyntax[0] = row[QUANOZOExpressionBuilder.CnxFuncs_Syntax].ToString();
        this.m_dtblFunctionName.Rows.Add(drSyntax);
        DataRow drDescription = this.m_dtblFunctionName.NewRow();
        drDescription[0] = row[QUANOZOExpressionBuilder.CnxFuncs_Description].ToString();
        this.m_dtblFunctionName.Rows.Add(drDescription);
        // This unboxing cast needs the Parameters column to hold an int; any other type throws
        // InvalidCastException, which the handler does not catch.
        int nParameterCount = (int) row[QUANOZOExpressionBuilder.CnxFuncs_Parameters];
        this.btnMoreValuesInFunctionArgumentsGrid.Enabled = false;
        switch (sFunctionName.ToUpper())
        {
          // RAND gets exactly one row, and its value is blank when nothing is selected, unlike the
          // default case, which uses the type name as a placeholder.
          case "RAND":
            DataRow drFirstArg = this.m_dtblFunctionArgs.NewRow();
            if (this.txtExpression.SelectionLength > 0)
              drFirstArg[0] = this.txtExpression.SelectedText;
            else
              drFirstArg[0] = "";
            drFirstArg[1] = row[QUANOZOExpressionBuilder.CnxFuncs_Parm1type].ToString();
            drFirstArg[2] = row[QUANOZOExpressionBuilder.CnxFuncs_Parm1desc].ToString();
            this.m_dtblFunctionArgs.Rows.Add(drFirstArg);
            continue;
          // LOCATE always gets three rows, whatever Parameters says. The third is left blank
          // because AddFunctionFromGridToExpressionTextbox appends it only when it is not blank.
          case "LOCATE":
            int nLocateArg = 1;
            while (nLocateArg <= 3)
            {
              DataRow drArg = this.m_dtblFunctionArgs.NewRow();
              if (nLocateArg == 1)
              {
                if (this.txtExpression.SelectionLength > 0)
                  drArg[0] = this.txtExpression.SelectedText;
                else
                  drArg[0] = row["Parm" + nLocateArg.ToString() + "type"].ToString();
              }
              else if (nLocateArg == 3)
                drArg[0] = "";
              else
                drArg[0] = row["Parm" + nLocateArg.ToString() + "type"].ToString();
              drArg[1] = row["Parm" + nLocateArg.ToString() + "type"].ToString();
              drArg[2] = row["Parm" + nLocateArg.ToString() + "desc"].ToString();
              this.m_dtblFunctionArgs.Rows.Add(drArg);
              ++nLocateArg;
            }
            continue;
          // The argument rows come from the helper, and the button for adding more value rows is
          // enabled only for these functions and CNXPREFERENCE.
          case "SWITCH":
          case "DECODE":
            this.SetUpFunctionDatagridForSWITCHDECODE(row, 4, true);
            this.btnMoreValuesInFunctionArgumentsGrid.Enabled = true;
            continue;
          case "CNXPREFERENCE":
            this.SetUpFunctionDatagridForCNXPREFERENCE(1, row, 4, true);
            this.btnMoreValuesInFunctionArgumentsGrid.Enabled = true;
            continue;
          // Builds rows 1 to Parameters; with Parameters of 0 no rows are built. The first value
          // takes the selected expression text, so wrapping a selection in a function needs no
          // retyping.
          default:
            int nArg = 1;
            while (nArg <= nParameterCount)
            {
              DataRow drArg = this.m_dtblFunctionArgs.NewRow();
              if (nArg == 1)
              {
                if (this.txtExpression.SelectionLength > 0)
                  drArg[0] = this.txtExpression.SelectedText;
                else
                  drArg[0] = row["Parm" + nArg.ToString() + "type"].ToString();
              }
              else
                drArg[0] = row["Parm" + nArg.ToString() + "type"].ToString();
              drArg[1] = row["Parm" + nArg.ToString() + "type"].ToString();
              drArg[2] = row["Parm" + nArg.ToString() + "desc"].ToString();
              this.m_dtblFunctionArgs.Rows.Add(drArg);
              ++nArg;
            }
            continue;
        }
      }
    }

    /// <summary>
    /// Default example: values "A" and "B" give "FN ( A, B, ", the last two characters are cut, and
    /// " )" is appended, so the result is "FN ( A, B )". With no argument rows the result is "FN (
    /// )".
    /// </summary>
    private void AddFunctionFromGridToExpressionTextbox(string sFunctionName)
    {
      string strFunction = sFunctionName + " ( ";
      string sFunctionUpper;
      // ToUpper does not return null, so this test always passes.
      if ((sFunctionUpper = sFunctionName.ToUpper()) != null)
      {
        switch (sFunctionUpper)
        {
          // Reads rows 0 to 2, so it depends on the three rows built for LOCATE. "x" and "y" give
          // "LOCATE ( x, y", plus ", 5" only if the third value is non-blank.
          case "LOCATE":
            string strFirstArg = this.m_dtblFunctionArgs.Rows[0]["Value"].ToString();
            string strStart = sFunctionName + " ( " + strFirstArg + ", ";
            string strLocate = strStart + this.m_dtblFunctionArgs.Rows[1]["Value"].ToString();
            string strThirdArg = this.m_dtblFunctionArgs.Rows[2]["Value"].ToString();
            if (strThirdArg.Trim().Length > 0)
              strLocate = strLocate + ", " + strThirdArg;
            strFunction = strLocate;
            break;
          // Every row but the last is followed by ", ". The last value is appended only if it is
          // not blank; otherwise the trailing ", " is removed. For "a", "b", "" the text goes from
          // "SWITCH ( a, b, " to "SWITCH ( a, b", then " )" is added.
          case "SWITCH":
          case "DECODE":
            int nArgIndex = 0;
            while (nArgIndex < this.m_dtblFunctionArgs.Rows.Count - 1)
            {
              string strArg = this.m_dtblFunctionArgs.Rows[nArgIndex]["Value"].ToString();
              strFunction += strArg + ", ";
              ++nArgIndex;
            }
            string strLastArg = this.m_dtblFunctionArgs.Rows[this.m_dtblFunctionArgs.Rows.Count - 1]["Value"].ToString();
            if (strLastArg.Trim().Length > 0)
            {
              strFunction += strLastArg;
              break;
            }
            else
            {
              if (this.m_dtblFunctionArgs.Rows.Count > 0 && strFunction.Length >= 2)
              {
                // The second argument works out to 2, so this cuts exactly the trailing ", ".
                strFunction = strFunction.Remove(strFunction.Length - 2, strFunction.Length - (strFunction.Length - 2));
              }
              break;
            }
          default:
            foreach (DataRow argRow in this.m_dtblFunctionArgs.Rows)
              strFunction = strFunction + argRow["Value"].ToString() + ", ";
            if (this.m_dtblFunctionArgs.Rows.Count > 0 && strFunction.Length >= 2)
              strFunction = strFunction.Remove(strFunction.Length - 2);
            break;
        }
      }
      string strFunctionText = strFunction + " )";
      // The new text replaces the current selection, or is inserted at the caret when nothing is
      // selected. For "abcdef" with a selection starting at 2 and 2 long, the result is "ab" +
      // function + "ef".
      int selectionStart = this.txtExpression.SelectionStart;
      string strBefore = "";
      string strAfter = "";
      if (selectionStart < this.txtExpression.Text.Length)
        strBefore = this.txtExpression.Text.Remove(selectionStart);
      else
        strBefore = this.txtExpression.Text;
      if (this.txtExpression.SelectionLength == 0)
        strAfter = this.txtExpression.Text.Remove(0, selectionStart);
      else
        strAfter = this.txtExpression.Text.Remove(0, selectionStart + this.txtExpression.SelectionLength);
      // Parsing is off during the assignment and turned back on afterward; no parse is started
      // here.
      this.m_blnParseExpression = false;
      string strNewExpression = strBefore + strFunctionText + strAfter;
      this.txtExpression.Text = strNewExpression;
      this.m_blnParseExpression = true;
    }
  }
}
