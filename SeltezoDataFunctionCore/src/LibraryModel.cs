using System.Collections.Generic;
using System.Linq;
using Spotfire.Dxp.Framework.Library;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// The data functions of the host's library: items of the data-function type, each naming a
    /// Pipeline Pilot protocol.
    /// </summary>
    public class LibraryModel
    {
        public LibraryModel(ModelContext p_modelContext)
        {
            ModelContext = p_modelContext;
        }

        public ModelContext ModelContext { get; }

        private LibraryManager Library => ModelContext.Application.GetService<LibraryManager>();

        public List<LibraryModelData> GetLibraryCollection()
        {
            return Library.Search("type:" + LibraryItemType.DataFunction.Name).Select(i => new LibraryModelData(i)).ToList();
        }

        /// <summary>A new data function, to be given a protocol.</summary>
        public DataFunctionModel CreateDataFunctionModel()
        {
            return new DataFunctionModel(this, null);
        }

        public DataFunctionModel CreateDataFunctionModel(LibraryModelData p_data)
        {
            return new DataFunctionModel(this, p_data);
        }

        public void Delete(LibraryModelData p_data)
        {
            Library.Delete(p_data.Item);
        }

        /// <summary>Logs out and forgets the saved session, so the next load does not log in again.</summary>
        public void ResetPipelineSession()
        {
            ModelContext.PipelineClient.Logout();
            ModelContext.PreferenceData.SessionID = null;
        }

        internal void Save(string p_path, string p_description, string p_protocolPath)
        {
            Library.Save(p_path, LibraryItemType.DataFunction, p_description, p_protocolPath);
        }
    }
}
