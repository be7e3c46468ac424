// Stand-in for the host SDK's filters (Spotfire.Dxp.Application.Filters): a document's filtering schemes,
// each holding one filter collection per data table and one filter per column (a range filter for numbers,
// dates and times, check boxes otherwise); the rows a scheme lets through are those every filter includes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spotfire.Dxp.Data;

namespace Spotfire.Dxp.Application.Filters
{
    /// <summary>The filtering schemes of a document; the first is the default.</summary>
    public partial class FilteringSchemeCollection : IEnumerable<FilteringScheme>
    {
        private readonly List<FilteringScheme> schemes = new List<FilteringScheme>();

        internal FilteringSchemeCollection(Document document) { schemes.Add(new FilteringScheme(document)); }

        public FilteringScheme DefaultFilteringSchemeReference => schemes[0];

        public IEnumerator<FilteringScheme> GetEnumerator() => schemes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A set of filters: one filter collection per data table of the document.</summary>
    public partial class FilteringScheme : IEnumerable<FilterCollection>
    {
        private readonly Document document;
        private readonly Dictionary<DataTable, FilterCollection> collections = new Dictionary<DataTable, FilterCollection>();

        internal FilteringScheme(Document document)
        {
            this.document = document;
            FilteringSelectionReference = new DataFilteringSelection { Scheme = this, Parent = document.Data };
        }

        /// <summary>The rows this scheme's filters let through.</summary>
        public DataFilteringSelection FilteringSelectionReference { get; }

        public FilterCollection this[DataTable table] => collections.TryGetValue(table, out var collection) ? collection : collections[table] = new FilterCollection(table);

        public void ResetAllFilters()
        {
            foreach (var collection in this) collection.ResetAllFilters();
        }

