/*
 * Document node that watches the boolean trigger property and, when it turns true, runs the Python
 * tool and records the run's status in the finished-script JSON property. The run's id comes from
 * the parameter JSON's executionGuid: it is marked 0 before the tool runs and 1 afterward, and
 * then trigger, script and parameter are cleared for the next request. Clearing the trigger fires
 * the handler again, but that pass does no work.
 */
using System;
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using System.Runtime.Serialization;
using Spotfire.Dxp.Framework.DocumentModel;
using Spotfire.Dxp.Framework.Persistence;
using ClientAutomationCommon.Core;
using Spotfire.Dxp.Framework.Library;
using Spotfire.Dxp.Framework.ApplicationModel;
using System.Collections.Generic;

namespace Seltezo.WebToolkitForMods
{
    [Serializable]
    [PersistenceVersion(1, 0)]
    public class TriggerOnPropertyNode : CustomNode
    {
        public TriggerOnPropertyNode()
            : base()
        {
        }

        // Run after engine has loaded analysis.
        internal TriggerOnPropertyNode(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }
        protected override void DeclareInternalEventHandlers(InternalEventManager p_eventManager)
        {
            base.DeclareInternalEventHandlers(p_eventManager);
            // If the application service or the trigger property is missing at this point, no
            // handler is attached and the node does nothing.
            if ((this.GetService(typeof(AnalysisApplication)) is AnalysisApplication l_analysisApplication) && l_analysisApplication.Document.Data.Properties.TryGetProperty(DataPropertyClass.Document, ApplicationContext.TriggerPropertyName, out DataProperty l_triggerProperty))
            {
                p_eventManager.AddEventHandler(delegate (DocumentNode n, PropertyName p)
                {
                    // If the Python tool is not in the toolbox, nothing runs and the trigger stays
                    // true.
                    if (l_analysisApplication.Toolbox.TryGetTool(out PythonTool l_tool))
                    {
                        bool l_isTrigger = Convert.ToBoolean(l_triggerProperty.Value);

                        DataProperty l_scriptProperty = Helpers.CreateMissingProperty(l_analysisApplication,ApplicationContext.ScriptPropertyName, "", false);
                        DataProperty l_parameterProperty = Helpers.CreateMissingProperty(l_analysisApplication,ApplicationContext.ParameterPropertyName, "", false);
                        // The parameter must hold a JSON object with an executionGuid key; this
                        // lookup sits outside the try, so a missing key or invalid JSON leaves the
                        // handler before the reset below.
                        object l_ID = l_isTrigger ? Helpers.GetJsonFromProperty(l_parameterProperty)["executionGuid"] : null;
                        DataProperty l_finishedProperty = Helpers.CreateMissingProperty(l_analysisApplication, ApplicationContext.FinishedScriptPropertyName, "{}", false);
                        // Parsed once; both edits reuse this dictionary, so the final 1 replaces
                        // the 0 for this id while other ids' entries remain.
                        Dictionary<string,object> l_finishedPropertyJson = Helpers.GetJsonFromProperty(l_finishedProperty);
                        try
                        {
                            if (l_isTrigger == true)
                            {
                                // Example: id "g1" turns {} into {"g1":0} before execution and
                                // {"g1":1} afterward.
                                Helpers.EditPropertyFromJson(l_finishedProperty, l_finishedPropertyJson, l_ID, 0);
                                // Exceptions from the tool are swallowed; the finally block still
                                // marks the run finished and clears the inputs.
                                l_tool.Execute(l_analysisApplication);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        finally
                        {
                            if (l_isTrigger == true)
                            {
                                Helpers.EditPropertyFromJson(l_finishedProperty, l_finishedPropertyJson, l_ID, 1);
                                // This change fires the handler again, which then only re-reads
                                // the properties, because the trigger is false.
                                l_triggerProperty.Value = false;
                                l_scriptProperty.Value = "";
                                l_parameterProperty.Value = "";
                            }
                        }
                    }
                }, Trigger.CreatePropertyTrigger(l_triggerProperty, DataProperty.PropertyNames.Value));
            }
        }
    }
}
