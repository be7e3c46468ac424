/*
 * Registers IronPythonControl as the view for ExecuteIronPython tasks, after keeping the base
 * class's own view registrations.
 */
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Automation.Framework;
using Seltezo.AutomationCore;

namespace Seltezo.AutomationForms
{
    class FormsAddIn : AddIn
    {
        protected override void RegisterViews(AddIn.ViewRegistrar registrar)
        {
            base.RegisterViews(registrar);
            registrar.Register(typeof(BaseTasksControl), typeof(ExecuteIronPython), typeof(IronPythonControl));
        }
    }
}
