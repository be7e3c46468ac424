namespace VelviLia.Core.Legacy.Visualizations
{
    /// <summary>
    /// Label visibility codes (0 none, 1 marked, 2 all), as the sibling visualizations read LabelVisibility
    /// </summary>
    public enum AxeVisibility
    {
        NONE = 0,
        SEMI = 1,
        FULL = 2
    }

    /// <summary>
    /// Label orientation codes (0 horizontal, 1 vertical), as the sibling visualizations read LabelOrientation
    /// </summary>
    public enum AxeGridLineOrientation
    {
        HORIZONTAL = 0,
        VERTICAL = 1
    }

    /// <summary>
    /// Trellis mode codes (0 rows and columns, 1 panels) and tooltip display mode codes (0 and 1),
    /// as the sibling visualizations read TrellisMode and TooltipDisplayMode
    /// </summary>
    public enum VisualOtherFilter
    {
        TRELLIS_MODE = 0,
        VIEW_MODE = 1,
        FULL_TOOLTIP = 0,
        DEFAULT_TOOLTIP = 1
    }
}
