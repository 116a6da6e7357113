/*
 * Extends the base test properties with a failure pattern, which defaults to "False", and a
 * new-instance flag, and reports how they differ from a base set. CompareProperties creates an
 * element named XmlTagName tagged as a folder property and has the base class compare the common
 * properties into it. It then adds the two entries declared here, appends a Statistics child and
 * attaches the whole element to theTestNode.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;

namespace RALNOZA.CompareTestTree
{
	

	/// <summary>
	/// Certain properties of a QT base test. These would be overridden by test's own signature properties.
	/// </summary>
	[Serializable]
	public class DotNetTestProperties: TestProperties
	{

		public DotNetTestProperties()
		{
		}

		string failString = "False";
		[Category("Dot Net Test Settings")]
		[Description("Regular expression string for the test failure.\nThe method's return value is matched with this string.")]
		public string FailString
		{
			get{return failString;}
			set{failString = value;}
		}
		
		
		bool createNewInstance;
		[Category("Dot Net Test Settings")]
		[Description("If TRUE creates new instance of the class before executing the test.")]
		public bool CreateNewInstance
		{
			get{return createNewInstance;}
			set{createNewInstance = value;}
		}

		internal void CompareProperties(string XmlTagName, DotNetTestProperties baseProperties,string overrideAttrib, 
									ref XmlDocument xmlDoc, ref XmlElement theTestNode)
		{						

			XmlElement theTestPropNode = xmlDoc.CreateElement(XmlTagName);
			theTestPropNode.SetAttribute(CommonFunctions.NODE_TYPE, CommonFunctions.FOLDER_PROP_TYPE);
			

			base.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref theTestPropNode);
			
			// RootDoc and ParentNode are shared statics, so they are reassigned here; otherwise
			// the entries below would go under whichever element was set last.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = theTestPropNode;
			
			CommonFunctions.AddElement("CreateNewInstance", this.CreateNewInstance,baseProperties.CreateNewInstance, overrideAttrib);
			CommonFunctions.AddElement("FailString", this.FailString,baseProperties.FailString, overrideAttrib);
			
			// Statistics is built only after every entry is in theTestPropNode, and it is appended
			// afterwards, so it is not among the children it is computed from.
			XmlElement theStatsNode =xmlDoc.CreateElement("Statistics");
			Statistics.DetermineStatics(theTestPropNode, ref xmlDoc, ref theStatsNode);
			theTestPropNode.AppendChild(theStatsNode);
			theTestNode.AppendChild(theTestPropNode);

			
		
		}	
	}
}
