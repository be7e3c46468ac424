using Spotfire.Dxp.Automation.Extension;

namespace Seltezo.DataFunctionAutomationCore {
    class AutomationConnectorCoreAddIn : RegisterTasksAddIn {

        /// <summary>
        /// Both login steps are registered so automation jobs can add either one; a step not
        /// registered here cannot be chosen in a job.
        /// </summary>
        public override void RegisterTasks(TaskRegistrar registrar) {
            registrar.Register(new UserLoginTask());
            registrar.Register(new SessionLoginTask());
        }
    }
}
