// Stand-in for the parts of the host SDK outside the legacy adapter's own namespaces that the legacy page
// adapter of 009 calls: row index sets and row selections, markings, highlight, filtering and all-rows
// selections, value cursors over rows, expressions selecting rows, columns and rows added from a data
// source, relations between tables. In-memory behaviour on the document's tables; the owners extend it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Spotfire.Dxp.Application.Filters;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Data
{
    /// <summary>A set of row indexes of a table with <see cref="Size"/> rows, in increasing order.</summary>
    public partial class IndexSet : IEnumerable<int>
    {
        private readonly SortedSet<int> rows = new SortedSet<int>();

        public IndexSet(int size, bool initialValue)
        {
            Size = size;
            if (initialValue) rows.UnionWith(Enumerable.Range(0, size));
        }

        public IndexSet(IndexSet indexSet) : this(indexSet.Size, false) { rows.UnionWith(indexSet.rows); }

        public int Size { get; }
        public int Count => rows.Count;
        public bool IsEmpty => rows.Count == 0;

        /// <summary>The lowest index, or -1 when the set is empty.</summary>
        public int First => rows.Count > 0 ? rows.Min : -1;

        /// <summary>The lowest index above <paramref name="index"/>, or -1.</summary>
        public int GetNextIndex(int index)
        {
            foreach (var row in rows.GetViewBetween(index + 1, int.MaxValue)) return row;
            return -1;
        }

        public bool AddIndex(int index) => rows.Add(index);

        public bool this[int index] => rows.Contains(index);

        /// <summary>The indexes below the size that are not in <paramref name="indexSet"/>.</summary>
        public static IndexSet Not(IndexSet indexSet)
        {
            var result = new IndexSet(indexSet.Size, true);
            result.rows.ExceptWith(indexSet.rows);
            return result;
        }

        public IEnumerator<int> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The rows of one table that a selection includes.</summary>
    public partial class RowSelection
    {
        private readonly IndexSet rows;

        public RowSelection(IndexSet indexSet) { rows = new IndexSet(indexSet); }

        public bool IsEmpty => rows.IsEmpty;
        public int IncludedRowCount => rows.Count;
        public IndexSet AsIndexSet() => new IndexSet(rows);
    }

    /// <summary>Rows selected per table; changing them fires the Selection triggers.</summary>
    public abstract partial class DataSelection
    {
        public static partial class PropertyNames
        {
            public static readonly PropertyName Selection = new PropertyName("Selection");
        }

        private readonly Dictionary<DataTable, IndexSet> selected = new Dictionary<DataTable, IndexSet>();

        /// <summary>The rows of <paramref name="table"/> in the selection (rows since removed left out).</summary>
        public virtual RowSelection GetSelection(DataTable table)
        {
            var rows = new IndexSet(table.RowCount, false);
            if (selected.TryGetValue(table, out var set)) foreach (var row in set.Where(r => r < table.RowCount)) rows.AddIndex(row);
            return new RowSelection(rows);
        }

        public virtual void SetSelection(RowSelection selection, DataTable table)
        {
            selected[table] = selection.AsIndexSet();
            OnPropertyChanged(PropertyNames.Selection);
        }

        /// <summary>Keeps the selection on the same rows when <paramref name="removed"/> rows leave <paramref name="table"/>.</summary>
        internal void RowsRemoved(DataTable table, IndexSet removed)
        {
            if (!selected.TryGetValue(table, out var set) || set.IsEmpty) return;
            var kept = new IndexSet(Math.Max(0, set.Size - removed.Count), false);
            foreach (var row in set.Where(r => !removed[r])) kept.AddIndex(row - removed.Count(r => r < row));
            selected[table] = kept;
            OnPropertyChanged(PropertyNames.Selection);
        }
    }

    public partial class DataMarkingSelection
    {
        public Color Color { get; set; } = Color.FromArgb(255, 0, 255, 0);
    }

    /// <summary>The rows highlighted (under the mouse) in the visuals.</summary>
    public partial class HighlightSelection : DataSelection
    {
    }

    /// <summary>The rows that the filters of a filtering scheme let through.</summary>
    public partial class DataFilteringSelection : DataSelection
    {
        internal FilteringScheme Scheme { get; set; }

        public override RowSelection GetSelection(DataTable table) => new RowSelection(Scheme[table].FilteredRows());
    }

    /// <summary>Every row of a table.</summary>
    internal sealed class AllRowsSelection : DataSelection
    {
        public override RowSelection GetSelection(DataTable table) => new RowSelection(new IndexSet(table.RowCount, true));
    }

    public partial class DataMarkingSelectionCollection
    {
        private DataMarkingSelection defaultMarking;

        internal DocumentNode Owner { get; set; }

        public int Count => markings.Count;

        public bool TryGetValue(string name, out DataMarkingSelection marking)
        {
            marking = markings.FirstOrDefault(m => m.Name == name);
            return marking != null;
        }

        public bool Contains(string name) => TryGetValue(name, out _);

        public DataMarkingSelection Add(string name)
        {
            var marking = new DataMarkingSelection { Name = name, Parent = Owner };
            markings.Add(marking);
            return marking;
        }

        /// <summary>The marking new visuals use; a document starts with one named "Marking".</summary>
        public DataMarkingSelection DefaultMarkingReference
        {
            get => defaultMarking ??= markings.FirstOrDefault() ?? Add("Marking");
            set => defaultMarking = value;
        }
    }

    public partial class DataManager
    {
        private HighlightSelection highlight;
        private AllRowsSelection allRows;
        private DataRelationCollection relations;

        public HighlightSelection Highlight => highlight ??= new HighlightSelection { Parent = this };

        /// <summary>The selections that hold rows of their own (markings and highlight).</summary>
        internal IEnumerable<DataSelection> Selections => Markings.Cast<DataSelection>().Concat(new DataSelection[] { Highlight });
        public DataSelection AllRows => allRows ??= new AllRowsSelection { Parent = this };
        public DataRelationCollection Relations => relations ??= new DataRelationCollection();
    }

    /// <summary>A value read by a cursor: valid, or empty.</summary>
    public partial class DataValue
    {
        internal DataValue(object value, bool valid) { Value = value; HasValidValue = valid; }

        internal object Value { get; }
        public bool HasValidValue { get; }
        public object ValidValue => Value;
        public override string ToString() => Convert.ToString(Value, CultureInfo.InvariantCulture);
    }

    public partial class DataValue<T> : DataValue
    {
        internal DataValue(object value, bool valid) : base(value, valid) { }

        public new T ValidValue => Value == null ? default : (T)Value;
    }

    /// <summary>Reads the value of one column at the row that <see cref="DataTable.GetRows(DataValueCursor[])"/> is on.</summary>
    public abstract partial class DataValueCursor
    {
        internal DataValueCursor(DataColumn column) { Column = column; }

        internal DataColumn Column { get; }
        internal int Row { get; set; } = -1;

        public DataValue CurrentDataValue => Read();

        internal abstract DataValue Read();

        /// <summary>A cursor giving the values as text ("(Empty)" for no value).</summary>
        public static DataValueCursor<string> CreateFormatted(DataColumn column) => new DataValueCursor<string>(column, true);

        public static DataValueCursor<T> Create<T>(DataColumn column) => new DataValueCursor<T>(column, false);

        /// <summary>A value as the formatted cursors show it.</summary>
        internal static string Format(object value) => value == null ? "(Empty)" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public partial class DataValueCursor<T> : DataValueCursor
    {
        private readonly bool formatted;

        internal DataValueCursor(DataColumn column, bool formatted) : base(column) { this.formatted = formatted; }

        public new DataValue<T> CurrentDataValue => (DataValue<T>)Read();

        public T CurrentValue => CurrentDataValue.ValidValue;

        internal override DataValue Read()
        {
            var value = Column.GetValue(Row);
            if (formatted) return new DataValue<T>(Format(value), value != null);
            return new DataValue<T>(value == null || value is T ? value : Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture), value != null);
        }
    }

    /// <summary>The row a cursor loop is on.</summary>
    public partial class DataRow
    {
        internal DataRow(int index) { Index = index; }

        public int Index { get; }
    }

    /// <summary>What <see cref="DataColumn.RowValues"/> tells of a column's values.</summary>
    public partial class DataColumnRowValues
    {
        internal DataColumnRowValues(DataColumn column) { DataType = column.DataType; }

        public DataType DataType { get; }
    }

    public partial class DataColumn
    {
        public DataColumnRowValues RowValues => new DataColumnRowValues(this);
    }

    public partial class DataColumnCollection
    {
        public bool IsValidName(string name) => !string.IsNullOrEmpty(name) && !Contains(name);

        public string CreateUniqueName(string name) => UniqueName(name, IsValidName);

        internal static string UniqueName(string name, Func<string, bool> isValid)
        {
            if (isValid(name)) return name;
            for (var i = 2; ; i++)
            {
                if (isValid(name + " (" + i + ")")) return name + " (" + i + ")";
            }
        }
    }

    public partial class DataTableCollection
    {
        public bool IsValidName(string name) => !string.IsNullOrEmpty(name) && !Contains(name);

        public string CreateUniqueName(string name) => DataColumnCollection.UniqueName(name, IsValidName);

        /// <summary>Adds a table holding the data of <paramref name="dataSource"/>.</summary>
        public DataTable Add(string name, DataSource dataSource)
        {
            var data = dataSource.Read();
            var table = Add(name);
            table.CopyFrom(data);
            return table;
        }

        /// <summary>Reloads the tables; here their data is held in memory, so there is nothing to reload.</summary>
        public bool RefreshAll() => true;
    }

    public partial class DataTable
    {
        public Guid Id { get; } = Guid.NewGuid();

        /// <summary>The columns that identify a row.</summary>
        public IEnumerable<DataColumn> PrimaryKey { get; set; }

        /// <summary>Every row; the cursors are moved to each row in turn.</summary>
        public IEnumerable<DataRow> GetRows(params DataValueCursor[] cursors) => GetRows(Enumerable.Range(0, RowCount), cursors);

        /// <summary>The given rows; the cursors are moved to each row in turn.</summary>
        public IEnumerable<DataRow> GetRows(IEnumerable<int> rows, params DataValueCursor[] cursors)
        {
            foreach (var row in rows.ToList())
            {
                if (row < 0 || row >= RowCount) throw new IndexOutOfRangeException("No row " + row + " in the data table " + Name + ".");
                foreach (var cursor in cursors) cursor.Row = row;
                yield return new DataRow(row);
            }
        }

        /// <summary>Removes the rows; markings and highlight stay on the rows that remain.</summary>
        public void RemoveRows(RowSelection selection)
        {
            var removed = selection.AsIndexSet();
            foreach (var dataSelection in (Parent as DataManager)?.Selections ?? Enumerable.Empty<DataSelection>()) dataSelection.RowsRemoved(this, removed);
            RemoveRows(removed);
        }

        /// <summary>The rows where a column equals a text: <c>[Column] = "value"</c> (or <c>Column = "value"</c>).</summary>
        public RowSelection Select(string expression)
        {
            var match = Regex.Match(expression, "^\\s*(?:\\[(.+)\\]|(.+?))\\s*=\\s*\"(.*)\"\\s*$");
            if (!match.Success) throw new ArgumentException("The expression is not valid: " + expression);
            var name = match.Groups[1].Success ? match.Groups[1].Value.Replace("]]", "]") : match.Groups[2].Value;
            if (!Columns.TryGetValue(name, out var column)) throw new ArgumentException("The column " + name + " does not exist in the data table " + Name + ".");
            var rows = new IndexSet(RowCount, false);
            for (var r = 0; r < RowCount; r++)
            {
                if (DataValueCursor.Format(column.GetValue(r)) == match.Groups[3].Value) rows.AddIndex(r);
            }
            return new RowSelection(rows);
        }

        /// <summary>Replaces the columns and rows with those of <paramref name="dataSource"/>.</summary>
        public void ReplaceData(DataSource dataSource)
        {
            var source = dataSource.Read();
            Columns.Clear();
            RowCount = 0;
            CopyFrom(source);
        }

        /// <summary>Adds the source's columns (but the joined and ignored ones), each row taking the values of the first source row whose join values equal its own.</summary>
        public void AddColumns(DataSource dataSource, AddColumnsSettings settings)
        {
            var source = dataSource.Read();
            var join = settings.Join.Select(j => new { Own = Columns[j.Key.Name], Other = source.Columns[j.Value.Name] }).ToList();
            var skipped = new HashSet<string>(settings.IgnoredColumns.Select(c => c.Name).Concat(join.Select(j => j.Other.Name)));
            var matches = Enumerable.Range(0, RowCount).Select(r => Enumerable.Range(0, source.RowCount)
                .Where(s => join.All(j => DataValueCursor.Format(j.Own.GetValue(r)) == DataValueCursor.Format(j.Other.GetValue(s)))).DefaultIfEmpty(-1).First()).ToList();
            foreach (var column in source.Columns.Where(c => !skipped.Contains(c.Name)).ToList())
            {
                Columns.Add(Columns.CreateUniqueName(column.Name), column.DataType, matches.Select(s => s < 0 ? null : column.GetValue(s)));
            }
        }

        /// <summary>Appends the source's rows, matching columns by name.</summary>
        public void AddRows(DataSource dataSource, AddRowsSettings settings)
        {
            var source = dataSource.Read();
            for (var s = 0; s < source.RowCount; s++)
            {
                AddRow(Columns.Select(c => source.Columns.TryGetValue(c.Name, out var other) ? other.GetValue(s) : null).ToList());
            }
        }

        /// <summary>Fills this (column-less) table with the columns and rows of <paramref name="source"/>.</summary>
        internal void CopyFrom(DataTable source)
        {
            foreach (var column in source.Columns) Columns.Add(column.Name, column.DataType);
            for (var r = 0; r < source.RowCount; r++) AddRow(source.Columns.Select(c => c.GetValue(r)).ToList());
        }
    }

    public partial class DataColumnCollection
    {
        internal void Clear() => columns.Clear();
    }

    public abstract partial class DataSource
    {
        private DataTable read;

        /// <summary>The source's data, read once (a stream can be read only once).</summary>
        internal DataTable Read()
        {
            if (read == null)
            {
                read = new DataTable(TableName);
                Load(read);
            }
            return read;
        }

        public DataSourceConnection Connect(INodeContext serviceProvider, DataSourcePromptMode promptMode) => new DataSourceConnection(this);
    }

    public enum DataSourcePromptMode { None, RequiredOnly, All }

    /// <summary>An open connection to a data source.</summary>
    public sealed partial class DataSourceConnection : IDisposable
    {
        private readonly DataSource source;

        internal DataSourceConnection(DataSource source) { this.source = source; }

        public DataRowReader ExecuteQuery2() => new DataRowReader(source.Read());

        public void Dispose() { }
    }

    /// <summary>Reads the rows of a data source; here only its columns are asked for.</summary>
    public sealed partial class DataRowReader : IDisposable
    {
        internal DataRowReader(DataTable table) { Columns = new DataRowReaderColumnCollection(table.Columns.Select(c => new DataRowReaderColumn(c.Name, c.DataType)).ToList()); }

        public DataRowReaderColumnCollection Columns { get; }

        public void Dispose() { }
    }

    public sealed partial class DataRowReaderColumnCollection : IEnumerable<DataRowReaderColumn>
    {
        private readonly List<DataRowReaderColumn> columns;

        internal DataRowReaderColumnCollection(List<DataRowReaderColumn> columns) { this.columns = columns; }

        public DataRowReaderColumn this[string name] => columns.FirstOrDefault(c => c.Name == name) ?? throw new ArgumentException("No column " + name + " in the data source.");

        public IEnumerator<DataRowReaderColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed partial class DataRowReaderColumn
    {
        internal DataRowReaderColumn(string name, DataType dataType) { Name = name; DataType = dataType; }

        public string Name { get; }
        public DataType DataType { get; }
    }

    /// <summary>A column's name and type, as joins and column lists name it.</summary>
    public sealed partial class DataColumnSignature : IEquatable<DataColumnSignature>
    {
        public DataColumnSignature(DataColumn column) : this(column.Name, column.DataType) { }
        public DataColumnSignature(DataRowReaderColumn column) : this(column.Name, column.DataType) { }

        private DataColumnSignature(string name, DataType dataType) { Name = name; DataType = dataType; }

        public string Name { get; }
        public DataType DataType { get; }

        public bool Equals(DataColumnSignature other) => other != null && other.Name == Name && other.DataType == DataType;
        public override bool Equals(object obj) => Equals(obj as DataColumnSignature);
        public override int GetHashCode() => Name.GetHashCode();
    }

    public enum JoinType { InnerJoin, LeftOuterJoin, RightOuterJoin, FullOuterJoin }

    /// <summary>How columns are added: the join (own column to source column), its type and the source columns left out.</summary>
    public sealed partial class AddColumnsSettings
    {
        public AddColumnsSettings(IEnumerable<KeyValuePair<DataColumnSignature, DataColumnSignature>> columnMap, JoinType joinType, IEnumerable<DataColumnSignature> ignoredColumns)
        {
            Join = columnMap.ToList();
            JoinType = joinType;
            IgnoredColumns = ignoredColumns.ToList();
        }

        public IList<KeyValuePair<DataColumnSignature, DataColumnSignature>> Join { get; }
        public JoinType JoinType { get; }
        public IList<DataColumnSignature> IgnoredColumns { get; }
    }

    /// <summary>How rows are added: columns matched by name.</summary>
    public sealed partial class AddRowsSettings
    {
        public AddRowsSettings(DataTable dataTable, DataSource dataSource) { }
    }

    /// <summary>A relation between a left and a right table by an expression.</summary>
    public sealed partial class DataRelation
    {
        internal DataRelation(DataTable leftTable, DataTable rightTable, string expression)
        {
            LeftTable = leftTable;
            RightTable = rightTable;
            Expression = expression;
        }

        public DataTable LeftTable { get; }
        public DataTable RightTable { get; }
        public string Expression { get; }
    }

    public sealed partial class DataRelationCollection : IEnumerable<DataRelation>
    {
        private readonly List<DataRelation> relations = new List<DataRelation>();

        public int Count => relations.Count;

        /// <summary>Adds the relation <c>LEFT = RIGHT</c>: each side an expression on columns (<c>[Name]</c>) of its table.</summary>
        public DataRelation Add(DataTable leftTable, DataTable rightTable, string expression)
        {
            var sides = expression.Split('=');
            if (sides.Length != 2 || !OnColumnsOf(sides[0], leftTable) || !OnColumnsOf(sides[1], rightTable))
            {
                throw new ArgumentException("The relation expression is not valid: " + expression);
            }
            var relation = new DataRelation(leftTable, rightTable, expression);
            relations.Add(relation);
            return relation;
        }

        /// <summary>Whether the expression names at least one column, each bracketed name a column of the table (or the table itself before a dot), the rest words and parentheses.</summary>
        private static bool OnColumnsOf(string side, DataTable table)
        {
            var names = Regex.Matches(side, "\\[([^\\[\\]]+)\\](\\.)?").Cast<Match>().ToList();
            var rest = Regex.Replace(side, "\\[[^\\[\\]]+\\]\\.?", "");
            return names.Count > 0 && names.All(m => m.Groups[2].Success ? m.Groups[1].Value == table.Name : table.Columns.Contains(m.Groups[1].Value))
                && Regex.IsMatch(rest, "^[\\w\\s(),]*$") && rest.Count(c => c == '(') == rest.Count(c => c == ')');
        }

        public DataRelation FindRelation(DataTable leftTable, DataTable rightTable) => relations.FirstOrDefault(r => r.LeftTable == leftTable && r.RightTable == rightTable);

        /// <summary>The relations where <paramref name="table"/> is the left table (or the right one).</summary>
        public IList<DataRelation> FindRelations(DataTable table, bool asLeftTable) => relations.Where(r => (asLeftTable ? r.LeftTable : r.RightTable) == table).ToList();

        public bool Remove(DataRelation relation) => relations.Remove(relation);

        public IEnumerator<DataRelation> GetEnumerator() => relations.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Spotfire.Dxp.Application
{
    public partial class Document
    {
        public new static partial class PropertyNames
        {
            public static readonly PropertyName ActivePageReference = new PropertyName("ActivePageReference");
        }

        private DataMarkingSelection activeMarking;
        private FilteringSchemeCollection filteringSchemes;

        /// <summary>The marking worked on (the default marking until one is set).</summary>
        public DataMarkingSelection ActiveMarkingSelectionReference { get => activeMarking ?? Data.Markings.DefaultMarkingReference; set => activeMarking = value; }

        public FilteringSchemeCollection FilteringSchemes => filteringSchemes ??= new FilteringSchemeCollection(this);

        /// <summary>The rows the filters of the default filtering scheme let through.</summary>
        public DataFilteringSelection ActiveFilteringSelectionReference => FilteringSchemes.DefaultFilteringSchemeReference.FilteringSelectionReference;
    }
}

namespace Spotfire.Dxp.Application
{
    using Spotfire.Dxp.Application.Layout;

    public partial class Page
    {
        private FilterPanel filterPanel;
        private DetailsOnDemandPanel detailsOnDemandPanel;

        public FilterPanel FilterPanel => filterPanel ??= new FilterPanel();
        public DetailsOnDemandPanel DetailsOnDemandPanel => detailsOnDemandPanel ??= new DetailsOnDemandPanel();

        /// <summary>How the visuals are arranged: a tile mode, or the text of a layout definition.</summary>
        internal string Layout { get; private set; } = TileMode.Evenly.ToString();

        public void ApplyLayout(TileMode tileMode) => Layout = tileMode.ToString();
        public void ApplyLayout(LayoutDefinition layoutDefinition) => Layout = layoutDefinition.ToString();

        /// <summary>Sets up a new page; here a new page needs nothing more.</summary>
        public void AutoConfigure() { }
    }

    /// <summary>The details-on-demand panel of a page.</summary>
    public partial class DetailsOnDemandPanel
    {
        public bool Visible { get; set; }
    }

    public partial class PageCollection
    {
        internal Document Owner { get; set; }

        public int Count => pages.Count;

        public Page AddNew(string title)
        {
            var page = new Page { Title = title, Parent = Owner };
            pages.Add(page);
            return page;
        }

        public bool Remove(Page page) => pages.Remove(page);
    }

    public partial class Visual
    {
        /// <summary>The content as a <typeparamref name="T"/>, or null when it is of another kind.</summary>
        public T As<T>() where T : Visuals.VisualContent => Content as T;
    }
}

namespace Spotfire.Dxp.Data.Export
{
    using System.IO;
    using System.Text;

    /// <summary>Names a data writer.</summary>
    public sealed partial class DataWriterTypeIdentifier
    {
        internal DataWriterTypeIdentifier(string name) { Name = name; }

        public string Name { get; }
        public override string ToString() => Name;
    }

    public static partial class DataWriterTypeIdentifiers
    {
        public static readonly DataWriterTypeIdentifier StdfDataWriter = new DataWriterTypeIdentifier("Spotfire.StdfDataWriter");
        public static readonly DataWriterTypeIdentifier SbdfDataWriter = new DataWriterTypeIdentifier("Spotfire.SbdfDataWriter");
    }

    /// <summary>
    /// Writes rows and columns of a table. Both kinds write the stand-in data file format (the host's binary
    /// format can't be had): tab separated, a line of column names, a line of type names, then one line per row
    /// (no value is an empty field; backslash, tab and line breaks in values escaped as \\, \t, \n, \r).
    /// </summary>
    public partial class DataWriter
    {
        internal DataWriter(DataWriterTypeIdentifier typeId) { TypeId = typeId; }

        public DataWriterTypeIdentifier TypeId { get; }

        public void Write(Stream destination, DataTable table, IEnumerable<int> rows, IEnumerable<string> columnNames)
        {
            var columns = columnNames.Select(n => table.Columns[n]).ToList();
            using (var writer = new StreamWriter(destination, new UTF8Encoding(false), 4096, true))
            {
                writer.Write(string.Join("\t", columns.Select(c => DataFile.Escape(c.Name))) + "\n");
                writer.Write(string.Join("\t", columns.Select(c => c.DataType.Name)) + "\n");
                foreach (var row in rows) writer.Write(string.Join("\t", columns.Select(c => DataFile.Escape(c.GetValue(row)))) + "\n");
            }
        }
    }

    /// <summary>The stand-in data file format that <see cref="DataWriter"/> writes and the STDF/SBDF sources read.</summary>
    internal static class DataFile
    {
        internal static string Escape(object value) => value == null ? "" : (value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture))
            .Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string text) => Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);

        internal static void Read(DataTable table, TextReader reader)
        {
            var names = (reader.ReadLine() ?? throw new InvalidDataException("The data file is empty.")).Split('\t');
            var types = (reader.ReadLine() ?? "").Split('\t').Select(DataType.FromName).ToList();
            if (types.Count != names.Length || types.Contains(null)) throw new InvalidDataException("The data file has no valid line of column types.");
            for (var c = 0; c < names.Length; c++) table.Columns.Add(Unescape(names[c]), types[c]);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                table.AddRow(line.Split('\t').Select(v => (object)(v.Length == 0 ? null : Unescape(v))).ToList());
            }
        }
    }
}

