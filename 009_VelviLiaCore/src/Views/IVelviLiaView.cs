/*
 * View contract for navigating to a URL and refreshing the display.
 */
namespace VelviLia.Core.Views
{
    public interface IVelviLiaView
    {
        #region Methods

        void Navigate(string url);

        void Refresh();
        #endregion
    }
}
