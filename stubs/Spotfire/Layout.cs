// Stand-in for the host SDK's page layout (Spotfire.Dxp.Application.Layout): how the visuals of a page are arranged.
namespace Spotfire.Dxp.Application.Layout
{
    /// <summary>The arrangement of a page's visuals.</summary>
    public partial class LayoutDefinition
    {
    }
}
