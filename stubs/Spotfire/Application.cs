// Stand-in for the host SDK's application namespace: the running application with its services,
// the open document (data, properties, custom nodes, scripting) saved to and opened from a file,
// and the toolbox of registered tools.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Scripting;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Preferences;

namespace Spotfire.Dxp.Application
{
    public partial class DocumentChangedEventArgs : EventArgs
    {
    }

    public partial class ClosingEventArgs<T> : EventArgs
    {
        public ClosingEventArgs(T item) { Item = item; }
        public T Item { get; }
    }

    /// <summary>The document: its data, custom nodes and scripting.</summary>
    public partial class Document : DocumentNode, INodeContext
    {
        private readonly AnalysisApplication application;

        internal Document(AnalysisApplication application)
        {
            this.application = application;
            Data = new DataManager { Parent = this };
            CustomNodes = new CustomNodeCollection(this);
            ScriptManager = new ScriptManager(this);
        }

        public override INodeContext Context => this;

        object INodeContext.GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : serviceType == typeof(DataManager) ? Data : application.GetService(serviceType);
        T INodeContext.GetService<T>() => (T)((INodeContext)this).GetService(typeof(T));

        public DataManager Data { get; }
        public CustomNodeCollection CustomNodes { get; }
        public ScriptManager ScriptManager { get; }

        /// <summary>The file the document was opened from or last saved to.</summary>
        public string FilePath { get; internal set; }

        internal void SaveTo(string path)
        {
            var json = new JObject
            {
                ["properties"] = new JArray(Data.Properties.GetProperties(DataPropertyClass.Document).Select(p => new JObject
                {
                    ["name"] = p.Name, ["type"] = p.DataType.Name, ["attributes"] = (int)p.Attributes, ["value"] = p.Value == null ? null : JToken.FromObject(p.Value)
                })),
                ["tables"] = new JArray(Data.Tables.Select(t => new JObject
                {
                    ["name"] = t.Name,
                    ["columns"] = new JArray(t.Columns.Select(c => new JObject { ["name"] = c.Name, ["type"] = c.DataType.Name, ["values"] = JArray.FromObject(Enumerable.Range(0, t.RowCount).Select(c.GetValue)) }))
                })),
                ["pages"] = SavePages()
            };
            File.WriteAllText(path, json.ToString());
            FilePath = path;
            IsDirty = false;
        }

        internal void LoadFrom(string path)
        {
            var json = JObject.Parse(File.ReadAllText(path));
            foreach (var p in json["properties"])
            {
                var property = DataProperty.CreateCustomPrototype((string)p["name"], DataType.FromName((string)p["type"]), (DataPropertyAttributes)(int)p["attributes"]);
                property.Value = ((JValue)p["value"])?.Value;
                Data.Properties.AddProperty(DataPropertyClass.Document, property);
            }
            foreach (var t in json["tables"])
            {
                var table = Data.Tables.Add((string)t["name"]);
                var columns = t["columns"].Select(c => table.Columns.Add((string)c["name"], DataType.FromName((string)c["type"]))).ToList();
                var values = t["columns"].Select(c => c["values"].Select(v => ((JValue)v).Value).ToList()).ToList();
                for (var r = 0; r < (values.Count > 0 ? values[0].Count : 0); r++) table.AddRow(values.Select(v => v[r]).ToList());
            }
            LoadPages(json["pages"], application);
            FilePath = path;
            IsDirty = false;
        }
    }

    /// <summary>The document as the application holds it.</summary>
    public sealed partial class AnalysisDocument : Document
    {
        internal AnalysisDocument(AnalysisApplication application) : base(application) { }
    }

    /// <summary>The registered tools.</summary>
    public partial class Toolbox
    {
        private readonly List<Tool> tools = new List<Tool>();

        public IEnumerable<Tool> Tools => tools;

        internal void Add(Tool tool) => tools.Add(tool);

        public bool TryGetTool<T>(out T tool) where T : Tool
        {
            tool = tools.OfType<T>().FirstOrDefault();
            return tool != null;
        }
    }

    /// <summary>The running application: services, the open document and its events.</summary>
    public partial class AnalysisApplication
    {
        private readonly ServiceContainer services = new ServiceContainer();

        public AnalysisApplication()
        {
            services.AddService(typeof(AnalysisApplication), this);
            services.AddService(typeof(PreferenceManager), new PreferenceManager());
            services.AddService(typeof(NotificationService), new NotificationService());
            services.AddService(typeof(Spotfire.Dxp.Framework.Library.LibraryManager), new Spotfire.Dxp.Framework.Library.LibraryManager());
            services.AddService(typeof(ConnectivityService), new ConnectivityService());
            services.AddService(typeof(ProgressService), new ProgressService());
            services.AddService(typeof(ApplicationThread), new ApplicationThread());
            services.AddService(typeof(UserContext), new UserContext());
            Current = this;
        }

        public AnalysisDocument Document { get; private set; }
        public Toolbox Toolbox { get; } = new Toolbox();

        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<ClosingEventArgs<Document>> DocumentClosing;

        public ServiceContainer Services => services;
        public object GetService(Type serviceType) => services.GetService(serviceType);
        public T GetService<T>() where T : class => services.GetService<T>();

        private void Replace(AnalysisDocument document)
        {
            var closing = Document != null ? new ClosingEventArgs<Document>(Document) : null;
            if (closing != null) DocumentClosing?.Invoke(this, closing);
            Document = document;
            document?.AutoConfigure();
            closing?.RunCloseActions();
            DocumentChanged?.Invoke(this, new DocumentChangedEventArgs());
        }

        /// <summary>Opens a document saved by <see cref="SaveAs(string)"/>.</summary>
        public void Open(string fileName) => Open(fileName, (Action<Document>)null);

        /// <summary>Opens a saved document, <paramref name="prepare"/> finishing it (where it comes from, its settings) before the document events.</summary>
        internal void Open(string fileName, Action<Document> prepare)
        {
            var document = new AnalysisDocument(this);
            document.LoadFrom(fileName);
            prepare?.Invoke(document);
            document.IsDirty = false;
            Replace(document);
        }

        /// <summary>Opens a new document holding one table made from <paramref name="dataSource"/>.</summary>
        public void Open(DataSource dataSource)
        {
            var document = new AnalysisDocument(this);
            dataSource.Load(document.Data.Tables.Add(dataSource.TableName));
            Replace(document);
        }

        public void Close()
        {
            if (Document != null) Replace(null);
        }

        public void Save()
        {
            if (Document?.FilePath == null) throw new InvalidOperationException("The document has not been saved to a file yet.");
            Document.SaveTo(Document.FilePath);
        }

        public void SaveAs(string fileName) => Document.SaveTo(fileName);
    }
}