namespace Spotfire.Dxp.Data
{
    using Spotfire.Dxp.Data.Export;

    public partial class DataManager
    {
        public DataWriter CreateDataWriter(DataWriterTypeIdentifier typeId) => new DataWriter(typeId);
    }
}

namespace Spotfire.Dxp.Application
{
    using Spotfire.Dxp.Data.Export;

    public partial class AnalysisApplication
    {
        public DataWriter CreateDataWriter(DataWriterTypeIdentifier typeId) => new DataWriter(typeId);
    }
}

namespace Spotfire.Dxp.Data.Import
{
    using System.IO;
    using Spotfire.Dxp.Data.Export;

    /// <summary>Settings of a text import; here the separator and types are read from the text.</summary>
    public partial class TextDataReaderSettings
    {
    }

    public partial class TextFileDataSource
    {
        public TextFileDataSource(Stream stream, TextDataReaderSettings settings) : this(stream) { }
    }

    /// <summary>A data file (the stand-in format that the data writers write) as a data source.</summary>
    public abstract partial class DataFileDataSource : DataSource
    {
        private readonly string path;
        private readonly Stream stream;

        protected DataFileDataSource(string path) { this.path = path; }
        protected DataFileDataSource(Stream stream) { this.stream = stream; }

        internal override string TableName => path != null ? Path.GetFileNameWithoutExtension(path) : base.TableName;

