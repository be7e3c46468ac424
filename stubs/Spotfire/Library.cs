// Stand-in for the host SDK's library: items kept in a folder on disk.
namespace Spotfire.Dxp.Framework.Library
{
    /// <summary>The library of the server the application is connected to.</summary>
    public partial class LibraryManager
    {
    }
}
