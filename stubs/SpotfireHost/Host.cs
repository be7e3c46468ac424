// Stand-in for the host application (the project's start): loads add-in assemblies, creates each
// AddIn and calls its Register methods, raises the application and document events, and runs
// commands the way a user of the host would, printing each result. No logic of the project is here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Application.Scripting;
using Spotfire.Dxp.Data;
using Spotfire.Dxp.Data.Import;
using Spotfire.Dxp.Framework.ApplicationModel;
using Spotfire.Dxp.Framework.License;
using Spotfire.Dxp.Framework.Preferences;

namespace SpotfireHost
{
    /// <summary>Marks a method of <see cref="Host"/> as the command <see cref="Verb"/>; it takes the raw rest of the line and its words.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute
    {
        public CommandAttribute(string verb) { Verb = verb; }
        public string Verb { get; }
    }

    public partial class Host
    {
        private readonly List<Assembly> addInAssemblies = new List<Assembly>();

        public Host(TextWriter output = null)
        {
            Out = output ?? Console.Out;
        }

        public TextWriter Out { get; }
        public AnalysisApplication Application { get; } = new AnalysisApplication();
        public List<AddIn> AddIns { get; } = new List<AddIn>();

        /// <summary>Views registered by the add-ins: kind of view, then model type, then view type.</summary>
        public Dictionary<Type, Dictionary<Type, Type>> Views { get; } = new Dictionary<Type, Dictionary<Type, Type>>();

        /// <summary>Results of the prompts shown by the last tool run.</summary>
        public List<object> Prompts { get; } = new List<object>();

        public void Load(string assemblyPath) => Load(Assembly.LoadFrom(assemblyPath));

        public void Load(Assembly assembly) => addInAssemblies.Add(assembly);

        /// <summary>Creates every add-in of the loaded assemblies, registers them, then raises the application's creation.</summary>
        public Host Start()
        {
            var handlers = new List<CustomApplicationEventHandler>();
            foreach (var type in addInAssemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(AddIn).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var addIn = (AddIn)Activator.CreateInstance(type, true);
                AddIns.Add(addIn);
                handlers.AddRange(addIn.RegisterAll(Application, Views));
                Out.WriteLine("add-in registered: " + type.FullName);
            }
            RegisterTaskAddIns();
            foreach (var handler in handlers) handler.RaiseApplicationInstanceCreated(Application);
            return this;
        }

        /// <summary>Runs one command line: its first word names a method marked [Command] (in any part of this class); see <see cref="Program"/>.</summary>
        public void Run(string commandLine)
        {
            var line = commandLine.Trim();
            var verb = line.Split(new[] { ' ' }, 2)[0];
            var rest = line.Substring(verb.Length).Trim();
            Out.WriteLine("> " + line);
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttribute<CommandAttribute>()?.Verb == verb) ?? throw new ArgumentException("unknown command: " + verb);
            try
            {
                method.Invoke(this, new object[] { rest, Tokenize(rest) });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        [Command("open")]
        private void Open(string rest, List<string> args)
        {
            if (IsSavedDocument(args[0])) Application.Open(args[0]);
            else Application.Open(new TextFileDataSource(args[0]));
            Out.WriteLine("document opened: " + string.Join(", ", Application.Document.Data.Tables.Select(t => $"{t.Name} ({t.RowCount} rows, {t.Columns.Count} columns)")));
        }

        [Command("save")]
        private void Save(string rest, List<string> args)
        {
            if (args.Count > 0) Application.SaveAs(args[0]);
            else Application.Save();
            Out.WriteLine("saved: " + Application.Document.FilePath);
        }

        [Command("close")]
        private void Close(string rest, List<string> args)
        {
            Application.Close();
            Out.WriteLine("document closed");
        }

        [Command("props")]
        private void Properties(string rest, List<string> args)
        {
            foreach (var property in Application.Document.Data.Properties.GetProperties(DataPropertyClass.Document))
                Out.WriteLine($"{property.Name} ({property.DataType}) = {Format(property.Value)}");
        }

        [Command("get")]
        private void Get(string rest, List<string> args) =>
            Out.WriteLine(Application.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, args[0], out var found) ? $"{found.Name} = {Format(found.Value)}" : "no property " + args[0]);

        [Command("set")]
        private void Set(string rest, List<string> args)
        {
            var name = rest.Split(new[] { ' ' }, 2)[0];
            SetProperty(name, rest.Length > name.Length ? rest.Substring(name.Length + 1) : "");
        }

        [Command("prefs")]
        private void Preferences(string rest, List<string> args)
        {
            foreach (var preference in Application.GetService<PreferenceManager>().Preferences.OrderBy(p => p.Category))
                Out.WriteLine($"{preference.Category} > {preference.SubCategory} ({preference.GetType().FullName}): " + string.Join(", ", preference.Properties.Select(p => $"{p.Name}={Format(p.ValueAsObject)}")));
        }

