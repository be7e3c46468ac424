using System;

namespace Seltezo.MoleculeConverter.Contracts.Streaming
{
    /// <summary>
    /// MIME identifiers for molecule dataset payloads.
    /// </summary>
    public static class MoleculeContentTypes
    {
        public const string Sdf = "chemical/x-mdl-sdfile";
        public const string Sbdf = "application/x-spotfire-sbdf";
        public const string Octet = "application/octet-stream";

        /// <summary>
        /// Resolve the MIME type for a written dataset output type ("SDF", "SBDF" or "LiveDesign").
        /// </summary>
        public static string ForWriterType(string writerType)
        {
            if (string.Equals(writerType, "SDF", StringComparison.OrdinalIgnoreCase))
                return Sdf;
            if (string.Equals(writerType, "SBDF", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(writerType, "LiveDesign", StringComparison.OrdinalIgnoreCase))
                return Sbdf;
            return Octet;
        }
    }
}
