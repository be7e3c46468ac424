// Stand-in for the host SDK's data namespace: typed data tables held in memory, document
// properties with change triggers, and plain text (tab or comma separated) import.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Data
{
    /// <summary>The type of a column or property value.</summary>
    [Serializable]
    public sealed partial class DataType
    {
        public static readonly DataType String = new DataType("String", typeof(string));
        public static readonly DataType Boolean = new DataType("Boolean", typeof(bool));
        public static readonly DataType Integer = new DataType("Integer", typeof(int));
        public static readonly DataType LongInteger = new DataType("LongInteger", typeof(long));
        public static readonly DataType Real = new DataType("Real", typeof(double));
        public static readonly DataType SingleReal = new DataType("SingleReal", typeof(float));
        public static readonly DataType Currency = new DataType("Currency", typeof(decimal));
        public static readonly DataType DateTime = new DataType("DateTime", typeof(System.DateTime));
        public static readonly DataType Date = new DataType("Date", typeof(System.DateTime));
        public static readonly DataType Time = new DataType("Time", typeof(System.DateTime));
        public static readonly DataType TimeSpan = new DataType("TimeSpan", typeof(System.TimeSpan));
        public static readonly DataType Binary = new DataType("Binary", typeof(byte[]));
        public static readonly DataType Undefined = new DataType("Undefined", typeof(object));

        public static IEnumerable<DataType> All => new[] { String, Boolean, Integer, LongInteger, Real, SingleReal, Currency, DateTime, Date, Time, TimeSpan, Binary, Undefined };

        private DataType(string name, Type valueType)
        {
            Name = name;
            ValueType = valueType;
        }

        public string Name { get; }

        /// <summary>The .NET type of the values.</summary>
        public Type ValueType { get; }

        public bool IsNumeric => ValueType == typeof(int) || ValueType == typeof(long) || ValueType == typeof(double) || ValueType == typeof(float) || ValueType == typeof(decimal);

        public static DataType FromName(string name) => All.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Converts a value (text included) to this type; empty text is no value.</summary>
        public object Convert(object value)
        {
            if (value == null || value is string text && text.Length == 0 && ValueType != typeof(string)) return null;
            if (ValueType == typeof(object) || ValueType.IsInstanceOfType(value)) return value;
            if (ValueType == typeof(System.TimeSpan)) return System.TimeSpan.Parse(value.ToString(), CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(value, ValueType, CultureInfo.InvariantCulture);
        }

        public override string ToString() => Name;
    }

    public enum DataPropertyClass { Document, Table, Column }

    [Flags]
    public enum DataPropertyAttributes
    {
        None = 0,
        IsVisible = 1,
        IsEditable = 2,
        IsPersistent = 4,
        IsPropagated = 8,
        IsUserDefined = 16,
        Searchable = 32,
        UserReadable = 64,
    }

    /// <summary>A named, typed property value; changing its value fires the triggers on it.</summary>
    [Serializable]
    public partial class DataProperty : DocumentNode
    {
        public static partial class PropertyNames
        {
            public static readonly PropertyName Value = new PropertyName("Value");
        }

        public static readonly DataPropertyAttributes DefaultAttributes = DataPropertyAttributes.IsVisible | DataPropertyAttributes.IsEditable | DataPropertyAttributes.IsPersistent | DataPropertyAttributes.IsUserDefined;

        private object value;

        private DataProperty(string name, DataType dataType, DataPropertyAttributes attributes)
        {
            Name = name;
            DataType = dataType;
            Attributes = attributes;
        }

        public static DataProperty CreateCustomPrototype(string name, DataType dataType, DataPropertyAttributes attributes) =>
            new DataProperty(name, dataType, attributes);

        public string Name { get; }
        public DataType DataType { get; }
        public DataPropertyAttributes Attributes { get; }

        public object Value
        {
            get => value;
            set
            {
                var converted = DataType.Convert(value);
                if (Equals(this.value, converted)) return;
                this.value = converted;
                OnPropertyChanged(PropertyNames.Value);
            }
        }
    }

    /// <summary>The properties of the document, tables and columns, by class and name.</summary>
    public partial class DataPropertyRegistry
    {
        private readonly DocumentNode owner;
        private readonly Dictionary<DataPropertyClass, List<DataProperty>> properties = new Dictionary<DataPropertyClass, List<DataProperty>>();

        internal DataPropertyRegistry(DocumentNode owner) { this.owner = owner; }

        private List<DataProperty> Of(DataPropertyClass propertyClass) =>
            properties.TryGetValue(propertyClass, out var list) ? list : properties[propertyClass] = new List<DataProperty>();

        public bool TryGetProperty(DataPropertyClass propertyClass, string name, out DataProperty property)
        {
            property = Of(propertyClass).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            return property != null;
        }

        public void AddProperty(DataPropertyClass propertyClass, DataProperty property)
        {
            if (TryGetProperty(propertyClass, property.Name, out _)) throw new ArgumentException("A property with that name already exists: " + property.Name);
            property.Parent = owner;
            Of(propertyClass).Add(property);
        }

        public IEnumerable<DataProperty> GetProperties(DataPropertyClass propertyClass) => Of(propertyClass).ToList();
    }

    /// <summary>A column: a name, a type and one value per row (kept by its table).</summary>
    public partial class DataColumn : DocumentNode
    {
        internal DataColumn(DataTable table, string name, DataType dataType)
        {
            Parent = table;
            Name = name;
            DataType = dataType;
        }

        private string name;

        public string Name { get => name; set { var renamed = name != null && name != value; name = value; if (renamed) OnPropertyChanged(PropertyNames.Name); } }
        public DataType DataType { get; }
        public DataTable Table => (DataTable)Parent;

        internal List<object> Values { get; } = new List<object>();

        public object GetValue(int row) => Values[row];
    }

    /// <summary>A table of typed columns.</summary>
    public partial class DataTable : DocumentNode
    {
        internal DataTable(string name) { Name = name; Columns = new DataColumnCollection(this); }

        private string name;

        public string Name { get => name; set { var renamed = name != null && name != value; name = value; if (renamed) OnPropertyChanged(PropertyNames.Name); } }
        public DataColumnCollection Columns { get; }
        public int RowCount { get; private set; }

        /// <summary>Appends one row of values (converted to the column types).</summary>
        public void AddRow(IList<object> values)
        {
            for (var i = 0; i < Columns.Count; i++)
            {
                Columns[i].Values.Add(Columns[i].DataType.Convert(i < values.Count ? values[i] : null));
            }
            RowCount++;
        }

        public void RemoveRows(IEnumerable<int> rows)
        {
            foreach (var row in rows.Distinct().OrderByDescending(r => r))
            {
                foreach (var column in Columns) column.Values.RemoveAt(row);
                RowCount--;
            }
        }
    }

    public partial class DataColumnCollection : IEnumerable<DataColumn>
    {
        private readonly DataTable table;
        private readonly List<DataColumn> columns = new List<DataColumn>();

        internal DataColumnCollection(DataTable table) { this.table = table; }

        public int Count => columns.Count;
        public DataColumn this[int index] => columns[index];
        public DataColumn this[string name] => columns.First(c => c.Name == name);

        public bool TryGetValue(string name, out DataColumn column)
        {
            column = columns.FirstOrDefault(c => c.Name == name);
            return column != null;
        }

        public bool Contains(string name) => TryGetValue(name, out _);

        /// <summary>Adds a column with no value (or <paramref name="values"/>) in every row.</summary>
        public DataColumn Add(string name, DataType dataType, IEnumerable<object> values = null)
        {
            var column = new DataColumn(table, name, dataType);
            var given = values?.ToList() ?? new List<object>();
            for (var i = 0; i < table.RowCount; i++) column.Values.Add(dataType.Convert(i < given.Count ? given[i] : null));
            columns.Add(column);
            OnItemsChanged();
            return column;
        }

        public void Remove(DataColumn column)
        {
            if (columns.Remove(column)) OnItemsChanged();
        }

        public IEnumerator<DataColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DataTableCollection : IEnumerable<DataTable>
    {
        private readonly DataManager owner;
        private readonly List<DataTable> tables = new List<DataTable>();

        internal DataTableCollection(DataManager owner) { this.owner = owner; }

        public int Count => tables.Count;
        public DataTable this[int index] => tables[index];

        public DataTable DefaultTableReference { get; set; }

        public bool TryGetValue(string name, out DataTable table)
        {
            table = tables.FirstOrDefault(t => t.Name == name);
            return table != null;
        }

        public bool Contains(string name) => TryGetValue(name, out _);

        /// <summary>Adds an empty table.</summary>
        public DataTable Add(string name)
        {
            var table = new DataTable(name) { Parent = owner };
            tables.Add(table);
            OnItemsChanged();
            DefaultTableReference ??= table;
            return table;
        }

        public void Remove(DataTable table)
        {
            tables.Remove(table);
            OnItemsChanged();
            if (DefaultTableReference == table) DefaultTableReference = tables.FirstOrDefault();
        }

        public IEnumerator<DataTable> GetEnumerator() => tables.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The data of a document: tables and properties.</summary>
    public partial class DataManager : DocumentNode
    {
        internal DataManager()
        {
            Tables = new DataTableCollection(this);
            Properties = new DataPropertyRegistry(this);
        }

        public DataTableCollection Tables { get; }
        public DataPropertyRegistry Properties { get; }
    }

    /// <summary>Where a table's data comes from.</summary>
    public abstract partial class DataSource
    {
        /// <summary>Fills <paramref name="table"/> (empty) with the source's columns and rows.</summary>
        internal abstract void Load(DataTable table);

        /// <summary>The name a table made from this source gets.</summary>
        internal virtual string TableName => "Data Table";
    }

    /// <summary>Plain text tables: the first line names the columns, tab or comma separated; types read from the values.</summary>
    public static partial class TextTable
    {
        public static void Read(DataTable table, TextReader reader)
        {
            var lines = reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToList();
            var separator = lines[0].Contains('\t') ? '\t' : ',';
            var header = lines[0].Split(separator);
            var rows = lines.Skip(1).Select(l => l.Split(separator)).ToList();
            for (var c = 0; c < header.Length; c++)
            {
                var values = rows.Select(r => c < r.Length ? r[c] : "").Where(v => v.Length > 0).ToList();
                var type = values.Count > 0 && values.All(v => int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out _)) ? DataType.Integer
                    : values.Count > 0 && values.All(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) ? DataType.Real
                    : DataType.String;
                table.Columns.Add(header[c].Trim(), type);
            }
            foreach (var row in rows) table.AddRow(row.Cast<object>().ToList());
        }

        public static void Write(DataTable table, TextWriter writer, string separator = "\t")
        {
            writer.WriteLine(string.Join(separator, table.Columns.Select(c => c.Name)));
            for (var r = 0; r < table.RowCount; r++)
            {
                writer.WriteLine(string.Join(separator, table.Columns.Select(c => System.Convert.ToString(c.GetValue(r), CultureInfo.InvariantCulture))));
            }
        }
    }
}

namespace Spotfire.Dxp.Data.Import
{
    /// <summary>A tab or comma separated text file (or stream) as a data source.</summary>
    public partial class TextFileDataSource : DataSource
    {
        private readonly string path;
        private readonly Stream stream;

        public TextFileDataSource(string path) { this.path = path; }
        public TextFileDataSource(Stream stream) { this.stream = stream; }

        internal override string TableName => path != null ? Path.GetFileNameWithoutExtension(path) : base.TableName;

        internal override void Load(DataTable table)
        {
            using (var reader = path != null ? new StreamReader(path) : new StreamReader(stream))
            {
                TextTable.Read(table, reader);
            }
        }
    }
}
