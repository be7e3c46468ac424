namespace com.evvitec.proxy
{
	using System;
	using System.Web.Services.Protocols;
	using com.evvitec.Abstracts;

	/// <summary>
	/// A protocol or component with its parameters, copied from whichever service version sent
	/// it. Parameters is never null.
	/// </summary>
	public class ComponentInfo
	{
		private string name;
		private ParameterInfo[] parameters;
		private IXmldb xmldb;

		public virtual string Name
		{
			get
			{
				return name;
			}
		}

		public virtual ParameterInfo[] Parameters
		{
			get
			{
				return parameters;
			}
		}

		internal ComponentInfo(evsatia.EvviTecXmldb.ComponentInfo info, IXmldb xmldb)
		{
			this.name = info.fullName;
			this.xmldb = xmldb;
			evsatia.EvviTecXmldb.ParameterInfo[] p = info.parameters ?? new evsatia.EvviTecXmldb.ParameterInfo[0];
			this.parameters = Array.ConvertAll(p, x => new ParameterInfo(x));
		}

		internal ComponentInfo(evsatia.EvviTecXmldb.ComponentInfo2 info, IXmldb xmldb)
		{
			this.name = info.fullName;
			this.xmldb = xmldb;
			evsatia.EvviTecXmldb.ParameterInfo2[] p = info.parameters ?? new evsatia.EvviTecXmldb.ParameterInfo2[0];
			this.parameters = Array.ConvertAll(p, x => new ParameterInfo(x));
		}

		internal ComponentInfo(evsatia.EvviTecRunner.ComponentInfo info, IXmldb xmldb)
		{
			this.name = info.fullName;
			this.xmldb = xmldb;
			evsatia.EvviTecRunner.ParameterInfo[] p = info.parameters ?? new evsatia.EvviTecRunner.ParameterInfo[0];
			this.parameters = Array.ConvertAll(p, x => new ParameterInfo(x));
		}

		internal ComponentInfo(evsatia.Version4_5_Xmldb.ComponentInfo info)
		{
			this.name = info.fullName;
			evsatia.Version4_5_Xmldb.ParameterInfo[] p = info.parameters ?? new evsatia.Version4_5_Xmldb.ParameterInfo[0];
			this.parameters = Array.ConvertAll(p, x => new ParameterInfo(x));
		}

		/// <summary>
		/// Asks the catalogue for the parameter's full description (members, implementation) when
		/// this info came with one; otherwise, or when the server cannot look it up, searches
		/// Parameters. Null when no parameter has that name.
		/// </summary>
		public virtual ParameterInfo GetParameter(string parameterName)
		{
			if (xmldb != null)
			{
				try
				{
					evsatia.EvviTecXmldb.ParameterInfo2 p2 = xmldb.getParameterByName(name, parameterName, 0);
					if (p2 != null)
					{
						return new ParameterInfo(p2);
					}
				}
				catch (SoapException se)
				{
					throw new PipelinePilotException("Error occurred while retrieving parameter " + parameterName, se);
				}
			}
			return Array.Find(parameters, p => p.Name == parameterName);
		}
	}
}
