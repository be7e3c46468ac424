// Stand-in for the host SDK's document members that 009's tools, presenters and page adapter call: new and
// auto-configured documents, where a document was opened from or saved to (and whether it changed since),
// close actions, document properties added, tested and removed, tables exported to and read from the library,
// the data tables' save settings, and the preference objects service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Export;
using Spotfire.Dxp.Framework.Library;

namespace Spotfire.Dxp.Application
{
    public partial class ClosingEventArgs<T>
    {
        private readonly List<Action> closeActions = new List<Action>();

        /// <summary>Work to do once the item is closed.</summary>
        public void AddCloseAction(Action action) => closeActions.Add(action);

        internal void RunCloseActions() => closeActions.ForEach(a => a());
    }

    public partial class Document
    {
        /// <summary>Changed since it was opened or saved.</summary>
        internal bool IsDirty { get; set; }

        /// <summary>The library item the document was opened from or last saved to.</summary>
        internal LibraryItem LibraryItem { get; set; }

        /// <summary>Gives a document without pages its first page.</summary>
        public void AutoConfigure()
        {
            if (Pages.Count == 0) Pages.AddNew();
        }

        /// <summary>No user preferences are kept for documents here: nothing to apply.</summary>
        public void ApplyUserPreferences() { }
    }

    public partial class DocumentMetadata
    {
        public bool IsDirty => document != null && document.IsDirty;
        public string FileNameUsedBySave => document?.FilePath;
        public LibraryItem LibraryItemUsedBySave => document?.LibraryItem;
        public string LoadedFromLibraryPath => document?.LibraryItem?.Path;
    }

    public partial class PageCollection
    {
        public Page this[int index] => pages[index];

        /// <summary>Adds a page with the next free title "Page", "Page (2)", ...</summary>
        public Page AddNew() => AddNew(Enumerable.Range(1, pages.Count + 1).Select(i => i == 1 ? "Page" : "Page (" + i + ")").First(t => pages.All(p => p.Title != t)));
    }

    public partial class AnalysisApplication
    {
        /// <summary>Opens a new, empty document.</summary>
        public void OpenNew() => Replace(new AnalysisDocument(this));
    }
}

namespace Spotfire.Dxp.Data
{
    public partial class DataProperty
    {
        /// <summary>A new property holding <paramref name="value"/>.</summary>
        public static DataProperty CreateCustomPrototype(string name, object value, DataType dataType, DataPropertyAttributes attributes)
        {
            var property = new DataProperty(name, dataType, attributes);
            property.Value = value;
            return property;
        }
    }

    public partial class DataPropertyRegistry
    {
        public bool ContainsProperty(DataPropertyClass propertyClass, string name) => TryGetProperty(propertyClass, name, out _);

        public void RemoveProperty(DataPropertyClass propertyClass, DataProperty property) => Of(propertyClass).Remove(property);
    }

    public partial class DataTableCollection
    {
        public void Remove(string name)
        {
            if (TryGetValue(name, out var table)) Remove(table);
        }
    }

    public partial class DataTable
    {
        /// <summary>Writes the table as an SBDF data file named <paramref name="title"/> in the library folder.</summary>
        public void ExportDataToLibrary(LibraryItem folder, string title)
        {
            using (var stream = new MemoryStream())
            {
                new DataWriter(DataWriterTypeIdentifiers.SbdfDataWriter).Write(stream, this, Enumerable.Range(0, RowCount), Columns.Select(c => c.Name).ToList());
                ((LibraryManager)GetService(typeof(LibraryManager))).Save(folder.Path.TrimEnd('/') + "/" + title, LibraryItemType.SbdfDataFile, null, Encoding.UTF8.GetString(stream.ToArray()));
            }
        }
    }

    /// <summary>How a table is saved in the document: linked to its source or embedded.</summary>
    public partial class DataTableSaveSettings
    {
        public DataTableSaveSettings(DataTable table, bool useLinkedData, bool reuseSettingsWithoutPrompting)
        {
            TableId = table.Id;
            UseLinkedData = useLinkedData;
            ReuseSettingsWithoutPrompting = reuseSettingsWithoutPrompting;
        }

        public Guid TableId { get; }
        public bool UseLinkedData { get; set; }
        public bool ReuseSettingsWithoutPrompting { get; set; }
    }

    public partial class DataSaveSettings
    {
        public List<DataTableSaveSettings> DataTableSettings { get; } = new List<DataTableSaveSettings>();
    }

    public partial class DataManager
    {
        private DataSaveSettings saveSettings;

        public DataSaveSettings SaveSettings => saveSettings ??= new DataSaveSettings();
    }
}

namespace Spotfire.Dxp.Data.Import
{
    /// <summary>An SBDF data file of the library.</summary>
    public partial class SbdfLibraryDataSource : DataFileDataSource
    {
        public SbdfLibraryDataSource(LibraryItem item) : base(new MemoryStream(Encoding.UTF8.GetBytes(item.Content ?? ""))) { }
    }
}

namespace Spotfire.Dxp.Framework.Preferences
{
    /// <summary>The preference objects of the server; here the preferences are those of the PreferenceManager.</summary>
    public partial class PreferenceObjectService
    {
    }
}
