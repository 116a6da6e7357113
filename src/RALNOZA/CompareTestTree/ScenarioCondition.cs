using System;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// This class represents Test condition.
	/// Test Condition could be Test Parameters, Test Results and Global Variables.
	/// </summary>
	[Serializable()]
	public class ScenarioCondition : BaseCondition
	{
		private string testIndex = "";

		public ScenarioCondition()
		{
		}

		public string TestIndex
		{
			get{return testIndex;}
			set{testIndex = value;}
		}		

		public override bool IsValid
		{
			
			get
			{
				if (base.IsValid == true)
				{
					switch(this.TestConditionType)				
					{			
						case ConditionType.TestParameters:
						case ConditionType.TestResult:
							if (testIndex != "")
							{
								return true;
							}
							else
							{
								return false;
							}					
						case ConditionType.GlobalVariables:
						{
							return true;
						}
						
						default:
							return false;
						}
				}
				else
				{
					return false;
				}
			}
		}
		
	}
}
