namespace com.evvitec.proxy
{
	/// <summary>
	/// One entry of a server folder listing, copied from whichever file service version sent it.
	/// </summary>
	public class FileData
	{
		private string name;
		private string size;

		public virtual string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>The size as the server writes it, a byte count.</summary>
		public virtual string Size
		{
			get
			{
				return size;
			}
		}

		internal FileData(evsatia.EvviTecFile.FileData data)
		{
			this.name = data.name;
			this.size = data.size;
		}

		internal FileData(evsatia.Version4_5_File.FileData data)
		{
			this.name = data.name;
			this.size = data.size;
		}
	}
}