        internal override void Load(DataTable table)
        {
            using (var reader = path != null ? new StreamReader(path) : new StreamReader(stream))
            {
                DataFile.Read(table, reader);
            }
        }
    }

    /// <summary>An STDF file or stream.</summary>
    public partial class StdfFileDataSource : DataFileDataSource
    {
        public StdfFileDataSource(string path) : base(path) { }
        public StdfFileDataSource(Stream stream) : base(stream) { }
    }

    /// <summary>An SBDF file or stream.</summary>
    public partial class SbdfFileDataSource : DataFileDataSource
    {
        public SbdfFileDataSource(string path) : base(path) { }
        public SbdfFileDataSource(Stream stream) : base(stream) { }
    }

    /// <summary>The rows and columns of a table of the document.</summary>
    public partial class DataTableDataSource : DataSource
    {
        private readonly DataTable table;

        public DataTableDataSource(DataTable table) { this.table = table; }

        internal override string TableName => table.Name;

        internal override void Load(DataTable target) => target.CopyFrom(table);
    }

    /// <summary>A parameter of an information link.</summary>
    public partial class InformationLinkParameter
    {
        public string ParameterId { get; private set; }

        /// <summary>The name of the parameter's data type.</summary>
        public string DataType { get; private set; }

        public object[] Values { get; private set; }

