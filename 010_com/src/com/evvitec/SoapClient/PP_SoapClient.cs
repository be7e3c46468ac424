using System;
using System.IO;
using System.Web;
using System.Net;
using System.Web.Services.Protocols;
using com.evvitec.proxy;
using serverinfo = evsatia.EvviTecLocator;
using Ver4_5_File = evsatia.Version4_5_File;
using Ver4_5_Locator = evsatia.Version4_5_Locator;
using Ver4_5_Runner = evsatia.Version4_5_Runner;
using Ver4_5_Xmldb = evsatia.Version4_5_Xmldb;
using V5_Locator = evsatia.EvviTecLocator;
using V5_Runner = evsatia.EvviTecRunner;
using V5_Xmldb = evsatia.EvviTecXmldb;
using V5_File = evsatia.EvviTecFile;

namespace com.evvitec.SoapClient 
{ 
	// V5 File 
	internal class File : V5_File.EvviTecFile 
	{ 
		/// <summary>
		/// Null until InitCookieMonster is called; until then requests go out without cookie
		/// handling.
		/// </summary>
		private CookieMonster cookieMonster = null; 

		internal void InitCookieMonster(PipelinePilotSession session) 
		{ 
			this.cookieMonster = new CookieMonster(session); 
		} 

		/// <summary>
		/// Each outgoing request is configured from the session, and each reply is then read back
		/// so cookies carry across calls.
		/// </summary>
		protected override WebRequest GetWebRequest(Uri uri) 
		{ 
			WebRequest wr = base.GetWebRequest(uri); 
			if (cookieMonster != null) 
				cookieMonster.ConfigRequest(wr); 
			return wr; 
		} 

		protected override WebResponse GetWebResponse(WebRequest request) 
		{ 
			WebResponse response = base.GetWebResponse(request); 
			if (cookieMonster != null) 
				cookieMonster.ConsumeResponse(response); 
			return response; 
		} 
	} 

	// V5 Locator 
	internal class Locator : V5_Locator.EvviTecLocator 
	{ 
		private CookieMonster cookieMonster = null; 

		/// <summary>
		/// The locator keeps its cookie handler and only swaps the session, unlike the other
		/// clients, which replace it on every call.
		/// </summary>
		internal void InitCookieMonster(PipelinePilotSession session) 
		{ 
			if (cookieMonster == null) 
			{ 
				cookieMonster = new CookieMonster(session); 
			} 
			else 
			{ 
				cookieMonster.SetSession(session); 
			} 
		} 

		protected override WebRequest GetWebRequest(Uri uri) 
		{ 
			WebRequest wr = base.GetWebRequest(uri); 
			if (cookieMonster != null) 
				cookieMonster.ConfigRequest(wr); 
			return wr; 
		} 

		protected override WebResponse GetWebResponse(WebRequest request) 
		{ 
            // The reply is read even when the call fails later in parsing, since
            // base.GetWebResponse returns before the body is handled.
            WebResponse response = base.GetWebResponse(request); 
			if (cookieMonster != null)
				cookieMonster.ConsumeResponse(response); 
			return response; 
		} 
	} 

	// V5 Runner 
	internal class Runner : V5_Runner.EvviTecRunner 
	{ 
		private CookieMonster cookieMonster = null; 

		internal void InitCookieMonster(PipelinePilotSession session) 
		{ 
			this.cookieMonster = new CookieMonster(session); 
		} 

		protected override WebRequest GetWebRequest(Uri uri) 
		{ 
			WebRequest wr = base.GetWebRequest(uri); 
			if (cookieMonster != null) 
				cookieMonster.ConfigRequest(wr); 
			return wr; 
		} 

		protected override WebResponse GetWebResponse(WebRequest request) 
		{ 
            WebResponse response = base.GetWebResponse(request); 
			if (cookieMonster != null)
				cookieMonster.ConsumeResponse(response); 
			return response; 
		} 
	} 

	// V5 Xmldb 
	internal class Xmldb : V5_Xmldb.EvviTecXMLDB 
	{ 
		private CookieMonster cookieMonster = null; 

		internal void InitCookieMonster(PipelinePilotSession session) 
		{ 
			this.cookieMonster = new CookieMonster(session); 
		} 

		protected override WebRequest GetWebRequest(Uri uri) 
		{ 
			WebRequest wr = base.GetWebRequest(uri); 
			if (cookieMonster != null) 
				cookieMonster.ConfigRequest(wr); 
			return wr; 
		} 

		protected override WebResponse GetWebResponse(WebRequest request) 
		{ 
			WebResponse response = base.GetWebResponse(request); 
			if (cookieMonster != null) 
				cookieMonster.ConsumeResponse(response); 
			return response; 
		} 
	} 
} 
