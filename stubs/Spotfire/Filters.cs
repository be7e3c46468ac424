// Stand-in for the host SDK's filters (Spotfire.Dxp.Application.Filters, Spotfire.Dxp.Data.Filters):
// filtering schemes holding one filter per column, check-box and range filters over a table's rows.
namespace Spotfire.Dxp.Application.Filters
{
    /// <summary>A filter on one column.</summary>
    public partial class Filter
    {
    }
}

namespace Spotfire.Dxp.Data.Filters
{
    /// <summary>Placeholder until the members are written.</summary>
    internal static partial class FiltersNamespace { }
}
