// Stand-in for the parts of the host SDK's library that the data-function add-ins use: data-function
// items kept as files in a folder on disk (LibraryManager.Folder, set by the host's `library` command
// or the SPOTFIRE_LIBRARY environment variable). An item at library path /A/B/Title is the file
// Folder/A/B/Title.dxpitem (JSON: type, description, content); its last change is the file's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Spotfire.Dxp.Framework.Library
{
    public sealed partial class LibraryItemType
    {
        public static readonly LibraryItemType DataFunction = new LibraryItemType("DataFunction");
    }

    public partial class LibraryItem
    {
        public string Title { get; internal set; }
        public string Description { get; internal set; }
        public DateTime LastModified { get; internal set; }

        /// <summary>What the item holds (for a data function: its definition).</summary>
        public string Content { get; internal set; }
    }

    public partial class LibraryManager
    {
        private const string ItemExtension = ".dxpitem";

        /// <summary>The folder on disk that holds the library.</summary>
        public string Folder { get; set; } = Environment.GetEnvironmentVariable("SPOTFIRE_LIBRARY")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SpotfireLibrary");

        /// <summary>The items matching every term of <paramref name="searchExpression"/>: <c>*</c> (any), <c>type:NAME</c>, or text in the title.</summary>
        public IEnumerable<LibraryItem> Search(string searchExpression)
        {
            var items = Directory.Exists(Folder)
                ? Directory.GetFiles(Folder, "*" + ItemExtension, SearchOption.AllDirectories).Select(Read).ToList()
                : new List<LibraryItem>();
            foreach (var term in searchExpression.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Where(t => t != "*"))
            {
                items = term.StartsWith("type:", StringComparison.OrdinalIgnoreCase)
                    ? items.Where(i => string.Equals(i.ItemType.Name, term.Substring(5), StringComparison.OrdinalIgnoreCase)).ToList()
                    : items.Where(i => i.Title.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }
            return items.OrderBy(i => i.Path, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Saves an item at <paramref name="path"/> (its folders are created; an item there is replaced).</summary>
        public LibraryItem Save(string path, LibraryItemType itemType, string description, string content)
        {
            var file = FileOf(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, new JObject { ["type"] = itemType.Name, ["description"] = description, ["content"] = content }.ToString());
            return Read(file);
        }

        public void Delete(LibraryItem item)
        {
            var file = FileOf(item.Path);
            if (!System.IO.File.Exists(file)) throw new InvalidOperationException("The library item " + item.Path + " does not exist.");
            System.IO.File.Delete(file);
        }

        private string FileOf(string path)
        {
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Any(p => p == "." || p == "..")) throw new ArgumentException("Invalid library path: " + path);
            return Path.Combine(new[] { Folder }.Concat(parts).ToArray()) + ItemExtension;
        }

        private LibraryItem Read(string file)
        {
            var json = JObject.Parse(System.IO.File.ReadAllText(file));
            var relative = file.Substring(Folder.TrimEnd(Path.DirectorySeparatorChar).Length, file.Length - Folder.TrimEnd(Path.DirectorySeparatorChar).Length - ItemExtension.Length);
            return new LibraryItem
            {
                Path = relative.Replace(Path.DirectorySeparatorChar, '/'),
                Title = Path.GetFileNameWithoutExtension(file),
                ItemType = typeof(LibraryItemType).GetFields().Select(f => f.GetValue(null)).OfType<LibraryItemType>().First(t => t.Name == (string)json["type"]),
                Description = (string)json["description"],
                Content = (string)json["content"],
                LastModified = System.IO.File.GetLastWriteTime(file),
            };
        }
    }
}
