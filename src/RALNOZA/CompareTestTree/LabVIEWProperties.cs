/*
 * LabVIEWTest keeps one LabVIEWProperties field behind two properties: the base Properties
 * override and a typed property. XML serialization skips the override and writes the field as a
 * LabVIEWProperties element. LabVIEWProperties adds front-panel and close-after-call flags and
 * reports them against a base set in CompareProperties. It follows the same order as the other
 * property types: base comparisons first, then the two flags, then a Statistics child, and finally
 * it attaches to theTestNode.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree
{
	[Serializable()]
	public class LabVIEWTest: BaseTest
	{
		
		private LabVIEWProperties labViewTestProperties;

		
		 public LabVIEWTest()
		{				
			
		}

		[XmlIgnore()]		
		public override TestProperties Properties
		{
			get{return labViewTestProperties;}
			// The cast throws InvalidCastException for any other TestProperties subtype; null
			// passes through.
			set{labViewTestProperties = (LabVIEWProperties)value;}
		}
		
		[XmlElement("LabVIEWProperties")]
		public LabVIEWProperties LabVIEWProperties
		{
			get{return labViewTestProperties;}
			set{labViewTestProperties = value;}
		}

	}

	public class LabVIEWProperties: TestProperties
	{
		
		private bool displayFrontPanel, closeVIAfterCall;
		
		public LabVIEWProperties()
		{
		}
		
		public bool DisplayFrontPanel
		{
			get{return displayFrontPanel;}
			set{displayFrontPanel = value;}
		}
		
		public bool CloseVIAfterCall
		{
			get{return closeVIAfterCall;}
			set{closeVIAfterCall = value;}
		}
		
		internal void CompareProperties(string XmlTagName, LabVIEWProperties baseProperties,string overrideAttrib, 
									ref XmlDocument xmlDoc, ref XmlElement theTestNode)
		{						

			XmlElement theTestPropNode = xmlDoc.CreateElement(XmlTagName);
			theTestPropNode.SetAttribute(CommonFunctions.NODE_TYPE, CommonFunctions.FOLDER_PROP_TYPE);
			

			base.CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref theTestPropNode);
			
			// The shared statics must point at this element before AddElement runs, or the entries
			// go under the previously set parent.
			CommonFunctions.RootDoc = xmlDoc;
			CommonFunctions.ParentNode = theTestPropNode;
			
			CommonFunctions.AddElement("DisplayFrontPanel", this.DisplayFrontPanel,baseProperties.DisplayFrontPanel, overrideAttrib);
			CommonFunctions.AddElement("CloseVIAfterCall", this.CloseVIAfterCall, baseProperties.CloseVIAfterCall, overrideAttrib);

			XmlElement theStatsNode =xmlDoc.CreateElement("Statistics");
			Statistics.DetermineStatics(theTestPropNode, ref xmlDoc, ref theStatsNode);
			theTestPropNode.AppendChild(theStatsNode);
			theTestNode.AppendChild(theTestPropNode);

			
		}	
	}
}
