/*
 * Holds the minor-loop and post-result execution settings of a TestProperties instance and shows
 * them in a property grid under the Execution and MinorLoopSettings categories. The grid-facing
 * properties translate between display forms and stored codes. Each action is one pipe-joined
 * string over three fields, the loop type is stored as a digit string, and the iteration time uses
 * sentinel values. CompareMinorLoopProperties writes the raw stored fields, not the display forms,
 * of this instance against a base instance. It writes through CommonFunctions, whose shared static
 * RootDoc and ParentNode are set just before the writes.
 */
using System;
using System.Xml;
using CompareTestTree;
using System.ComponentModel;
using System.Drawing.Design;

namespace RALNOZA.CompareTestTree
{	/// <summary>
	/// Certain properties of a QT test Folder. These would be override test's own signature properties.
	/// </summary>
	/// 
	public partial class TestProperties
	{
		
		/// <summary>
		/// minorLoopType and minorLoopOnType hold the integer codes of LoopTypes and LoopOnTypes as
		/// text, and minorLoopIterationTime holds a millisecond count as text or one of the
		/// sentinels "0" and "999".
		/// </summary>
		int minorLoopCount, loopStepBy;
		string minorLoopType, minorLoopIterationTime, minorLoopOnIndex;
		string minorLoopOnType, minorLoopStartOnValue, minorLoopStopOnValue;
		string minorLoopBasedOn;
		bool minorLoopLoggingOff;

		/// <summary>
		/// Every execution field starts as an empty string, so an action that was never set reads
		/// back as "||".
		/// </summary>
		string executionIfPassBranch="", executionIfPassType="", executionIfPassBasedOn ="", executionIfPassCaption="";
		string executionIfWarnBranch="", executionIfWarnType="", executionIfWarnBasedOn = "", executionIfWarnCaption="";
		string executionIfFailBranch="", executionIfFailType="", executionIfFailBasedOn = "", executionIfFailCaption="";
		string executionIfOtherBranch="", executionIfOtherType="", executionIfOtherCaption="";


