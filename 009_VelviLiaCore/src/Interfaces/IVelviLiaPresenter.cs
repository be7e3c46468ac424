/*
 * Presenter contract that exposes the Spotfire document node context it works with.
 */
using Spotfire.Dxp.Framework.DocumentModel;

namespace VelviLia.Core.Interfaces
{
    public interface IVelviLiaPresenter
    {
        #region Properties

        INodeContext Context { get; }
        #endregion
    }
}
