// Stand-in for the host SDK's visuals: the visuals on the pages of a document (Spotfire.Dxp.Application.Visual
// and the page's visual collection) and the visualization kinds' common parts (Spotfire.Dxp.Application.Visuals):
// data, legend, trellis, details. Plain holders of the values set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Spotfire.Dxp.Application.Visuals;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Application
{
    /// <summary>A visual on a page: its id, title bar and the content it shows.</summary>
    public partial class Visual : DocumentNode
    {
        internal Visual(VisualContent content)
        {
            Content = content;
            content.Visual = this;
        }

        public Guid Id { get; } = Guid.NewGuid();
        public string Title { get; set; }
        public bool ShowTitle { get; set; } = true;

        /// <summary>The visualization (or other content) the visual shows.</summary>
        internal VisualContent Content { get; }
    }

    /// <summary>The visuals of a page.</summary>
    public partial class VisualCollection : IEnumerable<Visual>
    {
        private readonly DocumentNode owner;
        private readonly List<Visual> visuals = new List<Visual>();

        internal VisualCollection(DocumentNode owner) { this.owner = owner; }

        /// <summary>Adds a new visual showing a new <typeparamref name="T"/> and returns that content.</summary>
        public T AddNew<T>() where T : VisualContent, new()
        {
            var content = new T();
            visuals.Add(new Visual(content) { Parent = owner });
            return content;
        }

        public bool TryGetVisual(Guid id, out Visual visual)
        {
            visual = visuals.FirstOrDefault(v => v.Id == id);
            return visual != null;
        }

        public bool Remove(Visual visual) => visuals.Remove(visual);

        /// <summary>Enumerates the visuals as they were when it began, so a visual can be removed while enumerating.</summary>
        public IEnumerator<Visual> GetEnumerator() => visuals.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Spotfire.Dxp.Application.Visuals
{
    /// <summary>What a visual shows.</summary>
    public abstract partial class VisualContent
    {
        /// <summary>The visual that shows this content.</summary>
        public Visual Visual { get; internal set; }

        public string Title { get => Visual?.Title; set => Visual.Title = value; }
        public string Description { get; set; }
    }

    /// <summary>A visualization: data, legend, trellis and details common to the kinds.</summary>
    public abstract partial class Visualization : VisualContent
    {
        public VisualizationData Data { get; } = new VisualizationData();
        public Legend Legend { get; } = new Legend();
        public Trellis Trellis { get; } = new Trellis();
        public VisualizationDetails Details { get; } = new VisualizationDetails();

        /// <summary>No user preferences are kept for visualizations here: nothing to apply.</summary>
        public void ApplyUserPreferences() { }

        /// <summary>Configures what the kind fills in by itself once its data table is known.</summary>
        public virtual void AutoConfigure() { }
    }

    /// <summary>The data a visualization shows: its table and the markings or filterings that limit it.</summary>
    public partial class VisualizationData
    {
        public DataTable DataTableReference { get; set; }
        public List<DataSelection> Filterings { get; } = new List<DataSelection>();
    }

    public partial class Legend
    {
        public Font Font { get; set; }
    }

    public enum TrellisMode { RowsColumns, Panels }

    /// <summary>How a visualization is split into panels.</summary>
    public partial class Trellis
    {
        public TrellisMode TrellisMode { get; set; }
        public Axis ColumnAxis { get; } = new Axis();
        public Axis RowAxis { get; } = new Axis();
        public Axis PageAxis { get; } = new Axis();
        public Axis PanelAxis { get; } = new Axis();
        public int ManualRowCount { get; set; }
        public int ManualColumnCount { get; set; }
        public Font HeaderFont { get; set; }
    }

    public enum DetailsDisplayMode
    {
        Default, Full, Replace, Combined, ShowIfSelected, AlwaysShow, Custom, ToolTip, Tooltip, Menu,
        Automatic, Selected, MouseOver, IncludeSpecifiedItemsOnly, ExcludeSpecifiedItemsOnly
    }

    /// <summary>One item of a visualization's details (tooltip).</summary>
    public partial class DetailItem
    {
        public bool Visible { get; set; } = true;
    }

    /// <summary>A details item showing an expression.</summary>
    public partial class ExpressionDetailItem : DetailItem
    {
        internal ExpressionDetailItem(string expression) { Expression = expression; }

        public string Expression { get; }
        public float ImageSize { get; set; }
        public ValueRenderers.ValueRendererTypeIdentifier ValueRenderer { get; private set; }

        public void SetValueRenderer(ValueRenderers.ValueRendererTypeIdentifier renderer) => ValueRenderer = renderer;
    }

    public partial class DetailItemCollection : IEnumerable<DetailItem>
    {
        private readonly List<DetailItem> items = new List<DetailItem>();

        public ExpressionDetailItem AddExpression(string expression)
        {
            var item = new ExpressionDetailItem(expression);
            items.Add(item);
            return item;
        }

        public IEnumerator<DetailItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The details (tooltip) of a visualization: which axes show, extra expressions, display mode.</summary>
    public partial class VisualizationDetails
    {
        public DetailsDisplayMode DisplayMode { get; set; }
        public DetailItemCollection Items { get; } = new DetailItemCollection();
        public DetailItem X { get; } = new DetailItem();
        public DetailItem Y { get; } = new DetailItem();
        public DetailItem Z { get; } = new DetailItem();
        public DetailItem Color { get; } = new DetailItem();
        public DetailItem Size { get; } = new DetailItem();
        public DetailItem Shape { get; } = new DetailItem();
        public DetailItem Marker { get; } = new DetailItem();
        public DetailItem Line { get; } = new DetailItem();
        public DetailItem Ratio { get; } = new DetailItem();
        public DetailItem SectorSize { get; } = new DetailItem();
        public DetailItem Hierarchy { get; } = new DetailItem();
        public DetailItem StatisticalMeasures { get; } = new DetailItem();
    }
}

namespace Spotfire.Dxp.Application.Visuals.ValueRenderers
{
    /// <summary>Names a way of rendering a value (text, image, link...).</summary>
    public sealed partial class ValueRendererTypeIdentifier
    {
        internal ValueRendererTypeIdentifier(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;
    }

    public static partial class ValueRendererTypeIdentifiers
    {
        public static readonly ValueRendererTypeIdentifier DefaultRenderer = new ValueRendererTypeIdentifier("Default");
        public static readonly ValueRendererTypeIdentifier ImageFromUrlRenderer = new ValueRendererTypeIdentifier("ImageFromUrl");
        public static readonly ValueRendererTypeIdentifier BitmapRenderer = new ValueRendererTypeIdentifier("Bitmap");
        public static readonly ValueRendererTypeIdentifier GeometryRenderer = new ValueRendererTypeIdentifier("Geometry");
        public static readonly ValueRendererTypeIdentifier LinkRenderer = new ValueRendererTypeIdentifier("Link");
        public static readonly ValueRendererTypeIdentifier VirtualValueRenderer = new ValueRendererTypeIdentifier("VirtualValue");
    }
}
