using System.ComponentModel;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Type converter named by the Execution properties (ActionIfOther, ActionIfPass, ActionIfWarn, ActionIfFail).
	/// </summary>
	public class PostConditionActionConverter : StringConverter
	{
	}
}

namespace QTMProperties
{
	/// <summary>
	/// Type converter named by MinorLoopIterationTime.
	/// </summary>
	public class TimeIncrementConverter : StringConverter
	{
	}
}
