using System;
using System.Linq;

namespace Seltezo.DataFunctionCore
{
    /// <summary>
    /// A data function being registered or edited: its name, library folder, description and
    /// protocol; Process saves it to the library.
    /// </summary>
    public class DataFunctionModel
    {
        private readonly LibraryModel m_libraryModel;
        private readonly LibraryModelData m_original;
        private string m_protocolPath;

        internal DataFunctionModel(LibraryModel p_libraryModel, LibraryModelData p_original)
        {
            m_libraryModel = p_libraryModel;
            m_original = p_original;
            LibraryFolder = "/Data Functions";
            if (p_original != null)
            {
                FunctionName = p_original.Title;
                LibraryFolder = p_original.LibraryPath.Substring(0, p_original.LibraryPath.Length - p_original.Title.Length).TrimEnd('/');
                Description = p_original.Description;
                m_protocolPath = p_original.ProtocolPath;
            }
        }

        public ModelContext ModelContext => m_libraryModel.ModelContext;

        public string FunctionName { get; set; }

        public string LibraryFolder { get; set; }

        public string Description { get; set; }

        /// <summary>The protocol the data function runs; the description starts as its path.</summary>
        public string ProtocolPath
        {
            get { return m_protocolPath; }
            set
            {
                if (string.IsNullOrEmpty(Description) || Description == m_protocolPath)
                    Description = value;
                m_protocolPath = value;
            }
        }

        /// <summary>
        /// Saves the data function to the library (moving it when its name or folder changed);
        /// returns what went wrong, or null.
        /// </summary>
        public string Process()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(FunctionName))
                    throw new DataFunctionException("The data function has no name.");
                string l_path = "/" + string.Join("/", (LibraryFolder ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Concat(new[] { FunctionName.Trim() }));
                m_libraryModel.Save(l_path, Description, ProtocolPath);
                if (m_original != null && !string.Equals(m_original.LibraryPath, l_path, StringComparison.OrdinalIgnoreCase))
                    m_libraryModel.Delete(m_original);
                return null;
            }
            catch (Exception ex)
            {
                return "The data function was not saved: " + ex.Message;
            }
        }
    }
}
