using System;
using System.Text;
using System.IO;
using System.Net;
using com.evvitec.Abstracts;
using System.IO.Compression;
using System.Web;
using System.Web.Services.Protocols;

namespace com.evvitec.proxy
{
	/// <summary>
	/// Moves files between the client and the server, preferring the CGI endpoints and falling back
	/// to SOAP calls.
	/// </summary>
	public class RemoteFileManager
	{
		private IFile file;
		private PipelinePilotServer server;

		public virtual string EvviTecRoot
		{
			get
			{
                return this.server.ServerConfig.LocalRoot;
			}
		}
		public virtual string EvviTecUsersRoot
		{
			get
			{
                return this.server.ServerConfig.LocalUsersRoot;
			}
		}

		internal RemoteFileManager(PipelinePilotServer server, IFile file)
		{
			this.file = file;
			this.server = server;
		}

        /// <summary>
        /// Paths starting with "http" are probed by opening the URL; anything else is asked of the
        /// server's file service.
        /// </summary>
        public virtual bool DoesFileExist(string fileFolderOrURLPath)
        {
            bool exists = false;
            try
            {
                string filePathLowerCase = fileFolderOrURLPath.Trim().ToLower();
                // The "https" test is already covered by "http"; both end up on the URL branch.
                if (filePathLowerCase.StartsWith("http") || filePathLowerCase.StartsWith("https"))
                {
                    BetterWebClient wc = new BetterWebClient(this.server.Session);
                    // Only whether the open succeeds matters, so the stream is closed at once.
                    wc.OpenRead(fileFolderOrURLPath).Close();
                    exists = true;
                }
                else
                {
                    exists = file.DoesFileExist(fileFolderOrURLPath);
                }
            }
            catch (SoapException se)
            {
                throw new PipelinePilotException("Error occurred while verifying whether a file exists on the server\n", se);
            }
            catch (WebException)
            {
            }
            return exists;
        }

		public virtual void  DeleteFile(string fileName)
		{
			try
			{
				file.DeleteFile(fileName);
			}
			catch (Exception e)
			{
				throw new PipelinePilotException("Error occurred while deleting file: " + fileName, e);
			}
		}

        /// <summary>
        /// Never returns null; a null listing from the server becomes an empty array.
        /// </summary>
        public virtual FileData[] GetFolderContents(string folderPath)
        {
            FileData[] fileList = null;

            try
            {
                fileList = file.GetFolderContents(folderPath);
            }
            catch (SoapException e)
            {
                throw new PipelinePilotException("Error occurred while getting folder contents", e);
            }

            if (fileList == null)
            {
                fileList = new FileData[0];
            }

            return fileList;
        }

        /// <summary>
        /// URLs go over plain HTTP; server paths try CGI first, then download the whole file into
        /// memory through SOAP.
        /// </summary>
        public virtual void DownloadFile(string filePath, FileInfo localFile)
        {
            string filePathLowerCase = filePath.Trim().ToLower();
            if (filePathLowerCase.StartsWith("http") || filePathLowerCase.StartsWith("https"))
            {
                DownloadUrlHttp(filePath, localFile);
                return;
            }
            // The short-circuit keeps the CGI attempt from running when the file service does not
            // allow it.
            if (file.CanTransferViaCGI() && DownloadViaCGI(filePath, localFile))
            {
                return;
            }

            //Fallback to the web services layer
            byte[] content = DownloadFile(filePath);
            BytesToFile(content, localFile);
        }

        /// <summary>
        /// Matches names case-insensitively; if several match, the last one wins. Returns null when
        /// none match.
        /// </summary>
        public virtual FileData getFileStats(string folderPath, string fileName)
        {
            FileData[] existingFiles = GetFolderContents(folderPath);
            FileData retval = null;
            if (existingFiles != null)
            {

                for (int i = 0; i < existingFiles.Length; i++)
                {
                    if (existingFiles[i].Name.ToUpper().Equals(fileName.ToUpper()))
                        retval = existingFiles[i];
                }
            }
            return retval;
        }

        /// <summary>
        /// Uploads when asked to overwrite, when the remote file does not exist, or when its size
        /// differs from the local one; it always returns the remote path.
        /// </summary>
        public virtual string UploadFileSmart(string folderPath, FileInfo file, bool overwrite)
        {
            string fileName = file.Name;
            string remoteFilePath = folderPath + "/" + fileName;
            if (overwrite
                || !DoesFileExist(remoteFilePath)
                || HasFileChangedOnServer(folderPath, file))
            {
                UploadFileForced(folderPath, file, true);
            }

            return remoteFilePath;
        }

