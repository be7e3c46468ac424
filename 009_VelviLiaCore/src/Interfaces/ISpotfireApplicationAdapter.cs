/*
 * Declares the contract for driving a host analysis application: reading its state, running
 * scripts, opening library documents, reading tables and properties, and managing callbacks keyed
 * by data table and marking name.
 */
using System.Runtime.InteropServices;

namespace VelviLia.Core.Interfaces
{
    public interface ISpotfireApplicationAdapter
    {
        bool IsAnalyst { get; }
        bool DocumentOpen { get; }
        bool RunScript(string encodedScript, string jsonAsStringParameters);

        bool OpenDocumentFromLibrary(string documentLibraryPath, string configurationBlockText = "");
        string GetDataTables(string delimiter = ",");
        string GetDataProperty(string propertyName);
        /// <summary>
        /// The callback object is passed across COM interop as an IUnknown pointer.
        /// </summary>
        bool RegisterCallback([MarshalAs(UnmanagedType.IUnknown)] object callback, string dataTableName, string markingName, string isNewEventHandler, bool sendData);
        bool UnregisterCallbacks();
        bool UnregisterCallback(string dataTableName, string markingName);
        bool IsDocumentOpened();
    }
}
