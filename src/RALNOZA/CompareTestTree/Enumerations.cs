/*
 * Enumerations for test kinds, loop settings, value types, error handling and conditions.
 * LoopOnTypes and LoopTypes start at 1, so a default value of 0 matches none of their members.
 */
using System;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Summary description for Enumerations.
	/// </summary>
	public enum QTMTestTypes{Empty, CTSTest, HiveTest, ScriptTest, LabVIEWTest, DotNetTest};
	public enum LoopOnTypes{INPUTPARAM = 1, UL, LL};		
	public enum LoopTypes{STARTSTOPSTEP = 1, LIST, BYCOUNT, BYTIME};		
	

	public enum DataType{Int, Double, String, Word, Byte, Boolean, Hex, UInt32, UInt16, UInt64, 
							Int16, Int64, Char, Decimal, SByte, Single, DataTable};


	/// <summary>
	/// Shared names do not share values with PostConditionActions. SkipToNextUnit exists only here,
	/// so CompleteStop is 6 here and 5 there.
	/// </summary>
	public enum StopOnErrorTypes
	{
		None,
		SkipTheFolder,
		SkipToNextLoopIteration,
		SkipToFirstTestAfterTheLoop,
		SkipToNextCategory,
		SkipToNextUnit,
		CompleteStop,
		IgnoreSession
	};
	
	public enum ConditionType{TestParameters, TestResult, GlobalVariables, None}
	public enum CompareType{Constant, GlobalVariable, LowerLimit, UpperLimit, GlobalValue} ;
	public enum ConditionSign{Equals, NotEqual, GreaterThan, LessThan, GreaterThanEqual, LessThanEqual}

	public enum PostConditionActions
	{
		None,
		SkipTheFolder, 
		SkipToNextLoopIteration,
		SkipToFirstTestAfterTheLoop,
		SkipToNextCategory,
		CompleteStop,
		IgnoreSession,
		RestartTestTree,
		RestartTestTreeWithoutMustRuns,
		Branch
	};
}

namespace CompareTestTree
{
	/// <summary>
	/// This is a separate type from the DataType above. Inside RALNOZA.CompareTestTree, a plain
	/// DataType resolves to the inner enum even where this namespace is imported.
	/// </summary>
	public enum DataType{Int, Double, String, Word, Byte, Boolean, Hex, UInt32, UInt16, UInt64, 
							Int16, Int64, Char, Decimal, SByte, Single, DataTable};
}
