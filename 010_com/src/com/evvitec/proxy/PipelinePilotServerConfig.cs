namespace com.evvitec.proxy
{
	using System;
	using System.Collections;

	using Environment = System.Environment;

	public class PipelinePilotServerConfig
	{
	    public virtual bool ClusteringEnabled
	    {
	        get
	        {
				return clusteringEnabled;
	        }
	    }
		internal const string ROOT = "ROOT";
        internal const string SSLROOT = "SSLROOT";
		internal const string TEMP_ROOT = "TEMPROOT";
		internal const string FILE_END_POINT = "FILEENDPOINT";
		internal const string XMLDB_END_POINT = "XMLDBENDPOINT";
		internal const string RUNNER_END_POINT = "RUNNERENDPOINT";
		internal const string UPLOAD_END_POINT = "UPLOADENDPOINT";
		internal const string DOWNLOAD_END_POINT = "DOWNLOADENDPOINT";
		internal const string LOCAL_ROOT = "LOCALROOT";
		internal const string JOBSDIRECTORY = "JOBSDIRECTORY";
		internal const string USERDIRECTORY = "USERDIRECTORY";
		internal const string SERVER_VERSION = "SERVERVERSION";
		internal const string SERVER_OS = "SERVEROS";
		internal const string AUTH_LOCATOR_ENDPOINT = "AUTHLOCATORENDPOINT";
		internal const string AUTH_FILE_ENDPOINT = "AUTHFILEENDPOINT";
		internal const string AUTH_XMLDB_ENDPOINT = "AUTHXMLDBENDPOINT";
		internal const string AUTH_RUNNER_ENDPOINT = "AUTHRUNNERENDPOINT";
		internal const string AUTH_UPLOAD_ENDPOINT = "AUTHUPLOADENDPOINT";
		internal const string AUTH_DOWNLOAD_ENDPOINT = "AUTHDOWNLOADENDPOINT";
		internal const string IMPERSONATE = "IMPERSONATE";
		internal const string SEND_SESSION_AS_KEY = "SendSessionAsKey";
		internal const string CLUSTERMETHOD = "CLUSTERMETHOD";
		internal const string BLOCKINGJOBTIMEOUT = "BLOCKINGJOBTIMEOUT";
		private const string PUBLIC = "public";
		private const string TEMP_REL_PATH = "/jobs";
		private const string FILE_REL_PATH = "/evvitec/file";
		private const string XMLDB_REL_PATH = "/evvitec/xmldb";
		private const string RUNNER_REL_PATH = "/evvitec/runner";
		private const string UPLOAD_REL_PATH = "/evvitec-bin/UploadFile";
		private const string DOWNLOAD_REL_PATH = "/evvitec-bin/DownloadFile";
		private const string LOCAL_TEMP_REL_PATH = "web/jobs";
		private const string LOCALUSER_REL_PATH = "/users";
		private const string IMPERSONATE_DEFAULT = "false";
		private const string VALUE_NOT_AVAILABLE = "VALUE_NOT_AVAILABLE";

		private string root;
        private string sslRoot;
        private string tempRoot;
		private string serverVersion;
		private string serverOS;
		private string evviTecFileEndPoint;
		private string evviTecXmldbEndPoint;
		private string evviTecRunnerEndPoint;
		private string evviTecUploadEndPoint;
		private string evviTecDownloadEndPoint;
		//GSSAPI-related
		private string authLocatorEndPoint;
		private string authFileEndPoint;
		private string authXmldbEndPoint;
		private string authRunnerEndPoint;
		private string authUploadEndPoint;
		private string authDownloadEndPoint;
		
		private string localRoot;
		private string localTempRoot;
		private string localUserRoot;
		private bool authenticationOn;
		private bool sessionServiceOn;
		private bool clusteringEnabled;
		private int blockingJobTimeoutMillis;

	    public virtual string ServerVersion
	    {
	        get
	        {
				return serverVersion;
	        }
	    }
	    public virtual string ServerOS
	    {
	        get
	        {
				return serverOS;
	        }
	    }
	    public virtual string EvviTecFileEndPoint
	    {
	        get
	        {
				return evviTecFileEndPoint;
	        }
	    }
	    public virtual string EvviTecXmldbEndPoint
	    {
	        get
	        {
				return evviTecXmldbEndPoint;
	        }
	    }
	    public virtual string EvviTecRunnerEndPoint
	    {
	        get
	        {
				return evviTecRunnerEndPoint;
	        }
	    }
	    public virtual string EvviTecUploadEndPoint
	    {
	        get
	        {
				return evviTecUploadEndPoint;
	        }
	    }
	    public virtual string EvviTecDownloadEndPoint
	    {
	        get
	        {
				return evviTecDownloadEndPoint;
	        }
	    }
	    public virtual string AuthLocatorEndPoint
	    {
	        get
	        {
				return authLocatorEndPoint;
	        }
	    }
	    public virtual string AuthFileEndPoint
	    {
	        get
	        {
				return authFileEndPoint;
	        }
	    }
	    public virtual string AuthXmldbEndPoint
	    {
	        get
	        {
				return authXmldbEndPoint;
	        }
	    }
	    public virtual string AuthRunnerEndPoint
	    {
	        get
	        {
				return authRunnerEndPoint;
	        }
	    }
	    public virtual string AuthUploadEndPoint
	    {
	        get
	        {
				return authUploadEndPoint;
	        }
	    }
	    public virtual string AuthDownloadEndPoint
	    {
	        get
	        {
				return authDownloadEndPoint;
	        }
	    }
	    public virtual string Root
	    {
	        get
	        {
				return root;
	        }
	    }
			public virtual string SSLRoot
			{
					get
					{
							return sslRoot;
					}
			}
	    public virtual string LocalRoot
	    {
	        get
	        {
				return localRoot;
	        }
	    }
	    public virtual string TempRoot
	    {
	        get
	        {
				return tempRoot;
	        }
	    }
	    public virtual string LocalTempRoot
	    {
	        get
	        {
				return localTempRoot;
	        }
	    }
	    /// <summary>
	    /// localUserRoot is never empty after SetConfiguration unless the server sends an empty
	    /// USERDIRECTORY. In that case the getter falls back to LocalRoot + "/users".
	    /// </summary>
	    public virtual string LocalUsersRoot
	    {
	        get
	        {
                string localUserRootRet = localUserRoot;
                if (localUserRootRet.Equals(""))
                {
                    localUserRootRet = LocalRoot;
                    localUserRootRet += LOCALUSER_REL_PATH;
                }
				return localUserRootRet;
	        }
	        // The assigned value is ignored. The setter only fills in the default when the stored
	        // root is empty.
	        set
	        {
			    if (localUserRoot.Equals(""))
			    {
				localUserRoot = LocalRoot;
				localUserRoot += LOCALUSER_REL_PATH;
			    }
	        }
	    }

	    public virtual bool AuthenticationOn
	    {
	        get
	        {
				return authenticationOn;
	        }
	    }

	    public virtual bool SessionServiceOn
	    {
	        get
	        {
				return sessionServiceOn;
	        }
	    }

		[Obsolete("Use AuthenticationOn instead.")]
	    public virtual bool Impersonate
	    {
	        get
	        {
				return authenticationOn;
	        }
	    }

	    public virtual int BlockingJobTimeoutMillis
	    {
	        get
	        {
				return blockingJobTimeoutMillis;
	        }
	    }

	    public virtual bool GSSAPIAvailable
	    {
	        get
	        {
				// GSSAPI support is judged by whether the server advertised an auth locator
				// endpoint.
				return AuthLocatorEndPoint != null;
	        }
	    }

        public void SetConfiguration(IDictionary conf)
		{
			
			// If only one of ROOT and SSLROOT is given, it is used for both. If neither is given,
			// both become VALUE_NOT_AVAILABLE, and derived endpoints take that text as their
			// prefix.
			root = GetProperty(conf, ROOT, null);
            sslRoot = GetProperty(conf, SSLROOT, null);

            if (string.IsNullOrEmpty(sslRoot))
            {
                if (string.IsNullOrEmpty(root))
                {
                    root = VALUE_NOT_AVAILABLE;
                }
                sslRoot = root;
            }
            else if (string.IsNullOrEmpty(root))
            {
                root = sslRoot;
            }

            tempRoot = GetProperty(conf, TEMP_ROOT, root + TEMP_REL_PATH);
			evviTecFileEndPoint = GetProperty(conf, FILE_END_POINT, root + FILE_REL_PATH);
			evviTecXmldbEndPoint = GetProperty(conf, XMLDB_END_POINT, root + XMLDB_REL_PATH);
			evviTecRunnerEndPoint = GetProperty(conf, RUNNER_END_POINT, root + RUNNER_REL_PATH);
			evviTecUploadEndPoint = GetProperty(conf, UPLOAD_END_POINT, root + UPLOAD_REL_PATH);
			evviTecDownloadEndPoint = GetProperty(conf, DOWNLOAD_END_POINT, root + DOWNLOAD_REL_PATH);
			localRoot = GetProperty(conf, LOCAL_ROOT, VALUE_NOT_AVAILABLE);
			localUserRoot = GetProperty(conf, USERDIRECTORY, localRoot + LOCALUSER_REL_PATH);
			serverVersion = GetProperty(conf, SERVER_VERSION, VALUE_NOT_AVAILABLE);
			serverOS = GetProperty(conf, SERVER_OS, VALUE_NOT_AVAILABLE);
			// Only the exact string "1" turns these flags on. "true" or "yes" leave them off.
			authenticationOn = "1".Equals(GetProperty(conf, IMPERSONATE, IMPERSONATE_DEFAULT)); 
			sessionServiceOn = "1".Equals(GetProperty(conf, SEND_SESSION_AS_KEY, VALUE_NOT_AVAILABLE));
			localTempRoot = GetProperty(conf, JOBSDIRECTORY, VALUE_NOT_AVAILABLE);

			// A local root ending in "public" gives a jobs dir beside it. For example
			// "/srv/web/public" becomes "/srv/web/web/jobs", since the cut is at the last
			// "public".
			if (localTempRoot.Equals(VALUE_NOT_AVAILABLE) && LocalRoot.EndsWith(PUBLIC))
			{
				localTempRoot = (localRoot.Substring(0, (localRoot.LastIndexOf(PUBLIC)) - (0))) + LOCAL_TEMP_REL_PATH;
			}
			// Read from BLOCKINGJOBTIMEOUT; 0 when absent or not a number.
			blockingJobTimeoutMillis = GetPropertyInt(conf, BLOCKINGJOBTIMEOUT, 0);

            string clustering = GetProperty(conf, CLUSTERMETHOD, null);
            // Any non-empty cluster method turns clustering on. The runner URL is then resolved
            // per job.
            clusteringEnabled = !(clustering == null || clustering.Length == 0);

			//GSSAPI-related
			authLocatorEndPoint = GetProperty(conf, AUTH_LOCATOR_ENDPOINT, null);
			// Auth endpoints exist only when an auth locator is advertised. Each one defaults to
			// its plain counterpart.
			if (authLocatorEndPoint == null)
			{
				authFileEndPoint = null;
				authXmldbEndPoint = null;
				authRunnerEndPoint = null;
				authUploadEndPoint = null;
				authDownloadEndPoint=null;
			}
			else
			{
				authFileEndPoint = GetProperty(conf, AUTH_FILE_ENDPOINT, evviTecFileEndPoint);
				authXmldbEndPoint = GetProperty(conf, AUTH_XMLDB_ENDPOINT, evviTecXmldbEndPoint);
				authRunnerEndPoint = GetProperty(conf, AUTH_RUNNER_ENDPOINT, evviTecRunnerEndPoint);
				authUploadEndPoint = GetProperty(conf, AUTH_UPLOAD_ENDPOINT, evviTecUploadEndPoint);
				authDownloadEndPoint = GetProperty(conf, AUTH_DOWNLOAD_ENDPOINT, evviTecDownloadEndPoint);
			}
		}

		internal PipelinePilotServerConfig(IDictionary conf)
		{
			SetConfiguration(conf);
		}

		private int GetPropertyInt(IDictionary serverConfig, string property, int defaultValue)
		{
			string val = GetProperty(serverConfig, property, null);
			int init = defaultValue;

			if (val != null)
			{
				try
				{
					init = System.Int32.Parse(val);
				}
				catch (System.Exception)
				{
					//Stop caring if parsing the number fails...just use default value
				}
			}
			return init;
		}

		/// <summary>
		/// Values can be a string or a string array. For an array only the first element is used,
		/// and an empty array gives the default. Other types also give the default.
		/// </summary>
		private string GetProperty(IDictionary serverConfig, string property, string defaultValue)
		{
			object val = serverConfig[property];
			string parsedValue = defaultValue;
			if (val != null)
			{
				if (val is System.String[])
				{
					System.String[] tmp = (System.String[]) val;
					if (tmp.GetLength(0) > 0)
					{
						parsedValue = tmp[0];
					}
				}
				else if (val is System.String)
				{
					parsedValue = (System.String) val;
				}
			}
			return parsedValue;
		}
	}
}
