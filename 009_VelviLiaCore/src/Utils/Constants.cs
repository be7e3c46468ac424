/*
 * Holds a fixed start document identifier, stored as a GUID-formatted string.
 */
namespace VelviLia.Core.Utils
{
    public static class Constants
    {
        public static readonly string DefaultStartDocumentId = "9ef5dfa2-b11f-4716-817f-1c498f1e7c7c";
    }
}
