/*
 * Folder-level test node properties built on TestProperties. It adds looping, link and
 * setup-folder flags, fixes the serialized node type to the folder constant, and clears loop
 * scenario IDs when the node's record ID is reset to -1. CompareProperties wraps the shared test
 * comparison in its own element, adds the folder-only fields and a Statistics child, and attaches
 * the result to the caller's parent node.
 */
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml;


namespace RALNOZA.CompareTestTree
{
	public class FolderTestProperties : TestProperties
	{
		public const string FOLDER_PROPERTY = "FolderProperty";
		protected bool failed;
		protected string linkLocation = "";
		protected bool exception;
		protected bool disableLooping;
		
		protected bool linkRoot;

		private bool folderForTestLoop;
		private bool refreshLoopValues;
		private bool setupFolder;

		public FolderTestProperties()
		{
		}
		
		public FolderTestProperties(object ParamColl)
		{
		}

		public override string RealName
		{
			get
			{
				return base.RealName;
			}
			set
			{
				base.RealName = value;
			}

		}

		public bool FolderForTestLoop
		{
			get
			{
				return folderForTestLoop;
			}
			set
			{
				folderForTestLoop = value;
			}
		}

		public virtual bool DisableLooping
		{
			get
			{
				return disableLooping;
			}
			set
			{
				disableLooping = value;
			}
		}

		public bool RefreshLoopValuesAtLoopStart
		{
			get {return this.refreshLoopValues;}
			set {this.refreshLoopValues = value;}
		}

		public override string BranchOnError
		{
			get
			{
				return base.BranchOnError;
			}
			set
			{
				base.BranchOnError = value;
			}
		}

		public bool LinkRoot
		{
			get {return this.linkRoot;}
			set {this.linkRoot = value;}
		}
     	
		public virtual string LinkLocation
		{
			get {return this.linkLocation;}
			set {this.linkLocation = value;}
		}

		public override long NodeRID
		{
			get
			{
				return base.NodeRID;
			}
			set
			{
				base.NodeRID = value;
				//important that the scenarios need to be wiped out every time
				//we move a folder around.
				if( value == -1)
				{
					// Only the reset value -1 clears scenario IDs; any other ID leaves them
					// untouched, and a node without Scenarios has nothing to clear.
					if( this.Scenarios != null)
					{
						foreach( LoopCondition lc in this.Scenarios.LoopConditions)
						{
							lc.ScenarioID = -1;
						}
					}
				}
			}
		}

		[XmlAttribute("NodeType")]
		public override string NodeType
		{
			// The getter ignores whatever was assigned, so a folder always serializes with
			// NodeType FolderProperty; the setter only forwards to the base.
			get
			{
				return FOLDER_PROPERTY;
			}
			set
			{
				base.NodeType = value;
			}
		}

		public override string TargetName
		{
			get
			{
				return this.targetName;
			}
			set
			{
				this.targetName = value;
			}
		}


		public void CompareProperties(string XmlTagName, FolderTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
		{
			XmlElement subtreeNode = xmlDoc.CreateElement(XmlTagName);
			subtreeNode.SetAttribute("NodeType", FolderTestProperties.FOLDER_PROPERTY);
			// The base comparison writes the common test fields and loop scenarios straight into
			// subtreeNode.
			this.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref subtreeNode);

			// The shared RootDoc/ParentNode targets are assigned again so the folder-only fields
			// land in subtreeNode, whatever target the base comparison left behind.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = subtreeNode;
			CommonFunctions.AddElement("IsSetupFolder", this.IsSetupFolder, baseProperties.IsSetupFolder, overrideAttrib);
			CommonFunctions.AddElement("DisableLooping", this.DisableLooping, baseProperties.DisableLooping, overrideAttrib);
			
			// Statistics is built only after all compared elements are in subtreeNode, and is
			// appended as its last child.
			XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");
			Statistics.DetermineStatics(subtreeNode, ref xmlDoc, ref statisticsNode);
			subtreeNode.AppendChild(statisticsNode);

			parentNode.AppendChild(subtreeNode);
		}

		public virtual bool IsSetupFolder
		{
			set
			{
				// Setting true also switches on ToolTest through its base setter, which can show a
				// prompt if a must-run flag is set; setting false leaves ToolTest as it is.
				this.setupFolder = value;
				if(value == true)
					this.ToolTest = true;
			}
			get
			{
				return this.setupFolder;
			}
		}

	}
}
