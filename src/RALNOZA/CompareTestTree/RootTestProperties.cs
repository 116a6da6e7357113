/*
 * Root-node properties for a whole test tree: the tree type, registration details (server,
 * database, machine, IDs), run settings and metadata. Get-only overrides pin several inherited
 * attributes to fixed values, so a root always reads as not a tool test, not must-run, not
 * looping, with no stop-on-error, no setup folder and no precondition. CompareProperties does not
 * reuse the base test comparison. It writes its own list of root fields through the shared
 * CommonFunctions target, which it sets first, adds a Statistics child, and appends the new
 * element to the caller's parent.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Security.Principal;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Kind of testing a tree performs; stored in TreeType and written into comparisons by name
	/// through ToString.
	/// </summary>
	public enum TreeTypes
	{
		Engineering,
		GoNoGo,
		DataCollection
	}

	public class RootTestProperties : FolderTestProperties
	{
		public const string ROOT_PROPERTY = "RootProperty";

		private TreeTypes treeType;
		private string configFileName = "";

		#region Private Variables
		private string comment = "";
		private string createdBy = "";
		private bool forceRegistrationOnPlugInChange;
		private string treeFileName = "";
		private bool refreshConfig;
		private bool stopOnFirstTestFailure;

		private string server = "";
		private string database = "";
		/// <summary>
		/// Registration defaults: the database check is on, and -1 / "-1" mark a tree that has no
		/// site or string ID yet.
		/// </summary>
		private bool   enableDatabase = true;
		private long   siteTreeID = -1;
		private string treeStringID = "-1";

		private string registeredMachine = "";
		private string testErrorCodeOnAbort = "";
		private bool alwaysPerformMustRunTests = true;
		#endregion

		public RootTestProperties()
		{
		}

		[Description("Specifies the location of the tree registration server."), 
		Category("Registration"), 
		ReadOnly(true)]
		public string Server
		{
			get
			{
				return server;
			}
			set
			{
				this.server = value;
			}
		}

		[Description("Specifies the database where tree is registered."), 
		Category("Registration"),
		ReadOnly(true)]
		public string Database
		{
			get {return this.database;}
			set {this.database = value;}
		}

		[Category("Registration"),
		Description("This warns the user for non registered tree.")]
		public bool EnableDatabase
		{
			get {return this.enableDatabase;}
			set {this.enableDatabase = value;}
		}

		[Category("Registration"), 
		Description("When set to true, In GoNoGo tree type, registration will be requireemd when there is change in plugins configurations.")]
		public bool ForceRegistrationOnPlugInChange
		{
			get
			{
				return forceRegistrationOnPlugInChange;
			}
			set
			{
				this.forceRegistrationOnPlugInChange = value;
			}
		}

		public string ConfigFileName
		{
			get
			{
				return configFileName;
			}
			set
			{
				this.configFileName = value;
			}
		}

		[Category("Tester"), 
		Description("Specifies whether to reload the Tester Configuration file each time the GoNoGo runs.")]
		public bool RefreshConfig
		{
			get
			{
				return refreshConfig;
			}
			set
			{
				this.refreshConfig = value;
			}
		}

		[Category("Registration"), 
		Description("Machine name where the test tree got registered."), 
		ReadOnly(true)]
		public string RegisteredMachine
		{
			get {return registeredMachine;}
			set {registeredMachine = value;}
		}

		[Browsable(false)]
		public long SiteTreeID
		{
			get {return this.siteTreeID;}
			set {this.siteTreeID = value;}
		}

		[Browsable(false)]
		public string SiteKey
		{
			get
			{
				// Fallback returned when the current Windows identity cannot be read; any
				// exception in the try block is swallowed and this value is kept.
				string siteKey = "domain\\QTM";
				try
				{
					string prefix = WindowsIdentity.GetCurrent().Name.Split('\\')[0];
					siteKey = prefix+"\\QTM";
				}
				catch{}

				return siteKey;
			}
			// Assigned values are discarded; the key is recomputed on every read.
			set{}
		}

		/// <summary>
		/// Only the getter is overridden, so assigning ToolTest still runs the base setter, which
		/// can change the stored bit or prompt, yet reads here always return false. The same holds
		/// for the next four overrides.
		/// </summary>
		[Browsable(false)]
		public override bool ToolTest
		{
			get {return false;}
		}

		[Browsable(false)]
		public override StopOnErrorTypes StopOnError
		{
			get
			{
				return StopOnErrorTypes.None;
			}
		}

		[Browsable(false)]
		public override bool TreeMustRun
		{
			get
			{
				return false;
			}
		}

		[Browsable(false)]
		public override bool FolderMustRun
		{
			get
			{
				return false;
			}
		}

		[Browsable(false)]
		public override bool DisableLooping
		{
			get
			{
				return false;
			}
		}

		[Description("Type of testing"), 
		Category("Settings")]
		public TreeTypes TreeType
		{
			get {return treeType;}
			set {this.treeType = value;}
		}

		[Description("In GoNoGo mode, if any test fails, the testing is stopped."), 
		Category("Settings")]
		public bool StopOnFirstTestFailure
		{
			get {return this.stopOnFirstTestFailure;}
			set {this.stopOnFirstTestFailure = value;}
		}

		[Category("Settings"), 
		Description("The test error code on abort string will be set when the test tree is aborted and no error code has already been set.")]
		public string TestErrorCodeOnAbort
		{
			get {return this.testErrorCodeOnAbort;}
			set {this.testErrorCodeOnAbort = value;}
		}

		[Category("Settings"), 
		Description("Always execute tests that are marked as TreeMustRun even if a tree is aborted or stopped")]
		public bool AlwaysPerformMustRunTests
		{
			get {return this.alwaysPerformMustRunTests;}
			set {this.alwaysPerformMustRunTests = value;}
		}

		[Browsable(false)]
		public override string LinkLocation
		{
			get
			{
				return base.LinkLocation;
			}
			set
			{
				base.LinkLocation = value;
			}
		}

		/// <summary>
		/// Both accessors are replaced: assignments are dropped and reads are false, so the
		/// FolderTestProperties setter that would switch on ToolTest never runs for a root.
		/// </summary>
		[Browsable(false)]
		public override bool IsSetupFolder
		{
			set{}
			get{return false;}
		}

		[Browsable(false)]
		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}

		[Browsable(false)]
		public string CreatedBy
		{
			get
			{
				return this.createdBy;
			}
			set
			{
				this.createdBy = value;
			}
		}

		[Browsable(false)]
		public string TreeFileName
		{
			get
			{
				return this.treeFileName;
			}
			set
			{
				this.treeFileName = value;
			}
		}

		[Description("Specifies the TreeID for the registered tree."), 
		Category("Registration"), 
		ReadOnly(true)]
		public long TreeID
		{
			// The tree ID is the node record ID itself, so it stays -1 until a record ID is
			// assigned.
			get
			{
				return nodeRID;
			}
		}

		public string TreeStringID
		{
			get
			{
				// The stored string is reported only while the node has a record ID. With nodeRID
				// -1 the getter returns "-1" whatever was assigned, e.g. an assigned "T42" still
				// reads "-1".
				if( this.nodeRID != -1 )
					return this.treeStringID.ToString();
				return "-1";
			}
			set
			{	
				this.treeStringID = value;
			}
		}

		#region Temp
		[Browsable(false)]
		[XmlAttribute("NodeType")]
		public override string NodeType
		{
			get
			{
				// Reads always yield RootProperty, so serialized roots carry that tag regardless
				// of the value assigned.
				return RootTestProperties.ROOT_PROPERTY;
			}
			set
			{
				base.NodeType = value;
			}
		}

		#endregion
		/// <summary>
		/// Only forwards to the base, but for roots it is hidden from the property grid and left
		/// out of XML serialization.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public override string PreConditionEnabled
		{
			get
			{
				return base.PreConditionEnabled;
			}
			set
			{
				base.PreConditionEnabled = value;
			}
		}

		/// <summary>
		/// A root has no precondition: the getter returns null, the setter drops the value, and
		/// XmlIgnore keeps it out of serialized trees.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public override ConditionMgr PreCondition
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public void CompareProperties(string XmlTagName, RootTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
		{
			// Root comparison starts a fresh element and never calls the TestProperties
			// comparison, so fields such as TestName or StopOnError are written for a root only if
			// listed below.
			XmlElement subtreeNode = xmlDoc.CreateElement(XmlTagName);
			subtreeNode.SetAttribute("NodeType", RootTestProperties.ROOT_PROPERTY);
			// AddElement writes into whatever RootDoc/ParentNode hold, so both must point at this
			// document and subtreeNode before the first call.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = subtreeNode;


			// Reads the field directly; the ConfigFileName getter returns the same value.
			CommonFunctions.AddElement("ConfigFileName", this.configFileName, baseProperties.ConfigFileName, overrideAttrib);

			CommonFunctions.AddElement("Server", this.Server, baseProperties.Server, overrideAttrib);
			CommonFunctions.AddElement("DataLoggingOnlyOnFailure", this.DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
			CommonFunctions.AddElement("IgnoreEmptyStringParameters", this.IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
			CommonFunctions.AddElement("RefreshLoopValuesAtLoopStart", this.RefreshLoopValuesAtLoopStart, baseProperties.RefreshLoopValuesAtLoopStart, overrideAttrib);
			CommonFunctions.AddElement("RegisteredMachine", this.RegisteredMachine, baseProperties.RegisteredMachine, overrideAttrib);
			CommonFunctions.AddElement("EnableDatabase", this.EnableDatabase, baseProperties.EnableDatabase, overrideAttrib);
			CommonFunctions.AddElement("TestResultBasedOnLimits", this.TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
			CommonFunctions.AddElement("TreeStringID", this.TreeStringID, baseProperties.TreeStringID, overrideAttrib);
			CommonFunctions.AddElement("Database", this.Database, baseProperties.Database, overrideAttrib);
			CommonFunctions.AddElement("ForceRegistrationOnPlugInChange", this.ForceRegistrationOnPlugInChange, baseProperties.ForceRegistrationOnPlugInChange, overrideAttrib);
			CommonFunctions.AddElement("TreeID", this.TreeID, baseProperties.TreeID, overrideAttrib);
			// Tree types are compared by their names, e.g. GoNoGo against Engineering.
			CommonFunctions.AddElement("TreeType", this.TreeType.ToString(), baseProperties.TreeType.ToString(), overrideAttrib);

			CommonFunctions.AddElement("RefreshConfig", this.RefreshConfig, baseProperties.RefreshConfig, overrideAttrib);
			CommonFunctions.AddElement("StopOnFirstTestFailure", this.StopOnFirstTestFailure, baseProperties.StopOnFirstTestFailure, overrideAttrib);
			CommonFunctions.AddElement("TestErrorCodeOnAbort", this.TestErrorCodeOnAbort, baseProperties.TestErrorCodeOnAbort, overrideAttrib);
			CommonFunctions.AddElement("AlwaysPerformMustRunTests", this.AlwaysPerformMustRunTests, baseProperties.AlwaysPerformMustRunTests, overrideAttrib);
			CommonFunctions.AddElement("Database", this.Database, baseProperties.Database, overrideAttrib);
			CommonFunctions.AddElement("Database", this.Database, baseProperties.Database, overrideAttrib);
			CommonFunctions.AddElement("CheckStateTest", this.CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
			
			CommonFunctions.AddElement("Notes", this.Notes, baseProperties.Notes, overrideAttrib);

			// Statistics is built after every field element is in subtreeNode and added as its
			// last child, before the subtree is attached to parentNode.
			XmlElement statisticsNode = xmlDoc.CreateElement("Statistics");
			Statistics.DetermineStatics(subtreeNode, ref xmlDoc, ref statisticsNode);
			subtreeNode.AppendChild(statisticsNode);

			parentNode.AppendChild(subtreeNode);
		}

	}
}
