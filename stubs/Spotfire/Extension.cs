// Stand-in for the host SDK's extension points: add-ins and their registrars, tools with menu
// text and prompting, application event handlers, licence declarations. The host stand-in
// (stubs/SpotfireHost) calls the Register methods and runs the tools.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.License;
using Spotfire.Dxp.Framework.Preferences;

namespace Spotfire.Dxp.Application.Extension
{
    /// <summary>Where a tool appears in the menus.</summary>
    public partial class MenuCategory
    {
        public static readonly MenuCategory Default = new MenuCategory(new string[0]);

        private MenuCategory(string[] path) { Path = path; }

        public string[] Path { get; }

        public static MenuCategory CreateCustom(params string[] path) => new MenuCategory(path);

        public override string ToString() => string.Join(" > ", Path);
    }

    /// <summary>A named menu group with an icon.</summary>
    public partial class CustomMenuGroup
    {
        public CustomMenuGroup(string title, Image icon)
        {
            Title = title;
            Icon = icon;
        }

        public string Title { get; }
        public Image Icon { get; }
    }

    /// <summary>A tool whatever its context type.</summary>
    public abstract partial class Tool
    {
        internal Tool(string menuText, LicensedFunction requiredLicense, MenuCategory category, Image icon)
        {
            MenuText = menuText;
            RequiredLicense = requiredLicense;
            Category = category ?? MenuCategory.Default;
            Icon = icon;
        }

        public string MenuText { get; }
        public LicensedFunction RequiredLicense { get; }
        public MenuCategory Category { get; }
        public CustomMenuGroup MenuGroup { get; internal set; }
        public Image Icon { get; }

        /// <summary>The type of what the tool runs on (the application, the document, ...).</summary>
        public abstract Type ContextType { get; }

        public abstract bool IsEnabled(object context);
        public abstract bool IsVisible(object context);
        public abstract bool SupportsPrompting { get; }
        public abstract void Execute(object context);
        public abstract IEnumerable<object> ExecuteAndPrompt(object context);
    }

    /// <summary>A tool on a context of type <typeparamref name="TContext"/>; runs only when enabled, as from its menu.</summary>
    public abstract partial class CustomTool<TContext> : Tool where TContext : class
    {
        protected CustomTool(string menuText) : this(menuText, null, MenuCategory.Default) { }
        protected CustomTool(string menuText, LicensedFunction requiredLicense) : this(menuText, requiredLicense, MenuCategory.Default) { }
        protected CustomTool(string menuText, LicensedFunction requiredLicense, MenuCategory category) : this(menuText, requiredLicense, category, null) { }
        protected CustomTool(string menuText, LicensedFunction requiredLicense, MenuCategory category, Image icon) : base(menuText, requiredLicense, category, icon) { }

        public override Type ContextType => typeof(TContext);

        protected virtual bool IsEnabledCore(TContext context) => true;
        protected virtual bool IsVisibleCore(TContext context) => true;
        protected virtual bool GetSupportsPromptingCore() => false;
        protected virtual void ExecuteCore(TContext context) { }

        protected virtual IEnumerable<object> ExecuteAndPromptCore(TContext context)
        {
            ExecuteCore(context);
            return Enumerable.Empty<object>();
        }

        public bool IsEnabled(TContext context) => IsEnabledCore(context);
        public bool IsVisible(TContext context) => IsVisibleCore(context);
        public override bool SupportsPrompting => GetSupportsPromptingCore();

        public void Execute(TContext context)
        {
            if (IsEnabled(context)) ExecuteCore(context);
        }

        public IEnumerable<object> ExecuteAndPrompt(TContext context) =>
            IsEnabled(context) ? ExecuteAndPromptCore(context) : Enumerable.Empty<object>();

        public override bool IsEnabled(object context) => IsEnabled((TContext)context);
        public override bool IsVisible(object context) => IsVisible((TContext)context);
        public override void Execute(object context) => Execute((TContext)context);
        public override IEnumerable<object> ExecuteAndPrompt(object context) => ExecuteAndPrompt((TContext)context);
    }

