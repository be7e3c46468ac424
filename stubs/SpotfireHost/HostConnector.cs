// The host stand-in's part for panels shown in a web page (a registered CustomPanelView): creates the panel's view
// and serves its page, calls the view's routes with the JSON argument the page sends (route: a read, its answer
// printed; modify: a change), prints the events the view pushes to its page, and runs a tool's step that comes
// after its licence check (behind).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spotfire.Dxp.Application.Extension;
using Panel = Spotfire.Dxp.Application.Panel;

namespace SpotfireHost
{
    public partial class Host
    {
        private readonly Dictionary<Panel, CustomPanelView> webViews = new Dictionary<Panel, CustomPanelView>();

        /// <summary>The web view of the panel (created once, when the panel is first shown), or null when its type has none registered.</summary>
        public CustomPanelView WebViewOf(Panel panel)
        {
            if (webViews.TryGetValue(panel, out var view)) return view;
            if (!Views.TryGetValue(typeof(CustomPanelView), out var byModel) || !byModel.TryGetValue(panel.GetType(), out var viewType)) return null;
            view = (CustomPanelView)Activator.CreateInstance(viewType, panel);
            view.ClientEvent += (type, data) => Out.WriteLine($"event {type} {data}");
            webViews[panel] = view;
            var page = view.GetResource("");
            Out.WriteLine($"web view shown: {viewType.FullName}; its page {page.ContentType}, {page.Content.Length} bytes");
            return view;
        }

        /// <summary>The web view of the visible panel of the active page that has one.</summary>
        public CustomPanelView WebView =>
            Application.Document?.ActivePageReference?.Panels.Where(p => p.Visible).Select(WebViewOf).LastOrDefault(v => v != null)
            ?? throw new InvalidOperationException("no web panel shown on the active page");

        /// <summary>route METHOD [JSON]: the page reads through the route of the view; prints the answer.</summary>
        [Command("route")]
        private void Route(string rest, List<string> args) => Out.WriteLine("= " + Format(WebView.Read(args[0], RouteArgument(rest, args[0]))));

        /// <summary>modify METHOD [JSON]: the page changes the document through the route of the view.</summary>
        [Command("modify")]
        private void Modify(string rest, List<string> args)
        {
            WebView.Modify(args[0], RouteArgument(rest, args[0]));
            Out.WriteLine("done");
        }

        /// <summary>The JSON argument as written after the method name (quotes kept).</summary>
        private static string RouteArgument(string rest, string method) => rest.Substring(rest.IndexOf(method, StringComparison.Ordinal) + method.Length).Trim();

        /// <summary>behind "MENU TEXT" METHOD [ARG ...]: runs the tool's step METHOD (what runs after its licence check) on the tool's context; prints what it returns.</summary>
        [Command("behind")]
        private void Behind(string rest, List<string> args)
        {
            var tool = Application.Toolbox.Tools.FirstOrDefault(t => t.MenuText == args[0]) ?? throw new ArgumentException("no tool " + args[0]);
            var method = tool.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).FirstOrDefault(m => m.Name == args[1] && m.GetParameters().Length == args.Count - 1)
                ?? throw new ArgumentException($"the tool has no step {args[1]} taking {args.Count - 2} argument(s) after its context");
            var values = new[] { ContextFor(tool) }.Concat(method.GetParameters().Skip(1).Select((p, i) => ToParameter(args[i + 2], p.ParameterType))).ToArray();
            object result;
            try
            {
                result = method.Invoke(tool, values);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            Out.WriteLine(method.ReturnType == typeof(void) ? "done" : "= " + Format(result));
        }
    }
}
