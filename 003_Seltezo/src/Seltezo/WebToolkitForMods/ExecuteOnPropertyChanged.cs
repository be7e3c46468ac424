/*
 * Hooks each new application instance so that every document change leaves the document with the
 * four document properties the trigger mechanism uses and a fresh TriggerOnPropertyNode. Trigger,
 * script and parameter are reset to their defaults each time, while the finished-script record
 * keeps its value. The properties are created before the node is added because the node only
 * attaches its handler when the trigger property already exists.
 */
using Spotfire.Dxp.Application;
using Spotfire.Dxp.Application.Extension;
using Spotfire.Dxp.Data;
using System;
using Spotfire.Dxp.Framework.DocumentModel;
using System.Collections.Generic;
using ClientAutomationCommon.Core;

namespace Seltezo.WebToolkitForMods
{
    public class ExecuteOnPropertyChanged : CustomApplicationEventHandler
    {
        protected override void OnApplicationInstanceCreated(AnalysisApplication p_application)
        {
            base.OnApplicationInstanceCreated(p_application);
            // The subscription lasts for the application's lifetime, so the setup below repeats on
            // every document change.
            p_application.DocumentChanged += ApplicationDocumentChanged;
        }

        private void ApplicationDocumentChanged(object p_sender, DocumentChangedEventArgs p_event)
        {
            AnalysisApplication analysisApplication = (AnalysisApplication)p_sender;
            AnalysisDocument document = analysisApplication.Document;
            // With no document loaded there is nothing to prepare, and the event is ignored.
            if (document != null)
            {
                //create missing properties
                Helpers.CreateMissingProperty<bool>(analysisApplication, ApplicationContext.TriggerPropertyName,false,true);
                Helpers.CreateMissingProperty<string>(analysisApplication, ApplicationContext.ScriptPropertyName,"",true);
                Helpers.CreateMissingProperty<string>(analysisApplication, ApplicationContext.ParameterPropertyName,"",true);
                // Not force-replaced, so execution statuses collected earlier survive document
                // changes; "{}" keeps it parseable as a JSON object.
                Helpers.CreateMissingProperty<string>(analysisApplication, ApplicationContext.FinishedScriptPropertyName,"{}",false);
                try
                {
                    //Check if the trigger node is already present and remove it
                    if (document.CustomNodes.TryGetNode(out TriggerOnPropertyNode triggerOnPropertyNode)) {
                        // Removing first makes AddNewIfNeeded always create a new node, which
                        // declares its handler again against the current properties.
                        document.CustomNodes.Remove(triggerOnPropertyNode);
                    }

                    document.CustomNodes.AddNewIfNeeded<TriggerOnPropertyNode>();
                }
                catch (Exception ex)
                {
                    // Failures are only traced; the properties created above stay in place.
                    System.Diagnostics.Trace.TraceError("Could not set up the trigger node in the document: " + ex);
                }
            }
        }

    }
}
