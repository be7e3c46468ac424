// Stand-in for the host SDK's framework namespaces (application model, document model, preferences,
// licensing, persistence). Plain in-memory behaviour: services, change triggers on document nodes,
// preferences held in memory, notifications printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Spotfire.Dxp.Framework.ApplicationModel
{
    /// <summary>A service container: services by type.</summary>
    public partial class ServiceContainer
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(Type type, object service) => services[type] = service;

        public object GetService(Type type)
        {
            if (services.TryGetValue(type, out var service)) return service;
            return services.Values.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetService<T>() where T : class => (T)GetService(typeof(T));
    }

    /// <summary>A notification as the host shows it.</summary>
    public partial class Notification
    {
        public string Level { get; internal set; }
        public string Title { get; internal set; }
        public string Summary { get; internal set; }
        public string Details { get; internal set; }
        public override string ToString() => $"[notification {Level}] {Title}: {Summary}" + (string.IsNullOrEmpty(Details) ? "" : " | " + Details.Split('\n')[0]);
    }

    /// <summary>Notifications are printed and kept.</summary>
    public partial class NotificationService
    {
        public List<Notification> Notifications { get; } = new List<Notification>();

        private void Add(string level, string title, string summary, string details)
        {
            var notification = new Notification { Level = level, Title = title, Summary = summary, Details = details };
            Notifications.Add(notification);
            Console.WriteLine(notification);
        }

        public void AddErrorNotification(string title, string summary, string details) => Add("error", title, summary, details);
        public void AddWarningNotification(string title, string summary, string details) => Add("warning", title, summary, details);
        public void AddInformationNotification(string title, string summary, string details) => Add("information", title, summary, details);
    }
}

namespace Spotfire.Dxp.Framework.DocumentModel
{
    using Spotfire.Dxp.Framework.ApplicationModel;

    /// <summary>Names a property of a document node (the thing a trigger watches).</summary>
    public sealed partial class PropertyName
    {
        public string Name { get; }
        public PropertyName(string name) { Name = name; }
        public override string ToString() => Name;
    }

    /// <summary>Base of every node in a document: a parent, services through its context, change triggers.</summary>
    [Serializable]
    public abstract partial class DocumentNode
    {
        [NonSerialized] private DocumentNode parent;
        [NonSerialized] private List<KeyValuePair<PropertyName, Action<DocumentNode, PropertyName>>> watchers;

        protected DocumentNode() { }
        protected DocumentNode(SerializationInfo info, StreamingContext context) { }

        /// <summary>The node that holds this one.</summary>
        public DocumentNode Parent { get => parent; internal set => parent = value; }

        /// <summary>Services of the application that holds the document.</summary>
        public virtual INodeContext Context => parent?.Context;

        public object GetService(Type serviceType) => Context?.GetService(serviceType);

        protected virtual void DeclareInternalEventHandlers(InternalEventManager eventManager) { }

        internal void AttachHandlers(InternalEventManager eventManager) => DeclareInternalEventHandlers(eventManager);

        internal void Watch(PropertyName name, Action<DocumentNode, PropertyName> handler)
        {
            (watchers ??= new List<KeyValuePair<PropertyName, Action<DocumentNode, PropertyName>>>()).Add(new KeyValuePair<PropertyName, Action<DocumentNode, PropertyName>>(name, handler));
        }

        internal void Unwatch(Action<DocumentNode, PropertyName> handler) => watchers?.RemoveAll(w => w.Value == handler);

        /// <summary>Tells the watchers of <paramref name="name"/> that it changed (after the running change ends).</summary>
        protected void OnPropertyChanged(PropertyName name)
        {
            ExternalEventManager.Notify(this, name);
            for (var node = this; node != null; node = node.Parent) if (node is Spotfire.Dxp.Application.Document document) document.IsDirty = true;
            if (watchers == null) return;
            foreach (var watcher in watchers.Where(w => w.Key == name).ToList())
            {
                EventQueue.Post(() => watcher.Value(this, name));
            }
        }
    }

    /// <summary>Services as a document node sees them.</summary>
    public interface INodeContext
    {
        object GetService(Type serviceType);
        T GetService<T>() where T : class;
    }

    /// <summary>Runs change handlers one after another, never inside each other, as a transaction's end would.</summary>
    internal static class EventQueue
    {
        private static readonly Queue<Action> queue = new Queue<Action>();
        private static bool running;

        public static void Post(Action action)
        {
            queue.Enqueue(action);
            if (running) return;
            running = true;
            try
            {
                while (queue.Count > 0)
                {
                    var next = queue.Dequeue();
                    try { next(); }
                    catch (Exception ex) { Console.WriteLine("[host] event handler failed: " + ex.GetType().Name + ": " + ex.Message); }
                }
            }
            finally { running = false; }
        }
    }

    /// <summary>What a handler declared by a node listens to.</summary>
    public partial class Trigger
    {
        internal DocumentNode Node { get; private set; }
        internal PropertyName[] Names { get; private set; }

        public static Trigger CreatePropertyTrigger(DocumentNode node, params PropertyName[] propertyNames) =>
            new Trigger { Node = node, Names = propertyNames };
    }

