using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections;
using System.Web.Services.Protocols;
using com.evvitec.Abstracts;
using V5_File = evsatia.EvviTecFile;

namespace com.evvitec.proxy
{
    /// <summary>
    /// Public wrapper over the catalogue service; SOAP faults become PipelinePilotException with
    /// the folder or name in the message, and other exceptions pass through unchanged.
    /// </summary>
    public class ComponentDatabase
    {
		private IXmldb xmldb;

        public virtual string[] CalculableProperties 
		{
			get 
			{
				string[] result = null;
				try 
				{
					// Null arrays from older or newer servers are normalised by
					// checkEmptyStringArray in every list call here.
					result = PipelinePilotServer.checkEmptyStringArray(this.xmldb.GetCalculableProperties());
				} 
				catch (SoapException se) 
				{
					throw new PipelinePilotException("Error occurred while retrieving Calculable Properties\n", se);
				}
				return result;
			}
		}

        internal ComponentDatabase(IXmldb xmldb) 
		{ 
			this.xmldb = xmldb;
		}

		public virtual void CreateFolder(string folder)
		{
			try 
			{
				this.xmldb.CreateFolder(folder);
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error occurred while creating folder " + folder, se);
			}
		}

		public virtual void DeleteFolder(string folder)
		{
			try 
			{
				this.xmldb.DeleteFolder(folder);
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error occurred while deleting folder " + folder, se);
			}
		}

		public virtual void MoveFolder(string oldLocation, string newLocation) 
		{
			try 
			{
				this.xmldb.MoveFolder(oldLocation, newLocation);
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error occurred while moving folder " + oldLocation, se);
			}
		}

		public virtual void MoveComponent(string oldCompLocation, string newCompLocation) 
		{
			try 
			{
				this.xmldb.MoveComponent(oldCompLocation, newCompLocation);
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error occurred while moving Component " + oldCompLocation, se);
			}
		}

		public virtual string FindComponentPath(string componentName)
		{
			try
			{
				return this.xmldb.FindComponentPath(componentName);
			}
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error getting Component Path for: " + componentName, se);
			}
		}

		public virtual string[] GetComponentNamesInFolder(string folder)
		{
			try 
			{
				return PipelinePilotServer.checkEmptyStringArray(this.xmldb.GetComponentNames(folder));
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error getting Component names for folder " + folder, se);
			}
		}

		public virtual string[] GetProtocolNamesInFolder(string folder) 
		{
			try 
			{
				return PipelinePilotServer.checkEmptyStringArray(this.xmldb.GetProtocolNames(folder));
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error getting Protocol names for folder " + folder, se);
			}
		}

		public virtual string[] GetFolderNamesInFolder(string folder) 
		{
			try 
			{
				return PipelinePilotServer.checkEmptyStringArray(this.xmldb.GetFolderNames(folder));
			} 
			catch (SoapException se) 
			{
				throw new PipelinePilotException("Error getting folder names for folder " + folder, se);
			}
		}

        public virtual ComponentInfo GetComponentInfo(string protocol)
        {
            ComponentInfo result = null;

            try
            {
				// Every exception goes to handleException; if it does not throw, null is returned.
				result = this.xmldb.GetComponentInfo(protocol);
            }
            catch (Exception se)
            {
                PipelinePilotServer.handleException("Error occurred while retrieving protocol information\n", se);
            }
            return result;
        }

        public virtual ComponentInfo GetComponentInfoWithGroups(string protocol)
        {
            ComponentInfo result = null;

            try
            {
				result = this.xmldb.GetComponentInfoWithGroups(protocol);
            }
            catch (Exception se)
            {
                PipelinePilotServer.handleException("Error occurred while retrieving protocol information", se);
            }
            return result;
        }
		
		/// <summary>
		/// Builds a tree of folders and items from the server's XML listing and returns the node
		/// for the requested folder.
		/// </summary>
		public XmldbItem GetXmldbContentsRecursive(string folderName) 
		{
			//
			// Make sure the folder ends and starts correctly
			//
			if (folderName == null) 
			{
				folderName = "";
			}
			// Repeated slashes become one, then one leading and one trailing slash are dropped, so
			// "//a//b/" becomes "a/b"; null becomes the empty string, meaning the root.
			if (folderName.IndexOf("//") > -1)
			{
				folderName = REPEATED_SLASH_MATCHER.Replace(folderName, "/");
			}
			if (folderName.StartsWith("/"))
			{
				folderName = folderName.Substring(1);
			}
			if (folderName.EndsWith("/"))
			{
				folderName = folderName.Substring(0, folderName.Length - 1);
			}
			
			string getXmldbContentsRecursiveResult = null;
			try
			{
				getXmldbContentsRecursiveResult = xmldb.GetXmldbContentsRecursive(folderName);
			}
			catch (Exception e)
			{
				// If handleException returns, the result stays null and building the StringReader
				// below throws ArgumentNullException.
				PipelinePilotServer.handleException("Error occurred while retrieving folder contents", e);
			}

			XmlTextReader parser = new XmlTextReader(new StringReader(getXmldbContentsRecursiveResult));
			// A null resolver stops the reader from fetching external DTDs or entities named in
			// the server's XML.
			parser.XmlResolver = null;
			Stack nameStack = new Stack();
			Stack currentItemStack = new Stack();

			// A placeholder root sits under the real top element so every node has a parent to
			// attach to; its first child is returned.
			currentItemStack.Push(new XmldbItem("virtual root", "virtual path", true));
			nameStack.Push("");
			
			while(parser.Read()) 
			{
				if (parser.NodeType == (System.Xml.XmlNodeType.Element))
				{
					string nodeType = parser.Name;
					string nodeName = null;
					
					// Only the name attribute is read; an element without one gets a null name and
					// a path ending in a slash.
					while(parser.MoveToNextAttribute())
					{
						if (parser.Name.Equals("name"))
						{
							nodeName = parser.Value;
							break;
						}
					}
					// Paths are built only below the top level: the top element keeps its bare
					// name, and its children get "top/child".
					string nodePath = (nameStack.Count > 1)? nameStack.Peek() + "/" + nodeName : nodeName;

					if (nodeType.Equals("folder"))
					{
						XmldbItem folder = new XmldbItem(nodeName, nodePath, true);
						((XmldbItem) currentItemStack.Peek()).AddChild(folder);
						parser.MoveToElement();
						if (!parser.IsEmptyElement)
						{
							currentItemStack.Push(folder);
							nameStack.Push(nodePath);
						}
					}
					else if(nodeType.Equals("item"))
					{
						XmldbItem item = new XmldbItem(nodeName, nodePath, false);
						((XmldbItem) currentItemStack.Peek()).AddChild(item);
					}

				}
				else if (parser.NodeType == (System.Xml.XmlNodeType.EndElement))
				{
					// Every end element pops both stacks, so items must be empty elements and only
					// folders may have end tags, or the stacks fall out of step.
					currentItemStack.Pop();
					nameStack.Pop();
				}
			}
			// Children[0] throws if the listing held no element.
			return ((XmldbItem) currentItemStack.Pop()).Children[0];
		}

		internal string FindUser()
		{
			return this.xmldb.FindUser();
		}

		private static readonly Regex REPEATED_SLASH_MATCHER = new Regex("//+");
    }
}
