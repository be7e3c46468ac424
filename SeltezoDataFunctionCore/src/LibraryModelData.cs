using System;
using Spotfire.Dxp.Framework.Library;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// One data function of the library: the library item and the protocol it runs.
    /// </summary>
    public class LibraryModelData
    {
        internal LibraryModelData(LibraryItem p_item)
        {
            Item = p_item;
        }

        internal LibraryItem Item { get; }

        public string Title => Item.Title;

        public string ProtocolPath => Item.Content;

        public DateTime LastModified => Item.LastModified;

        public string LibraryPath => Item.Path;

        public string Description => Item.Description;
    }
}
