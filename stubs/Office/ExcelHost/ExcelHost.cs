// Stand-in for Excel itself: the one short program that does Excel's part of starting the add-in
// (the Application with a workbook of three sheets, the add-in's ThisAddIn and ribbon made and
// started as the VSTO runtime does: Startup, then the ribbon's Load), and one window showing the
// ribbon's controls, the data pane while it is visible and the active sheet's cells. Selecting
// cells raises SelectionChange, typing raises Change; closing the window closes the workbook.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class Host
    {
        public Excel.Application Application { get; private set; }
        public AddInBase AddIn { get; private set; }
        public RibbonBase[] Ribbons { get; private set; }

        /// <summary>
        /// Starts Excel of the given version with a workbook Book1 and the add-in in it. The
        /// My Data Sources folder is made as an Office install makes it.
        /// </summary>
        public static Host Start(string version)
        {
            Host host = new Host();
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Data Sources"));
            host.Application = new Excel.Application(version);
            host.Application.Activate(host.Application.AddWorkbook("Book1", "Sheet1", "Sheet2", "Sheet3"));
            host.AddIn = new ObmeVex.ThisAddIn(new Microsoft.Office.Tools.Excel.ApplicationFactory(), host.Application);
            host.Ribbons = host.AddIn.CreateRibbonObjects();
            host.AddIn.RaiseStartup();
            foreach (RibbonBase ribbon in host.Ribbons) ribbon.RaiseLoad();
            return host;
        }

        /// <summary>
        /// Closes the active workbook; when the add-in lets it close, Excel ends: the ribbon's
        /// Close and the add-in's Shutdown follow. False when the close was cancelled.
        /// </summary>
        public bool Close()
        {
            if (Application.ActiveWorkbook != null && !Application.Close(Application.ActiveWorkbook)) return false;
            foreach (RibbonBase ribbon in Ribbons) ribbon.RaiseClose();
            AddIn.RaiseShutdown();
            return true;
        }

        /// <summary>
        /// The task pane shown for the active workbook, if one is visible.
        /// </summary>
        public CustomTaskPane VisiblePane
        {
            get { return AddIn.CustomTaskPanes.FirstOrDefault(p => p.Visible && p.Window == Application.ActiveWorkbook); }
        }

        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            Host host = Start(args.Length > 0 ? args[0] : "16.0");
            System.Windows.Forms.Application.Run(new HostWindow(host));
        }
    }

    public class HostWindow : Form
    {
        private readonly Host _host;
        private readonly FlowLayoutPanel _ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 110 };
        private readonly Panel _paneArea = new Panel { Dock = DockStyle.Right, Width = 330, Visible = false };
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, VirtualMode = true, RowCount = 100, ColumnCount = 12, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.RowHeaderSelect };
        private readonly TabControl _sheets = new TabControl { Dock = DockStyle.Bottom, Height = 24 };
        private readonly Timer _sync = new Timer { Interval = 250 };

        public HostWindow(Host host)
        {
            _host = host;
            Text = "Excel " + host.Application.Version + " - Book1";
            Size = new Size(1250, 780);
            for (int i = 0; i < _grid.ColumnCount; i++) _grid.Columns[i].HeaderText = ((char)('A' + i)).ToString();
            _grid.RowHeadersWidth = 50;
            _grid.RowPostPaint += (s, e) => e.Graphics.DrawString((e.RowIndex + 1).ToString(), Font, Brushes.Black, e.RowBounds.Left + 4, e.RowBounds.Top + 4);
            _grid.CellValueNeeded += (s, e) => e.Value = Sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1].Text;
            _grid.CellPainting += PaintBorders;
            _grid.CellValuePushed += (s, e) => Type(Sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1], Convert.ToString(e.Value));
            _grid.SelectionChanged += (s, e) => { Excel.Range selection = Selection(); if (selection != null) Sheet.Select(selection); };
            _grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete && Selection() != null) { Type(Selection(), ""); e.Handled = true; } };
            foreach (Excel.Worksheet sheet in host.Application.ActiveWorkbook.Worksheets) _sheets.TabPages.Add(sheet.Name);
            _sheets.SelectedIndexChanged += (s, e) => host.Application.ActiveWorkbook.Worksheets[_sheets.SelectedIndex].Activate();
            Controls.Add(_grid);
            Controls.Add(_paneArea);
            Controls.Add(_sheets);
            Controls.Add(_ribbon);
            foreach (RibbonBase ribbon in host.Ribbons)
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    _ribbon.Controls.Add(new Label { Text = tab.Label, Font = new Font(Font, FontStyle.Bold), AutoSize = true });
                    foreach (RibbonGroup group in tab.Groups) _ribbon.Controls.Add(GroupBox(group));
                }
            _sync.Tick += (s, e) => Sync();
            _sync.Start();
            Sync();
        }

        private Excel.Worksheet Sheet { get { return _host.Application.ActiveSheet; } }

        private Control GroupBox(RibbonGroup group)
        {
            FlowLayoutPanel items = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (RibbonControl item in group.Items)
            {
                RibbonControl ribbonControl = item;
                Control control;
                if (item is RibbonToggleButton) control = new CheckBox { Appearance = Appearance.Button, Text = item.Label, AutoSize = true };
                else if (item is RibbonButton) control = new Button { Text = item.Label, AutoSize = true };
                else control = new Label { Text = item.Label, AutoSize = true, MaximumSize = new Size(620, 0) };
                if (item is RibbonButton) control.Click += (s, e) => { ((RibbonButton)ribbonControl).PerformClick(); Sync(); };
                control.Tag = item;
                items.Controls.Add(control);
            }
            GroupBox box = new GroupBox { Text = group.Label, Width = group.Items.All(i => i is RibbonLabel) ? 640 : 220, Height = 100, Tag = group };
            box.Controls.Add(items);
            return box;
        }

        /// <summary>
        /// The ribbon's controls follow their Enabled, Visible and Checked; the data pane shows
        /// while it is visible; the grid shows the active sheet.
        /// </summary>
        private void Sync()
        {
            // Mono leaves the windows under a modal dialog disabled, and the keyboard focus with
            // none of them, when the dialog ends by hiding itself, as the add-in's dialogs do; once
            // it has gone, the innermost dialog still open, or with none open Excel's window, is
            // usable again, with the focus on its active control, or on the form itself when that
            // control has been disabled meanwhile, so that a click moves it on.
            Form innermost = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible) ?? this;
            if (!innermost.Enabled)
            {
                innermost.Enabled = true;
                innermost.Activate();
                Control focus = innermost;
                while (focus is ContainerControl && ((ContainerControl)focus).ActiveControl != null) focus = ((ContainerControl)focus).ActiveControl;
                if (!focus.Focus()) innermost.Focus();
            }
            foreach (Control box in _ribbon.Controls)
            {
                RibbonGroup group = box.Tag as RibbonGroup;
                if (group == null) continue;
                box.Visible = group.Visible;
                foreach (Control control in box.Controls[0].Controls)
                {
                    RibbonControl item = (RibbonControl)control.Tag;
                    control.Enabled = item.Enabled;
                    control.Visible = item.Visible;
                    CheckBox toggle = control as CheckBox;
                    if (toggle != null) toggle.Checked = ((RibbonToggleButton)item).Checked;
                }
            }
            CustomTaskPane pane = _host.VisiblePane;
            if (pane == null) _paneArea.Visible = false;
            else if (!_paneArea.Controls.Contains(pane.Control))
            {
                _paneArea.Controls.Clear();
                pane.Control.Dock = DockStyle.Fill;
                _paneArea.Controls.Add(pane.Control);
                _paneArea.Visible = true;
            }
            else _paneArea.Visible = true;
            _grid.Invalidate();
        }

        private Excel.Range Selection()
        {
            if (_grid.SelectedRows.Count > 0)
            {
                int first = _grid.SelectedRows.Cast<DataGridViewRow>().Min(r => r.Index) + 1;
                int last = _grid.SelectedRows.Cast<DataGridViewRow>().Max(r => r.Index) + 1;
                return Sheet.Range[Sheet.Rows[first], Sheet.Rows[last]];
            }
            if (_grid.SelectedCells.Count == 0) return null;
            var cells = _grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            return Sheet.Range[Sheet.Cells[cells.Min(c => c.RowIndex) + 1, cells.Min(c => c.ColumnIndex) + 1],
                Sheet.Cells[cells.Max(c => c.RowIndex) + 1, cells.Max(c => c.ColumnIndex) + 1]];
        }

        private void Type(Excel.Range target, string text)
        {
            if (!Sheet.Type(target, text))
            {
                MessageBox.Show("The cell that you are trying to change is on a protected sheet.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            _grid.Invalidate();
        }

        private void PaintBorders(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            Excel.Range cell = Sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1];
            using (Pen pen = new Pen(Color.RoyalBlue, 2))
            {
                if (Equals(cell.Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle, Excel.XlLineStyle.xlContinuous))
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top + 1, e.CellBounds.Right, e.CellBounds.Top + 1);
                if (Equals(cell.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle, Excel.XlLineStyle.xlContinuous))
                    e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 2, e.CellBounds.Right, e.CellBounds.Bottom - 2);
            }
            e.Handled = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            e.Cancel = !_host.Close();
        }
    }
}
