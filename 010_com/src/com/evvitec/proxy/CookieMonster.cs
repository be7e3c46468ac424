using System.Net;

namespace com.evvitec.proxy
{
	/// <summary>
	/// Keeps a session's cookies: each request carries the session's cookie container, and the
	/// cookies of each reply are stored back into it.
	/// </summary>
	internal class CookieMonster
	{
		private PipelinePilotSession session;

		internal CookieMonster(PipelinePilotSession session)
		{
			this.session = session;
		}

		internal void SetSession(PipelinePilotSession session)
		{
			this.session = session;
		}

		internal void ConfigRequest(WebRequest request)
		{
			HttpWebRequest http = request as HttpWebRequest;
			if (http != null)
			{
				http.CookieContainer = session.Cookies;
			}
		}

		internal void ConsumeResponse(WebResponse response)
		{
			HttpWebResponse http = response as HttpWebResponse;
			if (http != null && http.Cookies.Count > 0)
			{
				session.Cookies.Add(http.Cookies);
			}
		}
	}
}
