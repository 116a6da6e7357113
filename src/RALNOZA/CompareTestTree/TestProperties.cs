/*
 * Per-node properties of a test in the tree. Category/Description/Browsable attributes expose them
 * in a property grid, and XmlSerializer attributes persist them. The tool, tree-must-run and
 * folder-must-run flags are bits in one BitArray, and their setters keep tool and must-run
 * mutually exclusive; StopOnError and BranchOnError are kept exclusive the same way, with each
 * conflict settled by an OK/Cancel dialog. CompareProperties compares this instance with a base
 * instance, writing one element per property through the shared CommonFunctions target, and then
 * compares loop scenarios. Several string properties are computed from nested objects and ignore
 * assignments.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;


namespace RALNOZA.CompareTestTree
{
	[Serializable]
	public partial class TestProperties
	{
		/// <summary>
		/// Indices into bAttributeArray; LAST_UNUSED is one past the highest index and sets the
		/// array length to 6.
		/// </summary>
		public const int TOOL = 0;
		public const int FOLDER_MUST_RUN = 1;
		public const int TREE_MUST_RUN = 2;
		private const int RUN_ONCE = 3;
		private const int SERIAL = 4;
		private const int CONCURRENT = 5;
		private const int LAST_UNUSED = 6;


		public const string TEST_PROPERTY = "TestProperty";

		string strTestName;
		
		protected bool expanded;

		protected string strRealName = "";

		private string desc = "";

		private StopOnErrorTypes typeStopOnError;
		private bool ignoreEmptyParam;
		private string branchOnErrorName = "";
		/// <summary>
		/// BranchOnError and BranchOnErrorName both read and write branchOnErrorName.
		/// branchOnErrorIndex is cleared together with it when StopOnError wins a conflict.
		/// </summary>
		private string branchOnErrorIndex = "";

		private ConditionMgr postConditionMgr;
		private ConditionMgr preConditionMgr;

		protected bool testResultBasedOnLimits;
		protected bool dataLoggingOnlyOnFailure;
		private bool bookKeeping;

		protected string testErrorCode = "";
		private int testTimeOut;

		protected string notes = "";
	
		
		// loop values
		protected ArrayList loopLinks              = new ArrayList();
		private string testIndex;
		/// <summary>
		/// All attribute bits start false, so a new test is neither a tool test nor must-run.
		/// </summary>
		private BitArray bAttributeArray           = new BitArray(LAST_UNUSED, false);
		/// <summary>
		/// New tests start checked, with record ID -1 meaning not yet stored, one test counted and
		/// the target "This PC".
		/// </summary>
		protected System.Windows.Forms.CheckState checkStateTest = CheckState.Checked;
		protected long nodeRID                  = -1;
		protected int numberOfTests             = 1;

		private int retryCount;
		protected string descriptionName        = "";
		private bool linkNode;
		
		protected LoopScenarioValues loopScenario;
		private bool loopingInstance;
		protected ParameterCollection parameters = new ParameterCollection();
		protected string targetName    = "This PC";
		private bool enableLogging = true;
		
		public TestProperties()
		{
			typeStopOnError = StopOnErrorTypes.None;      
		}

		/// <summary>
		/// This function compare the Base properties with the Override Properties.
		/// </summary>
		/// <param name="baseProperties">Object of TestProperties to be compared</param>
		/// <param name="overrideAttrib">Attribute (Accept/Reject) which describes the XML eleement</param>
		public void CompareProperties(TestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
		{
			// AddElement writes to these shared static targets, so they are set before the first
			// call, and every call below depends on them still pointing at xmlDoc and parentNode.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = parentNode;

			CommonFunctions.AddElement("TestName", this.TestName, baseProperties.TestName, overrideAttrib);
			CommonFunctions.AddElement("BranchOnError", this.BranchOnError, baseProperties.BranchOnError, overrideAttrib);

			CommonFunctions.AddElement("FolderMustRun", this.FolderMustRun, baseProperties.FolderMustRun, overrideAttrib);

			CommonFunctions.AddElement("DataLoggingOnlyOnFailure", this.DataLoggingOnlyOnFailure, baseProperties.DataLoggingOnlyOnFailure, overrideAttrib);
			CommonFunctions.AddElement("IgnoreEmptyStringParameters", this.IgnoreEmptyStringParameters, baseProperties.IgnoreEmptyStringParameters, overrideAttrib);
			// Enum and CheckState values are compared by their ToString names.
			CommonFunctions.AddElement("StopOnError", this.StopOnError.ToString(), baseProperties.StopOnError.ToString(), overrideAttrib);
			CommonFunctions.AddElement("TestErrorCode", this.TestErrorCode, baseProperties.TestErrorCode, overrideAttrib);
			CommonFunctions.AddElement("TestResultBasedOnLimits", this.TestResultBasedOnLimits, baseProperties.TestResultBasedOnLimits, overrideAttrib);
			CommonFunctions.AddElement("ToolTest", this.ToolTest, baseProperties.ToolTest, overrideAttrib);
			CommonFunctions.AddElement("TreeMustRun", this.TreeMustRun, baseProperties.TreeMustRun, overrideAttrib);

			CommonFunctions.AddElement("BookKeeping", this.BookKeeping, baseProperties.BookKeeping, overrideAttrib);
			
			CommonFunctions.AddElement("Description", this.Description, baseProperties.Description, overrideAttrib);
			CommonFunctions.AddElement("Notes", this.Notes, baseProperties.Notes, overrideAttrib);
			// LoopSetup, PostConditionAction and PreConditionEnabled are derived strings, so these
			// rows compare whether loops and conditions exist or are valid, not what they contain.
			CommonFunctions.AddElement("LoopSetup", this.LoopSetup, baseProperties.LoopSetup, overrideAttrib);
			CommonFunctions.AddElement("TestTimeOut", this.TestTimeOut, baseProperties.TestTimeOut, overrideAttrib);
			CommonFunctions.AddElement("RetryCount", this.RetryCount, baseProperties.RetryCount, overrideAttrib);
			CommonFunctions.AddElement("PreConditionEnabled", this.PreConditionEnabled, baseProperties.PreConditionEnabled, overrideAttrib);
			CommonFunctions.AddElement("PostConditionAction", this.PostConditionAction, baseProperties.PostConditionAction, overrideAttrib);
			CommonFunctions.AddElement("CheckStateTest", this.CheckStateTest.ToString(), baseProperties.CheckStateTest.ToString(), overrideAttrib);
			CommonFunctions.AddElement("LoggingEnabled", this.LoggingEnabled.ToString(), baseProperties.LoggingEnabled.ToString(), overrideAttrib);
			CompareMinorLoopProperties(baseProperties, overrideAttrib, ref xmlDoc, ref parentNode);


			LoopScenarioValues leftLoop = this.Scenarios;
			LoopScenarioValues rightLoop = baseProperties.Scenarios;

			
			// Nothing is written when neither side has scenarios. With only the base side present,
			// the base scenarios are written against themselves and tagged Remove; with only this
			// side present, they are tagged Add; with both present, this side is compared with the
			// base using overrideAttrib.
			if( leftLoop != null || rightLoop != null)
			{
				if( leftLoop == null)
					rightLoop.CompareLoopScenario("Scenarios", rightLoop, "Remove", ref xmlDoc, ref parentNode);
				else if( rightLoop == null)
					leftLoop.CompareLoopScenario("Scenarios", leftLoop, "Add", ref xmlDoc, ref parentNode);
				else 
					leftLoop.CompareLoopScenario("Scenarios", rightLoop, overrideAttrib, ref xmlDoc, ref parentNode);
			}
		}

		[Browsable(false)]
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				this.expanded = value;
			}
		}
		[Browsable(false), XmlIgnore]
		public string TestIndexCopy
		{ get {return testIndex;} set {testIndex = value;}}
		
		[Description("Test name used for data collection and display."), 
		Category("Settings")]
		public string TestName
		{
			get
			{
				return this.strTestName;
			}
			set
			{
				// Names are stored trimmed, e.g. "  Boot  " becomes "Boot"; a null value throws on
				// Trim.
				this.strTestName = value.Trim();
			}
		}
		
		[Category("Attributes")]
		[Description("Notifies scheduler what action to be taken when test fails.")]
		public virtual StopOnErrorTypes StopOnError
		{
			get
			{
				return typeStopOnError;
			}
			set
			{
				// The value is applied directly when no branch target is set or when it is None.
				// Otherwise a dialog asks to drop the branch target: OK clears both the branch
				// name and index and applies the value, while Cancel leaves everything unchanged.
				// BranchOnError must not be null here because it is trimmed.
				if(BranchOnError.Trim() == "" || value == StopOnErrorTypes.None)
				{
					typeStopOnError = value;
				}
				else
				{
					DialogResult result = MessageBox.Show("A test cannot have branch on error and stop on error set at the same time.\nBranch On Error will be modified for " + TestName, "QTM - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					if(result == DialogResult.OK)
					{
						this.branchOnErrorIndex = "";
						this.branchOnErrorName = "";
						typeStopOnError = value;
					}
				}			
			}
		}

		// This property is only used for displaying purpose but not for running the test.
		[Category("Settings"), 
		Description("Original name of the test when it was created."),
		ReadOnly(true)]
		public virtual string RealName
		{
			get
			{
				return this.strRealName;
			}
			set
			{
				this.strRealName = value;
			}

		}

		[Category("Target"),
		Description("Target name of the test."),
		ReadOnly(true)]
		public virtual string TargetName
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


		[Category("Settings"), 
		Description("Additional description about the test.")]
		public virtual string Description
		{
			get
			{
				return this.desc;
			}
			set
			{
				this.desc = value;
			}
		}

		[Category("Settings"),
		Description("Specifies the number of times to rerun the test before it passes.")]
		public int RetryCount
		{
			get
			{
				return this.retryCount;
			}
			set
			{
				this.retryCount = value;
			}
		}

		[Browsable(false)]
		public LoopScenarioValues Scenarios
		{
			get
			{
				return this.loopScenario;
			}
			set
			{
				this.loopScenario = value;
			}
		}

		public virtual string LoopSetup
		{
			get
			{
				// Reports "True" whenever a Scenarios object exists, even an empty one; the setter
				// discards the value, so this serves only for display and comparison.
				if(this.Scenarios != null)
					return "True";
				else 
					return "False";
			}
			set
			{
			}
		}

		[Browsable(false)]
		public string BranchOnErrorName
		{
			get
			{
				return this.branchOnErrorName;
			}
			set
			{
				this.branchOnErrorName = value;
			}
		}
		[Browsable(false)]
		public string BranchOnErrorIndex
		{
			get
			{
				return this.branchOnErrorIndex;
			}
			set
			{
				this.branchOnErrorIndex = value;
			}
		}

		[Browsable(false)]
		public System.Windows.Forms.CheckState CheckStateTest
		{
			get
			{
				return this.checkStateTest;
			}
			set
			{
				this.checkStateTest = value;
			}
		}

		[Browsable(false), XmlIgnore]
		public bool LinkNode
		{ get {return this.linkNode;} set {this.linkNode = value;} }

		/// <summary>
		/// Uses the same backing field as BranchOnErrorName, so either property changes the branch
		/// target that StopOnError checks.
		/// </summary>
		public virtual string BranchOnError
		{
			get
			{
				return this.branchOnErrorName;
			}
			set
			{
				this.branchOnErrorName = value;
			}
		}

		[XmlIgnore]
		public virtual string PostConditionAction
		{
			get
			{
				// Shows the post-condition action's name, or "None" when no post-condition is
				// attached; assignments are ignored.
				if(this.postConditionMgr != null)
					return this.postConditionMgr.Action.ToString();
				else
					return "None";
			}
			set{}
		}
		
		[Browsable(false)]
		public virtual ConditionMgr PostCondition
		{
			get
			{
				return postConditionMgr;
			}
			set
			{
				postConditionMgr = value;
			}
		}

		public virtual string PreConditionEnabled
		{
			get
			{
				// Reports the precondition's IsValid as "True" or "False", and "False" when none
				// is attached; assignments are ignored.
				if(this.preConditionMgr != null)
					return this.preConditionMgr.IsValid.ToString();
				else
					return "False";
			}
			set{}
		}

		public virtual ConditionMgr PreCondition
		{
			get
			{
				return preConditionMgr;
			}
			set
			{
				preConditionMgr = value;
			}
		}

		[Category("Settings"), 
		Description("Always return true as test result")]
		public virtual bool BookKeeping
		{
			get
			{
				return bookKeeping;
			}
			set
			{
				bookKeeping = value;
			}
		}
		
		[Category("Attributes"), 
		Description("When true, Empty string parameters will not be logged in data collection")]
		public bool IgnoreEmptyStringParameters
		{
			get
			{
				return ignoreEmptyParam;
			}
			set
			{
				this.ignoreEmptyParam = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes each entry as a string element, so the list is expected to hold
		/// strings.
		/// </summary>
		[XmlElement(Type = typeof(System.String))]
		[Browsable(false)]
		public ArrayList LoopLinks
		{
			get
			{
				return loopLinks;
			}
			set
			{
				loopLinks = value;
			}
		}

		/// <summary>
		/// These attribute setters can open modal dialogs, so any assignment sequence, including
		/// one from deserialization, that would leave Tool and a must-run flag both true triggers a
		/// prompt.
		/// </summary>
		[Category("Attributes"), 
		Description("Test runs only from context menu or if branch on error is set on it.")]
		public virtual bool ToolTest
		{
			get
			{
				return bAttributeArray[TOOL];
			}
			set
			{
				// Evaluates as (neither must-run bit set) OR (value is false), so clearing Tool
				// never prompts. Example: with TREE_MUST_RUN true, setting true prompts; OK clears
				// both must-run bits and then sets Tool, while Cancel keeps the old state.
				if(!bAttributeArray[TREE_MUST_RUN] && !bAttributeArray[FOLDER_MUST_RUN] || !value)
				{
					bAttributeArray[TOOL] = value;
				}
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n" + "MustRun will be modified for " + TestName, "QTM - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					if(result == DialogResult.OK)
					{
						this.bAttributeArray[TREE_MUST_RUN] = false;
						this.bAttributeArray[FOLDER_MUST_RUN] = false;
						bAttributeArray[TOOL] = value;
					}

				}
			}
		}

		[Category("Attributes"), 
		Description("Test runs if any test in the tree runs.")]
		public virtual bool TreeMustRun
		{
			get
			{
				return bAttributeArray[TREE_MUST_RUN];
			}
			set
			{
				// Mirrors the ToolTest rule from the other side: turning TreeMustRun on while Tool
				// is set prompts, and OK clears Tool first; turning it off never prompts.
				// FolderMustRun follows the same pattern.
				if(!bAttributeArray[TOOL] || !value)
				{
					bAttributeArray[TREE_MUST_RUN] = value;
				}
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n" + "Tool property will be modified for " + TestName, "QTM - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					if(result == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[TREE_MUST_RUN] = value;
					}
				}
			}
		}

		[Category("Settings"), 
		Description("The error code string will be set when the test fails. The GoNoGo result will reflect the first error code set during the GoNoGo")]
		public string TestErrorCode
		{
			get
			{
				return testErrorCode;
			}
			set
			{
				testErrorCode = value;
			}
		}

		[Category("Settings")]
		public virtual string Notes
		{
			get
			{
				return notes;
			}
			set
			{
				this.notes = value;
			}
		}

		[Category("Debug"), 
		Description("If enabled, debug messages for this test will be logged.")]
		public bool LoggingEnabled
		{
			get {return enableLogging;}
			set {enableLogging = value;}
		}

		[Category("Attributes"), 
		Description("If TRUE, the Pass result is verified with the Upper and Lower Limits.")]
		public virtual bool TestResultBasedOnLimits
		{
			get
			{
				return testResultBasedOnLimits;
			}
			set
			{
				testResultBasedOnLimits = value;
			}
		}

		[Category("Attributes"), 
		Description("If TRUE, data is collected only if test FAILs.")]
		public virtual bool DataLoggingOnlyOnFailure
		{
			get
			{
				return dataLoggingOnlyOnFailure;
			}
			set
			{
				dataLoggingOnlyOnFailure = value;
			}
		}
		
		[Category("Settings"), 
		Description("Specifies the length of time in seconds before test times out and is stopped.\nA zero value indicates that test will not time out.")]
		public virtual int TestTimeOut
		{
			get
			{
				return testTimeOut;
			}
			set
			{
				this.testTimeOut = value;
			}
		}

		[Browsable(false)]
		public virtual long NodeRID
		{
			// -1 means the node has no record ID; FolderTestProperties clears its scenario IDs
			// when that value is assigned.
			get
			{
				return this.nodeRID;
			}
			set
			{
				this.nodeRID = value;
			}
		}
		
		[Browsable(false)]
		public virtual int  NumberOfTests
		{
			get
			{
				return this.numberOfTests;
			}
			set
			{
				this.numberOfTests = value;
			}
		}

		[Category("Attributes"), 
		Description("Test runs if any test in its parent folder runs.")]
		public virtual bool FolderMustRun
		{
			get
			{
				return bAttributeArray[FOLDER_MUST_RUN];
			}
			set
			{
				if(!bAttributeArray[TOOL] || !value)
				{
					bAttributeArray[FOLDER_MUST_RUN] = value;
				}
				else
				{
					DialogResult result = MessageBox.Show("A test cannot be must run and tool process at the same time.\n" + "Tool property will be modified for " + TestName, "QTM - Message Center", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					if(result == DialogResult.OK)
					{
						bAttributeArray[TOOL] = false;
						bAttributeArray[FOLDER_MUST_RUN] = value;
					}
				}
			}
		}

		[XmlIgnore()]
		[Browsable(false)]
		public virtual string DescriptionName
		{
			get
			{
				return descriptionName;
			}
			set
			{
				this.descriptionName = value;
			}
		}

		[XmlElement("Parameters")]
		public virtual ParameterCollection Parameters
		{
			get
			{
				return this.parameters;
			}
			set
			{
				this.parameters = value;
			}
		}

		[XmlAttribute("NodeType")]
		[Browsable(false)]
		public virtual string NodeType
		{
			// Always reports TestProperty and the setter stores nothing, so a NodeType attribute
			// read back from XML does not change what a node reports; subclasses override the
			// getter with their own constants.
			get
			{
				return TEST_PROPERTY;
			}
			set
			{
				//nothing for now
			}
		}

		[Browsable(false)]
		public bool LoopingInstance
		{
			get {return this.loopingInstance;}
			set {this.loopingInstance = value;}
		}

	}
}
