namespace com.evvitec.Abstracts
{
    /// <summary>
    /// By default CGI transfer is allowed; overrides return false to force the SOAP path.
    /// </summary>
    internal abstract class IFile : ISharedSoapResources
    {
        internal abstract bool DoesFileExist(string folderPath);

        internal abstract proxy.FileData[] GetFolderContents(string folderPath);

        internal abstract byte[] DownloadFile(string sourcePath);

        internal abstract void UploadFile(string destinationPath, byte[] data, bool append);

        internal abstract string[] GetShortcuts();

        internal abstract void DeleteFile(string fileName);

        internal virtual bool CanTransferViaCGI()
        {
            return true;
        }

    }
}