        public IEnumerator<FilterCollection> GetEnumerator() => document.Data.Tables.Select(t => this[t]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The filters on the columns of one table.</summary>
    public partial class FilterCollection : IEnumerable<Filter>
    {
        private readonly Dictionary<DataColumn, Filter> filters = new Dictionary<DataColumn, Filter>();

        internal FilterCollection(DataTable table) { DataTableReference = table; }

        public DataTable DataTableReference { get; }

        public Filter this[DataColumn column] => filters.TryGetValue(column, out var filter) ? filter : filters[column] = Filter.CreateFor(column);

        public Filter this[string columnName] => DataTableReference.Columns.TryGetValue(columnName, out var column)
            ? this[column] : throw new ArgumentException("The column " + columnName + " does not exist in the data table " + DataTableReference.Name + ".");

        public void ResetAllFilters()
        {
            foreach (var filter in filters.Values) filter.Reset();
        }

        /// <summary>The rows that every filter of a column still in the table includes.</summary>
        internal IndexSet FilteredRows()
        {
            var table = DataTableReference;
            var active = filters.Where(f => table.Columns.Contains(f.Key)).ToList();
            var rows = new IndexSet(table.RowCount, false);
            for (var r = 0; r < table.RowCount; r++)
            {
                if (active.All(f => f.Value.Includes(f.Key.GetValue(r)))) rows.AddIndex(r);
            }
            return rows;
        }

        public IEnumerator<Filter> GetEnumerator() => DataTableReference.Columns.Select(c => this[c]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Names a kind of filter.</summary>
    public sealed partial class FilterTypeIdentifier
    {
        internal FilterTypeIdentifier(string name, string displayName) { Name = name; DisplayName = displayName; }

        public string Name { get; }
        public string DisplayName { get; }
        public override string ToString() => Name;
    }

    public static partial class FilterTypeIdentifiers
    {
        public static readonly FilterTypeIdentifier CheckBoxFilter = new FilterTypeIdentifier("Spotfire.CheckBoxFilter", "Check Boxes");
        public static readonly FilterTypeIdentifier RangeFilter = new FilterTypeIdentifier("Spotfire.RangeFilter", "Range Filter");
        public static readonly FilterTypeIdentifier ListBoxFilter = new FilterTypeIdentifier("Spotfire.ListBoxFilter", "List Box");
        public static readonly FilterTypeIdentifier RadioButtonFilter = new FilterTypeIdentifier("Spotfire.RadioButtonFilter", "Radio Buttons");
    }

    /// <summary>A filter on one column.</summary>
    public abstract partial class Filter
    {
        internal Filter(DataColumn column, FilterTypeIdentifier typeId)
        {
            DataColumnReference = column;
            TypeId = typeId;
        }

        public DataColumn DataColumnReference { get; }
        public FilterTypeIdentifier TypeId { get; }

        /// <summary>Whether rows with no value pass.</summary>
        public bool IncludeEmpty { get; set; } = true;

        public bool HasEmptyValues => Enumerable.Range(0, DataColumnReference.Table.RowCount).Any(r => DataColumnReference.GetValue(r) == null);

        /// <summary>This filter as a <typeparamref name="T"/>, or null when it is of another kind.</summary>
        public T As<T>() where T : Filter => this as T;

        /// <summary>Lets every row through again.</summary>
        public virtual void Reset() => IncludeEmpty = true;

        internal bool Includes(object value) => value == null ? IncludeEmpty : IncludesValue(value);

        internal abstract bool IncludesValue(object value);

        /// <summary>The distinct values of the column, in order.</summary>
        internal IEnumerable<object> ColumnValues => Enumerable.Range(0, DataColumnReference.Table.RowCount).Select(DataColumnReference.GetValue)
            .Where(v => v != null).Distinct().OrderBy(v => v, Comparer<object>.Default).ToList();

        internal static Filter CreateFor(DataColumn column)
        {
            var type = column.DataType;
            return type.IsNumeric || type == DataType.DateTime || type == DataType.Date || type == DataType.Time || type == DataType.TimeSpan
                ? new RangeFilter(column) : (Filter)new CheckBoxFilter(column);
        }
    }

    /// <summary>Check boxes: a row passes when its value is checked.</summary>
    public partial class CheckBoxFilter : Filter
    {
        private readonly HashSet<object> uncheckedValues = new HashSet<object>();

        internal CheckBoxFilter(DataColumn column) : base(column, FilterTypeIdentifiers.CheckBoxFilter) { }

        public IEnumerable<object> Values => ColumnValues;

        public bool IsChecked(object value) => !uncheckedValues.Contains(value);
        public void Check(object value) => uncheckedValues.Remove(value);
        public void Uncheck(object value) => uncheckedValues.Add(value);

        public override void Reset()
        {
            base.Reset();
            uncheckedValues.Clear();
        }

        internal override bool IncludesValue(object value) => IsChecked(value);
    }

    /// <summary>A range: a row passes when its value lies between the low and high values.</summary>
    public partial class RangeFilter : Filter
    {
        private ValueRange valueRange;

        internal RangeFilter(DataColumn column) : base(column, FilterTypeIdentifiers.RangeFilter) { }

        /// <summary>The range let through (the range of the data until one is set).</summary>
        public ValueRange ValueRange
        {
            get => valueRange ?? new ValueRange(ColumnValues.FirstOrDefault(), ColumnValues.LastOrDefault());
            set => valueRange = value;
        }

        public void ResetDataRange() => valueRange = null;

        public override void Reset()
        {
            base.Reset();
            ResetDataRange();
        }

        internal override bool IncludesValue(object value)
        {
            if (valueRange == null) return true;
            var type = DataColumnReference.DataType;
            return Comparer<object>.Default.Compare(value, type.Convert(valueRange.Low)) >= 0 && Comparer<object>.Default.Compare(value, type.Convert(valueRange.High)) <= 0;
        }
    }

    /// <summary>A list box: a row passes when its value (as text) is selected, or when all values are.</summary>
    public partial class ListBoxFilter : Filter
    {
        private readonly HashSet<string> selection = new HashSet<string>();

        internal ListBoxFilter(DataColumn column) : base(column, FilterTypeIdentifiers.ListBoxFilter) { }

        public bool IncludeAllValues { get; set; } = true;

        public void SetSelection(IEnumerable<string> values)
        {
            selection.Clear();
            selection.UnionWith(values);
        }

        public override void Reset()
        {
            base.Reset();
            selection.Clear();
            IncludeAllValues = true;
        }

        internal override bool IncludesValue(object value) => IncludeAllValues || selection.Contains(DataValueCursor.Format(value));
    }

    /// <summary>Radio buttons: one value or all.</summary>
    public partial class RadioButtonFilter : Filter
    {
        internal RadioButtonFilter(DataColumn column) : base(column, FilterTypeIdentifiers.RadioButtonFilter) { }

        internal override bool IncludesValue(object value) => true;
    }

    /// <summary>A low and a high value.</summary>
    public sealed partial class ValueRange
    {
        public ValueRange(object low, object high)
        {
            Low = low;
            High = high;
        }

        public object Low { get; }
        public object High { get; }
    }

    /// <summary>The filter panel of a page.</summary>
    public partial class FilterPanel
    {
        public bool Visible { get; set; } = true;
    }
}
