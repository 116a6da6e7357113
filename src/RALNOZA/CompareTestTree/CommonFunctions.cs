/*
 * Shared constants and static helpers for writing an XML comparison report. AddElement builds one
 * element in RootDoc holding the base value and marks it with a delta attribute. The attribute is
 * Match, Change (with from and to attributes) or a value the caller supplies, and the element is
 * appended under ParentNode. The typed overloads turn their values into strings and delegate to
 * the string version. RootDoc and ParentNode are static state that callers must set before
 * AddElement, and every later call writes under whichever parent was set last.
 */
using System.Xml;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Summary description for CommonFunctions.
	/// </summary>
	internal class CommonFunctions
	{
		
		#region required constants
			
			
			
			public const string CHANGE = "Change";
			public const string DELTA = "delta";
			public const string MATCH = "Match";
			public const string FROM = "from";
			public const string TO = "to";
			public const string ADD = "Add";
			public const string REMOVE = "Remove";
		#endregion
		
		#region required attribs
			
			public const string NODE_TYPE = "NodeType";
			public const string ROOT_TYPE = "Root";
			public const string FOLDER_TYPE = "Folder";
			
			public const string FOLDER_PROP_TYPE = "FolderProperty";
			public const string ROOT_PROP_TYPE = "RootProperty";
			
			public const string TEST_TYPE = "Test";
		#endregion

		#region Properties
			public static bool displayReport;
			public static bool DisplayReport
			{
				set{ displayReport = value;}
				get{ return displayReport;}
			}
		#endregion
		

		public CommonFunctions()
		{
		}
		
		private static XmlDocument rootDoc;
		public static XmlDocument RootDoc
		{
			get { return rootDoc; }
			set { rootDoc = value; }
		}

		private static XmlNode parentNode;
		public static XmlNode ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		}

		/// <summary>
		/// InnerText is always compareText. For eltText "open" and compareText "runas" with no
		/// override, the result is &lt;x delta="Change" from="runas" to="open"&gt;runas&lt;/x&gt;.
		/// A non-null overrideAttrib wins even when the two values match.
		/// </summary>
		public static void AddElement(string eltName, string eltText, string compareText, string overrideAttrib)
		{
			XmlElement baseElement = RootDoc.CreateElement(eltName);
			baseElement.InnerText = compareText;
			if (overrideAttrib != null)
			{
				baseElement.SetAttribute(DELTA, overrideAttrib);
			}
			else if (eltText == compareText)
			{
				baseElement.SetAttribute(DELTA, MATCH);
			}
			else
			{
				baseElement.SetAttribute(DELTA, CHANGE);
				baseElement.SetAttribute(FROM, compareText);
				baseElement.SetAttribute(TO, eltText);
			}

			ParentNode.AppendChild(baseElement);
		}

		public static void AddElement(string eltName, bool eltText, bool compareText, string overrideAttrib)
		{
			AddElement(eltName, eltText.ToString(), compareText.ToString(), overrideAttrib);

		}

		public static void AddElement(string eltName, int eltText, int compareText, string overrideAttrib)
		{
			AddElement(eltName, eltText.ToString(), compareText.ToString(), overrideAttrib);
		}

		public static void AddElement(string eltName, long eltText, long compareText, string overrideAttrib)
		{
			AddElement(eltName, eltText.ToString(), compareText.ToString(), overrideAttrib);
		}

		/// <summary>
		/// mainDoc gets the new element directly, so it becomes the document element; an
		/// XmlDocument holds only one, and a second call on the same document throws.
		/// </summary>
		public static void AddNode(string nodeName, ref XmlDocument mainDoc, out XmlNode newNode)
		{
			newNode = mainDoc.CreateElement(nodeName);
			mainDoc.AppendChild(newNode);
		}

	}
}
