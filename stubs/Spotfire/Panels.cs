// Stand-in for the host SDK's panels and their extension points (Spotfire.Dxp.Application and .Extension):
// the panels of a page, custom panels created by the panel factories the add-ins register (with their type
// identifiers, docking and licence), custom panel views (routes the panel's page reads and modifies, resources,
// events pushed to the page), the application thread, the user, COM callbacks (Interop), HTTP content, MIME types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.License;

namespace Spotfire.Dxp.Framework.DocumentModel
{
    public abstract partial class DocumentNode
    {
        /// <summary>Names of the properties of a node; node types extend it with their own.</summary>
        public class PropertyNames
        {
            protected PropertyNames() { }

            public static PropertyName CreatePropertyName(string name) => new PropertyName(name);
        }

        public T GetService<T>() where T : class => (T)GetService(typeof(T));
    }
}

namespace Spotfire.Dxp.Framework.ApplicationModel
{
    /// <summary>Work to run on the application thread.</summary>
    public delegate void ApplicationInvocation();

    /// <summary>The application (UI) thread; the host runs everything on one thread, so the work runs at once.</summary>
    public partial class ApplicationThread
    {
        public void Invoke(ApplicationInvocation invocation) => invocation();

        public void InvokeAsynchronously(ApplicationInvocation invocation) => invocation();
    }

    /// <summary>The user logged in: the user running the host.</summary>
    public partial class UserContext
    {
        public string Username { get; } = Environment.UserName;
    }

    public partial class ServiceContainer : IServiceProvider
    {
    }
}

namespace Spotfire.Dxp.Framework.Services
{
    /// <summary>Content types by file name.</summary>
    public static class MimeMappings
    {
        public static string GetMimeMapping(string fileName) => System.Web.MimeMapping.GetMimeMapping(fileName);
    }
}

namespace Spotfire.Dxp.Application.Interop
{
    /// <summary>Wraps an object of the page (a COM object in the browser) and calls its methods by name.</summary>
    public partial class ComWrapper : IDisposable
    {
        public ComWrapper(object target) { Target = target; }

        protected object Target { get; private set; }

        protected object InvokeMethod(string name, params object[] args) =>
            Target?.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.OptionalParamBinding, null, Target, args);

        public void Dispose() => Target = null;
    }
}

namespace Spotfire.Dxp.Application.Extension
{
    /// <summary>Identifies a kind of node (a panel type, ...).</summary>
    public partial class TypeIdentifier
    {
        internal TypeIdentifier(string name, string displayName, string description)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
        }

        public string Name { get; }
        public string DisplayName { get; }
        public string Description { get; }

