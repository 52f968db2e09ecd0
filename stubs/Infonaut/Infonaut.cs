// Stand-in for the CONNX data viewer (Infonaut.exe), another CONNX program that is not rebuilt
// here. The query builder's Preview starts it as Infonaut.exe "InfoFile=<path>"; the file's first
// line is CONNECTION=<connection string>|QUERY=<query, its line breaks and tabs written as ¼ ½ ¾>.
// It runs the query through the CONNX replacement and shows the rows; the query can be edited and
// run again. Closing the window appends |REVISEDQUERY=<query in the same form> to the first line
// when the query was changed, and leaves the file as it was otherwise.
using System;
using System.Data.CONNX;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Infonaut
{
    public class Viewer : Form
    {
        private readonly string _infoFile;
        private readonly string _firstLine;
        private readonly string _connectionString;
        private readonly string _shownQuery;
        private readonly TextBox _query = new TextBox { Dock = DockStyle.Top, Multiline = true, Height = 100, ScrollBars = ScrollBars.Vertical };
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public Viewer(string infoFile)
        {
            _infoFile = infoFile;
            using (StreamReader reader = new StreamReader(infoFile, Encoding.UTF8)) _firstLine = reader.ReadLine() ?? "";
            int query = _firstLine.IndexOf("|QUERY=");
            _connectionString = _firstLine.Substring("CONNECTION=".Length, query - "CONNECTION=".Length);
            Text = "CONNX Data Viewer";
            Size = new Size(900, 600);
            Button run = new Button { Text = "&Run", Dock = DockStyle.Top };
            run.Click += (s, e) => RunQuery();
            Controls.Add(_grid);
            Controls.Add(run);
            Controls.Add(_query);
            _query.Text = _firstLine.Substring(query + "|QUERY=".Length).Replace('¼', '\n').Replace('½', '\r').Replace('¾', '\t');
            _shownQuery = _query.Text;
            RunQuery();
        }

        /// <summary>
        /// Shows the rows of the query in the text box in the grid, or what went wrong.
        /// </summary>
        private void RunQuery()
        {
            _grid.Rows.Clear();
            _grid.Columns.Clear();
            CNXConnection connection = new CNXConnection(_connectionString);
            try
            {
                connection.Open();
                CNXDataReader reader = new CNXCommand(_query.Text, connection).ExecuteReader();
                for (int i = 0; i < reader.FieldCount; i++) _grid.Columns.Add("Column" + i, reader.GetName(i));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
                    _grid.Rows.Add(values);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                connection.Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (_query.Text != _shownQuery)
            {
                string revised = _query.Text.Replace('\n', '¼').Replace('\r', '½').Replace('\t', '¾');
                File.WriteAllText(_infoFile, _firstLine + "|REVISEDQUERY=" + revised + Environment.NewLine, Encoding.UTF8);
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            string infoFile = Array.Find(args, a => a.StartsWith("InfoFile=", StringComparison.OrdinalIgnoreCase));
            if (infoFile == null)
            {
                Console.Error.WriteLine("Usage: Infonaut.exe \"InfoFile=<path>\"");
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new Viewer(infoFile.Substring("InfoFile=".Length)));
        }
    }
}