    /// <summary>Receives the application when it starts.</summary>
    public abstract partial class CustomApplicationEventHandler
    {
        protected virtual void OnApplicationInstanceCreated(AnalysisApplication application) { }

        internal void RaiseApplicationInstanceCreated(AnalysisApplication application) => OnApplicationInstanceCreated(application);
    }

    /// <summary>Declares the host entitlements (licensed functions) of an add-in.</summary>
    public abstract partial class CustomLicense
    {
        public partial class Functions
        {
            protected Functions() { }

            protected static LicensedFunction CreateLicensedFunction(string name, string displayName, string description) =>
                new LicensedFunction(name, displayName, description);
        }
    }

    /// <summary>An add-in: the host creates it and calls its Register methods.</summary>
    public abstract partial class AddIn
    {
        protected virtual void OnAnalysisServicesRegistered(ServiceProvider serviceProvider) { }
        protected virtual void RegisterTools(ToolRegistrar registrar) { }
        protected virtual void RegisterPreferences(PreferenceRegistrar registrar) { }
        protected virtual void RegisterApplicationEventHandlers(ApplicationEventHandlerRegistrar registrar) { }
        protected virtual void RegisterViews(ViewRegistrar registrar) { }

        /// <summary>Registers everything the add-in offers with <paramref name="application"/> and returns its event handlers.</summary>
        internal List<CustomApplicationEventHandler> RegisterAll(AnalysisApplication application, Dictionary<Type, Dictionary<Type, Type>> views)
        {
            var handlers = new ApplicationEventHandlerRegistrar();
            RegisterPreferences(new PreferenceRegistrar(application.GetService<PreferenceManager>()));
            OnAnalysisServicesRegistered(new ServiceProvider(application.Services));
            RegisterTools(new ToolRegistrar(application.Toolbox));
            RegisterPanelFactories(application);
            RegisterViews(new ViewRegistrar(views));
            RegisterApplicationEventHandlers(handlers);
            return handlers.Handlers;
        }

        public sealed partial class ServiceProvider
        {
            private readonly ServiceContainer services;
            internal ServiceProvider(ServiceContainer services) { this.services = services; }
            public T GetService<T>() where T : class => services.GetService<T>();
        }

        public sealed partial class ToolRegistrar
        {
            private readonly Toolbox toolbox;
            internal ToolRegistrar(Toolbox toolbox) { this.toolbox = toolbox; }

            public void Register<TContext>(CustomTool<TContext> tool) where TContext : class
            {
                if (toolbox.Tools.Any(t => t.GetType() == tool.GetType() && t.MenuText == tool.MenuText)) throw new InvalidOperationException("Tool already registered: " + tool.MenuText);
                toolbox.Add(tool);
            }

            public void Register<TContext>(CustomTool<TContext> tool, CustomMenuGroup group) where TContext : class
            {
                Register(tool);
                tool.MenuGroup = group;
            }
        }

        public sealed partial class PreferenceRegistrar
        {
            private readonly PreferenceManager manager;
            internal PreferenceRegistrar(PreferenceManager manager) { this.manager = manager; }

            public void Register<T>() where T : CustomPreference, new() => manager.Register(typeof(T));
        }

        public sealed partial class ApplicationEventHandlerRegistrar
        {
            internal List<CustomApplicationEventHandler> Handlers { get; } = new List<CustomApplicationEventHandler>();

            public void Register(CustomApplicationEventHandler handler) => Handlers.Add(handler);
        }

        /// <summary>Views by the kind of view (a control type) and the model type they show.</summary>
        public sealed partial class ViewRegistrar
        {
            private readonly Dictionary<Type, Dictionary<Type, Type>> views;
            internal ViewRegistrar(Dictionary<Type, Dictionary<Type, Type>> views) { this.views = views; }

            public void Register(Type viewKind, Type modelType, Type viewType)
            {
                if (!views.TryGetValue(viewKind, out var byModel)) views[viewKind] = byModel = new Dictionary<Type, Type>();
                byModel[modelType] = viewType;
            }
        }
    }
}