        public static InformationLinkParameter CreateNamedParameter(string parameterId, object[] values) => new InformationLinkParameter { ParameterId = parameterId, Values = values };
    }

    /// <summary>An information link of the server's information model.</summary>
    public partial class InformationLinkDescriptor
    {
        public Guid Identifier { get; internal set; }
        public string Path { get; internal set; }
        public IEnumerable<InformationLinkParameter> NamedParameters { get; internal set; } = new InformationLinkParameter[0];
    }

    /// <summary>Information model elements found by a search.</summary>
    public partial class InformationModelElementDescriptorCollection : IEnumerable<InformationLinkDescriptor>
    {
        private readonly List<InformationLinkDescriptor> items;

        internal InformationModelElementDescriptorCollection(IEnumerable<InformationLinkDescriptor> items) { this.items = items.ToList(); }

        public InformationLinkDescriptor First => items.First();

        public IEnumerator<InformationLinkDescriptor> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Data from an information link of the server's information model. No information model server runs
    /// here, so a search finds no link and loading one fails.
    /// </summary>
    public partial class InformationLinkDataSource : DataSource
    {
        private readonly Guid identifier;

        public InformationLinkDataSource(Guid identifier) { this.identifier = identifier; }
        public InformationLinkDataSource(Guid identifier, IEnumerable<InformationLinkParameter> parameters) : this(identifier) { }

