using com.evvitec.proxy;
using com.evvitec.Abstracts;
using com.evvitec.SoapClient;
using com.evvitec.proxy.Attributes;


namespace com.evvitec.VersionCurrent
{
	/// <summary>
	/// Wraps the SOAP file service for one session; every call passes the session ID captured at
	/// construction.
	/// </summary>
	internal class File : IFile
	{
		private com.evvitec.SoapClient.File file;
		private string m_sessionID;

		internal File(string endpoint, PipelinePilotSession session) 
		{
			file = new com.evvitec.SoapClient.File();
			file.Url = endpoint;
			m_sessionID = session.SessionID;
			if (session.UseGSSAPI)
			{
				m_sessionID = "";
				file.InitCookieMonster(session);
			}
		}

		internal override bool DoesFileExist(string folderPath)
		{
			return file.DoesFileExist(m_sessionID, folderPath);
		}

		internal override FileData[] GetFolderContents(string folderPath)
		{
			FileData[] result = null;
			var soapResult = file.GetFolderContents(m_sessionID, folderPath);
			// A null reply stays null rather than becoming an empty array, so callers must check
			// for null.
			if (soapResult != null)
			{
				result = new proxy.FileData[soapResult.Length];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = new proxy.FileData(soapResult[i]);
				}
			}
			return result;
		}

		internal override byte[] DownloadFile(string sourcePath)
		{
			return file.DownloadFile(m_sessionID, sourcePath);
		}

		internal override void UploadFile(string destinationPath, byte[] data, bool append)
		{
			file.UploadFile(m_sessionID, destinationPath, data, append);
		}

		internal override string[] GetShortcuts()
		{
			return file.GetShortcuts(m_sessionID);
		}

		internal override void DeleteFile(string fileName)
		{
			file.DeleteFile(m_sessionID, fileName);
		}
	}
}
