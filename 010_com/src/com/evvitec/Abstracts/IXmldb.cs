using System;
using ComponentInfo = com.evvitec.proxy.ComponentInfo;
using evsatia.EvviTecXmldb;
namespace com.evvitec.Abstracts
{
    /// <summary>
    /// The defaults give older servers protocol names equal to component names and component info
    /// without groups.
    /// </summary>
    internal abstract class IXmldb : ISharedSoapResources
    {
        internal abstract string[] GetCalculableProperties();
        internal abstract void CreateFolder(string folder);
        internal abstract void DeleteFolder(string folder);
        internal abstract void MoveFolder(string oldLocation, string newLocation);
        internal abstract void MoveComponent(string oldLocation, string newLocation);
        internal abstract string FindComponentPath(string componentName);
        internal abstract string[] GetComponentNames(string folder);
        internal abstract string[] GetFolderNames(string folder);
        internal abstract ComponentInfo GetComponentInfo(string componentName);
        internal abstract string FindUser();

        internal virtual string[] GetProtocolNames(string folder)
        {
            return GetComponentNames(folder);
        }

        internal virtual ComponentInfo GetComponentInfoWithGroups(string componentName)
        {
            return GetComponentInfo(componentName);
        }

        /// <summary>
        /// Null means the server version cannot look up a parameter by name.
        /// </summary>
        internal virtual ParameterInfo2 getParameterByName(string componentName, string parameterName, int flags)
        {
            return null;
        }

        /// <summary>
        /// Null means recursive listing is unavailable on this server version.
        /// </summary>
        internal virtual string GetXmldbContentsRecursive(String folder)
        {
            return null;
        }

    }
}
