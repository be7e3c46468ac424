// The host stand-in's part for the legacy page API: sets a property of the page's script object (as the page's
// window.external.NAME = VALUE does), sets the server the application is connected to, and reads back the
// document's pages, their panels and visuals and the values set on a visual.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spotfire.Dxp.Framework.ApplicationModel;

namespace SpotfireHost
{
    public partial class Host
    {
        /// <summary>let NAME VALUE: sets the page API's property, as the page's script would.</summary>
        [Command("let")]
        private void SetPageApiProperty(string rest, List<string> args)
        {
            var target = PageApi ?? throw new InvalidOperationException("no panel page: show the panel first");
            var property = target.GetType().GetProperty(args[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?? throw new ArgumentException("the page API has no property " + args[0]);
            property.SetValue(target, ToParameter(args.Count > 1 ? args[1] : null, property.PropertyType));
            Out.WriteLine($"{property.Name} = {Format(property.GetValue(target))}");
        }

        /// <summary>server [URL]: the server the application is connected to (none: offline).</summary>
        [Command("server")]
        private void SetServer(string rest, List<string> args)
        {
            var connectivity = Application.GetService<ConnectivityService>();
            connectivity.ServerUri = args.Count > 0 ? new Uri(args[0]) : null;
            Out.WriteLine("server: " + (connectivity.ServerUri?.AbsoluteUri ?? "(offline)"));
        }

        /// <summary>visible true|false: shows or hides the panel's view, as the user showing or hiding the panel does.</summary>
        [Command("visible")]
        private void SetPanelVisible(string rest, List<string> args)
        {
            var view = PanelView ?? throw new InvalidOperationException("no panel view: show the panel first");
            view.Visible = bool.Parse(args[0]);
            System.Windows.Forms.Application.DoEvents();
            Out.WriteLine("panel view " + (view.Visible ? "shown" : "hidden"));
        }

        /// <summary>visuals: each page (* the active one) with its layout, filter and details-on-demand panels, panels and visuals.</summary>
        [Command("visuals")]
        private void ListVisuals(string rest, List<string> args)
        {
            var document = Application.Document;
            foreach (var page in document.Pages)
            {
                Out.WriteLine($"{(page == document.ActivePageReference ? "*" : " ")} page \"{page.Title}\": layout {page.Layout}; filters {(page.FilterPanel.Visible ? "shown" : "hidden")}, details-on-demand {(page.DetailsOnDemandPanel.Visible ? "shown" : "hidden")}; panels {string.Join(", ", page.Panels.Select(p => p.TypeId.Name + (p.Visible ? "" : " (hidden)")))}");
                foreach (var visual in page.Visuals) Out.WriteLine($"    {visual.Content.GetType().Name} \"{visual.Title}\"");
            }
        }

        /// <summary>visual TITLE PATH ...: the values at the property paths (Name.Name...; a list gives each item's value) of the visual's content.</summary>
        [Command("visual")]
        private void ShowVisualValues(string rest, List<string> args)
        {
            var visual = Application.Document.Pages.SelectMany(p => p.Visuals).LastOrDefault(v => v.Title == args[0])
                ?? throw new ArgumentException("no visual titled " + args[0]);
            foreach (var path in args.Skip(1))
            {
                IEnumerable<object> values = new[] { (object)visual.Content };
                foreach (var name in path.Split('.'))
                {
                    values = values.SelectMany(v => v is IEnumerable items && !(v is string) ? items.Cast<object>() : new[] { v })
                        .Select(v => v?.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0)?.GetValue(v)).ToList();
                }
                var texts = values.SelectMany(v => v is IEnumerable items && !(v is string) ? items.Cast<object>() : new[] { v }).Select(Format).ToList();
                Out.WriteLine($"{path} = {(texts.Count == 1 ? texts[0] : "[" + string.Join(", ", texts) + "]")}");
            }
        }
    }
}
