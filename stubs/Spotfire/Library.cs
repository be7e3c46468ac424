// Stand-in for the host SDK's library: items kept as files in a folder on disk (LibraryManager.Folder,
// from the SPOTFIRE_LIBRARY environment variable or the host's `library` command; see
// DataFunctionSupport.cs for the file layout). Folders are the folders on disk; an analysis holds a
// saved document, an SBDF data file the stand-in data file text.
using System;
using System.IO;
using System.Linq;

namespace Spotfire.Dxp.Framework.Library
{
    public sealed partial class LibraryItemType
    {
        public static readonly LibraryItemType SbdfDataFile = new LibraryItemType("SbdfDataFile");
    }

    /// <summary>What a lookup reads of an item besides its path and type (here everything is read).</summary>
    public enum LibraryItemRetrievalOption { IncludePath, IncludeProperties }

    public partial class LibraryItemMetadataSettings
    {
        public void SetProperty(string name, params string[] values) { }
    }

    /// <summary>The library of the server the application is connected to.</summary>
    public partial class LibraryManager
    {
        /// <summary>The item of that type at <paramref name="path"/> (a path from the library root, with or without the leading slash).</summary>
        public bool TryGetItem(string path, LibraryItemType itemType, out LibraryItem item, params LibraryItemRetrievalOption[] options)
        {
            item = null;
            var parts = (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == "." || p == "..")) return false;
            if (itemType == LibraryItemType.Folder)
            {
                var folder = Path.Combine(new[] { Folder }.Concat(parts).ToArray());
                if (Directory.Exists(folder)) item = new LibraryItem { Path = "/" + string.Join("/", parts), Title = parts.LastOrDefault() ?? "", ItemType = LibraryItemType.Folder };
                return item != null;
            }
            if (parts.Length == 0 || !System.IO.File.Exists(FileOf(path))) return false;
            var found = Read(FileOf(path));
            item = found.ItemType == itemType ? found : null;
            return item != null;
        }

        /// <summary>The item (or folder) whose id is <paramref name="id"/>.</summary>
        public bool TryGetItem(Guid id, out LibraryItem item, params LibraryItemRetrievalOption[] options)
        {
            item = Directory.Exists(Folder) ? Search("*").FirstOrDefault(i => i.Id == id) : null;
            return item != null;
        }
    }
}
