// The host stand-in's part for the data-function add-ins: shows a prompt model through the web
// PromptControl registered for it (prints each page's HTML, then posts the page's form with the
// values given, again with the next values while validation keeps the dialog open), sets the
// library folder, and drives the WinForms windows that a tool shows (under Xvfb): prints them,
// selects tabs and items, clicks their buttons and answers the dialogs those clicks open.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Web.Forms;

namespace SpotfireHost
{
    public partial class Host
    {
        private readonly List<string> dialogAnswers = new List<string>();
        private readonly HashSet<Form> answering = new HashSet<Form>();
        private int nextAnswer;

        /// <summary>Shows a prompt model as a tool's prompt is shown, posting the form values given (key=value); false when the dialog was cancelled.</summary>
        public bool ShowToolPrompt(object prompt, params string[] formValues) => ShowPrompt(prompt, formValues);

        /// <summary>The web prompt control registered for the prompt's model, or null.</summary>
        private Type WebPromptView(object prompt) =>
            Views.TryGetValue(typeof(PromptControl), out var byModel) && byModel.TryGetValue(prompt.GetType(), out var view) ? view : null;

        /// <summary>Shows each page of the wizard and posts its form; false when the values ran out before every page validated (the dialog is cancelled).</summary>
        private bool ShowWebPrompt(object prompt, Type viewType, IList<string> formValues)
        {
            var wizard = (CustomWizardPromptControl)Activator.CreateInstance(viewType, prompt);
            Out.WriteLine($"prompt {prompt.GetType().Name} shown by {viewType.Name}");
            var posts = new List<Dictionary<string, string>>();
            foreach (var pair in formValues)
            {
                var key = pair.Substring(0, pair.IndexOf('='));
                if (posts.Count == 0 || posts[posts.Count - 1].ContainsKey(key)) posts.Add(new Dictionary<string, string>());
                posts[posts.Count - 1][key] = pair.Substring(key.Length + 1);
            }
            var next = 0;
            foreach (var page in wizard.Pages)
            {
                while (true)
                {
                    var html = page.GetContents();
                    Out.WriteLine($"page \"{page.Title}\"" + (string.IsNullOrEmpty(page.ErrorMessage) ? ":" : $" (error: {page.ErrorMessage}):"));
                    Out.WriteLine(html.TrimEnd());
                    if (next == posts.Count)
                    {
                        Out.WriteLine("no more form values: the dialog is cancelled");
                        return false;
                    }
                    var data = new FormData(PostForm(html, posts[next++]));
                    if (page.ValidatePrompt(data))
                    {
                        page.LeavePage(data);
                        Out.WriteLine("page validated");
                        break;
                    }
                    Out.WriteLine("validation failed, the dialog stays open: " + page.ErrorMessage);
                }
            }
            return true;
        }

        /// <summary>The fields the page's form posts, as a browser would: enabled inputs with their values (or those given); a checkbox only when checked.</summary>
        private Dictionary<string, string> PostForm(string html, Dictionary<string, string> given)
        {
            var posted = new Dictionary<string, string>();
            var shown = new List<string>();
            foreach (Match input in Regex.Matches(html, @"<input\b([^>]*)>", RegexOptions.IgnoreCase))
            {
                var attributes = Regex.Matches(input.Groups[1].Value, @"(\w+)(?:=""([^""]*)"")?").Cast<Match>()
                    .GroupBy(a => a.Groups[1].Value.ToLowerInvariant()).ToDictionary(g => g.Key, g => HttpUtility.HtmlDecode(g.First().Groups[2].Value));
                if (!attributes.TryGetValue("name", out var name) || attributes.ContainsKey("disabled")) continue;
                var type = attributes.TryGetValue("type", out var t) ? t : "text";
                var value = given.TryGetValue(name, out var v) ? v : attributes.TryGetValue("value", out var initial) ? initial : "";
                if (type == "checkbox")
                {
                    if (given.TryGetValue(name, out v) ? v == "on" || v == "true" : attributes.ContainsKey("checked")) posted[name] = "on";
                    shown.Add(name + "=" + (posted.ContainsKey(name) ? "on" : "off"));
                    continue;
                }
                posted[name] = value;
                shown.Add(name + "=" + (type == "password" ? new string('*', value.Length) : value));
            }
            foreach (var key in given.Keys.Where(k => !shown.Any(s => s.StartsWith(k + "=")))) throw new ArgumentException("the page has no field " + key);
            Out.WriteLine("posted: " + string.Join(", ", shown));
            return posted;
        }

