using System.Security.Permissions;
namespace com.evvitec.proxy
{
	/// <summary>
	/// Each check demands a permission and turns a SecurityException into false.
	/// </summary>
	internal class SecurityUtils
	{
		public static bool  DnsPermissionAvailable()
		{
			bool available = false;
			try
			{
				System.Net.DnsPermission perm = new System.Net.DnsPermission(PermissionState.Unrestricted);
				perm.Demand();
				available = true;
			}
			catch (System.Security.SecurityException)
			{
				;
			}
			return available;
		}
		public static bool  EnvironmentPermissionAvailable()
		{
			bool available = false;
			try
			{
				System.Security.Permissions.EnvironmentPermission perm = new System.Security.Permissions.EnvironmentPermission(PermissionState.Unrestricted);
				perm.Demand();
				available = true;
			}
			catch (System.Security.SecurityException)
			{
				;
			}
			return available;
		}
		/// <summary>
		/// When throwIfUnavailable is true, a missing permission is raised as a
		/// PipelinePilotException instead of returning false.
		/// </summary>
		public static bool  WebPermissionAvailable(bool throwIfUnavailable)
		{
			bool available = false;
			try
			{
				System.Net.WebPermission perm = new System.Net.WebPermission(PermissionState.Unrestricted);
				perm.Demand();
				available = true;
			}
			catch (System.Security.SecurityException e)
			{
				if (throwIfUnavailable)
				{
                    throw new PipelinePilotException("You must have WebPermission to be able to use the .NET Client SDK for Pipeline Pilot.", e);
				}
			}
			return available;
		}
		
		public SecurityUtils()
		{
		}
	}
}
