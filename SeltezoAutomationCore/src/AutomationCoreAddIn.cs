using Spotfire.Dxp.Automation.Extension;

namespace Seltezo.AutomationCore {
    class AutomationCoreAddIn : RegisterTasksAddIn {

        public override void RegisterTasks(TaskRegistrar registrar) {
            registrar.Register(new ExecuteIronPython());
        }
    }
}
