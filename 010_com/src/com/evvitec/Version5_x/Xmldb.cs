using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;
using evsatia.EvviTecXmldb;

namespace com.evvitec.Version5_x 
{
    /// <summary>
    /// Catalogue access for newer servers; results come back as the server sends them, nulls
    /// included, and the wrapping class normalises them.
    /// </summary>
    internal class Xmldb : IXmldb 
	{
		private SoapClient.Xmldb xmldb = null;
		private string m_sessionID;

		internal Xmldb(string endpoint, string sessionID) 
		{
			xmldb = new SoapClient.Xmldb();
			xmldb.Url = endpoint;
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
			// True is always passed as the third argument, with no way for a caller to change it.
			this.xmldb.DeleteFolder(m_sessionID, folder, true);
		}
		internal override void MoveFolder(string oldLocation, string newLocation) {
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

		internal override com.evvitec.proxy.ComponentInfo GetComponentInfo(string componentName) 
		{
			// The catalogue is handed to ComponentInfo so it can make further calls through this
			// session; the older version passes none.
			return new com.evvitec.proxy.ComponentInfo(this.xmldb.GetComponentInfo(m_sessionID, componentName), this);
		}


		internal override string FindUser() 
		{
			return this.xmldb.FindUser(m_sessionID);
		}
    }
}
