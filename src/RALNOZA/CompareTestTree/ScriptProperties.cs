/*
 * ScriptTest keeps a ScriptProperties object behind two properties. One is the base Properties
 * override, which XML serialization ignores and which casts on set; the other is a typed
 * ScriptProperties element. ScriptProperties holds script launch settings and writes them against
 * a base set in CompareProperties. The base class comparisons come first, then five entries are
 * appended in a fixed order, then a Statistics child, and finally the element is attached to
 * theTestNode.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CompareTestTree;

namespace RALNOZA.CompareTestTree
{
	[Serializable]
	public class ScriptTest: BaseTest
	{
		private ScriptProperties scriptTestProperties;

		 public ScriptTest()
		{	
		
		}
		
	
		[XmlIgnore]
		public override TestProperties Properties
		{
			get{return scriptTestProperties;}
			// Assigning a TestProperties of another subtype throws InvalidCastException.
			set{scriptTestProperties = (ScriptProperties)value;}
		}
		
		[XmlElement("ScriptProperties")]
		public ScriptProperties ScriptProperties
		{
			get{return scriptTestProperties;}
			set{scriptTestProperties = value;}
		}
	}

	public class ScriptProperties: TestProperties
	{
		
		private string workingDirectory;
		private bool useShellExecute ;
		private bool redirectStandardOutput;
		private bool createNoWindow;
		private string verb;
		
		public ScriptProperties()
		{
		}
		
		public bool RedirectStandardOutput
		{
			get{return redirectStandardOutput;}
			set{redirectStandardOutput = value;}
		}
		
		public string WorkingDirectory
		{
			get{return workingDirectory;}
			set{workingDirectory = value;}
		}
		
				
		public bool UseShellExecute
		{
			get{return useShellExecute;}
			set{useShellExecute = value;}
		}

		
		public string Verb
		{
			get{return verb;}
			set{verb = value;}
		}

		public bool CreateNoWindow
		{
			get{return createNoWindow;}
			set{createNoWindow = value;}
		}
		
		internal void CompareProperties(string XmlTagName, ScriptProperties baseProperties,string overrideAttrib, 
			ref XmlDocument xmlDoc, ref XmlElement theTestNode)
		{						

			XmlElement thePropNode = xmlDoc.CreateElement(XmlTagName);
			thePropNode.SetAttribute(CommonFunctions.NODE_TYPE, CommonFunctions.FOLDER_PROP_TYPE);
			

			base.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref thePropNode);
			
			// The static RootDoc and ParentNode decide where AddElement writes, so they are aimed
			// at thePropNode before the first entry.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = thePropNode;
			
			CommonFunctions.AddElement("RedirectStandardOutput", this.RedirectStandardOutput,baseProperties.RedirectStandardOutput, overrideAttrib);
			// WorkingDirectory and Verb use the string overload directly. Two null values compare
			// equal and are marked Match, while Verb "open" against base "runas" gives
			// delta="Change" from="runas" to="open".
			CommonFunctions.AddElement("WorkingDirectory", this.WorkingDirectory, baseProperties.WorkingDirectory, overrideAttrib);
			CommonFunctions.AddElement("UseShellExecute", this.UseShellExecute, baseProperties.UseShellExecute,overrideAttrib);
			CommonFunctions.AddElement("Verb", this.Verb, baseProperties.Verb, overrideAttrib);
			CommonFunctions.AddElement("CreateNoWindow", this.CreateNoWindow,baseProperties.CreateNoWindow,overrideAttrib);
									
		
			XmlElement theStatsNode =xmlDoc.CreateElement("Statistics");
			Statistics.DetermineStatics(thePropNode, ref xmlDoc, ref theStatsNode);
			thePropNode.AppendChild(theStatsNode);
			theTestNode.AppendChild(thePropNode);
	
			
		}	
	}

}
