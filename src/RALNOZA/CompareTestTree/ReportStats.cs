/*
 * Counts delta attributes across an XML report subtree. DetermineStatics visits the children
 * depth-first before the node itself. It adds one to TotalCount for every delta attribute, and one
 * to the Add, Change, Match or Remove counter when the value equals that constant exactly. The
 * counters only grow, so repeated calls on one instance accumulate.
 */
using System;
using System.Xml;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Summary description for ReportStats.
	/// </summary>
	public class ReportStats
	{
		public ReportStats()
		{
		}

		private string testType;
		
		public string TestType
		{
			get{return testType;}
			set{testType = value;}
		}
		
		private string testName;
		public string TestName
		{
			get{return testName;}
			set{testName = value;}
		}
		
		private int addCount;
		
		public int AddCount
		{
			get{return addCount;}
			set{addCount = value;}
		}
		
		private int matchCount;
		
		public int MatchCount
		{
			get{return matchCount;}
			set{matchCount = value;}
		}
		
		private int removeCount;
		
		public int RemoveCount
		{
			get{return removeCount;}
			set{removeCount = value;}
		}
		
		private int changeCount;
		
		public int ChangeCount
		{
			get{return changeCount;}
			set{changeCount = value;}
		}
		
		
		private int totalCount;
		
		public int TotalCount
		{
			get{return totalCount;}
			set{totalCount = value;}
		}
		
		public void DetermineStatics(XmlNode parentNode)
		{
			if(parentNode.HasChildNodes)
			{
			
				XmlNodeList childNodes=parentNode.ChildNodes;
				
				for(int childCount =0;childCount <childNodes.Count;childCount ++)
					DetermineStatics(childNodes[childCount]);
			
			}

			try
			{
				// Text nodes and other non-element nodes return null Attributes. A parent with
				// children marked delta="Match" and delta="Skip" yields TotalCount 2 and
				// MatchCount 1, since unknown values only raise the total.
				if (parentNode.Attributes != null && parentNode.Attributes[CommonFunctions.DELTA] != null)
				{
					TotalCount ++;
					switch(parentNode.Attributes[CommonFunctions.DELTA].Value)
					{
						case CommonFunctions.ADD:
							AddCount++;
							break;

						case CommonFunctions.CHANGE:
							ChangeCount++;
							break;

						case CommonFunctions.MATCH:
							MatchCount++;
							break;

						case CommonFunctions.REMOVE:
							RemoveCount++;
							break;

					}
				}
				
			}
			catch(Exception e)
			{
				// Wraps the error with the same message and keeps the original as InnerException.
				throw new Exception(e.Message, e);
			}

		}

	}
}
