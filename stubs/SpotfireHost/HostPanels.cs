// The host stand-in's panel part: creates an add-in's panel on the active page through the factory it
// registered and shows the panel's registered WinForms view in a window (under Xvfb; a web view: HostConnector.cs); calls the page
// API (the script object the view gives its browser) by name, as the panel's web page would; marks
// and highlights rows; and runs a tool that asks for a confirmation, answering its dialog.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using Panel = Spotfire.Dxp.Application.Panel;

namespace SpotfireHost
{
    public partial class Host
    {
        /// <summary>The view shown by the last panel command.</summary>
        public Control PanelView { get; private set; }

        /// <summary>The page's script object: what the panel's view gave its browser (window.external).</summary>
        public object PageApi => PanelView == null ? null : Descendants(PanelView).OfType<WebBrowser>().Select(b => b.ObjectForScripting).FirstOrDefault(o => o != null);

        /// <summary>panel [TYPE] [new ARG ...]: shows the panel (a registered panel type, by name; the first one by default) on the active page,
        /// creating it through its factory when the page has none, then shows its registered view in a window.
        /// With new ARG ...: the panel is made by its own constructor with these arguments, beginning behind the factory's checks.</summary>
        [Command("panel")]
        private void ShowPanel(string rest, List<string> args)
        {
            var factory = Application.PanelFactories.FirstOrDefault(f => args.Count == 0 || args[0] == "new" || f.TypeId.Name == args[0] || f.PanelType.Name == args[0])
                ?? throw new ArgumentException("no panel type " + (args.Count > 0 ? args[0] : "registered"));
            var arguments = args.SkipWhile(a => a != "new").Skip(1).ToList();
            if (args.Contains("new"))
            {
                var constructor = factory.PanelType.GetConstructors().First(c => c.GetParameters().Length == arguments.Count);
                ShowPanel((Panel)constructor.Invoke(constructor.GetParameters().Select((p, i) => ToParameter(arguments[i], p.ParameterType)).ToArray()));
                return;
            }
            if (!Application.Document.ActivePageReference.Panels.TryGetPanel(factory.TypeId, out var panel))
            {
                panel = Application.Document.ActivePageReference.Panels.AddNew(factory.TypeId);
                Out.WriteLine($"panel created by its factory: {panel.GetType().FullName} \"{panel.Title}\"");
            }
            ShowPanel(panel);
        }

        /// <summary>Shows the panel on the active page (adding it when it is not there yet) and its registered view in a window.</summary>
        public void ShowPanel(Panel panel)
        {
            var page = Application.Document.ActivePageReference;
            if (!page.Panels.Contains(panel))
            {
                page.Panels.Add(panel, Application.PanelFactories.First(f => f.PanelType == panel.GetType()));
                Out.WriteLine($"panel created: {panel.GetType().FullName} \"{panel.Title}\" on page \"{page.Title}\"");
            }
            panel.Visible = true;
            if (!Views.TryGetValue(typeof(Control), out var byModel) || !byModel.TryGetValue(panel.GetType(), out var viewType))
            {
                if (WebViewOf(panel) == null) Out.WriteLine("no view registered for " + panel.GetType().FullName);
                return;
            }
            PanelView = (Control)Activator.CreateInstance(viewType, panel);
            PanelView.Dock = DockStyle.Fill;
            var panelForm = new Form { Text = panel.Title, Width = 800, Height = 500 };
            panelForm.Controls.Add(PanelView);
            panelForm.Show();
            System.Windows.Forms.Application.DoEvents();
            Out.WriteLine($"view shown: {viewType.FullName}");
            foreach (var browser in Descendants(PanelView).OfType<WebBrowser>())
            {
                Out.WriteLine($"  browser {browser.Parent?.GetType().Name}: {browser.Url}; script object {browser.ObjectForScripting?.GetType().FullName ?? "(none)"}");
            }
        }