        public override string ToString() => Name;
    }

    /// <summary>The type identifier of an add-in's node type.</summary>
    public sealed partial class CustomTypeIdentifier : TypeIdentifier
    {
        internal CustomTypeIdentifier(string name, string displayName, string description) : base(name, displayName, description) { }
    }

    /// <summary>Base of the classes holding an add-in's type identifiers.</summary>
    public abstract partial class CustomTypeIdentifiers
    {
        protected static CustomTypeIdentifier CreateTypeIdentifier(string name, string displayName, string description) =>
            new CustomTypeIdentifier(name, displayName, description);
    }

    public enum PanelRegion { MainContent, Left, Right, Top, Bottom }

    public enum PanelState { Docked, Floating, Collapsed }

    /// <summary>Where a panel docks when it is first shown.</summary>
    public partial class DockingPlacement
    {
        public DockingPlacement(PanelRegion region, int index)
        {
            Region = region;
            Index = index;
        }

        public PanelRegion Region { get; }
        public int Index { get; }
    }

    /// <summary>Creates the panels of one type; registered by an add-in.</summary>
    public abstract partial class PanelFactory
    {
        internal PanelFactory(CustomTypeIdentifier typeId, Image icon, DockingPlacement placement, PanelState state, LicensedFunction requiredLicense)
        {
            TypeId = typeId;
            Icon = icon;
            Placement = placement;
            State = state;
            RequiredLicense = requiredLicense;
        }

        public CustomTypeIdentifier TypeId { get; }
        public Image Icon { get; }
        public DockingPlacement Placement { get; }
        public PanelState State { get; }
        public LicensedFunction RequiredLicense { get; }

        internal abstract Type PanelType { get; }

        internal abstract Panel Create(IServiceProvider context);
    }

    /// <summary>Creates the custom panels of type <typeparamref name="T"/>.</summary>
    public abstract partial class CustomPanelFactory<T> : PanelFactory where T : CustomPanel
    {
        protected CustomPanelFactory(CustomTypeIdentifier typeId, Image icon, DockingPlacement placement, PanelState state, LicensedFunction requiredLicense)
            : base(typeId, icon, placement, state, requiredLicense) { }

        protected abstract T CreateCore(IServiceProvider context);

        internal override Type PanelType => typeof(T);

        internal override Panel Create(IServiceProvider context) => CreateCore(context);
    }

    public abstract partial class CustomTool<TContext>
    {
        /// <summary>The text of the tool's menu item.</summary>
        protected virtual string GetMenuTextCore() => MenuText;
    }

    public abstract partial class AddIn
    {
        protected virtual void RegisterPanels(PanelRegistrar registrar) { }

        internal void RegisterPanelFactories(AnalysisApplication application) => RegisterPanels(new PanelRegistrar(application.PanelFactories));

        public sealed partial class PanelRegistrar
        {
            private readonly List<PanelFactory> factories;
            internal PanelRegistrar(List<PanelFactory> factories) { this.factories = factories; }

            public void Register(PanelFactory factory)
            {
                if (factories.Any(f => f.TypeId.Name == factory.TypeId.Name)) throw new InvalidOperationException("Panel factory already registered: " + factory.TypeId.Name);
                factories.Add(factory);
            }
        }
    }

    /// <summary>The kind of view that shows a custom panel in a web page: the page reads and modifies the panel through routes and receives its events.</summary>
    public abstract partial class CustomPanelView : IDisposable
    {
        /// <summary>Events pushed to the page (type, JSON data).</summary>
        public event Action<string, string> ClientEvent;

        protected void InvokeClientEventHandler(string eventType, string data) => ClientEvent?.Invoke(eventType, data);

        /// <summary>The page reads through a route (method name, JSON argument).</summary>
        public abstract string Read(string method, string args);

        /// <summary>The page modifies the document through a route.</summary>
        public abstract void Modify(string method, string args);

        /// <summary>The page asks for a resource (empty path: its start page).</summary>
        public abstract HttpContent GetResource(string path);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>A web view of the custom panel <typeparamref name="T"/>.</summary>
    public abstract partial class CustomPanelView<T> : CustomPanelView where T : CustomPanel
    {
        protected CustomPanelView(T model) { Node = model; }

        internal T Node { get; }

        protected virtual void OnUpdateRequiredCore() { }

        protected virtual HttpContent GetResourceCore(string path, NameValueCollection query, T snapshotNode) => null;

        protected virtual string ReadCore(string method, string args, T snapshotNode) => null;

        protected virtual void ModifyCore(string method, string args, T liveNode) { }

        public override string Read(string method, string args) => ReadCore(method, args, Node);

        public override void Modify(string method, string args) => ModifyCore(method, args, Node);

        public override HttpContent GetResource(string path) => GetResourceCore(path, new NameValueCollection(), Node);
    }
}

namespace Spotfire.Dxp.Application
{
    /// <summary>A panel of a page: its type, visibility and docking state.</summary>
    [Serializable]
    public abstract partial class Panel : DocumentNode
    {
        public new class PropertyNames : DocumentNode.PropertyNames
        {
            protected PropertyNames() { }

            public static readonly PropertyName Visible = CreatePropertyName("Visible");
        }

        private bool visible;

