/*
 * Defines serializable test conditions. A base class holds the fields every condition shares, and
 * subclasses cover pre-, post- and scenario conditions. XmlInclude on the base lets XmlSerializer
 * read and write those derived types wherever a BaseCondition is declared. IsValid decides
 * validity from the fields each condition type requires; TestPreCondition adds a further
 * requirement and TestPostCondition keeps the base rule.
 */
using System;
using System.Xml.Serialization;
namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// This is the base condition class and contains the
	/// properties that would be similar among all type of conditions.
	/// </summary>
	[XmlInclude(typeof(ScenarioCondition))]
	[XmlInclude(typeof(TestPostCondition))]
	[XmlInclude(typeof(TestPreCondition))]
	[Serializable()]
	public class BaseCondition
	{
		#region Constants

		/// <summary>
		/// Negative sentinel values for ParameterIndex; a new condition starts at NO_PARAM_INDEX.
		/// </summary>
		public const int ANY_PARAM_INDEX = -2;
		public const int ALL_PARAM_INDEX = -1;
		public const int NO_PARAM_INDEX = -3;
		#endregion
		
		#region properties

		public string Name //test condition name
		{
			set
			{
				this.baseConditionName = value;
			}
			get
			{
				return this.baseConditionName;
			}
		}

		

		public string GlobalVariableName
		{
			set
			{
				this.globalVariableName = value;
			}

			get
			{
				return this.globalVariableName;
			}
		}

		public string GlobalVariableValue
		{
			set
			{
				this.globalVariableValue = value;
			}

			get
			{
				// Trimmed on read, so surrounding whitespace never reaches a comparison; the field
				// starts as an empty string, and assigning null makes this getter throw.
				return this.globalVariableValue.Trim();
			}
		}
		private ConditionSign globalVariableSign;
		public ConditionSign GlobalVariableSign
		{
			set
			{
				this.globalVariableSign = value;
			}
			get
			{
				return this.globalVariableSign;
			}
		}

		public ConditionType TestConditionType //Test result, global variable or test parameters
		{
			set
			{
				this.testConditionType = value;
			}
			get
			{
				return this.testConditionType;
			}
		}

		public string ParameterName
		{
			set
			{
				this.parameterName = value;
			}
			get
			{
				return this.parameterName;
			}
		}
		
		
		protected ConditionSign parameterSign;
		public ConditionSign ParameterSign
		{
			set
			{
				this.parameterSign = value;
			}
			get
			{
				return this.parameterSign;
			}
		}

		public string ParameterValue
		{
			set
			{
				this.parameterValue = value;
			}
			get
			{
				return this.parameterValue.Trim();
			}
		}

		public string GVToCompareName
		{
			set
			{
				this.gvToCompareName = value;
			}
			get
			{
				// Because of this trim, IsValid treats a whitespace-only name as empty.
				return this.gvToCompareName.Trim();
			}
		}
		protected CompareType compareToType;
		public CompareType CompareToType
		{
			set
			{
				this.compareToType = value;
			}
			get
			{
				return this.compareToType;
			}
		}

		public virtual string ConditionString
		{
			get
			{
				// None, the default type, and any other unlisted value give an empty string.
				switch (this.testConditionType)
				{
					case ConditionType.GlobalVariables:
						return "Global Variable Condition";
					case ConditionType.TestParameters:
						return "Test Parameters Condition";
					case ConditionType.TestResult:
						return "Test Result Condition";
					default:
						return "";
				}
			}
		}

		public virtual bool IsValid
		{
			get
			{
				// Starts false, so any type without a case below, including None, is invalid.
				bool isValid = false;
				try
				{
					switch (this.testConditionType)
					{
						// Example: ParameterName "x" with CompareToType GlobalVariable and
						// GVToCompareName "  " trims to "", so the condition is invalid.
						case ConditionType.TestParameters:
							if(this.parameterName.Trim().Length == 0)
							{
								isValid = false;
							}
							else if(this.CompareToType == CompareType.GlobalVariable && this.GVToCompareName == "")
							{
								isValid = false;
							}
							else
							{
								isValid = true;
							}
							

							break;
						case ConditionType.TestResult:
							isValid = true;
							break;
						case ConditionType.GlobalVariables:
							if(this.globalVariableName.Trim().Length == 0)
							{
								isValid = false;
							}
							else if(this.CompareToType != CompareType.GlobalValue && this.CompareToType != CompareType.GlobalVariable)
							{
								isValid = false;
							}
							else if(this.CompareToType == CompareType.GlobalVariable && this.GVToCompareName == "")
							{
								isValid = false;
							}
							else
							{
								isValid = true;
							}
							break;
					}
				}
				catch
				{
				}
				// A null string reaching Trim throws inside the try, and the empty catch turns
				// that into an invalid result instead of an exception.
				return isValid;
			}
		}

		public int ParameterIndex
		{
			set
			{
				this.parameterIndex = value;
			}
			get
			{
				return this.parameterIndex;
			}
		}

		#endregion

		#region data

		#region ProtectedData
		protected ConditionType testConditionType = ConditionType.None;
		protected string baseConditionName = "";
		protected string parameterName = "";
		protected string parameterValue = "";
		/// <summary>
		/// Starts at the no-parameter sentinel rather than 0.
		/// </summary>
		protected int parameterIndex = BaseCondition.NO_PARAM_INDEX;
		protected string gvToCompareName = "";
		#endregion

		#region PrivateData
		private string globalVariableName = "";
		private string globalVariableValue = "";

		#endregion

		#endregion

	}

	[Serializable()]
	public class TestPreCondition : BaseCondition
	{
		#region .ctor
		public TestPreCondition()
		{
		}
		#endregion
		#region data
		private string testIndex = "";
		#endregion

		#region properties

		
		public string TestIndex
		{
			set
			{
				this.testIndex = value;
			}
			get
			{
				return testIndex;
			}
		}

		public override bool IsValid
		{
			get
			{
				// Adds to the base check: parameter and result conditions also need a TestIndex.
				// That index is compared untrimmed, so whitespace alone passes. Global-variable
				// conditions need nothing more.
				if(base.IsValid)
				{
					switch (this.TestConditionType)
					{
						case ConditionType.TestParameters:
						case ConditionType.TestResult:
							if(this.testIndex != "")
							{
								return true;
							}
							else
							{
								return false;
							}
						case ConditionType.GlobalVariables:
							return true;
					}
				}
				return false;
			}
		}


		#endregion
	}

	[Serializable()]
	public class TestPostCondition : BaseCondition
	{
		#region ctor

		public TestPostCondition()
		{
			
		}
		#endregion


		#region properties

		
		public override bool IsValid
		{
			get
			{
				// Same rule as the base class, with no extra requirement.
				return base.IsValid;
			}
		}


		#endregion
	}
}
