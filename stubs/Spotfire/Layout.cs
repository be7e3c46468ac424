// Stand-in for the host SDK's page layout (Spotfire.Dxp.Application.Layout): how the visuals of a page are
// arranged, kept as text such as "Stacked(Visual 1,SideBySide(Visual 2,Visual 3))" on the page it is applied to.
using System.Text;

namespace Spotfire.Dxp.Application.Layout
{
    /// <summary>The ways a page can tile its visuals.</summary>
    public enum TileMode { Evenly, SideBySide, Stacked, MaximizeActive }

    /// <summary>An arrangement of a page's visuals in nested stacked and side-by-side sections.</summary>
    public partial class LayoutDefinition
    {
        private readonly StringBuilder text = new StringBuilder();
        private bool separate;

        public void BeginStackedSection() => Begin("Stacked");
        public void BeginSideBySideSection() => Begin("SideBySide");

        public void Add(Visual visual)
        {
            text.Append(separate ? "," : "").Append(visual.Title);
            separate = true;
        }

        public void EndSection()
        {
            text.Append(')');
            separate = true;
        }

        private void Begin(string kind)
        {
            text.Append(separate ? "," : "").Append(kind).Append('(');
            separate = false;
        }

        public override string ToString() => text.ToString();
    }
}