        protected Panel() { }
        protected Panel(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public TypeIdentifier TypeId { get; internal set; }
        public string Title { get; set; }
        public PanelState PanelState { get; set; }

        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                OnPropertyChanged(PropertyNames.Visible);
            }
        }
    }

    /// <summary>A panel of the host itself (filters, details-on-demand, ...), or of a type no add-in registers.</summary>
    internal sealed class BuiltInPanel : Panel
    {
    }

    /// <summary>Base of an add-in's panels; created by its registered factory.</summary>
    [Serializable]
    public abstract partial class CustomPanel : Panel, ISerializable
    {
        protected CustomPanel() { }
        protected CustomPanel(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>Before it is added to a page, a panel sees the services of the application creating it.</summary>
        public override INodeContext Context => base.Context ?? AnalysisApplication.Current?.Document ?? (INodeContext)AnalysisApplication.Current?.NodeContext;

        /// <summary>Called once the panel is added to a page.</summary>
        protected virtual void OnConfigure() { }

        internal void Configure() => OnConfigure();

        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) { }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) => GetObjectData(info, context);
    }

    /// <summary>The type identifiers of the host's own panels.</summary>
    public static partial class PanelTypeIdentifiers
    {
        public static readonly TypeIdentifier FilterPanel = new TypeIdentifier("Spotfire.FilterPanel", "Filters", "");
        public static readonly TypeIdentifier DetailsOnDemandPanel = new TypeIdentifier("Spotfire.DetailsOnDemandPanel", "Details-on-Demand", "");
        public static readonly TypeIdentifier TagPanel = new TypeIdentifier("Spotfire.TagPanel", "Tags", "");
        public static readonly TypeIdentifier ListsPanel = new TypeIdentifier("Spotfire.ListsPanel", "Lists", "");
        public static readonly TypeIdentifier BookmarkPanel2 = new TypeIdentifier("Spotfire.BookmarkPanel2", "Bookmarks", "");
        public static readonly TypeIdentifier CollaborationPanel = new TypeIdentifier("Spotfire.CollaborationPanel", "Collaboration", "");
    }

    /// <summary>The panels of a page; new custom panels come from the factory registered for their type.</summary>
    public partial class PanelCollection : IEnumerable<Panel>
    {
        private readonly Page page;
        private readonly List<Panel> panels = new List<Panel>();

        internal PanelCollection(Page page) { this.page = page; }

        public int Count => panels.Count;

        public bool TryGetPanel<T>(out T panel) where T : Panel
        {
            panel = panels.OfType<T>().FirstOrDefault();
            return panel != null;
        }

        public bool TryGetPanel(TypeIdentifier typeId, out Panel panel)
        {
            panel = panels.FirstOrDefault(p => p.TypeId?.Name == typeId.Name);
            return panel != null;
        }

        public T AddNew<T>() where T : CustomPanel
        {
            var application = AnalysisApplication.Current;
            var factory = application.PanelFactories.FirstOrDefault(f => f.PanelType == typeof(T)) ?? throw new InvalidOperationException("No panel factory registered for " + typeof(T).FullName);
            return (T)Add(factory);
        }

        /// <summary>Adds a panel of the type: a custom one through its factory, else one of the host's.</summary>
        public Panel AddNew(TypeIdentifier typeId)
        {
            var factory = AnalysisApplication.Current?.PanelFactories.FirstOrDefault(f => f.TypeId.Name == typeId.Name);
            if (factory != null) return Add(factory);
            var panel = new BuiltInPanel { TypeId = typeId, Title = typeId.DisplayName, Parent = page };
            panels.Add(panel);
            return panel;
        }

        private Panel Add(PanelFactory factory) => Add(factory.Create(AnalysisApplication.Current.Services), factory);

        /// <summary>Adds a panel of the factory's type created by <paramref name="panel"/>'s own constructor (the host's way to begin behind a factory's checks).</summary>
        internal Panel Add(Panel panel, PanelFactory factory)
        {
            panel.TypeId = factory.TypeId;
            panel.Title = panel.Title ?? factory.TypeId.DisplayName;
            panel.PanelState = factory.State;
            panel.Parent = page;
            panels.Add(panel);
            (panel as CustomPanel)?.Configure();
            return panel;
        }

        public bool Remove(Panel panel) => panels.Remove(panel);

        internal void Insert(Panel panel) => panels.Add(panel);

        public IEnumerator<Panel> GetEnumerator() => panels.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Document
    {
        /// <summary>The pages (which one is active) and their panels (type and visibility) as the document file keeps them.</summary>
        internal Newtonsoft.Json.Linq.JArray SavePages() => new Newtonsoft.Json.Linq.JArray(Pages.Select(p => new Newtonsoft.Json.Linq.JObject
        {
            ["title"] = p.Title,
            ["active"] = p == ActivePageReference,
            ["panels"] = new Newtonsoft.Json.Linq.JArray(p.Panels.Select(q => new Newtonsoft.Json.Linq.JObject { ["type"] = q.TypeId.Name, ["visible"] = q.Visible }))
        }));

        /// <summary>Restores the pages; a custom panel is deserialized (its serialization constructor), another one is the host's.</summary>
        internal void LoadPages(Newtonsoft.Json.Linq.JToken pages, AnalysisApplication application)
        {
            foreach (var p in pages ?? new Newtonsoft.Json.Linq.JArray())
            {
                var page = Pages.AddNew((string)p["title"]);
                if ((bool?)p["active"] == true) ActivePageReference = page;
                foreach (var q in p["panels"])
                {
                    var factory = application.PanelFactories.FirstOrDefault(f => f.TypeId.Name == (string)q["type"]);
                    var panel = factory == null
                        ? new BuiltInPanel { TypeId = new TypeIdentifier((string)q["type"], (string)q["type"], "") }
                        : (Panel)Activator.CreateInstance(factory.PanelType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { new SerializationInfo(factory.PanelType, new FormatterConverter()), new StreamingContext() }, null);
                    panel.TypeId = factory?.TypeId ?? panel.TypeId;
                    panel.Title = factory?.TypeId.DisplayName ?? panel.TypeId.Name;
                    panel.Parent = page;
                    panel.Visible = (bool)q["visible"];
                    page.Panels.Insert(panel);
                }
            }
        }
    }

    public partial class Page
    {
        private PanelCollection panelCollection;

        public PanelCollection Panels => panelCollection ??= new PanelCollection(this);
    }

    /// <summary>Content the host serves to a panel's web page.</summary>
    public partial class HttpContent
    {
        public HttpContent(string contentType, string text) : this(contentType, System.Text.Encoding.UTF8.GetBytes(text)) { }

        public HttpContent(string contentType, byte[] content)
        {
            ContentType = contentType;
            Content = content;
        }

        public string ContentType { get; }
        public byte[] Content { get; }
    }

    public partial class AnalysisApplication
    {
        /// <summary>The application the host runs (the last one created).</summary>
        internal static AnalysisApplication Current { get; private set; }

        /// <summary>The panel factories the add-ins registered.</summary>
        internal List<PanelFactory> PanelFactories { get; } = new List<PanelFactory>();

        /// <summary>The application's services as a node sees them when no document is open.</summary>
        internal INodeContext NodeContext => new ApplicationNodeContext(this);

        private sealed class ApplicationNodeContext : INodeContext
        {
            private readonly AnalysisApplication application;
            public ApplicationNodeContext(AnalysisApplication application) { this.application = application; }
            public object GetService(Type serviceType) => application.GetService(serviceType);
            public T GetService<T>() where T : class => application.GetService<T>();
        }
    }
}

// Namespaces that the tools and presenters of 009 import and take nothing from: they need only exist.
namespace Spotfire.Dxp.Application.Files { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Application.Forms { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Columns { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Data.Import.RowLimiting { internal static class NamespacePlaceholder { } }
namespace Spotfire.Dxp.Framework.Storage { internal static class NamespacePlaceholder { } }
