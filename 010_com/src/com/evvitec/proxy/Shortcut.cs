using System.Text.RegularExpressions;

namespace com.evvitec.proxy
{
	/// <summary>
	/// Parsed from the descriptor "name&lt;path&gt;;&lt;package&gt;;", where the whole string must
	/// match or the constructor throws.
	/// </summary>
	public class Shortcut
	{
        public virtual string Name
        {
            get
            {
                return name;
            }

        }
        public virtual string PackageName
        {
            get
            {
                return packageName;
            }

        }
        public virtual string Path
        {
            get
            {
                return path;
            }

        }

		string name;
		string packageName;
		string path;

        internal Shortcut(string descriptor)
		{
			Match match = pattern.Match(descriptor);
            if (!match.Success || match.Groups.Count != 4)
				throw new PipelinePilotException("Malformed server shortcut\n");
            this.name = match.Groups[1].Value;
            this.path = match.Groups[2].Value;
            this.packageName = match.Groups[3].Value;
		}

		/// <summary>
		/// The groups are greedy, so a name containing '&lt;' splits at the last possible place.
		/// </summary>
		static readonly Regex pattern = new Regex("^(.*)<(.*)>;<(.*)>;$");
	}
}