        /// <summary>
        /// Returns false only when no CGI endpoint is configured, so the caller falls back to SOAP.
        /// Other errors go to handleException.
        /// </summary>
        private bool DownloadViaCGI(string remotePath, FileInfo localFile)
        {
            WebClient wc = null;
            Stream responseStream = null;
            FileStream fos = null;
            try
            {
                // A GSSAPI session authenticates through cookies on the auth endpoint; otherwise
                // the session ID travels in the query string.
                bool secure = server.ppSession.UseGSSAPI;
                string cgipath = secure ? server.ServerConfig.AuthDownloadEndPoint : server.ServerConfig.EvviTecDownloadEndPoint;
                if (String.IsNullOrEmpty(cgipath))
                {
                    return false;
                }
                string url = cgipath +
                    "?filename=" + HttpUtility.UrlEncode(remotePath) +
                    "&compress=1";
                if (secure)
                {
                    wc = new BetterWebClient(server.ppSession);
                }
                else
                {
                    url = url + "&SID=" + HttpUtility.UrlEncode(server.ppSession.SessionID);
                    wc = new WebClient();
                }

                responseStream = wc.OpenRead(url);
                string header = wc.ResponseHeaders.Get("content-encoding");
                Stream contentStream = responseStream;
                if ("deflate".Equals(header))
                {
                    // The deflate stream needs the 2 zlib bytes before reading, so snag those
                    contentStream.ReadByte();
                    contentStream.ReadByte();
                    contentStream = new DeflateStream(responseStream, CompressionMode.Decompress, false);
                }
                else if ("gzip".Equals(header))
                {
                    contentStream = new GZipStream(responseStream, CompressionMode.Decompress, false);
                }

                fos = localFile.OpenWrite();
                int len;
                byte[] buf = new byte[4096];
                len = contentStream.Read(buf, 0, buf.Length);
                while (len > 0)
                {
                    fos.Write(buf, 0, len);
                    len = contentStream.Read(buf, 0, buf.Length);
                }
                fos.Flush();
                // Truncates leftovers when an existing, longer local file is overwritten.
                fos.SetLength(fos.Position);
            }
            catch (Exception e)
            {
                PipelinePilotServer.handleException("Error downloading via CGI", e);
            }
            finally
            {
                if (fos != null)
                {
                    fos.Close();
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                if (wc != null)
                {
                    wc.Dispose();
                }
            }
            return true;
        }
        private byte[] DownloadFile(string filePath)
        {
            byte[] content;
            try
            {
                content = file.DownloadFile(filePath);
            }
            catch (SoapException se)
            {
                throw new PipelinePilotException("Error occurred while downloading file from server", se);
            }
            return content;
        }

        /// <summary>
        /// Treats the file as changed unless one with the same name and a size string equal to the
        /// local byte count exists; a missing file counts as changed.
        /// </summary>
        private bool HasFileChangedOnServer(string remoteFolderPath, FileInfo localFile)
        {
            bool retval = true;
            string localFileName = localFile.Name;
            FileData existingFile = getFileStats(remoteFolderPath, localFileName);
            if (existingFile != null)
            {
                if (existingFile.Name.ToUpper().Equals(localFile.Name.ToUpper()))
                {
                    string existingFileSize = existingFile.Size.ToUpper();
                    string localFileSize = "" + localFile.Length;
                    if (existingFileSize.Equals(localFileSize))
                        retval = false;
                }
            }
            return retval;
        }

        private void DownloadUrlHttp(string urlPath, FileInfo localFile)
        {
            BetterWebClient wc = new BetterWebClient(server.Session);
            wc.DownloadFile(urlPath, localFile.FullName);
        }

		/// <summary>
		/// Without overwrite, an existing remote file is left untouched. The SOAP fallback sends
		/// chunks of 1,024,000 bytes; the first chunk creates the file and later chunks append.
		/// </summary>
		public void  UploadFileForced(string folderPath, FileInfo file, bool overwrite)
		{
            string remoteFile = folderPath + "/" + file.Name;
            if (!overwrite && DoesFileExist(remoteFile))
            {
                return;
            }

            if (this.file.CanTransferViaCGI() && UploadViaCGI(remoteFile, file))
                return;

			int			bufferLength	= 1024 * 1000;		//	NOTE: this is set to less than the soap max so that soap and dime headers can be put on a request.
			BufferedStream inBuff = new BufferedStream(new FileStream(file.FullName, FileMode.Open, FileAccess.Read));
			int		r;
			int		counter		= 0;
			int		totalRead	= 0; 
			byte[]		buffer		= new byte[bufferLength];
			try
			{
				while ((r = inBuff.Read(buffer, 0, buffer.Length)) > 0)
				{
					counter++;
					byte[] subContent;
					// A short read gets its own array so the stale tail of the buffer is not sent.
					// For example, a 1,500,000-byte file goes as 1,024,000 then 476,000 bytes.
					if (bufferLength > r)
					{
						subContent = new byte[r];
						Array.Copy(buffer, 0, subContent, 0, r);
					}
					else
					{
						subContent = buffer;
					}
					bool append = (counter > 1);
					this.file.UploadFile(folderPath + "/" + file.Name, subContent, append);
					totalRead += r;
				}
			}
			catch (SoapException e)
			{
				throw new PipelinePilotException("Error occurred while uploading file to server at " + folderPath +"\n", e);
			}
			finally
			{
				if (inBuff != null)
				{
					inBuff.Close();
				}
			}
		}

        /// <summary>
        /// Sends a multipart POST whose sections are the file name, the session ID when not using
        /// GSSAPI, and the deflated file content.
        /// </summary>
        private bool UploadViaCGI(string remotePath, FileInfo file)
        {
            PostMIME pm = null;
            Stream fileStream = null;
            try
            {
                bool secure = server.ppSession.UseGSSAPI;
                string cgipath = secure ? server.ServerConfig.AuthUploadEndPoint : server.ServerConfig.EvviTecUploadEndPoint;
                if (String.IsNullOrEmpty(cgipath))
                {
                    return false;
                }
                pm = new PostMIME(cgipath, "MimeBoundary", server.ppSession);
                pm.addPostSection("FileName", null, null, null);
                pm.appendData(remotePath);
                if (!secure)
                {
                    pm.addPostSection("SID", null, null, null);
                    pm.appendData(server.ppSession.SessionID);
                }
                pm.addPostSection("file", "application/octet-stream", file.FullName, "deflate");
                fileStream = file.OpenRead();
                pm.appendData(fileStream);
                // endPostSection sends the request and waits for the response, so the upload is
                // only complete once it returns.
                pm.endPostSection();
            }
            catch (Exception e)
            {
                PipelinePilotServer.handleException("Error uploading via CGI", e);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (pm != null)
                {
                    pm.cleanup();
                }
            }
            return true;
        }


        /// <summary>
        /// SetLength trims old bytes, because OpenOrCreate does not truncate an existing file.
        /// </summary>
        private static void  BytesToFile(byte[] content, FileInfo file)
		{
			FileStream stream = new FileStream(file.FullName, FileMode.OpenOrCreate);
            BinaryWriter outBuff = new BinaryWriter(stream);
            try
            {
                outBuff.Write(content, 0, content.Length);
                outBuff.Flush();
                stream.SetLength(content.Length);
            }
            finally
            {
                outBuff.Close();
                stream.Close();
            }
		}

		/// <summary>
		/// Each server string must fit the Shortcut descriptor format, or the constructor throws.
		/// </summary>
		public Shortcut[] getShortcuts()
		{
			Shortcut[] shortcuts = null;
			String[] shortcutStrings;
			try
			{
                shortcutStrings = file.GetShortcuts();
			}
			catch (WebException e)
			{
				throw new PipelinePilotException("Error occurred while retrieving shortcuts\n", e);
			}

			shortcuts = new Shortcut[shortcutStrings.Length];
			for (int i = 0; i < shortcutStrings.Length; i++)
			{
				shortcuts[i] = new Shortcut(shortcutStrings[i]);
			}

			return shortcuts;
		}

		/// <summary>
		/// Exact name matches, ignoring case, take priority over package-name matches; returns null
		/// when neither matches.
		/// </summary>
		public Shortcut getShortcutForName(string name)
		{
			name = name.ToLower();
			Shortcut[] scs = getShortcuts();
		    for (int i = 0; i < scs.Length; i++)
		    {
				if (name.Equals(scs[i].Name.ToLower()))
			    {
					return scs[i];
				}
			}
			for (int i = 0; i < scs.Length; i++)
			{
				if (name.Equals(scs[i].PackageName.ToLower()))
				{
					return scs[i];
				}
			}
			return null;
		}

        // Extend WebClient to authenticate downloads
        private class BetterWebClient : System.Net.WebClient
        {
            private CookieMonster cookieMonster;
            public BetterWebClient(PipelinePilotSession session)
            {
                this.cookieMonster = new CookieMonster(session);
            }
            protected override WebRequest GetWebRequest(Uri address)
            {
                System.Net.WebRequest req = base.GetWebRequest(address);
                this.cookieMonster.ConfigRequest(req);
                return req;
            }
            protected override WebResponse GetWebResponse(WebRequest request)
            {
                System.Net.WebResponse resp = base.GetWebResponse(request);
                this.cookieMonster.ConsumeResponse(resp);
                return resp;
            }
        }

        /// <summary>
        /// Writes a multipart/form-data body straight into the request stream. Sections must be
        /// added in order and closed once with endPostSection.
        /// </summary>
        private class PostMIME
        {
            const string CRLF = "\r\n";
            const string DASHES = "--";
            const string QUOTE = "\"";
            const int BUFFER_SIZE = 1024;

            string boundary;
            WebRequest webRequest;
            Stream outputStream;
            byte[] buffer = new byte[BUFFER_SIZE];
            byte[] compressionBuffer = new byte[BUFFER_SIZE];

            bool firstSection = true;
            string encoding;
            private CookieMonster cookieMonster;

            public PostMIME(string serverURL, string boundary, PipelinePilotSession session)
            {
                // The part delimiter is "--" plus the boundary, while the header keeps the bare
                // boundary, as multipart requires.
                this.boundary = DASHES + boundary;

                webRequest = WebRequest.Create(serverURL);
                if (session.UseGSSAPI)
                {
                    this.cookieMonster = new CookieMonster(session);
                    cookieMonster.ConfigRequest(webRequest);
                }
                webRequest.Method = "POST";
                webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                outputStream = webRequest.GetRequestStream();
            }

            public void addPostSection(string name, string mimeType, string fileName, string contentEncoding)
            {
                StreamWriter sw = new StreamWriter(outputStream);
                if (firstSection)
                {
                    firstSection = false;
                }
                else
                {
                    sw.Write(CRLF);
                }
                sw.Write(boundary);
                sw.Write(CRLF);
                sw.Write("Content-Disposition: form-data; name=\"");
                sw.Write(name);
                sw.Write("\"");
                if (fileName != null && fileName.Length > 0)
                {
                    sw.Write("; filename=\"");
                    sw.Write(fileName);
                    sw.Write("\"");
                }
                sw.Write(CRLF);
                if (mimeType != null && mimeType.Length > 0)
                {
                    sw.Write("Content-Type: ");
                    sw.Write(mimeType);
                    sw.Write(CRLF);
                }
                if (contentEncoding != null && contentEncoding.Length > 0)
                {
                    sw.Write("Content-Encoding: ");
                    sw.Write(contentEncoding);
                    sw.Write(CRLF);
                }
                sw.Write(CRLF);
                sw.Flush();
                // The encoding applies to every appendData call until the next section.
                encoding = contentEncoding;
            }

            public void appendData(string data)
            {
                if (encoding != null)
                {
                    throw new NotSupportedException("compression not supported for Strings");
                }

                byte[] d = System.Text.Encoding.UTF8.GetBytes(data);
                appendData(new MemoryStream(d));
            }

            public void appendData(Stream data)
            {
                Stream output = outputStream;
                bool wrapped = false;
                if ("deflate".Equals(encoding))
                {
                    wrapped = true;
                    // leaveOpen is true so closing the compressor flushes it without closing the
                    // request stream.
                    output = new DeflateStream(outputStream, CompressionMode.Compress, true);
                    // These bytes are written as the zlib header, which DeflateStream does not
                    // produce itself.
                    outputStream.WriteByte(0x78);
                    outputStream.WriteByte(0x9C);
                }
                else if ("gzip".Equals(encoding))
                {
                    wrapped = true;
                    output = new GZipStream(outputStream, CompressionMode.Compress, true);
                }

                int len = data.Read(this.buffer, 0, buffer.Length);
                while (len > 0)
                    {
                    output.Write(buffer, 0, len);
                    len = data.Read(buffer, 0, buffer.Length);
                    }
                if (wrapped)
                    {
                    output.Close();
                    }
                }

            public bool endPostSection()
            {
                StreamWriter sw = new StreamWriter(outputStream);
                if (!firstSection)
            {
                    sw.Write(CRLF);
            }
                sw.Write(boundary);
                sw.Write(DASHES);
                sw.Write(CRLF);
                sw.Write(CRLF);
                sw.Write(CRLF);
                sw.Flush();
                outputStream.Flush();
                outputStream.Close();
                outputStream = null;

                System.Net.WebResponse wr = webRequest.GetResponse();
                if (this.cookieMonster != null)
                {
                    this.cookieMonster.ConsumeResponse(wr);
                }
                wr.Close();
                return true;
            }

            /// <summary>
            /// Aborts the request; safe to call after endPostSection because the output stream is
            /// already null.
            /// </summary>
            public void cleanup()
            {
                if (webRequest != null)
                {
                    webRequest.Abort();
                    webRequest = null;
                }
                if (outputStream != null)
                {
                    outputStream.Close();
                    outputStream = null;
                }
            }
        }
    }
}