        public bool IsPromptingAllowed { get; set; }

        public static InformationModelElementDescriptorCollection FindAll(string searchExpression) => new InformationModelElementDescriptorCollection(new InformationLinkDescriptor[0]);

        internal override void Load(DataTable table) => throw new InvalidOperationException("No information model server to load the information link " + identifier + " from.");
    }
}

namespace Spotfire.Dxp.Framework.ApplicationModel
{
    /// <summary>The application's connection to a server: none unless the host is given a server address.</summary>
    public partial class ConnectivityService
    {
        /// <summary>The server the application is connected to, or null.</summary>
        public Uri ServerUri { get; set; }

        public bool IsOnline => ServerUri != null;
    }
}

namespace Spotfire.Dxp.Application
{
    /// <summary>The document properties by name (the values of <see cref="DataManager.Properties"/> of the document class).</summary>
    public partial class DocumentPropertyCollection
    {
        private readonly DataPropertyRegistry registry;

        internal DocumentPropertyCollection(DataPropertyRegistry registry) { this.registry = registry; }

        /// <summary>A property's value; setting a missing property creates it with the value's type.</summary>
        public object this[string name]
        {
            get => registry.TryGetProperty(DataPropertyClass.Document, name, out var property) ? property.Value : throw new KeyNotFoundException("No document property " + name + ".");
            set
            {
                if (!registry.TryGetProperty(DataPropertyClass.Document, name, out var property))
                {
                    var type = DataType.All.FirstOrDefault(t => value != null && t.ValueType == value.GetType()) ?? DataType.String;
                    registry.AddProperty(DataPropertyClass.Document, property = DataProperty.CreateCustomPrototype(name, type, DataProperty.DefaultAttributes));
                }
                property.Value = value;
            }
        }
    }