    /// <summary>The handlers a node declares; they stay in force while the node is in the document.</summary>
    public partial class InternalEventManager
    {
        private readonly List<KeyValuePair<DocumentNode, Action<DocumentNode, PropertyName>>> handlers = new List<KeyValuePair<DocumentNode, Action<DocumentNode, PropertyName>>>();

        public void AddEventHandler(Action<DocumentNode, PropertyName> handler, Trigger trigger)
        {
            foreach (var name in trigger.Names) trigger.Node.Watch(name, handler);
            handlers.Add(new KeyValuePair<DocumentNode, Action<DocumentNode, PropertyName>>(trigger.Node, handler));
        }

        internal void Clear()
        {
            foreach (var handler in handlers) handler.Key.Unwatch(handler.Value);
            handlers.Clear();
        }
    }

    /// <summary>A node that an add-in puts into the document.</summary>
    [Serializable]
    public abstract partial class CustomNode : DocumentNode
    {
        [NonSerialized] internal InternalEventManager EventManager;

        protected CustomNode() { }
        protected CustomNode(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>The document's custom nodes, at most one of each type.</summary>
    public partial class CustomNodeCollection : IEnumerable<CustomNode>
    {
        private readonly DocumentNode owner;
        private readonly List<CustomNode> nodes = new List<CustomNode>();

        internal CustomNodeCollection(DocumentNode owner) { this.owner = owner; }

        public bool TryGetNode<T>(out T node) where T : CustomNode
        {
            node = nodes.OfType<T>().FirstOrDefault();
            return node != null;
        }

        public T AddNewIfNeeded<T>() where T : CustomNode, new()
        {
            if (TryGetNode(out T existing)) return existing;
            var node = new T { Parent = owner };
            nodes.Add(node);
            node.EventManager = new InternalEventManager();
            node.AttachHandlers(node.EventManager);
            return node;
        }

        public bool Remove(CustomNode node)
        {
            node.EventManager?.Clear();
            return nodes.Remove(node);
        }

        public IEnumerator<CustomNode> GetEnumerator() => nodes.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Spotfire.Dxp.Framework.Persistence
{
    /// <summary>Version of a persisted type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class PersistenceVersionAttribute : Attribute
    {
        public PersistenceVersionAttribute(int major, int minor) { }
    }
}

namespace Spotfire.Dxp.Framework.License
{
    /// <summary>A host entitlement an add-in declares; recorded by the host, it does not gate tools here.</summary>
    public partial class LicensedFunction
    {
        public static List<LicensedFunction> Declared { get; } = new List<LicensedFunction>();

        public string Name { get; }
        public string DisplayName { get; }
        public string Description { get; }

        internal LicensedFunction(string name, string displayName, string description)
        {
            Name = name;
            DisplayName = displayName;
            Description = description;
            Declared.Add(this);
        }
    }
}

namespace Spotfire.Dxp.Framework.Preferences
{
    using System.Reflection;

    public enum PreferencePersistenceScope { Local, Server }

    public enum PreferenceUsage { UserGroup, SingleUserGroup, User }

    /// <summary>One value of a preference, held in memory.</summary>
    public partial class PreferenceProperty<T> : PreferenceProperty
    {
        public PreferenceProperty(string name, string version, PreferencePersistenceScope scope, PreferenceUsage usage)
            : this(name, version, scope, usage, default(T)) { }

        public PreferenceProperty(string name, string version, PreferencePersistenceScope scope, PreferenceUsage usage, T defaultValue)
            : base(name)
        {
            Value = defaultValue;
        }

        public T Value { get; set; }

        public override object ValueAsObject
        {
            get => Value;
            set => Value = value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T));
        }
    }

    /// <summary>A preference value whatever its type.</summary>
    public abstract partial class PreferenceProperty
    {
        protected PreferenceProperty(string name) { Name = name; }
        public string Name { get; }
        public abstract object ValueAsObject { get; set; }
    }

    /// <summary>A group of preference values shown under a category.</summary>
    [Serializable]
    public abstract partial class CustomPreference
    {
        [NonSerialized] private readonly List<PreferenceProperty> properties = new List<PreferenceProperty>();

        protected CustomPreference() { }

        protected PreferenceProperty<T> AddPreference<T>(PreferenceProperty<T> property)
        {
            properties.Add(property);
            return property;
        }

        public IEnumerable<PreferenceProperty> Properties => properties;

        public abstract string Category { get; }
        public abstract string SubCategory { get; }
    }

    /// <summary>The registered preferences, one instance of each type.</summary>
    public partial class PreferenceManager
    {
        private readonly Dictionary<Type, CustomPreference> preferences = new Dictionary<Type, CustomPreference>();

        public IEnumerable<CustomPreference> Preferences => preferences.Values;

        public void Register(Type type)
        {
            if (preferences.ContainsKey(type)) throw new InvalidOperationException("Preference already registered: " + type.FullName);
            preferences[type] = (CustomPreference)Activator.CreateInstance(type, true);
        }

        public T GetPreference<T>() where T : CustomPreference
        {
            if (!preferences.TryGetValue(typeof(T), out var preference)) throw new InvalidOperationException("Preference not registered: " + typeof(T).FullName);
            return (T)preference;
        }
    }
}
