/*
 * A hidden tool that makes sure the open Spotfire document has the string document properties used
 * by the scripting tools, and creates any that are missing. ExecuteCore adds the script,
 * parameter, return and last-error properties and leaves any existing values as they are. It then
 * writes a JSON map of tool type names and property names into the application-context property,
 * overwriting it on every run. ExecuteAndPromptCore does the same setup before it defers to the
 * base prompting flow. Every property goes through the overridable CreateMissingProperty.
 */
using System.Collections.Generic;
using static ClientAutomationCommon.Core.License;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;

namespace ClientAutomationCommon.Core
{
    public class InitializeRequiredPropertiesTool : CustomTool<AnalysisApplication>
    {
        private const string MenuName = "Initialize Required Properties";

        public InitializeRequiredPropertiesTool() : base(MenuName)
        {
        }

        protected override bool IsVisibleCore(AnalysisApplication context)
        {
            // The tool is never shown in menus, but it still reports itself enabled.
            return false;
        }

        protected override bool IsEnabledCore(AnalysisApplication context)
        {
            return true;
        }

        protected override bool GetSupportsPromptingCore()
        {
            return true;
        }

        protected override IEnumerable<object> ExecuteAndPromptCore(AnalysisApplication context)
        {
            // The properties are set up first, so they exist before the base prompting result is
            // returned.
            base.ExecuteCore(context);

            return base.ExecuteAndPromptCore(context);
        }

        protected override void ExecuteCore(AnalysisApplication context)
        {
            // With no open document there is nothing to set up, and the call does nothing.
            if (context.Document != null)
            {
                CreateMissingProperty(context, ApplicationContext.ScriptPropertyName);
                CreateMissingProperty(context, ApplicationContext.ParameterPropertyName);
                // The return property starts as an empty JSON object rather than an empty string.
                CreateMissingProperty(context, ApplicationContext.ReturnPropertyName, "{}");
                CreateMissingProperty(context, ApplicationContext.LastErrorPropertyName);

                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                var applicationContext = new Dictionary<string, string>()
                {
                    {"executeTool", typeof (PythonTool).FullName},
                    {"saveTool", typeof (SaveTool).FullName},
                    {"scriptPropertyName", ApplicationContext.ScriptPropertyName},
                    {"scriptParametersPropertyName", ApplicationContext.ParameterPropertyName},
                    {"lastErrorPropertyName", ApplicationContext.LastErrorPropertyName},
                    {"returnPropertyName", ApplicationContext.ReturnPropertyName},
                    {"applicationName", ApplicationContext.MenuName}
                };

                
               // With forceReplace set, the map is rewritten even if the property already exists,
               // so a stale stored value is replaced.
               CreateMissingProperty(context, ApplicationContext.ApplicationContextPropertyName, serializer.Serialize(applicationContext), true);
                
            }
        }

        protected virtual void CreateMissingProperty(AnalysisApplication analysisApplication, string propertyName, string defaultValue = "",bool forceReplace = false)
        {
            DataPropertyRegistry dataPropertyRegistry = analysisApplication.Document.Data.Properties;
            DataProperty expectedDataProperty;

            // The lookup is by name within the Document class. If the property is found and
            // forceReplace is false, its current value is kept.
            if (!dataPropertyRegistry.TryGetProperty(DataPropertyClass.Document, propertyName,out expectedDataProperty))
            {
                 // The new property is a persistent, propagated string. Its value is set before it
                 // is added to the registry.
                 expectedDataProperty = DataProperty.CreateCustomPrototype(propertyName, DataType.String, DataPropertyAttributes.IsPersistent | DataPropertyAttributes.IsPropagated);
                expectedDataProperty.Value = defaultValue;

                dataPropertyRegistry.AddProperty(DataPropertyClass.Document, expectedDataProperty);
            }
            else if (forceReplace)
            {
                // Only the value changes here; the type and attributes of the existing property
                // are left as they were.
                expectedDataProperty.Value = defaultValue;
            }
        }
    }
}