    public partial class Document
    {
        public DocumentPropertyCollection Properties => new DocumentPropertyCollection(Data.Properties);
    }
}

namespace Spotfire.Dxp.Framework.ApplicationModel
{
    /// <summary>Runs long work with a progress dialog; here the work just runs.</summary>
    public partial class ProgressService
    {
        /// <summary>The progress of the work running now.</summary>
        public static ProgressCursor CurrentProgress { get; } = new ProgressCursor();

        public void ExecuteWithProgress(string title, string description, Action work) => work();
    }

    /// <summary>Steps of the running work; nothing is shown, and no cancel comes.</summary>
    public partial class ProgressCursor
    {
        public void ExecuteSubtask(string title) { }
        public void ExecuteSubtask(string title, int steps, string description, Action work) => work();
        public void BeginSubtask(string title, int steps, string progressFormat) { }
        public bool TryReportProgress(int steps) => true;
        public void CheckCancel() { }
    }
}

namespace Spotfire.Dxp.Framework.Library
{
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public sealed partial class LibraryItemType
    {
        public static readonly LibraryItemType Folder = new LibraryItemType("Folder");
        public static readonly LibraryItemType Analysis = new LibraryItemType("Analysis");
    }

    public partial class LibraryItem
    {
        /// <summary>The id, the same for the same path.</summary>
        public Guid Id => IdOf(Path);

