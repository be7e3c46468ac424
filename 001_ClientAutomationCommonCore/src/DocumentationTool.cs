/*
 * Adds a Spotfire menu entry that opens the documentation URL held by ApplicationContext.
 * RegisterTool creates the tool and hands it to the registrar. The constructor ties the entry to a
 * license function and a two-level custom menu path. When run, ExecuteCore chooses how to launch
 * the URL by operating system.
 */
using System;
using System.Diagnostics;
using static ClientAutomationCommon.Core.License;
using log4net;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using static Spotfire.Dxp.Application.Extension.AddIn;

namespace ClientAutomationCommon.Core
{
    public class DocumentationTool : CustomTool<AnalysisApplication>
{
        public static readonly ILog Logger = LogManager.GetLogger(typeof(DocumentationTool));

        public static void RegisterTool(ToolRegistrar registrar)
        {
            try
            {
                var documentationTool = new DocumentationTool();
                registrar.Register(documentationTool);
            }
            catch (Exception ex)
            {
                // Any exception from registration is logged as a warning and not rethrown, so the
                // caller carries on.
                Logger.Warn("Tool may already be present", ex);   
            }

        }

        public DocumentationTool() : base("Documentation",Functions.seltezoConnectorDocumentationLicense, MenuCategory.CreateCustom(
            new string[] { "Seltezo", "Help" }))
        {
        }

        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            return true;
        }

        protected override bool IsVisibleCore(AnalysisApplication context)
        {
            return true;
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            // On Unix the URL is wrapped in quotes and passed to xdg-open; elsewhere the URL
            // itself is the start target, left to the system to open with its default handler.
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + ApplicationContext.DocumentationUrl + "\"") : new ProcessStartInfo(ApplicationContext.DocumentationUrl));
        }
    }
}