        /// <summary>library [FOLDER]: sets the folder that holds the library (the setting), then lists its items.</summary>
        [Command("library")]
        private void Library(string rest, List<string> args)
        {
            var library = Application.GetService<LibraryManager>();
            if (args.Count > 0) library.Folder = args[0];
            Out.WriteLine("library folder: " + library.Folder);
            foreach (var item in library.Search("*")) Out.WriteLine($"  {item.Path} ({item.ItemType}): {item.Description} -> {item.Content}");
        }

        /// <summary>The window a tool showed: the last open form that is not a dialog.</summary>
        public Form Window => System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.Modal && f.Visible);

        /// <summary>window: waits for the shown window's background work, then prints it.</summary>
        [Command("window")]
        private void PrintWindow(string rest, List<string> args)
        {
            WaitForWindow();
            PrintControl(Window, "");
        }

        /// <summary>tab NAME: shows the window's tab of that title.</summary>
        [Command("tab")]
        private void Tab(string rest, List<string> args)
        {
            var tabs = Descendants(Window).OfType<TabControl>().First();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == args[0]);
            System.Windows.Forms.Application.DoEvents();
            Out.WriteLine("tab shown: " + args[0]);
        }

        /// <summary>select NAME|PATH: selects, in the shown tab, the table row with that first cell or the tree node with that path (names joined by /).</summary>
        [Command("select")]
        private void Select(string rest, List<string> args)
        {
            var page = Descendants(Window).OfType<TabControl>().First().SelectedTab;
            foreach (var grid in Descendants(page).OfType<DataGridView>())
            {
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows) row.Selected = Convert.ToString(row.Cells[0].Value) == args[0];
            }
            foreach (var tree in Descendants(page).OfType<TreeView>()) tree.SelectedNode = FindNode(tree.Nodes, args[0]) ?? throw new ArgumentException("no node " + args[0]);
            Out.WriteLine("selected: " + args[0]);
        }

        /// <summary>click TEXT [ANSWER ...]: clicks the window's button (or tool strip item) TEXT. The answers fill the dialogs the click opens, in order:
        /// NAME=VALUE sets a field, any other word presses that button; a dialog still open after its button was pressed takes the next answers.</summary>
        [Command("click")]
        private void Click(string rest, List<string> args)
        {
            WaitForWindow();
            var window = Window;
            dialogAnswers.Clear();
            dialogAnswers.AddRange(args.Skip(1));
            nextAnswer = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => AnswerDialog();
                timer.Start();
                var button = Descendants(window).OfType<Button>().FirstOrDefault(b => b.Text == args[0]);
                var item = Descendants(window).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == args[0]);
                Out.WriteLine("clicked: " + args[0] + (button?.Enabled == false || item?.Enabled == false ? " (disabled)" : ""));
                if (button != null) button.PerformClick();
                else (item ?? throw new ArgumentException("no button " + args[0])).PerformClick();
                timer.Stop();
            }
            if (nextAnswer < dialogAnswers.Count) Out.WriteLine("answers not used: " + string.Join(" ", dialogAnswers.Skip(nextAnswer)));
            if (window.IsDisposed || !window.Visible)
            {
                Out.WriteLine("window closed: " + window.Text);
                return;
            }
            WaitForWindow();
            PrintControl(window, "");
        }

        /// <summary>Answers the newest dialog shown (from inside its modal loop): prints it, sets its fields, presses a button, or closes it when no answer is left.</summary>
        private void AnswerDialog()
        {
            var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.IsHandleCreated);
            if (dialog == null || !answering.Add(dialog)) return;
            try
            {
                PrintControl(dialog, "  ");
                while (nextAnswer < dialogAnswers.Count)
                {
                    var answer = dialogAnswers[nextAnswer++];
                    var equals = answer.IndexOf('=');
                    var field = equals > 0 ? Descendants(dialog).FirstOrDefault(c => c.Name == answer.Substring(0, equals)) : null;
                    if (field != null)
                    {
                        SetField(field, answer.Substring(equals + 1));
                        continue;
                    }
                    Out.WriteLine("  pressed: " + answer);
                    (Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Text == answer) ?? throw new ArgumentException("no button " + answer)).PerformClick();
                    return;
                }
                Out.WriteLine("  no answer left: dialog closed");
                dialog.Close();
            }
            catch (ArgumentException ex)
            {
                Out.WriteLine("  " + ex.Message + ": dialog closed");
                dialog.Close();
            }
            finally { answering.Remove(dialog); }
        }

        private void SetField(Control field, string value)
        {
            if (field is CheckBox box) box.Checked = value == "on" || value == "true";
            else if (field is TreeView tree) tree.SelectedNode = FindNode(tree.Nodes, value) ?? throw new ArgumentException("no node " + value);
            else field.Text = value;
            Out.WriteLine($"  set {field.Name} = {(field is TextBox text && text.UseSystemPasswordChar ? new string('*', value.Length) : value)}");
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string path) =>
            nodes.Cast<TreeNode>().Select(n => NodePath(n) == path ? n : FindNode(n.Nodes, path)).FirstOrDefault(n => n != null);

        private static string NodePath(TreeNode node) => node.Parent == null ? node.Text : NodePath(node.Parent) + "/" + node.Text;

        /// <summary>Pumps the window's messages while its background workers run (a minute at most).</summary>
        private void WaitForWindow()
        {
            var window = Window ?? throw new InvalidOperationException("no window shown");
            // Mono's Invoke runs the call on the calling thread when the control has no handle yet (a
            // control on a hidden tab), so the handles are made here, on the window's thread, first.
            foreach (var control in Descendants(window)) control.Handle.ToString();
            var workers = window.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => f.FieldType == typeof(BackgroundWorker)).Select(f => (BackgroundWorker)f.GetValue(window)).ToList();
            var end = DateTime.Now.AddMinutes(1);
            do
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
            while (workers.Any(w => w.IsBusy) && DateTime.Now < end);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>Prints a window or dialog: its fields, tables, trees (tooltips in brackets), tabs, status and buttons.</summary>
        private void PrintControl(Control control, string indent)
        {
            if (control is Form form)
            {
                var message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                Out.WriteLine($"{indent}{(form.Modal ? "dialog" : "window")} \"{form.Text}\"" + (message != null ? ": " + message : ""));
                indent += "  ";
            }
            var buttons = new List<string>();
            foreach (Control child in control.Controls)
            {
                switch (child)
                {
                    case Button button:
                        buttons.Add(button.Text + (button.Enabled ? "" : " (disabled)"));
                        break;
                    case TextBox text:
                        Out.WriteLine($"{indent}{text.Name}: {(text.UseSystemPasswordChar ? new string('*', text.TextLength) : text.Text)}" + (text.Enabled ? "" : " (disabled)"));
                        break;
                    case CheckBox box:
                        Out.WriteLine($"{indent}{box.Name}: [{(box.Checked ? "x" : " ")}] {box.Text}");
                        break;
                    case Label label when !string.IsNullOrEmpty(label.Name):
                        Out.WriteLine($"{indent}{label.Name}: {label.Text}");
                        break;
                    case DataGridView grid:
                        Out.WriteLine(indent + string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
                        foreach (DataGridViewRow row in grid.Rows) Out.WriteLine(indent + (row.Selected ? "* " : "  ") + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => Format(c.Value))));
                        break;
                    case TreeView tree:
                        PrintNodes(tree.Nodes, tree.SelectedNode, indent);
                        break;
                    case TabControl tabs:
                        foreach (TabPage page in tabs.TabPages)
                        {
                            Out.WriteLine($"{indent}tab \"{page.Text}\"" + (page == tabs.SelectedTab ? " (shown)" : ""));
                            PrintControl(page, indent + "  ");
                        }
                        break;
                    case StatusStrip status:
                        Out.WriteLine(indent + "status: " + string.Join(" | ", status.Items.Cast<ToolStripItem>().Select(i => i is ToolStripProgressBar bar ? bar.Value + "%" : i.Text).Where(s => !string.IsNullOrEmpty(s))));
                        break;
                    case GroupBox group:
                        Out.WriteLine($"{indent}{group.Text}:");
                        PrintControl(group, indent + "  ");
                        break;
                    default:
                        PrintControl(child, indent);
                        break;
                }
            }
            if (buttons.Count > 0) Out.WriteLine(indent + "buttons: " + string.Join(", ", buttons));
        }

        private void PrintNodes(TreeNodeCollection nodes, TreeNode selected, string indent)
        {
            foreach (TreeNode node in nodes)
            {
                Out.WriteLine(indent + (node == selected ? "* " : "  ") + node.Text + (string.IsNullOrEmpty(node.ToolTipText) ? "" : $" [{node.ToolTipText}]"));
                PrintNodes(node.Nodes, selected, indent + "  ");
            }
        }
    }
}
