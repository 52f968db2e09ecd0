// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): a plain in-memory model with
// only the members the add-in calls. Cells hold values and number formats; locking, borders and
// protection are kept; worksheet events are raised as Excel raises them and not while
// EnableEvents is false. QueryTable.Refresh does Excel's part of an import through stubs/CONNX.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.CONNX;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Keeps a workbook model in memory: Application holds the workbooks, each workbook its
    /// worksheets, and each worksheet a dictionary of cells keyed by the row shifted left 16 bits
    /// with the column in the low bits, which Range, the indexers and the borders read and write.
    /// User actions come through Type, Select, Close, Save and Undo, which raise the events only
    /// while EnableEvents is true. QueryTable.Refresh reads an .odc file's connection string and
    /// command, runs them through CNXConnection and writes the heading row and the data rows at the
    /// table's anchor.
    /// </summary>
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }
    public enum XlListObjectSourceType { xlSrcRange = 1, xlSrcQuery = 3 }
    public enum XlYesNoGuess { xlGuess = 0, xlYes = 1, xlNo = 2 }
    public enum XlCellInsertionMode { xlOverwriteCells = 0, xlInsertDeleteCells = 1, xlInsertEntireRows = 2 }

    public delegate void DocEvents_SelectionChangeEventHandler(Range Target);
    public delegate void DocEvents_ChangeEventHandler(Range Target);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
    public delegate void AppEvents_WorkbookAfterSaveEventHandler(Workbook Wb, bool Success);
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);

    public class Application
    {
        public const int RowCount = 1048576;
        public const int ColumnCount = 16384;

        public string Version { get; private set; }
        public bool EnableEvents { get; set; } = true;
        public List<Workbook> Workbooks { get; private set; } = new List<Workbook>();
        public Workbook ActiveWorkbook { get; private set; }

        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_WorkbookAfterSaveEventHandler WorkbookAfterSave;
        public event AppEvents_SheetActivateEventHandler SheetActivate;

        public Application(string version)
        {
            Version = version;
        }

        public Worksheet ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }
        public RowsIndexer Rows { get { return new RowsIndexer(null, null, false); } }
        public RowsIndexer Columns { get { return new RowsIndexer(null, null, true); } }

        public Workbook AddWorkbook(string name, params string[] sheetNames)
        {
            Workbook workbook = new Workbook(this, name, sheetNames);
            Workbooks.Add(workbook);
            return workbook;
        }

        public void Activate(Workbook workbook)
        {
            ActiveWorkbook = workbook;
            if (EnableEvents && WorkbookActivate != null) WorkbookActivate(workbook);
        }

        internal void OnSheetActivate(Worksheet sheet)
        {
            if (EnableEvents && SheetActivate != null) SheetActivate(sheet);
        }

        /// <summary>
        /// Closing asks the add-in first; it returns false when the close was cancelled.
        /// </summary>
        public bool Close(Workbook workbook)
        {
            bool cancel = false;
            if (EnableEvents && WorkbookBeforeClose != null) WorkbookBeforeClose(workbook, ref cancel);
            if (cancel) return false;
            Workbooks.Remove(workbook);
            if (ActiveWorkbook == workbook)
            {
                ActiveWorkbook = null;
                if (Workbooks.Count > 0) Activate(Workbooks.Last());
            }
            return true;
        }

        public void Save(Workbook workbook)
        {
            if (EnableEvents && WorkbookAfterSave != null) WorkbookAfterSave(workbook, true);
        }

        /// <summary>
        /// Puts back the cells that the user's last edit changed.
        /// </summary>
        public void Undo()
        {
            Worksheet sheet = ActiveSheet;
            if (sheet == null || sheet.UndoValues == null) throw new InvalidOperationException("Nothing to undo.");
            foreach (KeyValuePair<long, object> cell in sheet.UndoValues) sheet.SetValue(cell.Key, cell.Value);
            sheet.UndoValues = null;
        }
    }

    public class Workbook
    {
        public Application Application { get; private set; }
        public string Name { get; private set; }
        public string FullName { get { return Name; } }
        public List<Worksheet> Worksheets { get; private set; } = new List<Worksheet>();
        public Worksheet ActiveSheet { get; private set; }

        internal Workbook(Application application, string name, string[] sheetNames)
        {
            Application = application;
            Name = name;
            foreach (string sheetName in sheetNames) Worksheets.Add(new Worksheet(this, sheetName));
            ActiveSheet = Worksheets.FirstOrDefault();
        }

        internal void Activate(Worksheet sheet)
        {
            ActiveSheet = sheet;
            Application.OnSheetActivate(sheet);
        }
    }

    internal class Cell
    {
        public object Value;
        public string NumberFormat;
        public Dictionary<XlBordersIndex, Border> Borders = new Dictionary<XlBordersIndex, Border>();
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, Cell> Cells_ = new Dictionary<long, Cell>();
        internal readonly Dictionary<int, string> ColumnFormats = new Dictionary<int, string>();
        internal readonly List<KeyValuePair<int[], bool>> LockedAreas = new List<KeyValuePair<int[], bool>>();
        internal Dictionary<long, object> UndoValues;

        public Workbook Parent { get; private set; }
        public Application Application { get { return Parent.Application; } }
        public string Name { get; set; }
        public ListObjects ListObjects { get; private set; }
        public bool ProtectContents { get; private set; }

        public event DocEvents_SelectionChangeEventHandler SelectionChange;
        public event DocEvents_ChangeEventHandler Change;

        internal Worksheet(Workbook parent, string name)
        {
            Parent = parent;
            Name = name;
            ListObjects = new ListObjects(this);
        }

        internal static long Key(int row, int column) { return ((long)row << 16) | (uint)column; }

        internal Cell CellAt(int row, int column, bool create)
        {
            Cell cell;
            if (!Cells_.TryGetValue(Key(row, column), out cell) && create)
            {
                cell = new Cell();
                Cells_[Key(row, column)] = cell;
            }
            return cell;
        }

        internal void SetValue(long key, object value)
        {
            Cell cell;
            if (!Cells_.TryGetValue(key, out cell)) Cells_[key] = cell = new Cell();
            cell.Value = value;
        }

        public void Activate() { Parent.Activate(this); }

        public RangeIndexer Range { get { return new RangeIndexer(this); } }
        public CellsIndexer Cells { get { return new CellsIndexer(this, 1, 1); } }
        public Range get_Range(object cell1, object cell2) { return Range[cell1, cell2]; }
        public RowsIndexer Rows { get { return new RowsIndexer(this, null, false); } }
        public RowsIndexer Columns { get { return new RowsIndexer(this, null, true); } }

        /// <summary>
        /// From A1 to the last row and column that hold a value.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                // Unlike Excel, whose used range starts at the top-left used cell and also counts
                // cells that only carry formatting, this stub always starts at A1 and counts only
                // cells holding a value.
                var used = Cells_.Where(c => c.Value.Value != null).Select(c => c.Key).ToList();
                int lastRow = used.Count == 0 ? 1 : used.Max(k => (int)(k >> 16));
                int lastColumn = used.Count == 0 ? 1 : used.Max(k => (int)(k & 0xffff));
                return new Range(this, 1, 1, lastRow, lastColumn);
            }
        }

        public void Protect(object Password, object DrawingObjects, object Contents, object Scenarios, object UserInterfaceOnly,
            object AllowFormattingCells, object AllowFormattingColumns, object AllowFormattingRows, object AllowInsertingColumns,
            object AllowInsertingRows, object AllowInsertingHyperlinks, object AllowDeletingColumns, object AllowDeletingRows,
            object AllowSorting, object AllowFiltering, object AllowUsingPivotTables)
        {
            ProtectContents = true;
        }

        /// <summary>
        /// The password is ignored here, unlike Excel, which refuses to unprotect a sheet when the
        /// password is wrong; Protect likewise ignores all of its arguments.
        /// </summary>
        public void Unprotect(object Password)
        {
            ProtectContents = false;
        }

        internal bool IsLocked(int row, int column)
        {
            for (int i = LockedAreas.Count - 1; i >= 0; i--)
            {
                int[] a = LockedAreas[i].Key;
                if (row >= a[0] && row <= a[2] && column >= a[1] && column <= a[3]) return LockedAreas[i].Value;
            }
            return true;
        }

        internal void OnSelectionChange(Range target)
        {
            if (Application.EnableEvents && SelectionChange != null) SelectionChange(target);
        }

        internal void OnChange(Range target)
        {
            if (Application.EnableEvents && Change != null) Change(target);
        }

        /// <summary>
        /// The user selects a range: SelectionChange is raised.
        /// </summary>
        public void Select(Range target)
        {
            OnSelectionChange(target);
        }

        /// <summary>
        /// The user types text into the cells of a range (empty clears them), as Excel takes it:
        /// numbers and dates become values of their own type. A locked cell of a protected sheet
        /// refuses the edit. Change is raised, and Undo can put the old values back.
        /// </summary>
        public bool Type(Range target, string text)
        {
            if (ProtectContents && target.CellKeys().Any(k => IsLocked((int)(k >> 16), (int)(k & 0xffff)))) return false;
            UndoValues = new Dictionary<long, object>();
            object value = ValueOf(text);
            foreach (long key in target.CellKeys())
            {
                Cell cell;
                UndoValues[key] = Cells_.TryGetValue(key, out cell) ? cell.Value : null;
                SetValue(key, value);
            }
            OnChange(target);
            return true;
        }

        internal static object ValueOf(string text)
        {
            double number;
            DateTime date;
            if (string.IsNullOrEmpty(text)) return null;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) return number;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return date;
            return text;
        }

        /// <summary>
        /// Removes rows and moves the rows below up, with their formats and borders.
        /// </summary>
        internal void DeleteRows(int firstRow, int count)
        {
            var moved = Cells_.ToList();
            Cells_.Clear();
            foreach (var cell in moved)
            {
                int row = (int)(cell.Key >> 16), column = (int)(cell.Key & 0xffff);
                if (row < firstRow) Cells_[cell.Key] = cell.Value;
                else if (row >= firstRow + count) Cells_[Key(row - count, column)] = cell.Value;
            }
        }
    }

    public class RangeIndexer
    {
        private readonly Worksheet _sheet;
        internal RangeIndexer(Worksheet sheet) { _sheet = sheet; }

        public Range this[object cell1, object cell2 = null]
        {
            get
            {
                Range first = cell1 as Range ?? Range.FromAddress(_sheet, (string)cell1);
                Range last = cell2 as Range ?? (cell2 is string ? Range.FromAddress(_sheet, (string)cell2) : first);
                return new Range(_sheet, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column),
                    Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn));
            }
        }
    }

    public class CellsIndexer : IEnumerable
    {
        private readonly Worksheet _sheet;
        private readonly Range _range;
        private readonly int _row, _column;

        internal CellsIndexer(Worksheet sheet, int row, int column) { _sheet = sheet; _row = row; _column = column; }
        internal CellsIndexer(Range range) : this(range.Worksheet, range.Row, range.Column) { _range = range; }

        /// <summary>
        /// A cell by its row and column, counted from the range's first cell.
        /// </summary>
        public Range this[int row, int column]
        {
            get { return new Range(_sheet, _row + row - 1, _column + column - 1, _row + row - 1, _column + column - 1); }
        }

        /// <summary>
        /// The range's cells counted row by row, from 1.
        /// </summary>
        public Range this[int index]
        {
            get
            {
                int width = _range == null ? Application.ColumnCount : _range.Columns.Count;
                return this[(index - 1) / width + 1, (index - 1) % width + 1];
            }
        }

        public void Clear() { _range.Clear(); }

        public IEnumerator GetEnumerator()
        {
            for (int row = _range.Row; row <= _range.LastRow; row++)
                for (int column = _range.Column; column <= _range.LastColumn; column++)
                    yield return new Range(_sheet, row, column, row, column);
        }
    }

    /// <summary>
    /// The rows of a range (or of a whole sheet), or with columns set its columns, for Count.
    /// </summary>
    public class RowsIndexer : IEnumerable
    {
        private readonly Worksheet _sheet;
        private readonly Range _range;
        private readonly bool _columns;
        internal RowsIndexer(Worksheet sheet, Range range, bool columns) { _sheet = sheet; _range = range; _columns = columns; }

        public int Count
        {
            get
            {
                if (_columns) return _range == null ? Application.ColumnCount : _range.LastColumn - _range.Column + 1;
                return _range == null ? Application.RowCount : _range.LastRow - _range.Row + 1;
            }
        }

        public Range this[int row]
        {
            get
            {
                return _range == null ? new Range(_sheet, row, 1, row, Application.ColumnCount)
                    : new Range(_sheet, _range.Row + row - 1, _range.Column, _range.Row + row - 1, _range.LastColumn);
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int row = 1; row <= Count; row++) yield return this[row];
        }
    }

    public class Border
    {
        public virtual object LineStyle { get; set; } = XlLineStyle.xlLineStyleNone;
        public virtual object Weight { get; set; } = XlBorderWeight.xlThin;
    }

    public class BordersIndexer
    {
        private readonly Range _range;
        internal BordersIndexer(Range range) { _range = range; }

        /// <summary>
        /// The top or bottom edge of a range is the border of its first or last row's cells.
        /// </summary>
        public Border this[XlBordersIndex index]
        {
            get { return new EdgeBorder(_range, index); }
        }
    }

    internal class EdgeBorder : Border
    {
        private readonly Range _range;
        private readonly XlBordersIndex _index;

        internal EdgeBorder(Range range, XlBordersIndex index) { _range = range; _index = index; }

        private IEnumerable<Border> Borders()
        {
            // For xlEdgeLeft and xlEdgeRight this stub sets the borders of the top row's cells,
            // unlike Excel, which borders the range's left or right column; only the first 1024
            // columns are touched.
            int row = _index == XlBordersIndex.xlEdgeBottom ? _range.LastRow : _range.Row;
            for (int column = _range.Column; column <= Math.Min(_range.LastColumn, 1024); column++)
            {
                Cell cell = _range.Worksheet.CellAt(row, column, true);
                Border border;
                if (!cell.Borders.TryGetValue(_index, out border)) cell.Borders[_index] = border = new Border();
                yield return border;
            }
        }

        public override object LineStyle
        {
            get { return Borders().First().LineStyle; }
            set { foreach (Border border in Borders()) border.LineStyle = value; }
        }

        public override object Weight
        {
            get { return Borders().First().Weight; }
            set { foreach (Border border in Borders()) border.Weight = value; }
        }
    }

    public class Range : IEnumerable
    {
        internal readonly Worksheet Worksheet;
        public int Row { get; private set; }
        public int Column { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            Worksheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        internal static Range FromAddress(Worksheet sheet, string address)
        {
            Match match = Regex.Match(address.ToUpperInvariant(), "^([A-Z]+)([0-9]+)$");
            int column = match.Groups[1].Value.Aggregate(0, (n, c) => n * 26 + (c - 'A' + 1));
            int row = int.Parse(match.Groups[2].Value);
            return new Range(sheet, row, column, row, column);
        }

        /// <summary>
        /// Only the first 1024 columns are yielded, so setting Value or a number format, or typing
        /// into a wider range such as an entire row, reaches fewer cells than it would in Excel.
        /// </summary>
        internal IEnumerable<long> CellKeys()
        {
            for (int row = Row; row <= LastRow; row++)
                for (int column = Column; column <= Math.Min(LastColumn, 1024); column++)
                    yield return Worksheet.Key(row, column);
        }

        public RowsIndexer Rows { get { return new RowsIndexer(Worksheet, this, false); } }
        public CellsIndexer Cells { get { return new CellsIndexer(this); } }
        public RowsIndexer Columns { get { return new RowsIndexer(Worksheet, this, true); } }
        public Range EntireRow { get { return new Range(Worksheet, Row, 1, LastRow, Application.ColumnCount); } }
        public Range EntireColumn { get { return new Range(Worksheet, 1, Column, Application.RowCount, LastColumn); } }
        public BordersIndexer Borders { get { return new BordersIndexer(this); } }

        public IEnumerator GetEnumerator() { return Cells.GetEnumerator(); }

        private Cell FirstCell(bool create) { return Worksheet.CellAt(Row, Column, create); }

        public object Value
        {
            get { Cell cell = FirstCell(false); return cell == null ? null : cell.Value; }
            set { foreach (long key in CellKeys()) Worksheet.SetValue(key, value); }
        }

        /// <summary>
        /// The first cell's value as shown with its number format.
        /// </summary>
        public string Text
        {
            get
            {
                object value = Value;
                string format = NumberFormat as string;
                // Only dates use the number format here; Excel also applies the format to numbers,
                // which this stub shows in the current culture's general form.
                if (value is DateTime) return ((DateTime)value).ToString(DotNetFormat(format ?? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.ToLower()));
                if (value is double) return ((double)value).ToString(CultureInfo.CurrentCulture);
                return value == null ? "" : value.ToString();
            }
        }

        /// <summary>
        /// Excel's date and time codes as .NET's: m is the month unless it follows an hour.
        /// </summary>
        internal static string DotNetFormat(string excelFormat)
        {
            StringBuilder format = new StringBuilder();
            bool afterHour = false;
            foreach (char c in excelFormat)
            {
                char lower = char.ToLowerInvariant(c);
                if (lower == 'h') { format.Append('H'); afterHour = true; }
                else if (lower == 'm') format.Append(afterHour ? 'm' : 'M');
                else if (lower == 's') format.Append('s');
                else if (lower == 'd' || lower == 'y') { format.Append(lower); afterHour = false; }
                else format.Append(c);
            }
            return format.ToString();
        }

        public object NumberFormat
        {
            get
            {
                Cell cell = FirstCell(false);
                string format;
                // The first cell's format is returned even when the range's cells differ, unlike
                // Excel, which gives null for mixed formats.
                if (cell != null && cell.NumberFormat != null) return cell.NumberFormat;
                return Worksheet.ColumnFormats.TryGetValue(Column, out format) ? format : null;
            }
            set
            {
                if (LastRow == Application.RowCount)
                {
                    for (int column = Column; column <= LastColumn; column++) Worksheet.ColumnFormats[column] = (string)value;
                }
                else
                {
                    foreach (long key in CellKeys())
                    {
                        Cell cell;
                        if (!Worksheet.Cells_.TryGetValue(key, out cell)) Worksheet.Cells_[key] = cell = new Cell();
                        cell.NumberFormat = (string)value;
                    }
                }
            }
        }

        public object Locked
        {
            get { return Worksheet.IsLocked(Row, Column); }
            set { Worksheet.LockedAreas.Add(new KeyValuePair<int[], bool>(new[] { Row, Column, LastRow, LastColumn }, (bool)value)); }
        }

        /// <summary>
        /// Clears values and formats; a table wholly inside the range goes with them.
        /// </summary>
        public void Clear()
        {
            Worksheet.ListObjects.RemoveWithin(this);
            foreach (long key in Worksheet.Cells_.Keys.ToList())
            {
                int row = (int)(key >> 16), column = (int)(key & 0xffff);
                if (row >= Row && row <= LastRow && column >= Column && column <= LastColumn) Worksheet.Cells_.Remove(key);
            }
        }

        /// <summary>
        /// Deletes the range's rows; the rows below move up.
        /// </summary>
        public void Delete()
        {
            // Whole rows are always removed, even for a range narrower than the sheet, unlike
            // Excel, which by default shifts only the range's own cells; tables, locked areas and
            // column formats stay where they were.
            Worksheet.DeleteRows(Row, LastRow - Row + 1);
        }
    }

    public class ListObjects : IEnumerable
    {
        private readonly Worksheet _sheet;
        private readonly List<ListObject> _items = new List<ListObject>();
        internal ListObjects(Worksheet sheet) { _sheet = sheet; }

        public int Count { get { return _items.Count; } }

        /// <summary>
        /// A table whose source is "FINDER;" and the path of an .odc file, at the destination cell.
        /// </summary>
        public ListObject Add(XlListObjectSourceType SourceType, object Source, object LinkSource, XlYesNoGuess XlListObjectHasHeaders, object Destination)
        {
            Range anchor = (Range)Destination;
            // Only a table at the same anchor cell counts as overlapping, unlike Excel, which
            // refuses a new table that overlaps another anywhere.
            if (_items.Any(t => t.QueryTable.Anchor.Row == anchor.Row && t.QueryTable.Anchor.Column == anchor.Column))
            {
                throw new InvalidOperationException("A table cannot overlap another table.");
            }
            ListObject listObject = new ListObject(new QueryTable(anchor, (string)Source));
            _items.Add(listObject);
            return listObject;
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }

        internal void RemoveWithin(Range range)
        {
            _items.RemoveAll(t => t.QueryTable.Anchor.Row >= range.Row && t.QueryTable.Anchor.Column >= range.Column &&
                t.QueryTable.LastRow <= range.LastRow && t.QueryTable.LastColumn <= range.LastColumn);
        }
    }

    public class ListObject
    {
        /// <summary>
        /// Every table starts out named Table1 here, unlike Excel, which gives each new table a
        /// name not yet used in the workbook.
        /// </summary>
        private string _name = "Table1";

        /// <summary>
        /// Table names are shared by every sheet of the workbook: a name that another table of
        /// the workbook holds is refused.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (QueryTable.Anchor.Worksheet.Parent.Worksheets.SelectMany(s => s.ListObjects.Cast<ListObject>()).Any(t => t != this && t.Name == value))
                {
                    throw new InvalidOperationException("A table named " + value + " already exists in this workbook.");
                }
                _name = value;
            }
        }
        public string Comment { get; set; } = "";
        public object TableStyle { get; set; }
        public QueryTable QueryTable { get; private set; }
        internal ListObject(QueryTable queryTable) { QueryTable = queryTable; }
    }

    public class QueryTable
    {
        private readonly string _source;
        private int _rows, _columns;
        internal readonly Range Anchor;

        public bool FillAdjacentFormulas { get; set; }
        public bool PreserveFormatting { get; set; }
        public bool RefreshOnFileOpen { get; set; }
        public bool BackgroundQuery { get; set; }
        public XlCellInsertionMode RefreshStyle { get; set; }
        public bool SavePassword { get; set; }
        public bool SaveData { get; set; }
        public bool AdjustColumnWidth { get; set; }
        public int RefreshPeriod { get; set; }
        public bool PreserveColumnInfo { get; set; }

        /// <summary>
        /// After a refresh, "OLEDB;" and the connection string that the .odc file holds.
        /// </summary>
        public string Connection { get; set; }
        public string CommandText { get; set; }

        internal int LastRow { get { return Anchor.Row + _rows; } }
        internal int LastColumn { get { return Anchor.Column + Math.Max(_columns, 1) - 1; } }

        internal QueryTable(Range anchor, string source)
        {
            Anchor = anchor;
            _source = source;
        }

        /// <summary>
        /// Runs the .odc file's command (a table name or a SELECT) and writes the heading row and
        /// the data rows at the anchor, in place of what the table held before.
        /// </summary>
        public bool Refresh(object BackgroundQuery)
        {
            // The BackgroundQuery argument, RefreshStyle and the other settings are ignored: the
            // query always runs at once and overwrites the cells, where Excel can run it in the
            // background and insert or delete cells to fit the result.
            if (_source.StartsWith("FINDER;"))
            {
                string odc = System.IO.File.ReadAllText(_source.Substring("FINDER;".Length));
                Connection = "OLEDB;" + Tag(odc, "ConnectionString");
                CommandText = Tag(odc, "CommandText");
            }
            CNXConnection connection = new CNXConnection(Connection.Substring("OLEDB;".Length));
            connection.Open();
            try
            {
                CNXDataReader reader = new CNXCommand(CommandText, connection).ExecuteReader();
                Worksheet sheet = Anchor.Worksheet;
                new Range(sheet, Anchor.Row, Anchor.Column, Anchor.Row + Math.Max(_rows, 1), Anchor.Column + Math.Max(_columns, 1) - 1).Value = null;
                _columns = reader.FieldCount;
                for (int i = 0; i < _columns; i++) sheet.SetValue(Worksheet.Key(Anchor.Row, Anchor.Column + i), reader.GetName(i));
                _rows = 0;
                while (reader.Read())
                {
                    _rows++;
                    for (int i = 0; i < _columns; i++)
                    {
                        object value = reader.GetValue(i);
                        if (value is DBNull) value = null;
                        else if (!(value is string) && !(value is DateTime) && value is IConvertible) value = Convert.ToDouble(value);
                        sheet.SetValue(Worksheet.Key(Anchor.Row + _rows, Anchor.Column + i), value);
                    }
                }
                reader.Close();
            }
            finally
            {
                connection.Close();
            }
            return true;
        }

        private static string Tag(string odc, string name)
        {
            Match match = Regex.Match(odc, "<odc:" + name + ">(.*?)</odc:" + name + ">", RegexOptions.Singleline);
            return Regex.Replace(match.Groups[1].Value, "[\r\n\t]+", " ").Trim();
        }
    }
}
