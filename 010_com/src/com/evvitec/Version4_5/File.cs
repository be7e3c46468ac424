using System.Web.Services.Protocols;
using com.evvitec.proxy;
using com.evvitec.Abstracts;
using Ver4_5_File = evsatia.Version4_5_File;

namespace com.evvitec.Version4_5 
{
	/// <summary>
	/// File service for older servers; calls go straight to the generated client, with no cookie
	/// handling.
	/// </summary>
	internal class File : IFile
	{
		private string m_sessionID;
		private Ver4_5_File.EvviTecFile file = new Ver4_5_File.EvviTecFile();

		internal File(string endpoint, string sessionID) 
		{
			this.file.Url = endpoint;
			m_sessionID = sessionID;
		}

		internal override bool DoesFileExist(string folderPath) 
		{
			return this.file.DoesFileExist(m_sessionID, folderPath);
		}

		internal override FileData[] GetFolderContents(string folderPath) 
		{
			FileData[] retVal = null;
			Ver4_5_File.FileData[] fileData = this.file.GetFolderContents(m_sessionID, folderPath);
			// A null reply becomes an empty array so callers can loop without a null check.
			if (fileData != null) 
			{
				retVal = new FileData[fileData.Length];
				for (int i = 0; i < retVal.Length; i++) 
					retVal[i] = new FileData(fileData[i]);
			} else 
			{
				retVal = new FileData[0];
			}
			return retVal;
		}

		internal override byte[] DownloadFile(string sourcePath) 
		{
			return this.file.DownloadFile(m_sessionID, sourcePath);
		}

		internal override void UploadFile(string destinationPath, byte[] data, bool append) 
		{
			this.file.UploadFile(m_sessionID, destinationPath, data, append);
		}

		internal override string[] GetShortcuts() 
		{
			// Older servers have no shortcuts; an empty array keeps callers uniform.
			return new string[0];
		}

		internal override void DeleteFile(string fileName)	
		{
			this.file.DeleteFile(m_sessionID, fileName);
		}

		internal override bool CanTransferViaCGI() 
		{
			// Always false, so callers must use the SOAP upload and download calls on this
			// version.
			return false;
		}
	}
}
