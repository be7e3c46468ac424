using System;
using System.Collections.Generic;
using System.Collections;

namespace com.evvitec.proxy
{
	/// <summary>
	/// A node in the catalogue tree. Only folders hold children; for non-folders Children is null
	/// and AddChild is ignored.
	/// </summary>
	public class XmldbItem
	{
		string			name;
		string			fullPath;
		bool			isFolder;
		IList	children; // of XmldbItems

		internal XmldbItem(string name, string fullPath, bool isFolder)
		{
			this.name		= name;
			this.fullPath	= fullPath;
			this.isFolder	= isFolder;
			if (isFolder)
			{
				this.children = new System.Collections.ArrayList();
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public string FullPath
		{
			get
			{
				return fullPath;
			}
		}

		public bool IsFolder
		{
			get
			{
				return isFolder;
			}
		}

		public XmldbItem[] Children
		{
			get
			{
				if (children != null)
				{
					// Returns a copy, so callers cannot change the internal list.
					XmldbItem[] temp = new XmldbItem[children.Count];
					children.CopyTo(temp, 0);
					return temp;
				}
				else
					return null;
			}
		}

		internal void  AddChild(XmldbItem newChild)
		{
			if (isFolder)
				children.Add(newChild);
		}
	}
}
