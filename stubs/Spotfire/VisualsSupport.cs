// Stand-in for the parts of the host SDK outside the visuals namespaces that the visualizations of 009 call
// (pages, transactions, document model lists, markings, column names in expressions, library items).
// Minimal; the owners of these namespaces extend them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Application
{
    /// <summary>A page of the document: a title and the visuals on it.</summary>
    public partial class Page : DocumentNode
    {
        private VisualCollection visuals;

        public Guid Id { get; } = Guid.NewGuid();
        public string Title { get; set; }
        public VisualCollection Visuals => visuals ??= new VisualCollection(this);
    }

    /// <summary>The pages of the document, in order.</summary>
    public partial class PageCollection : IEnumerable<Page>
    {
        private readonly List<Page> pages = new List<Page>();

        public bool TryGetPage(Guid id, out Page page)
        {
            page = pages.FirstOrDefault(p => p.Id == id);
            return page != null;
        }

        public IEnumerator<Page> GetEnumerator() => pages.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Document
    {
        private PageCollection pages;
        private Page activePage;
        private DataTable activeDataTable;
        private TransactionManager transactions;

        public PageCollection Pages => pages ??= new PageCollection { Owner = this };

        /// <summary>The page shown (the first page until one is set).</summary>
        public Page ActivePageReference { get => activePage ?? Pages.FirstOrDefault(); set { activePage = value; OnPropertyChanged(PropertyNames.ActivePageReference); } }

        /// <summary>The table worked on (the default table until one is set).</summary>
        public DataTable ActiveDataTableReference { get => activeDataTable ?? Data.Tables.DefaultTableReference; set => activeDataTable = value; }

        public TransactionManager Transactions => transactions ??= new TransactionManager();
    }
}

namespace Spotfire.Dxp.Framework.DocumentModel
{
    /// <summary>Work done on the document in one transaction.</summary>
    public delegate void Executor();

    /// <summary>Runs changes to the document.</summary>
    public partial class TransactionManager
    {
        public void ExecuteTransaction(Executor executor) => executor();
    }

    /// <summary>A list of document nodes.</summary>
    public abstract partial class DocumentNodeListBase<TNode> : DocumentNode, IEnumerable<TNode> where TNode : DocumentNode
    {
        private readonly List<TNode> nodes = new List<TNode>();

        internal void Add(TNode node)
        {
            node.Parent = this;
            nodes.Add(node);
        }

        internal void Clear() => nodes.Clear();

        public IEnumerator<TNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Spotfire.Dxp.Data
{
    /// <summary>A selection of rows (a marking or a filtering).</summary>
    public abstract partial class DataSelection : DocumentNode
    {
    }

    /// <summary>A named marking.</summary>
    public partial class DataMarkingSelection : DataSelection
    {
        public string Name { get; set; }
    }

    /// <summary>The markings of the document.</summary>
    public partial class DataMarkingSelectionCollection : IEnumerable<DataMarkingSelection>
    {
        private readonly List<DataMarkingSelection> markings = new List<DataMarkingSelection>();

        public DataMarkingSelection this[string name] => markings.First(m => m.Name == name);

        public IEnumerator<DataMarkingSelection> GetEnumerator() => markings.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DataManager
    {
        private DataMarkingSelectionCollection markings;

        public DataMarkingSelectionCollection Markings => markings ??= new DataMarkingSelectionCollection { Owner = this };
    }

    public partial class DataTableCollection
    {
        public DataTable this[string name] => tables.First(t => t.Name == name);
    }

    /// <summary>The properties of a column.</summary>
    public partial class DataColumnProperties
    {
        private readonly DataColumn column;

        internal DataColumnProperties(DataColumn column) { this.column = column; }

        public DataType DataType => column.DataType;
    }

    public partial class DataColumn
    {
        public DataColumnProperties Properties => new DataColumnProperties(this);

        /// <summary>The name as an expression refers to the column.</summary>
        public string NameEscapedForExpression => Expressions.ExpressionUtilities.EscapeIdentifier(Name);
    }

    public partial class DataColumnCollection
    {
        /// <summary>The columns whose names match <paramref name="searchExpression"/> (a name, * matching any text), in order.</summary>
        public IEnumerable<DataColumn> FindAll(string searchExpression)
        {
            var pattern = new Regex("^" + Regex.Escape(searchExpression.Trim()).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
            return columns.Where(c => pattern.IsMatch(c.Name)).ToList();
        }
    }

    /// <summary>Reads a value of a data type from text.</summary>
    public partial class DataValueFormatter
    {
        private readonly DataType dataType;

        internal DataValueFormatter(DataType dataType) { this.dataType = dataType; }

        public object Parse(string text) => dataType.Convert(text);
    }

    public partial class DataType
    {
        public DataValueFormatter Formatter => new DataValueFormatter(this);
    }
}

namespace Spotfire.Dxp.Data.Expressions
{
    public static partial class ExpressionUtilities
    {
        /// <summary>A name as an expression refers to it: in brackets, a closing bracket doubled.</summary>
        public static string EscapeIdentifier(string name) => "[" + name.Replace("]", "]]") + "]";
    }
}

namespace Spotfire.Dxp.Framework.Library
{
    /// <summary>The kind of a library item.</summary>
    public sealed partial class LibraryItemType
    {
        private LibraryItemType(string name) { Name = name; }

        public static readonly LibraryItemType ColorScheme = new LibraryItemType("ColorScheme");

        public string Name { get; }
        public override string ToString() => Name;
    }

    /// <summary>An item in the library: its path and kind.</summary>
    public partial class LibraryItem
    {
        public string Path { get; internal set; }
        public LibraryItemType ItemType { get; internal set; }
    }

}
