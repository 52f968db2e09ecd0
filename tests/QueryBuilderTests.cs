/*
 * Tests the QueryBuilder form against metadata built in memory. Open fills the tables view with
 * one user table and one system table and the columns view with their columns, shows the form
 * modally with act run once it appears, and returns the closed form so its results can be checked.
 * Raise calls the controls' protected On-methods through reflection, which stands for the double
 * clicks a user would make. The last test points the form at a script that plays the data viewer
 * and checks the query passed to it and back.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomControls;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;
using Xunit;

namespace ObmeVex.Tests
{
    public class QueryBuilderTests
    {
        /// <summary>
        /// Tables and columns in the form CDDInfoEntry hands them to the query builder.
        /// </summary>
        private static QueryBuilder Open(string sql, Action<QueryBuilder> act)
        {
            DataTable tables = new DataTable();
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) tables.Columns.Add(name, typeof(string));
            tables.Rows.Add("Sales", "dbo", "CUSTOMERS", "TABLE");
            // The CONNXSCHEMA system table is hidden until the menu option is chosen.
            tables.Rows.Add("CONNXSCHEMA", "dbo", "syscnxTables", "SYSTEM TABLE");
            DataTable columns = new DataTable();
            foreach (string name in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME" }) columns.Columns.Add(name, typeof(string));
            columns.Columns.Add("DATA_TYPE", typeof(int));
            columns.Columns.Add("DataLength", typeof(int));
            columns.Columns.Add("DataDbType", typeof(int));
            columns.Columns.Add("IS_NULLABLE", typeof(bool));
            columns.Rows.Add("Sales", "dbo", "CUSTOMERS", "ID", 4, 4, (int)DbType.Int32, false);
            columns.Rows.Add("Sales", "dbo", "CUSTOMERS", "NAME", 12, 30, (int)DbType.AnsiString, true);
            columns.Rows.Add("CONNXSCHEMA", "dbo", "syscnxTables", "TABLE_NAME", 12, 128, (int)DbType.AnsiString, true);
            // The "DD=x.cdd" text reappears as the CONNECTION value in the preview file.
            QueryBuilder builder = new QueryBuilder(new DataView(columns), new DataView(tables), sql, Point.Empty, 0, 0, "DD=x.cdd", false);
            builder.SetQueryBuilderForExcelAddIn("Test", "TABLE_CATALOG", "TABLE_SCHEMA");
            Ui.OnShown<QueryBuilder>(act);
            builder.ShowDialog();
            return builder;
        }

        private static TreeView MetadataTree(QueryBuilder form)
        {
            return (TreeView)Ui.Find<ActiveDatabaseSoftware.ActiveQueryBuilder.QueryBuilder>(form, "queryBuilder1").MetadataTree;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Looks up a non-public instance method whose only parameter is the runtime type of e,
            // so for example OnDoubleClick is matched with EventArgs.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void SystemTablesAreListedOnlyWhenAskedFor()
        {
            string[] before = null, after = null;
            Open("", q =>
            {
                before = MetadataTree(q).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                // The first item of the second top-level menu shows the system tables, as the
                // before and after lists prove.
                q.Menu.MenuItems[1].MenuItems[0].PerformClick();
                after = MetadataTree(q).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Ui.Click(q, "btnCancel");
            });
            Assert.Equal(new[] { "Sales.dbo.CUSTOMERS" }, before);
            Assert.Equal(new[] { "Sales.dbo.CUSTOMERS", "CONNXSCHEMA.dbo.syscnxTables" }, after);
        }

        [Fact]
        public void FieldAddedAndGivenAnAliasInTheExpressionBuilderMakesTheSql()
        {
            string[] builderColumns = null;
            QueryBuilder builder = Open("", q =>
            {
                TreeView tree = MetadataTree(q);
                TreeNode name = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "NAME");
                // Double-clicking the NAME node adds the column to the query.
                Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(name, MouseButtons.Left, 2, 0, 0));
                // Registered first, because double-clicking the criteria entry below opens the
                // expression builder.
                Ui.OnShown<QUANOZOExpressionBuilder>(b =>
                {
                    builderColumns = Ui.Find<UltraTree>(b, "treeColumnsAvailable").Nodes[0].Nodes.Select(n => n.Text).ToArray();
                    Ui.Find<RichTextBox>(b, "txtAlias").Text = "CUSTOMER_NAME";
                    Ui.Click(b, "btnDone");
                });
                ListBox criteria = Ui.Find<ListBox>(q, "Criteria");
                criteria.SelectedIndex = 0;
                Raise(criteria, "OnDoubleClick", EventArgs.Empty);
                Ui.Click(q, "btnWriteSQLToMain");
            });
            Assert.Equal(new[] { "ID", "NAME" }, builderColumns);
            Assert.False(builder.QueryCancelled);
            // The built SQL fully quotes the three-part name, applies the alias and breaks lines
            // with CRLF.
            Assert.Equal("SELECT \"Sales\".\"dbo\".\"CUSTOMERS\".\"NAME\" AS CUSTOMER_NAME\r\nFROM \"Sales\".\"dbo\".\"CUSTOMERS\"", builder.SQLString);
        }

        [Fact]
        public void GivenSqlIsKeptAndCancelReturnsNone()
        {
            string shown = null;
            QueryBuilder builder = Open("SELECT NAME FROM Sales.dbo.CUSTOMERS", q =>
            {
                shown = Ui.Find<TextBox>(q, "txtBuiltSQL").Text;
                Ui.Click(q, "btnCancel");
            });
            Assert.Equal("SELECT NAME FROM Sales.dbo.CUSTOMERS", shown);
            Assert.True(builder.QueryCancelled);
            // Cancel empties SQLString even though SQL was supplied.
            Assert.Equal("", builder.SQLString);
        }

        [Fact]
        public void StatementOverSeveralLinesSurvivesTheSaveForm()
        {
            QueryBuilder builder = Open("", q => Ui.Click(q, "btnCancel"));
            // Outer whitespace is trimmed, the two line breaks collapse into one ½¼, and the tab
            // becomes ¾; the reverse call turns these back into CRLF and a tab.
            string saved = builder.ConvertConnQueryFromRawToXMLSave(" SELECT NAME\r\n\r\nFROM\tT\n ");
            Assert.Equal("SELECT NAME½¼FROM¾T", saved);
            Assert.Equal("SELECT NAME\r\nFROM\tT", builder.ConvertConnQueryFromXMLSaveToRaw(saved));
        }

        [Fact]
        public void PreviewHandsTheQueryToTheDataViewerAndTakesTheRevisedQueryBack()
        {
            // In place of the viewer, a script that keeps the line it was given and revises the query.
            string install = Path.Combine(Path.GetTempPath(), "connx-" + Guid.NewGuid().ToString("N"));
            string viewer = Path.Combine(install, "infonaut", "Infonaut.exe");
            string given = Path.Combine(install, "given.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(viewer));
            // The script copies the info file named in its InfoFile= argument, then rewrites that
            // file as its first line plus a REVISEDQUERY.
            File.WriteAllText(viewer, "#!/bin/sh\nf=\"${1#InfoFile=}\"\ncp \"$f\" '" + given + "'\n" +
                "printf '%s|REVISEDQUERY=SELECT ID½¼FROM Sales.dbo.CUSTOMERS {maxrows 50}\\n' \"$(head -n 1 \"$f\")\" > \"$f\"\n");
            // Makes the script executable so the form can start it.
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The form finds the viewer under the folder stored in this value.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\QUANOZO Solutions\QUANOZO", "INST32", install);
            string shown = null;
            Open("SELECT NAME\r\nFROM Sales.dbo.CUSTOMERS", q =>
            {
                Ui.Click(q, "btnPreview");
                shown = Ui.Find<TextBox>(q, "txtBuiltSQL").Text;
                Ui.Click(q, "btnCancel");
            });
            // The info line joins CONNECTION and QUERY with "|", encodes the line break and
            // appends {maxrows 50}.
            Assert.Equal("CONNECTION=DD=x.cdd|QUERY=SELECT NAME½¼FROM Sales.dbo.CUSTOMERS {maxrows 50}", File.ReadAllLines(given)[0]);
            // The revised query comes back with its line break decoded and the {maxrows 50} suffix
            // removed.
            Assert.Equal("SELECT ID\r\nFROM Sales.dbo.CUSTOMERS", shown);
        }
    }
}
