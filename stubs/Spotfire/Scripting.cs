// Stand-in for the host SDK's scripting: a document's ScriptManager hands scripts to the IronPython
// package. The script sees Document, Application and its parameters, can import the loaded
// assemblies, prints to the output stream, and a failure is written there as a traceback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;

[assembly: InternalsVisibleTo("SpotfireHost")]

namespace Spotfire.Dxp.Application.Scripting
{
    public enum ScriptLanguage { IronPython202, IronPython277, IronPython }

    public partial class ScriptManager
    {
        private readonly Document document;

        internal ScriptManager(Document document) { this.document = document; }

        public void ExecuteScript(string scriptCode, Dictionary<string, object> inputParameters, Stream output) =>
            ExecuteScript(scriptCode, ScriptLanguage.IronPython, inputParameters, output, true);

        public void ExecuteScript(string scriptCode, ScriptLanguage language, Dictionary<string, object> inputParameters, Stream output) =>
            ExecuteScript(scriptCode, language, inputParameters, output, true);

        public void ExecuteScript(string scriptCode, ScriptLanguage language, Dictionary<string, object> inputParameters, Stream output, bool executeInTransaction)
        {
            var engine = Python.CreateEngine();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                engine.Runtime.LoadAssembly(assembly);
            }
            var scope = engine.CreateScope();
            scope.SetVariable("Document", document);
            scope.SetVariable("Application", document.GetService(typeof(AnalysisApplication)));
            foreach (var parameter in inputParameters ?? new Dictionary<string, object>())
            {
                scope.SetVariable(parameter.Key, parameter.Value);
            }
            var writer = new StreamWriter(output, new UTF8Encoding(false), 1024, true) { AutoFlush = true };
            engine.Runtime.IO.SetOutput(output, writer);
            engine.Runtime.IO.SetErrorOutput(output, writer);
            try
            {
                engine.Execute(scriptCode, scope);
            }
            catch (Exception ex)
            {
                writer.Write(engine.GetService<ExceptionOperations>().FormatException(ex));
            }
        }
    }
}
