using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.CompareTestTree;
using Xunit;

namespace AlraDor.Tests
{
	public class ModelTests
	{
		static SerializeComponents Load(string name)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(Ui.Data, name)))
				return (SerializeComponents)new XmlSerializer(typeof(SerializeComponents)).Deserialize(stream);
		}

		/// <summary>The root-test section of the report, built as the window's ParseTree builds it.</summary>
		static XmlElement CompareRoots(string original, string updated)
		{
			SerializeComponents baseTree = Load(original), modifiedTree = Load(updated);
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement elt = xmlDoc.CreateElement("theRootTest");
			xmlDoc.AppendChild(elt);
			modifiedTree.theRootTest.RootProperties.CompareProperties("RootProperties", baseTree.theRootTest.RootProperties, null, ref xmlDoc, ref elt);
			baseTree.theRootTest.CompareFolders(modifiedTree.theRootTest, baseTree.theRootTest, null, ref xmlDoc, ref elt);
			return elt;
		}

		[Fact]
		public void TestPropertiesElementHoldsBothPartsOfTheComparison()
		{
			XmlElement report = CompareRoots("original.xtt", "updated.xtt");
			XmlNode properties = report.SelectSingleNode("//CTSProperties[TestName='Measure']");

			XmlElement count = (XmlElement)properties.SelectSingleNode("MinorLoopCount");
			Assert.Equal("Change", count.GetAttribute("delta"));
			Assert.Equal("1", count.GetAttribute("from"));
			Assert.Equal("3", count.GetAttribute("to"));
			Assert.Equal("Match", ((XmlElement)properties.SelectSingleNode("MinorLoopLoggingOf")).GetAttribute("delta"));
			Assert.NotNull(properties.SelectSingleNode("ExecutionIfFailBasedOn"));
			Assert.Equal(1, properties.SelectNodes("StopOnError").Count);
		}

		[Fact]
		public void PreConditionEnabledFollowsTheConditionRules()
		{
			BaseCondition global = new BaseCondition();
			global.TestConditionType = ConditionType.GlobalVariables;
			global.GlobalVariableName = "Station";
			TestPreCondition parameter = new TestPreCondition();
			parameter.TestConditionType = ConditionType.TestParameters;
			parameter.ParameterName = "Voltage";
			TestProperties properties = new TestProperties();
			properties.PreCondition = new ConditionMgr();
			properties.PreCondition.Conditions.Add(global);

			global.CompareToType = CompareType.GlobalValue;
			Assert.Equal("True", properties.PreConditionEnabled);
			global.CompareToType = CompareType.Constant;
			Assert.Equal("False", properties.PreConditionEnabled);

			properties.PreCondition.Conditions[0] = parameter;
			Assert.Equal("False", properties.PreConditionEnabled);
		}
	}
}
