using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using Ver4_5_Xmldb = evsatia.Version4_5_Xmldb;

namespace com.evvitec.Version4_5 
{
    /// <summary>
    /// Catalogue access for older servers; component info is built without a catalogue reference.
    /// </summary>
    internal class Xmldb : IXmldb 
	{
		private string m_sessionID;
		private Ver4_5_Xmldb.EvviTecXMLDB xmldb = new Ver4_5_Xmldb.EvviTecXMLDB();

		internal Xmldb(string endpoint, string sessionID) {
			this.xmldb.Url = endpoint;
			m_sessionID = sessionID;
		}

		internal override string[] GetCalculableProperties() 
		{
			return this.xmldb.GetCalculableProperties(m_sessionID);
		}


		internal override void CreateFolder(string folder) 
		{
			this.xmldb.CreateFolder(m_sessionID, folder);
		}

		internal override void DeleteFolder(string folder) 
		{
			// True is always passed as the third argument on this version too.
			this.xmldb.DeleteFolder(m_sessionID, folder, true);
		}
		
		internal override void MoveFolder(string oldLocation, string newLocation) 
		{
			this.xmldb.MoveFolder(m_sessionID, oldLocation, newLocation);
		}
		internal override void MoveComponent(string oldLocation, string newLocation) 
		{
			this.xmldb.MoveComponent(m_sessionID, oldLocation, newLocation);
		}

		internal override string FindComponentPath(string componentName) 
		{
			return this.xmldb.FindComponentPath(m_sessionID, componentName);
		}

		internal override string[] GetComponentNames(string folder) 
		{
			return this.xmldb.GetComponentNames(m_sessionID, folder);
		}

		internal override string[] GetFolderNames(string folder) 
		{
			return this.xmldb.GetFolderNames(m_sessionID, folder);
		}

		internal override ComponentInfo GetComponentInfo(string componentName) 
		{
			// No catalogue is passed, unlike the newer version, so the info cannot make further
			// calls through it.
			return new ComponentInfo(this.xmldb.GetComponentInfo(m_sessionID, componentName));
		}


		internal override string FindUser() 
		{
			return this.xmldb.FindUser(m_sessionID);
		}
    }
}