        /// <summary>The id of the folder holding the item.</summary>
        public Guid ParentId => IdOf(Path.Substring(0, Math.Max(0, Path.TrimEnd('/').LastIndexOf('/'))));

        internal static Guid IdOf(string path)
        {
            using (var md5 = MD5.Create()) return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("/" + path.Trim('/').ToLowerInvariant())));
        }
    }

    /// <summary>The metadata given to a library item when it is saved.</summary>
    public partial class LibraryItemMetadataSettings
    {
        public string Description { get; set; }
    }

    public partial class LibraryManager
    {
        /// <summary>Creates the folder <paramref name="title"/> in <paramref name="parent"/> (the root when null): a folder on disk.</summary>
        public LibraryItem CreateFolder(LibraryItem parent, string title, LibraryItemMetadataSettings metadata)
        {
            var path = (parent?.Path ?? "").TrimEnd('/') + "/" + title;
            Directory.CreateDirectory(System.IO.Path.Combine(new[] { Folder }.Concat(path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray()));
            return new LibraryItem { Path = path, Title = title, ItemType = LibraryItemType.Folder, Description = metadata?.Description };
        }
    }
}

namespace Spotfire.Dxp.Application
{
    using System.IO;
    using Spotfire.Dxp.Framework.Library;

    /// <summary>How a document is opened: the configuration block sets document properties (<c>Name = "value";</c> or <c>Name = value;</c>).</summary>
    public partial class DocumentOpenSettings
    {
        public string ConfigurationBlockText { get; set; }
        public bool AutoConfigure { get; set; }
        public bool AutoCreateFilters { get; set; }

        internal void Apply(Document document)
        {
            foreach (Match m in Regex.Matches(ConfigurationBlockText ?? "", "\\s*([\\w.]+)\\s*=\\s*(?:\"((?:[^\"\\\\]|\\\\.)*)\"|([^;]*?))\\s*(?:;|$)"))
            {
                document.Properties[m.Groups[1].Value] = m.Groups[2].Success ? Regex.Unescape(m.Groups[2].Value) : m.Groups[3].Value;
            }
        }
    }

    /// <summary>How a document is saved.</summary>
    public partial class DocumentSaveSettings
    {
        public string ConfigurationBlockText { get; set; }
    }

    public partial class AnalysisApplication
    {
        public void Open(string fileName, DocumentOpenSettings settings) => Open(fileName, document => settings?.Apply(document));

        /// <summary>Opens an analysis kept in the library.</summary>
        public void Open(LibraryItem item, DocumentOpenSettings settings)
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, item.Content);
                Open(file, document =>
                {
                    document.FilePath = null;
                    document.LibraryItem = item;
                    settings?.Apply(document);
                });
            }
            finally { File.Delete(file); }
        }

        public void SaveAs(string fileName, DocumentSaveSettings settings) => SaveAs(fileName);

        /// <summary>Saves the document as the analysis <paramref name="title"/> in the library folder <paramref name="folder"/>.</summary>
        public void SaveAs(LibraryItem folder, string title, LibraryItemMetadataSettings metadata, DocumentSaveSettings settings)
        {
            var file = Path.GetTempFileName();
            var previous = Document.FilePath;
            try
            {
                Document.SaveTo(file);
                Document.LibraryItem = GetService<LibraryManager>().Save(folder.Path.TrimEnd('/') + "/" + title, LibraryItemType.Analysis, metadata?.Description, File.ReadAllText(file));
            }
            finally
            {
                Document.FilePath = previous;
                File.Delete(file);
            }
        }
    }
}