        /// <summary>call METHOD [ARG ...]: calls the page API method by name as the page's script would (null: no value; @NAME: a callback object of the page that prints its calls).
        /// The name is matched as window.external matches it, ignoring case; an exact match first.</summary>
        [Command("call")]
        private void CallPageApi(string rest, List<string> args)
        {
            var target = PageApi ?? throw new InvalidOperationException("no panel page: show the panel first");
            var values = args.Skip(1).Select(a => a == "null" ? null : a.StartsWith("@") ? new PageCallback(a, Out) : (object)a).ToList();
            var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => string.Equals(m.Name, args[0], StringComparison.OrdinalIgnoreCase) && m.GetParameters().Count(p => !p.IsOptional) <= values.Count && m.GetParameters().Length >= values.Count)
                .OrderBy(m => m.Name != args[0]).ThenBy(m => m.GetParameters().Length - values.Count).FirstOrDefault();
            object result;
            if (method != null)
            {
                var parameters = method.GetParameters();
                var call = parameters.Select((p, i) => i < values.Count ? ToParameter(values[i], p.ParameterType) : p.DefaultValue).ToArray();
                try
                {
                    result = method.Invoke(target, call);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
            }
            else if (values.Count == 0 && target.GetType().GetProperty(args[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) is PropertyInfo property)
            {
                result = property.GetValue(target);
            }
            else throw new ArgumentException($"the page API has no {args[0]} taking {values.Count} argument(s)");
            Out.WriteLine(method?.ReturnType == typeof(void) ? "done" : "= " + Format(result));
        }

        private static object ToParameter(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>mark TABLE ROWS [MARKING]: marks the rows (0,2,5 or 1-3; none: no row) of the table in the marking (the active one by default).</summary>
        [Command("mark")]
        private void Mark(string rest, List<string> args)
        {
            var document = Application.Document;
            var table = document.Data.Tables[args[0]];
            var marking = args.Count > 2 ? document.Data.Markings[args[2]] : document.ActiveMarkingSelectionReference;
            marking.SetSelection(new RowSelection(Rows(table, args[1])), table);
            Out.WriteLine($"marked in {marking.Name}: {table.Name} rows {string.Join(",", marking.GetSelection(table).AsIndexSet())}");
        }

        /// <summary>highlight TABLE ROWS: highlights the rows, as the mouse over a visual does.</summary>
        [Command("highlight")]
        private void Highlight(string rest, List<string> args)
        {
            var table = Application.Document.Data.Tables[args[0]];
            Application.Document.Data.Highlight.SetSelection(new RowSelection(Rows(table, args[1])), table);
            Out.WriteLine($"highlighted: {table.Name} rows {string.Join(",", Application.Document.Data.Highlight.GetSelection(table).AsIndexSet())}");
        }

        private static IndexSet Rows(DataTable table, string rows)
        {
            var set = new IndexSet(table.RowCount, false);
            foreach (var part in rows.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(p => p != "none"))
            {
                var bounds = part.Split('-').Select(int.Parse).ToArray();
                for (var row = bounds[0]; row <= bounds[bounds.Length - 1]; row++) set.AddIndex(row);
            }
            return set;
        }

        /// <summary>confirm "MENU TEXT" ANSWER ...: runs the tool, the answers filling the dialogs it opens (as click does).</summary>
        [Command("confirm")]
        private void Confirm(string rest, List<string> args)
        {
            dialogAnswers.Clear();
            dialogAnswers.AddRange(args.Skip(1));
            nextAnswer = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => AnswerDialog();
                timer.Start();
                RunTool(args[0], new List<string>());
                timer.Stop();
            }
        }

        /// <summary>An object of the page handed to the page API as a callback: prints each call the add-in makes on it.</summary>
        public sealed class PageCallback : DynamicObject
        {
            private readonly string name;
            private readonly System.IO.TextWriter output;

            public PageCallback(string name, System.IO.TextWriter output)
            {
                this.name = name;
                this.output = output;
            }

            private void Print(string method, object[] args) =>
                output.WriteLine($"callback {name}{method}({string.Join(", ", args.Select(a => a == null ? "null" : "\"" + Format(a) + "\""))})");

            public void OnStatusChanged(params object[] args) => Print(".OnStatusChanged", args);
            public void OnMarkedRecordsChanged(params object[] args) => Print(".OnMarkedRecordsChanged", args);
            public void OnHighlightChanged(params object[] args) => Print(".OnHighlightChanged", args);
            public void OnDocumentChanged(params object[] args) => Print(".OnDocumentChanged", args);
            public void OnDocumentClosed(params object[] args) => Print(".OnDocumentClosed", args);

            /// <summary>The callback called as a function.</summary>
            public override bool TryInvoke(InvokeBinder binder, object[] args, out object result)
            {
                Print("", args);
                result = null;
                return true;
            }
        }
    }
}
