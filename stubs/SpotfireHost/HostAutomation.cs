// The host stand-in's automation part: finds the add-ins that register automation tasks, builds an
// automation job of their tasks and runs it on the document, and shows a task's registered view (a
// WinForms control) in a window, where text is typed into its editor as a user would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Spotfire.Dxp.Automation.Extension;
using Spotfire.Dxp.Automation.Framework;

namespace SpotfireHost
{
    public partial class Host
    {
        private Form taskForm;
        private Task viewTask;
        private int taskEdits;

        /// <summary>The tasks that the automation add-ins registered, one of each kind.</summary>
        public List<Task> RegisteredTasks { get; } = new List<Task>();

        /// <summary>The automation job: its tasks run in order.</summary>
        public List<Task> Job { get; } = new List<Task>();

        /// <summary>The view shown by the last edit command.</summary>
        public BaseTasksControl TaskView { get; private set; }

        private void RegisterTaskAddIns()
        {
            foreach (var type in addInAssemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(RegisterTasksAddIn).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((RegisterTasksAddIn)Activator.CreateInstance(type, true)).RegisterTasks(new TaskRegistrar(RegisteredTasks));
                Out.WriteLine("add-in registered: " + type.FullName);
            }
        }

        /// <summary>task NAME [property=value ...]: adds a new task of a registered kind (by title or type name) to the job.</summary>
        [Command("task")]
        private void AddTask(string rest, List<string> args)
        {
            var kind = RegisteredTasks.FirstOrDefault(t => t.Title == args[0] || t.GetType().Name == args[0] || t.GetType().FullName == args[0]) ?? throw new ArgumentException("no task " + args[0]);
            var task = (Task)Activator.CreateInstance(kind.GetType());
            foreach (var pair in args.Skip(1))
            {
                var name = pair.Substring(0, pair.IndexOf('='));
                var property = task.GetType().GetProperty(name) ?? throw new ArgumentException("no property " + name);
                property.SetValue(task, Convert.ChangeType(pair.Substring(name.Length + 1), property.PropertyType, CultureInfo.InvariantCulture));
            }
            Job.Add(task);
            Out.WriteLine($"task {Job.Count} added: {task.Title} ({task.GetType().FullName})");
        }

        /// <summary>job: runs the job's tasks in order on the application and its document, printing each status.</summary>
        [Command("job")]
        private void RunJob(string rest, List<string> args)
        {
            var context = new TaskExecutionContext(Application);
            for (var i = 0; i < Job.Count; i++)
            {
                var status = Job[i].Execute(context);
                Out.WriteLine($"task {i + 1} {Job[i].Title}: {status.Success}" + (string.IsNullOrEmpty(status.Message) ? "" : " - " + status.Message.TrimEnd()));
            }
        }

        /// <summary>edit [N]: shows the registered view of task N of the job (the last by default) in a window.</summary>
        [Command("edit")]
        private void Edit(string rest, List<string> args)
        {
            var task = viewTask = Job[args.Count > 0 ? int.Parse(args[0]) - 1 : Job.Count - 1];
            if (!Views.TryGetValue(typeof(BaseTasksControl), out var views) || !views.TryGetValue(task.GetType(), out var viewType)) throw new InvalidOperationException("no view registered for " + task.GetType().FullName);
            taskForm?.Dispose();
            TaskView = (BaseTasksControl)Activator.CreateInstance(viewType, task);
            TaskView.Dock = DockStyle.Fill;
            TaskView.TaskChanged += (sender, e) => taskEdits++;
            taskForm = new Form { Text = task.Title, ClientSize = new Size(420, 260) };
            taskForm.Controls.Add(TaskView);
            TaskView.UpdateControls();
            taskForm.Show();
            System.Windows.Forms.Application.DoEvents();
            Out.WriteLine($"view shown: {viewType.FullName} for {task.Title}");
            PrintView(task);
        }

        /// <summary>type TEXT: types TEXT at the end of the shown view's editor, key by key (\n is Enter).</summary>
        [Command("type")]
        private void Type(string rest, List<string> args)
        {
            var editor = Descendants(TaskView).OfType<TextBoxBase>().First();
            editor.Focus();
            editor.Select(editor.TextLength, 0);
            taskEdits = 0;
            // A key typed replaces the selection at the caret (SendKeys doesn't reach the control under Mono).
            foreach (var key in rest.Replace("\\n", "\n")) editor.SelectedText = key == '\n' ? Environment.NewLine : key.ToString();
            System.Windows.Forms.Application.DoEvents();
            Out.WriteLine($"typed: {taskEdits} edit(s) saved into the task");
            PrintView(viewTask);
        }

        /// <summary>screenshot FILE: captures the screen with the shown view (ImageMagick's import).</summary>
        [Command("screenshot")]
        private void Screenshot(string rest, List<string> args)
        {
            System.Windows.Forms.Application.DoEvents();
            using (var import = Process.Start("import", "-window root \"" + args[0] + "\"")) import.WaitForExit();
            Out.WriteLine("screenshot: " + args[0]);
        }

        /// <summary>The width of the view's line-number margin (the control named Margin0), or -1 when it has none.</summary>
        public int TaskViewMarginWidth() => TaskView.Controls.Find("Margin0", true).FirstOrDefault()?.Width ?? -1;

        private void PrintView(Task task)
        {
            var editor = Descendants(TaskView).OfType<TextBoxBase>().First();
            Out.WriteLine("editor text: " + editor.Text.Replace("\r", "").Replace("\n", "\\n"));
            Out.WriteLine($"line-number margin: {TaskViewMarginWidth()} px");
            foreach (var property in task.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Task)))
                Out.WriteLine($"task {property.Name} = {Format(property.GetValue(task))}");
        }

        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
