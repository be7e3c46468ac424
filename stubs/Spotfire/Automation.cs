// Stand-in for the host's automation framework: tasks that an automation job runs in order on the
// application, the add-ins that register them, and the base of the WinForms views that edit a task.
// The host stand-in (stubs/SpotfireHost) registers the tasks, builds a job and shows a task's view.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Automation.Framework;

namespace Spotfire.Dxp.Automation.Framework
{
    /// <summary>One step of an automation job.</summary>
    public abstract class Task
    {
        protected Task(string title, string description)
        {
            Title = title;
            Description = description;
        }

        public string Title { get; }
        public string Description { get; }

        protected abstract TaskExecutionStatus ExecuteCore(TaskExecutionContext context);

        public TaskExecutionStatus Execute(TaskExecutionContext context) => ExecuteCore(context);
    }

    /// <summary>What a task runs on: the application with the job's document.</summary>
    public class TaskExecutionContext
    {
        internal TaskExecutionContext(AnalysisApplication application) { Application = application; }

        public AnalysisApplication Application { get; }
    }

    /// <summary>The outcome of a task: success, or failure with its message.</summary>
    public class TaskExecutionStatus
    {
        public TaskExecutionStatus(bool success) : this(success, "") { }

        public TaskExecutionStatus(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; }
        public string Message { get; }
    }

    /// <summary>Base of the views that edit a task; registered per task type under this kind of view.</summary>
    public class BaseTasksControl : UserControl
    {
        /// <summary>Raised each time the view saves its changes into its task.</summary>
        internal event EventHandler TaskChanged;

        /// <summary>Fills the controls from the task.</summary>
        protected virtual void UpdateControlsCore() { }

        internal void UpdateControls() => UpdateControlsCore();

        /// <summary>Applies <paramref name="save"/> to <paramref name="task"/> and tells the job it changed.</summary>
        protected void SaveChangesAndNotify<T>(T task, Action<T> save) where T : Task
        {
            save(task);
            TaskChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Spotfire.Dxp.Automation.Extension
{
    /// <summary>Collects the tasks an add-in offers to automation jobs.</summary>
    public sealed class TaskRegistrar
    {
        private readonly List<Task> tasks;
        internal TaskRegistrar(List<Task> tasks) { this.tasks = tasks; }

        public void Register(Task task) => tasks.Add(task);
    }

    /// <summary>An add-in of automation tasks: the host creates it and calls RegisterTasks.</summary>
    public abstract class RegisterTasksAddIn
    {
        public abstract void RegisterTasks(TaskRegistrar registrar);
    }
}
