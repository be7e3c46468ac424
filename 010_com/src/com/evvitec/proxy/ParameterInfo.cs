namespace com.evvitec.proxy
{
	using System;


	/// <summary>
	/// Read-only view of one protocol parameter, copied from whichever web service proxy type
	/// supplied it. After construction Value and LegalValues are never null: a null array or a
	/// single empty string becomes an empty array.
	/// </summary>
	public class ParameterInfo
	{
		private string name;
		private string help;
		private string type;
		private string Class;
		private string[] values;
		private string[] legalValues;
		private string[] members;
		private bool required;
		private bool multipleSelect;
		private bool implememtation;

                    private static string[] emptyStringArray = new string[0];

	    public virtual string Name
	    {
	        get
	        {
				return name;
	        }
	    }
	    public virtual string Type
	    {
	        get
	        {
				return type;
	        }
	    }
	    public virtual string Help
	    {
	        get
	        {
				return help;
	        }
	    }
	    public virtual bool MultipleSelect
	    {
	        get
	        {
				return multipleSelect;
	        }
	    }
	    public virtual string[] Value
	    {
	        get
	        {
				return values;
	        }
	    }

	    public virtual string[] LegalValues
	    {
	        get
	        {
				return legalValues;
	        }
	    }
	    public virtual string[] Members
	    {
	        get
	        {
				return members;
	        }
	    }
	    public virtual bool Required
	    {
	        get
	        {
				return required;
	        }
	    }
	    public virtual bool Implementation
	    {
	        get
	        {
				return implememtation;
	        }
	    }

		/// <summary>
		/// Both constructors call this last, so the normalisation happens after the raw proxy
		/// arrays have been copied in.
		/// </summary>
		private void  init()
		{
			legalValues = PipelinePilotServer.checkEmptyStringArray(legalValues);
			values = PipelinePilotServer.checkEmptyStringArray(values);
		}

		/// <summary>
		/// Only this proxy type carries members and the implementation flag. In the other
		/// constructors Members stays null and Implementation stays false.
		/// </summary>
		internal ParameterInfo(evsatia.EvviTecXmldb.ParameterInfo2 pInfo)
		{
			this.name = pInfo.name;
			this.help = pInfo.help;
			this.type = pInfo.type;
			this.Class = pInfo.@class;
			this.values = pInfo.values;
			this.legalValues = pInfo.legalValues;
			// Members is normalised here because init() only handles values and legalValues.
			this.members = PipelinePilotServer.checkEmptyStringArray(pInfo.members);
			this.required = pInfo.required;
			this.multipleSelect = pInfo.multipleSelect;
			this.implememtation = pInfo.implementation;
			init();
		}


		internal ParameterInfo(evsatia.EvviTecXmldb.ParameterInfo pInfo)
		{
			this.name = pInfo.name;
			this.help = pInfo.help;
			this.type = pInfo.type;
			this.Class = pInfo.@class;
			this.values = pInfo.values;
			this.legalValues = pInfo.legalValues;
			this.required = pInfo.required;
			this.multipleSelect = pInfo.multipleSelect;
			init();
		}
		
		
		internal ParameterInfo(evsatia.EvviTecRunner.ParameterInfo pInfo)
		{
			this.name = pInfo.name;
			this.help = pInfo.help;
			this.type = pInfo.type;
			this.Class = pInfo.@class;
			this.values = pInfo.values;
			this.legalValues = pInfo.legalValues;
			this.required = pInfo.required;
			this.multipleSelect = pInfo.multipleSelect;
			init();
		}

		internal ParameterInfo(evsatia.Version4_5_Xmldb.ParameterInfo pInfo)
		{
			this.name = pInfo.name;
			this.help = pInfo.help;
			this.type = pInfo.type;
			this.Class = pInfo.@class;
			this.values = pInfo.values;
			this.legalValues = pInfo.legalValues;
			this.required = pInfo.required;
			this.multipleSelect = pInfo.multipleSelect;
			init();
		}

		/// <summary>
		/// Exposes the parameter's class. A property cannot be named after the C# keyword, so this
		/// is a method instead.
		/// </summary>
		public  virtual string Get_class()
		{
			return Class;
		}
	}
}
