// Plain stand-in for the visual query builder component (ActiveDatabaseSoftware.ActiveQueryBuilder)
// that CustomControls.QueryBuilder hosts: called members only. A metadata tree filled by raising
// the metadata provider's GetTables and GetFields; the query's tables and criteria items
// (double-clicking a field adds its table and a criteria item; double-clicking a criteria item
// raises CustomExpressionBuilder); the SQL is SELECT <criteria> FROM <tables> after each change.
// SQL given to the builder is kept as it is: there is no SQL parser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    public enum ObjectsGroupingType { None, ByDatabase, BySchema }
    public enum ObjectsSortingType { None, Tables, TablesSchemasDatabases }
    public enum CustomExpressionBuilderColumns { None, Expression, Criteria, All }
    public enum KeywordFormat { AsIs, UpperCase, LowerCase }

    /// <summary>
    /// What the builder asks of a syntax provider: how identifiers are quoted.
    /// </summary>
    public abstract class BaseSyntaxProvider
    {
        public abstract string QuoteBegin { get; }
        public abstract string QuoteEnd { get; }
    }

    public class SQLQualifiedName
    {
        internal readonly List<string> Parts;
        internal SQLQualifiedName(IEnumerable<string> parts) { Parts = parts.ToList(); }

        /// <summary>
        /// The name's parts without quotes, joined by dots.
        /// </summary>
        public string QualifiedName { get { return string.Join(".", Parts); } }

        internal string Quoted(BaseSyntaxProvider syntax)
        {
            return string.Join(".", Parts.Select(p => syntax == null ? p : syntax.QuoteBegin + p + syntax.QuoteEnd));
        }

        /// <summary>
        /// Splits a name on the dots that are not inside double quotes and drops the quotes.
        /// </summary>
        internal static SQLQualifiedName Parse(string name)
        {
            List<string> parts = new List<string>();
            string part = "";
            bool quoted = false;
            foreach (char c in name.Trim())
            {
                if (c == '"') quoted = !quoted;
                else if (c == '.' && !quoted) { parts.Add(part); part = ""; }
                else part += c;
            }
            parts.Add(part);
            return parts.Any(p => p.Trim().Length == 0) ? null : new SQLQualifiedName(parts);
        }
    }

    public class SQLQualifiedNameList : List<SQLQualifiedName>
    {
        public void Add(string name)
        {
            SQLQualifiedName parsed = SQLQualifiedName.Parse(name);
            if (parsed != null) base.Add(parsed);
        }
    }

    public class SQLContext
    {
        public SQLQualifiedName ParseQualifiedName(string name) { return SQLQualifiedName.Parse(name); }
    }

    public class MetadataField
    {
        public SQLQualifiedName Name { get; internal set; }
        public string TypeName { get; internal set; }
    }

    public class MetadataFieldList : List<MetadataField>
    {
        public void AddField(string name)
        {
            Add(new MetadataField { Name = SQLQualifiedName.Parse(name) ?? new SQLQualifiedName(new[] { name }) });
        }

        /// <summary>
        /// This stub keeps only the name and type name on the field it adds and ignores the DbType,
        /// size, nullability, primary-key flag, description, tag and default value, which the
        /// library keeps on the added field.
        /// </summary>
        public void AddField(SQLQualifiedName name, DbType type, int size, bool nullable, bool primaryKey, string description, string tag, string defaultValue, string typeName)
        {
            Add(new MetadataField { Name = name, TypeName = typeName });
        }
    }

    public class MetadataObject
    {
        internal readonly SQLQualifiedName Name;
        public MetadataFieldList Fields { get; private set; } = new MetadataFieldList();

        internal MetadataObject(SQLQualifiedName name) { Name = name; }

        public string NameStr { get { return Name.Parts[Name.Parts.Count - 1]; } }
        public string SchemaStr { get { return Name.Parts.Count > 1 ? Name.Parts[Name.Parts.Count - 2] : ""; } }
        public string DatabaseStr { get { return Name.Parts.Count > 2 ? Name.Parts[Name.Parts.Count - 3] : ""; } }
    }

    public class BaseMetadataProvider : Component { }

    public delegate void GetObjectNamesEventHandler(BaseMetadataProvider metadataProvider, SQLQualifiedNameList databaseObjects);
    public delegate void GetFieldNamesEventHandler(BaseMetadataProvider metadataProvider, MetadataObject metadataObject);

    public class EventMetadataProvider : BaseMetadataProvider
    {
        public object Connection { get; set; }
        public event GetObjectNamesEventHandler GetTables;
        public event GetFieldNamesEventHandler GetFields;

        public EventMetadataProvider(IContainer container) { container.Add(this); }

        internal List<MetadataObject> LoadObjects()
        {
            SQLQualifiedNameList names = new SQLQualifiedNameList();
            if (GetTables != null) GetTables(this, names);
            List<MetadataObject> objects = new List<MetadataObject>();
            foreach (SQLQualifiedName name in names)
            {
                MetadataObject metadataObject = new MetadataObject(name);
                if (GetFields != null) GetFields(this, metadataObject);
                objects.Add(metadataObject);
            }
            return objects;
        }
    }

    public class CriteriaItem
    {
        public string ExpressionString { get; set; }
        public string AliasString { get; set; }
    }

    public class DataSource { }

    public class DataSourceObject : DataSource
    {
        public object DatabaseObject { get; internal set; }
    }

    public class FromClause
    {
        internal readonly List<DataSource> DataSources = new List<DataSource>();

        public void GetDatasourceByClass(Type type, ArrayList result)
        {
            foreach (DataSource dataSource in DataSources)
            {
                if (type.IsInstanceOfType(dataSource)) result.Add(dataSource);
            }
        }
    }

    public class UnionSubQuery
    {
        public FromClause FromClause { get; private set; } = new FromClause();
        internal readonly List<CriteriaItem> Criteria = new List<CriteriaItem>();
    }

    public class SubQuery
    {
        public UnionSubQuery ActiveUnionSubquery { get; internal set; } = new UnionSubQuery();
    }

    public class AddObjectFormOptions
    {
        public int Height { get; set; }
        public int Width { get; set; }
        public Size MinimumSize { get; set; }
    }

    public class MarkColumnOptions
    {
        public Image PKIcon { get; set; }
    }

    public class FieldListOptions
    {
        public MarkColumnOptions MarkColumnOptions { get; private set; } = new MarkColumnOptions();
    }

    public class MetadataTreeOptions
    {
        public ObjectsGroupingType GroupingType { get; set; }
        public ObjectsSortingType SortingType { get; set; }
        public ImageList ImageList { get; set; }
        public string ProceduresNodeText { get; set; }
        public string SynonymsNodeText { get; set; }
        public string TablesNodeText { get; set; }
        public string ViewsNodeText { get; set; }
        public int TreeWidth { get; set; }
    }

    public class QueryStructureTreeOptions
    {
        public bool ExpandFieldsNodes { get; set; }
        public bool ExpandFromNodes { get; set; }
        public bool ExpandQueryNodes { get; set; }
        public bool ExpandUnionsNodes { get; set; }
        public ImageList ImageList { get; set; }
        public int TreeWidth { get; set; }
    }

    public delegate void CustomExpressionBuilderEventHandler(QueryBuilder queryBuilder, CriteriaItem criteriaItem, int conditionIndex, string expression);

    public class QueryBuilder : UserControl
    {
        private string _sql = "";
        private readonly TreeView _metadataTree = new TreeView { Dock = DockStyle.Fill, Name = "MetadataTree" };
        private readonly Panel _metadataPanel = new Panel { Dock = DockStyle.Left, Width = 200 };
        private readonly ListBox _tables = new ListBox { Dock = DockStyle.Top, Height = 120, Name = "Tables" };
        private readonly ListBox _criteria = new ListBox { Dock = DockStyle.Fill, Name = "Criteria" };

        public BaseSyntaxProvider SyntaxProvider { get; set; }
        public BaseMetadataProvider MetadataProvider { get; set; }
        public SQLContext SQLContext { get; private set; } = new SQLContext();
        public SubQuery Query { get; private set; } = new SubQuery();
        public AddObjectFormOptions AddObjectFormOptions { get; private set; } = new AddObjectFormOptions();
        public FieldListOptions FieldListOptions { get; private set; } = new FieldListOptions();
        public MetadataTreeOptions MetadataTreeOptions { get; private set; } = new MetadataTreeOptions();
        public QueryStructureTreeOptions QueryStructureTreeOptions { get; private set; } = new QueryStructureTreeOptions();
        public string SleepModeText { get; set; }
        public CustomExpressionBuilderColumns UseCustomExpressionBuilder { get; set; }
        public Control MetadataTree { get { return _metadataTree; } }
        public Control MetadataPanel { get { return _metadataPanel; } }

        public event CustomExpressionBuilderEventHandler CustomExpressionBuilder;
        internal event EventHandler SQLChanged;

        public QueryBuilder()
        {
            _metadataPanel.Controls.Add(_metadataTree);
            Controls.Add(_criteria);
            Controls.Add(_tables);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(_metadataPanel);
            _metadataTree.NodeMouseDoubleClick += (s, e) => AddField(e.Node);
            _criteria.DoubleClick += (s, e) => EditCriteriaItem(_criteria.SelectedIndex);
        }

        /// <summary>
        /// Setting the SQL empties the query's tables and criteria and keeps the text as it is.
        /// </summary>
        public string SQL
        {
            get { return BuildSQL(k => k); }
            set
            {
                Query.ActiveUnionSubquery = new UnionSubQuery();
                ShowQuery();
                _sql = value ?? "";
                if (SQLChanged != null) SQLChanged(this, EventArgs.Empty);
            }
        }

        public void RefreshMetadata()
        {
            _metadataTree.Nodes.Clear();
            EventMetadataProvider provider = MetadataProvider as EventMetadataProvider;
            if (provider == null) return;
            foreach (MetadataObject table in provider.LoadObjects())
            {
                TreeNode tableNode = _metadataTree.Nodes.Add(table.Name.QualifiedName);
                tableNode.Tag = table;
                foreach (MetadataField field in table.Fields)
                {
                    tableNode.Nodes.Add(field.Name.QualifiedName).Tag = field;
                }
            }
        }

        private void AddField(TreeNode node)
        {
            MetadataField field = node.Tag as MetadataField;
            if (field == null) return;
            MetadataObject table = (MetadataObject)node.Parent.Tag;
            UnionSubQuery query = Query.ActiveUnionSubquery;
            if (!query.FromClause.DataSources.OfType<DataSourceObject>().Any(d => d.DatabaseObject == table.Name))
            {
                query.FromClause.DataSources.Add(new DataSourceObject { DatabaseObject = table.Name });
            }
            query.Criteria.Add(new CriteriaItem
            {
                ExpressionString = table.Name.Quoted(SyntaxProvider) + "." + field.Name.Quoted(SyntaxProvider),
                AliasString = ""
            });
            QueryChanged();
        }

        private void EditCriteriaItem(int index)
        {
            if (index < 0 || CustomExpressionBuilder == null || UseCustomExpressionBuilder == CustomExpressionBuilderColumns.None) return;
            CriteriaItem item = Query.ActiveUnionSubquery.Criteria[index];
            CustomExpressionBuilder(this, item, 0, item.ExpressionString);
            QueryChanged();
        }

        private void ShowQuery()
        {
            _tables.Items.Clear();
            foreach (DataSourceObject dataSource in Query.ActiveUnionSubquery.FromClause.DataSources.OfType<DataSourceObject>())
            {
                _tables.Items.Add(((SQLQualifiedName)dataSource.DatabaseObject).QualifiedName);
            }
            _criteria.Items.Clear();
            foreach (CriteriaItem item in Query.ActiveUnionSubquery.Criteria)
            {
                _criteria.Items.Add(item.ExpressionString + (item.AliasString.Length > 0 ? " AS " + item.AliasString : ""));
            }
        }

        private void QueryChanged()
        {
            ShowQuery();
            _sql = null;
            if (SQLChanged != null) SQLChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// SELECT with the criteria items, FROM with the tables; keyword gives each keyword its case.
        /// </summary>
        internal string BuildSQL(Func<string, string> keyword)
        {
            if (_sql != null) return _sql;
            UnionSubQuery query = Query.ActiveUnionSubquery;
            return keyword("select") + " " + string.Join(", ", query.Criteria.Select(c => c.ExpressionString + (c.AliasString.Length > 0 ? " " + keyword("as") + " " + c.AliasString : ""))) +
                "\r\n" + keyword("from") + " " + string.Join(", ", query.FromClause.DataSources.OfType<DataSourceObject>().Select(d => ((SQLQualifiedName)d.DatabaseObject).Quoted(SyntaxProvider)));
        }
    }

    /// <summary>
    /// The builder's SQL as text, keywords in the chosen case; SQLUpdated after each change.
    /// </summary>
    public class PlainTextSQLBuilder : Component
    {
        private QueryBuilder _queryBuilder;

        public KeywordFormat KeywordFormat { get; set; }
        public event EventHandler SQLUpdated;

        public PlainTextSQLBuilder(IContainer container) { container.Add(this); }

        public QueryBuilder QueryBuilder
        {
            get { return _queryBuilder; }
            set
            {
                _queryBuilder = value;
                _queryBuilder.SQLChanged += (s, e) => { if (SQLUpdated != null) SQLUpdated(this, EventArgs.Empty); };
            }
        }

        public string SQL
        {
            get { return _queryBuilder.BuildSQL(k => KeywordFormat == KeywordFormat.UpperCase ? k.ToUpper() : k); }
        }
    }
}
