// Stand-in for the host SDK's visuals: visuals on the pages of a document.
using Spotfire.Dxp.Framework.DocumentModel;

namespace Spotfire.Dxp.Application.Visuals
{
    /// <summary>A visual on a page.</summary>
    public class Visual : DocumentNode
    {
        public string Title { get; set; }
    }
}
