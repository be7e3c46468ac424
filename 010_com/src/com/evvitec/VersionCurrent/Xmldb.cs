using System;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;

namespace com.evvitec.VersionCurrent
{
	/// <summary>
	/// Wraps the SOAP component-catalogue service for one session.
	/// </summary>
	internal class Xmldb : IXmldb
	{
		private com.evvitec.SoapClient.Xmldb xmldb;
		private string m_sessionID;

		internal Xmldb(string endpoint, PipelinePilotSession session) 
		{
			xmldb = new com.evvitec.SoapClient.Xmldb();
			xmldb.Url = endpoint;
			m_sessionID = session.SessionID;
			if (session.UseGSSAPI)
			{
				m_sessionID = "";
				xmldb.InitCookieMonster(session);
			}
		}

		internal override String[] GetCalculableProperties() {
			return xmldb.GetCalculableProperties(m_sessionID); 
		}

		internal override void CreateFolder(String folder) {
		   xmldb.CreateFolder(m_sessionID, folder); 
		}

		internal override void DeleteFolder(String folder)	{
		   // The true flag is passed through on every delete; callers cannot choose otherwise.
		   xmldb.DeleteFolder(m_sessionID, folder, true); 
		}

		internal override void MoveFolder(String oldLocation, String newLocation) {
		   xmldb.MoveFolder(m_sessionID, oldLocation, newLocation); 
		}

		internal override void MoveComponent(String oldLocation, String newLocation) {
		   xmldb.MoveComponent(m_sessionID, oldLocation, newLocation); 
		}

		internal override String FindComponentPath(String componentName) {
			return xmldb.FindComponentPath(m_sessionID, componentName); 
		}

		internal override String[] GetComponentNames(String folder) {
		   return xmldb.GetComponentNames(m_sessionID, folder); 
		}

		internal override String[] GetProtocolNames(String folder) {
		   // The -1 argument is passed unchanged for every folder listing.
		   return xmldb.GetProtocolNames(m_sessionID, folder,-1); 
		}

		internal override String[] GetFolderNames(String folder) {
		   return xmldb.GetFolderNames(m_sessionID, folder); 
		}

		internal override ComponentInfo GetComponentInfo(String componentName) {
			return new proxy.ComponentInfo(xmldb.GetComponentInfo(m_sessionID, componentName), this);
		}

		internal override ComponentInfo GetComponentInfoWithGroups(String componentName)
		{
			return new proxy.ComponentInfo(xmldb.GetComponentInfo2(m_sessionID, componentName, 0), this);
		}

		internal override evsatia.EvviTecXmldb.ParameterInfo2 getParameterByName(String componentName, String parameterName, int flags)
		{
			return xmldb.FindParameterInfo2(m_sessionID, componentName, parameterName, flags);
		}

		internal override String GetXmldbContentsRecursive(String folder) {
			// The 1 argument requests the recursive listing this method's name promises.
			return xmldb.GetXMLDBFolderContents(m_sessionID, folder, 1); 
		}

		internal override String FindUser() {
			return xmldb.FindUser(m_sessionID); 
		}
	}
}