namespace Spotfire.Dxp.Framework.DocumentModel
{
    public partial class Trigger
    {
        private Type subtreeType;
        private Trigger[] parts;

        /// <summary>Fires when a node of <paramref name="nodeType"/> in the tree under <paramref name="node"/> changes one of the properties.</summary>
        public static Trigger CreateSubTreeTrigger(DocumentNode node, Type nodeType, params PropertyName[] propertyNames) =>
            new Trigger { Node = node, Names = propertyNames, subtreeType = nodeType };

        /// <summary>Fires when any of <paramref name="triggers"/> fires.</summary>
        public static Trigger CreateCompositeTrigger(IEnumerable<Trigger> triggers) => new Trigger { parts = triggers.ToArray() };

        /// <summary>Whether a change of <paramref name="name"/> on <paramref name="node"/> fires this trigger.</summary>
        internal bool Fires(DocumentNode node, PropertyName name)
        {
            if (parts != null) return parts.Any(p => p.Fires(node, name));
            if (!Names.Contains(name)) return false;
            if (subtreeType == null) return node == Node;
            if (!subtreeType.IsInstanceOfType(node)) return false;
            for (var n = node; n != null; n = n.Parent)
            {
                if (n == Node || n == Node.SubtreeScope) return true;
            }
            return false;
        }
    }

    public abstract partial class DocumentNode
    {
        private TransactionManager transactionManager;

        /// <summary>The node whose tree this node's subtree triggers watch (a collection watches its owner's tree).</summary>
        internal virtual DocumentNode SubtreeScope => this;

        public TransactionManager Transactions => transactionManager ??= new TransactionManager();
    }

    /// <summary>Handlers that code outside the document attaches to triggers; they run after the change that fires them.</summary>
    public sealed partial class ExternalEventManager : IDisposable
    {
        private static readonly List<KeyValuePair<Trigger, Action>> attached = new List<KeyValuePair<Trigger, Action>>();
        private readonly List<KeyValuePair<Trigger, Action>> own = new List<KeyValuePair<Trigger, Action>>();

        public void AddEventHandler(Action handler, params Trigger[] triggers)
        {
            var entry = new KeyValuePair<Trigger, Action>(Trigger.CreateCompositeTrigger(triggers), handler);
            own.Add(entry);
            lock (attached) attached.Add(entry);
        }

        public void Dispose()
        {
            lock (attached) foreach (var entry in own) attached.Remove(entry);
            own.Clear();
        }

        /// <summary>Runs (once each) the handlers whose trigger a change of <paramref name="name"/> on <paramref name="node"/> fires.</summary>
        internal static void Notify(DocumentNode node, PropertyName name)
        {
            List<KeyValuePair<Trigger, Action>> fired;
            lock (attached) fired = attached.Where(e => e.Key.Fires(node, name)).ToList();
            foreach (var entry in fired) EventQueue.Post(entry.Value);
        }
    }
}

namespace Spotfire.Dxp.Data
{
    public partial class DataTableCollection : DocumentNode
    {
        public static partial class PropertyNames
        {
            public static readonly PropertyName Items = new PropertyName("Items");
        }

        internal override DocumentNode SubtreeScope => owner;

        internal void OnItemsChanged() => OnPropertyChanged(PropertyNames.Items);
    }

    public partial class DataColumnCollection : DocumentNode
    {
        public static partial class PropertyNames
        {
            public static readonly PropertyName Items = new PropertyName("Items");
        }

        internal override DocumentNode SubtreeScope => table;

        internal void OnItemsChanged() => OnPropertyChanged(PropertyNames.Items);
    }

    public partial class DataTable
    {
        public new static partial class PropertyNames
        {
            public static readonly PropertyName Name = new PropertyName("Name");
        }
    }

    public partial class DataColumn
    {
        public new static partial class PropertyNames
        {
            public static readonly PropertyName Name = new PropertyName("Name");
        }
    }
}

namespace Spotfire.Dxp.Framework.Preferences
{
    public partial class PreferenceManager
    {
        public bool PreferenceExists<T>() where T : CustomPreference => preferences.ContainsKey(typeof(T));
    }
}

namespace Spotfire.Dxp.Application
{
    /// <summary>Where the open document comes from.</summary>
    public partial class DocumentMetadata
    {
        private readonly Document document;

        internal DocumentMetadata(Document document) { this.document = document; }

        /// <summary>The file the document was opened from (or last saved to), or null.</summary>
        public string LoadedFromFileName => document?.FilePath;
    }

    public partial class AnalysisApplication
    {
        public DocumentMetadata DocumentMetadata => new DocumentMetadata(Document);
    }
}