		#region Execution
		/// <summary>
		/// Exposed as Type|Caption|Branch; setting "Goto|Retry|T5" stores Type "Goto", Caption
		/// "Retry" and Branch "T5", and the getter rebuilds the same string.
		/// </summary>
		[Category("Execution")]
		[Description("Action to perform of the test is completed with result other than Warning, Pass or Fail.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[NotifyParentPropertyAttribute(true)]
		[TypeConverter(typeof(PostConditionActionConverter))]
		public string ActionIfOther
		{
			get{return executionIfOtherType + "|" + executionIfOtherCaption + '|' + executionIfOtherBranch;}
			set
			{
				string[] retval = null;
				if (value != null)
					retval = value.Split('|');

				// Null, or a value with fewer than three pieces, leaves all three fields
				// unchanged; pieces past the third are dropped, so "a|b|c|d" stores a, b and c.
				if (retval != null && retval.Length > 2)
				{
					executionIfOtherType = retval[0];
					executionIfOtherCaption = retval[1];
					executionIfOtherBranch = retval[2];
				}
			}
		}

		/// <summary>
		/// Same format and parsing rules as ActionIfOther, applied to the Pass fields.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]		
		[Category("Execution")]
		[Description("Action to perform if the test is completed with result Pass.")]
		[NotifyParentPropertyAttribute(true)]
		[TypeConverter(typeof(PostConditionActionConverter))]
		public string ActionIfPass
		{
			get{return executionIfPassType + "|" + executionIfPassCaption + '|' + executionIfPassBranch;}
			set
			{
				string[] retval = null;
				if (value != null)
					retval = value.Split('|');

				if (retval != null && retval.Length > 2)
				{
					executionIfPassType = retval[0];
					executionIfPassCaption = retval[1];
					executionIfPassBranch = retval[2];
				}
			}
		}
		
		/// <summary>
		/// Same format and parsing rules as ActionIfOther, applied to the Warn fields.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Execution")]
		[Description("Action to perform if the test is completed with Result other than Pass and Fail.")]
		[NotifyParentPropertyAttribute(true)]
		[TypeConverter(typeof(PostConditionActionConverter))]
		public string ActionIfWarn
		{
			get{return executionIfWarnType + "|" + executionIfWarnCaption + '|' + executionIfWarnBranch;}
			set
			{
				string[] retval = null;
				if (value != null)
					retval = value.Split('|');

				if (retval != null && retval.Length > 2)
				{
					executionIfWarnType = retval[0];
					executionIfWarnCaption = retval[1];
					executionIfWarnBranch = retval[2];
				}
			}
		}

		/// <summary>
		/// Same format and parsing rules as ActionIfOther, applied to the Fail fields.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Execution")]
		[Description("Action to perform if the test is completed with result Fail.")]
		[NotifyParentPropertyAttribute(true)]
		[TypeConverter(typeof(PostConditionActionConverter))]
		public string ActionIfFail
		{
			get{return executionIfFailType + "|" + executionIfFailCaption + '|' + executionIfFailBranch;}
			set
			{
				string[] retval = null;
				if (value != null)
					retval = value.Split('|');

				if (retval != null && retval.Length > 2)
				{
					executionIfFailType = retval[0];
					executionIfFailCaption = retval[1];
					executionIfFailBranch = retval[2];
				}
			}
		}

	
		#endregion

		#region MinorLoopSettings
		
		
		
		[Category("MinorLoopSettings")]
		[Description("Indicates whether to log test results in the datalog file.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool LoggingOff
		{
			get{return minorLoopLoggingOff;}
			set{minorLoopLoggingOff = value;}
		}
	


		[Category("MinorLoopSettings")]
		[Description("Specifies the type of minor loop to use to run this test.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public LoopTypes MinorLoopType
		{
			get
			{
				// Null is treated as empty; codes "1" to "4" map to the four loop types, and any
				// other text, including an unset field, falls back to STARTSTOPSTEP.
				switch((minorLoopType ?? "").ToUpper())
				{
					case "1":
						return LoopTypes.STARTSTOPSTEP;
					case "2":
						return LoopTypes.LIST;
					case "3":
						return LoopTypes.BYCOUNT;
					case "4":
						return LoopTypes.BYTIME;
					default:
						return LoopTypes.STARTSTOPSTEP;
				}
			}
			// Stores the enum's integer value as text, so a member reads back as itself only if
			// its integer is one of the codes matched above.
			set{minorLoopType = ((int)value).ToString();}
		}

		[Category("MinorLoopSettings")]
		[Description("Indicates how many iterations to run in the minor loop. This setting is used by the two minor loop types that drive the loop by count or by time.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MinorLoopCount
		{
			get{return minorLoopCount;}
			set{minorLoopCount = value;}
		}

		[Category("MinorLoopSettings")]
		[Description("Indicates the time between executions of this test as a count of time increments to use for the LoopCount.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(QTMProperties.TimeIncrementConverter))]
		public string MinorLoopIterationTime
		{
			get
			{
				// Stored "0" displays as "disabled" and "999" as "forever", and anything else gets
				// " ms" appended, so "250" shows as "250 ms" and a null field shows as " ms".
				switch(minorLoopIterationTime)
				{
					case "0":
						return "disabled";
					
					case "999":
						return "forever";

					default:
						return minorLoopIterationTime + " ms";		
				}
			}
			set
			{
				// Removes every " ms" and then matches the two words without regard to case, so
				// "250 ms" stores "250" and "Forever" stores "999". Other text is stored without a
				// numeric check, and a null value throws here.
				string val = value.Replace(" ms", "");
				if (val.ToLower() == "disabled")
				{
					minorLoopIterationTime = "0";
				}
				else if (val.ToLower() == "forever")
				{
					this.minorLoopIterationTime = "999";
				}
				else
				{
					this.minorLoopIterationTime = val;
				}
						
			}
		}

	
		[Category("MinorLoopSettings")]
		[Description("Specifies which parameter to base the minor loop on. This setting is used for minor loop type two and three.\nNote: This setting is ignored for StartStopStep and ByTime minor loop types.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MinorLoopBasedOn
		{
			get{return minorLoopBasedOn;}
			set{minorLoopBasedOn = value;}
		}

		[Category("MinorLoopSettings")]
		[Description("Specific parameter that defines the start stop step value.\nThis setting is only used when the test has a parameter and it is selected by LoopBasedOn illustrativeParamProperty " +
			"and LoopType is StartStopStep.\nNote: If the test does not have any parameter, this setting will not be available.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int MinorLoopStepBy
		{
			get{return loopStepBy;}
			set{loopStepBy = value;}
		}

		[Category("MinorLoopSettings")]
		[Description("Limits which parameter to loop on in our minor loop. This setting is used only with the minor loop types that use a parameter. If set to UL or LL, the test must have the associated setting in the Pin list.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public LoopOnTypes MinorLoopOnType
		{
			// Convert.ToInt32 turns a null field into 0 and throws FormatException on non-numeric
			// text.
			get{return (LoopOnTypes)Convert.ToInt32(minorLoopOnType);}
			set{minorLoopOnType = ((int)value).ToString();}
		}

		[Category("MinorLoopSettings")]
		[Description("In a minor loop using a list, minorLoopOnIndex provides a way to index which columns from a list of minor loop parameters to use for each iteration. This setting is used only with minor loop type 2 - List.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MinorLoopOnIndex
		{
			get{return minorLoopOnIndex;}
			set{minorLoopOnIndex = value;}
		}

		[Category("MinorLoopSettings")]
		[Description("Indicates the value that this parameter should be initialized to at the start of the minor loop.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MinorLoopStartOnValue
		{
			get{return minorLoopStartOnValue;}
			set{minorLoopStartOnValue = value;}
		}


		[Category("MinorLoopSettings")]
		[Description("Indicates the value that this parameter should iterate up to (at max) before terminating the minor loop.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string MinorLoopStopOnValue
		{
			get{return minorLoopStopOnValue;}
			set{minorLoopStopOnValue = value;}
		}

		#endregion
		
		/// <summary>
		/// Passes each stored field to CommonFunctions.AddElement under a fixed element name. This
		/// instance's value is given as the modified value and baseProperties' value as the base,
		/// with overrideAttrib passed along unchanged.
		/// </summary>
		internal void CompareMinorLoopProperties(TestProperties baseProperties, 
			string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement theTestNode)
		{
			
			// AddElement reads its document and parent from these shared settings. They must be
			// set before the first call, because the other Compare methods also reassign them.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = theTestNode;
			
			//TestFolder - Minor Loop Stuff
			CommonFunctions.AddElement("MinorLoopType", this.minorLoopType, baseProperties.minorLoopType, overrideAttrib);
			// Raw fields are compared, so the loop type and iteration time go out as stored codes,
			// for example "999" rather than "forever".
			CommonFunctions.AddElement("MinorLoopCount",this.minorLoopCount, baseProperties.minorLoopCount ,overrideAttrib);
			CommonFunctions.AddElement("MinorLoopIterationTime", this.minorLoopIterationTime, baseProperties.minorLoopIterationTime ,overrideAttrib); 
			CommonFunctions.AddElement("MinorLoopBasedOn", this.minorLoopBasedOn, baseProperties.minorLoopBasedOn ,overrideAttrib);
			CommonFunctions.AddElement("MinorLoopStepBy", this.loopStepBy, baseProperties.loopStepBy , overrideAttrib);
			CommonFunctions.AddElement("MinorLoopOnType", this.minorLoopOnType, baseProperties.minorLoopOnType ,overrideAttrib);
			CommonFunctions.AddElement("MinorLoopOnIndex", this.minorLoopOnIndex, baseProperties.minorLoopOnIndex, overrideAttrib); 
			CommonFunctions.AddElement("MinorLoopStartOnValue", this.minorLoopStartOnValue, baseProperties.minorLoopStartOnValue,  overrideAttrib); 
			CommonFunctions.AddElement("MinorLoopStopOnValue", this.minorLoopStopOnValue, baseProperties.minorLoopStopOnValue, overrideAttrib); 
			
			// The element is named MinorLoopLoggingOf, which differs from the LoggingOff property
			// name.
			CommonFunctions.AddElement("MinorLoopLoggingOf", this.minorLoopLoggingOff, baseProperties.minorLoopLoggingOff, overrideAttrib);

			
			//TestFolder - Execution Condition stuff
			CommonFunctions.AddElement("ExecutionIfPassBranch", this.executionIfPassBranch,baseProperties.executionIfPassBranch,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfPassType",this.executionIfPassType,baseProperties.executionIfPassType,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfPassBasedOn", this.executionIfPassBasedOn,baseProperties.executionIfPassBasedOn, overrideAttrib);

			CommonFunctions.AddElement("ExecutionIfWarnBranch", this.executionIfWarnBranch,baseProperties.executionIfWarnBranch,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfWarnType", this.executionIfWarnType,baseProperties.executionIfWarnType,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfWarnBasedOn", this.executionIfWarnBasedOn,baseProperties.executionIfWarnBasedOn ,overrideAttrib);

			CommonFunctions.AddElement("ExecutionIfFailBranch", this.executionIfFailBranch,baseProperties.executionIfFailBranch,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfFailType", this.executionIfFailType, baseProperties.executionIfFailType,overrideAttrib);
			CommonFunctions.AddElement("ExecutionIfFailBasedOn", this.executionIfFailBasedOn,baseProperties.executionIfFailBasedOn, overrideAttrib);


		}

	}

}