        [Command("pref")]
        private void Preference(string rest, List<string> args)
        {
            var dot = args[0].LastIndexOf('.');
            var target = Application.GetService<PreferenceManager>().Preferences.First(p => p.GetType().Name == args[0].Substring(0, dot) || p.GetType().FullName == args[0].Substring(0, dot));
            target.Properties.First(p => p.Name == args[0].Substring(dot + 1)).ValueAsObject = args.Count > 1 ? args[1] : "";
            Out.WriteLine($"preference {args[0]} = {(args.Count > 1 ? args[1] : "")}");
        }

        [Command("licenses")]
        private void Licenses(string rest, List<string> args)
        {
            foreach (var function in LicensedFunction.Declared) Out.WriteLine($"{function.Name}: {function.DisplayName}");
        }

        [Command("tools")]
        private void Tools(string rest, List<string> args)
        {
            foreach (var tool in Application.Toolbox.Tools)
            {
                var context = ContextFor(tool);
                var menu = tool.MenuGroup != null ? tool.MenuGroup.Title : tool.Category.ToString();
                Out.WriteLine($"[{menu}] {tool.MenuText} ({tool.GetType().FullName}; context {tool.ContextType.Name}; " + (context == null ? "no context" : $"visible {tool.IsVisible(context)}") + ")");
            }
        }

        [Command("run")]
        private void Run(string rest, List<string> args) => RunTool(args[0], args.Skip(1).ToList());

        [Command("python")]
        private void Python(string rest, List<string> args) => Out.Write(RunScript(rest.StartsWith("@") ? File.ReadAllText(rest.Substring(1)) : rest));

        /// <summary>Runs the tool with that menu text (or type name) as its menu would: prompts are shown, their form values taken from key=value arguments.</summary>
        public void RunTool(string menuText, IList<string> formValues)
        {
            var tool = Application.Toolbox.Tools.FirstOrDefault(t => t.MenuText == menuText || t.GetType().FullName == menuText || t.GetType().Name == menuText)
                ?? throw new ArgumentException("no tool " + menuText);
            var context = ContextFor(tool) ?? throw new InvalidOperationException("no " + tool.ContextType.Name + " to run " + menuText + " on");
            Prompts.Clear();
            if (!tool.IsEnabled(context)) throw new InvalidOperationException(menuText + " is disabled");
            if (!tool.SupportsPrompting)
            {
                tool.Execute(context);
                Out.WriteLine("tool executed: " + tool.MenuText);
                return;
            }
            foreach (var prompt in tool.ExecuteAndPrompt(context))
            {
                Prompts.Add(prompt);
                if (!ShowPrompt(prompt, formValues)) break;
            }
            Out.WriteLine("tool executed with prompts: " + tool.MenuText + " (" + Prompts.Count + " prompt(s))");
        }

        /// <summary>Shows what a tool prompts: the registered view of the prompt's model, else the model's values.</summary>
        protected virtual bool ShowPrompt(object prompt, IList<string> formValues)
        {
            if (WebPromptView(prompt) is Type view) return ShowWebPrompt(prompt, view, formValues);
            var values = prompt is string ? prompt : string.Join(", ", prompt.GetType().GetProperties().Select(p => $"{p.Name}={Format(p.GetValue(prompt))}"));
            Out.WriteLine($"prompt {prompt.GetType().Name}: {values}");
            return true;
        }

        /// <summary>What a tool of this context type runs on.</summary>
        public object ContextFor(Tool tool)
        {
            if (tool.ContextType.IsInstanceOfType(Application)) return Application;
            if (tool.ContextType.IsInstanceOfType(Application.Document)) return Application.Document;
            return null;
        }

        /// <summary>Runs an IronPython script on the document, as the host's script editor does; returns its output.</summary>
        public string RunScript(string script)
        {
            using (var output = new MemoryStream())
            {
                Application.Document.ScriptManager.ExecuteScript(script, new Dictionary<string, object>(), output);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        public void SetProperty(string name, string value)
        {
            var properties = Application.Document.Data.Properties;
            if (!properties.TryGetProperty(DataPropertyClass.Document, name, out var property))
            {
                property = DataProperty.CreateCustomPrototype(name, DataType.String, DataProperty.DefaultAttributes);
                properties.AddProperty(DataPropertyClass.Document, property);
            }
            property.Value = value;
            Out.WriteLine($"{name} = {Format(property.Value)}");
        }

        private static bool IsSavedDocument(string path)
        {
            using (var reader = new StreamReader(path)) return reader.Read() == '{';
        }

        public static string Format(object value) =>
            value == null ? "(null)" : value is string text ? text : Convert.ToString(value, CultureInfo.InvariantCulture);

        /// <summary>Splits arguments on blanks; double quotes group words.</summary>
        public static List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            var current = new StringBuilder();
            var quoted = false;
            var any = false;
            foreach (var c in text)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) tokens.Add(current.ToString());
                    current.Clear();
                    any = false;
                }
                else { current.Append(c); any = true; }
            }
            if (any) tokens.Add(current.ToString());
            return tokens;
        }
    }
}
