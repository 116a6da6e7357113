/*
 * Tests the tree comparison in RALNOZA.CompareTestTree. Each test either loads the two .xtt files
 * from the data folder or builds model objects in memory, then runs a comparison that writes an
 * XML report. The report marks elements with a delta attribute of Add, Change, Remove or Match,
 * and the tests check it with XPath queries. One test runs the whole Compare class through its
 * result file, and the last counts marks with ReportStats on a small hand-written tree.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RALNOZA.CompareTestTree;
using Xunit;

namespace AlraDor.Tests
{
	public class ModelTests
	{
		/// <summary>
		/// Deserializes a data-folder file as SerializeComponents; the using block closes the
		/// stream once deserialization returns, and File.OpenRead throws if the name is not in the
		/// data folder.
		/// </summary>
		static SerializeComponents Load(string name)
		{
			using (FileStream stream = File.OpenRead(Path.Combine(Ui.Data, name)))
				return (SerializeComponents)new XmlSerializer(typeof(SerializeComponents)).Deserialize(stream);
		}

		/// <summary>The root-test section of the report, built as the window's ParseTree builds it.</summary>
		static XmlElement CompareRoots(string original, string updated)
		{
			// Both trees are loaded fresh on every call, so no test sees objects another test's
			// comparison has touched.
			SerializeComponents baseTree = Load(original), modifiedTree = Load(updated);
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement elt = xmlDoc.CreateElement("theRootTest");
			xmlDoc.AppendChild(elt);
			// The root properties are compared first, with the modified tree as receiver and the
			// base tree as argument; both calls get the same element by ref, so the properties and
			// the folders are written under one theRootTest element.
			modifiedTree.theRootTest.RootProperties.CompareProperties("RootProperties", baseTree.theRootTest.RootProperties, null, ref xmlDoc, ref elt);
			// Unlike the line above, CompareFolders is called on the base tree and takes the
			// modified root before the base root.
			baseTree.theRootTest.CompareFolders(modifiedTree.theRootTest, baseTree.theRootTest, null, ref xmlDoc, ref elt);
			return elt;
		}

		/// <summary>
		/// A changed value keeps both sides as attributes: MinorLoopCount 1 in the original and 3
		/// in the update gives delta Change, from 1, to 3. Unchanged values keep their text with
		/// delta Match, and StopOnError must appear only once.
		/// </summary>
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
			Assert.Equal("Continue", properties.SelectSingleNode("ExecutionIfPassType[@delta='Match']").InnerText);
		}

		/// <summary>
		/// PreConditionEnabled is a string, not a bool. A global-variables condition gives "True"
		/// when compared against a GlobalValue and "False" against a Constant. A test-parameters
		/// condition in the same slot gives "False".
		/// </summary>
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

			// The list slot is replaced rather than added to, so the global condition no longer
			// counts toward the result.
			properties.PreCondition.Conditions[0] = parameter;
			Assert.Equal("False", properties.PreConditionEnabled);
		}
	
		/// <summary>
		/// A test inserted between two others must not shift the pairing: the new LabVIEWTest is
		/// Add, and the Setup and Check tests around it still compare as fully matching.
		/// </summary>
		[Fact]
		public void InsertedTestIsAddedAndTheTestsAroundItStillMatch()
		{
			XmlElement report = CompareRoots("original.xtt", "updated.xtt");

			Assert.Equal("Add", ((XmlElement)report.SelectSingleNode("//LabVIEWTest")).GetAttribute("delta"));
			foreach (string test in new[] { "ScriptTest[ScriptProperties/TestName='Setup']", "DotNetTest[DotNetProperties/TestName='Check']" })
			{
				XmlNode node = report.SelectSingleNode("//" + test);
				// Both checks are needed: Assert.Empty on its own would also pass for a node that
				// has no marks at all.
				Assert.NotEmpty(node.SelectNodes(".//*[@delta='Match']"));
				Assert.Empty(node.SelectNodes(".//*[@delta!='Match']"));
			}
		}

		/// <summary>
		/// TestList[1] is the folder named Old. InsertNewTest writes it with the mark passed in,
		/// and that mark reaches down to its properties' TestName.
		/// </summary>
		[Fact]
		public void InsertNewTestWritesTheFolderWithItsProperties()
		{
			RootTest root = Load("original.xtt").theRootTest;
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement parent = xmlDoc.CreateElement("theRootTest");

			root.InsertNewTest((BaseTest)root.TestList[1], "Add", ref xmlDoc, ref parent);

			Assert.Equal("Old", parent.SelectSingleNode("FolderTest[@delta='Add']/FolderProperties/TestName[@delta='Add']").InnerText);
			// Exactly one child is written, so anything inside the folder is nested under
			// FolderTest and is not written as siblings beside it.
			Assert.Equal(1, parent.ChildNodes.Count);
		}

		/// <summary>
		/// A parameter whose name matches but whose Type differs is not reported as a Change. The
		/// original is written first with delta Remove (Input), and the update follows with delta
		/// Add (Output).
		/// </summary>
		[Fact]
		public void ParameterWhoseTypeChangedIsRemovedAndAdded()
		{
			TestParameter original = new TestParameter { Name = "Voltage", Type = "Input" };
			TestParameter updated = new TestParameter { Name = "Voltage", Type = "Output" };
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement parameters = xmlDoc.CreateElement("Parameters");

			updated.CompareParameters("ParameterCls", original, null, ref xmlDoc, ref parameters);

			Assert.Equal(2, parameters.ChildNodes.Count);
			Assert.Equal("Input", parameters.SelectSingleNode("ParameterCls[1]/Type[@delta='Remove']").InnerText);
			Assert.Equal("Output", parameters.SelectSingleNode("ParameterCls[2]/Type[@delta='Add']").InnerText);
		}

		static LoopCondition Loop(string name, string parameter)
		{
			return new LoopCondition { LoopName = name, ParamName = parameter };
		}

		/// <summary>
		/// Loop conditions are paired by LoopName, not by position. The original holds Sweep, Soak;
		/// the update holds Soak, Sweep, Ramp. That gives two pairs with no delta on the
		/// LoopConditions element but Match on ParamName, one Add for Ramp and no Remove.
		/// </summary>
		[Fact]
		public void LoopConditionsArePairedByLoopName()
		{
			LoopScenarioValues original = new LoopScenarioValues(), updated = new LoopScenarioValues();
			original.LoopConditions.AddRange(new[] { Loop("Sweep", "Voltage"), Loop("Soak", "Time") });
			updated.LoopConditions.AddRange(new[] { Loop("Soak", "Time"), Loop("Sweep", "Voltage"), Loop("Ramp", "Current") });
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement properties = xmlDoc.CreateElement("Properties");

			updated.CompareLoopScenario("Scenarios", original, null, ref xmlDoc, ref properties);

			Assert.Equal(2, properties.SelectNodes("Scenarios/LoopConditions[not(@delta)][ParamName/@delta='Match']").Count);
			Assert.Equal("Ramp", properties.SelectSingleNode("Scenarios/LoopConditions[@delta='Add']/LoopName").InnerText);
			Assert.Empty(properties.SelectNodes("Scenarios/LoopConditions[@delta='Remove']"));
		}

		[Fact]
		public void PropertiesStatisticsCountTheMarksOfTheirElements()
		{
			XmlElement report = CompareRoots("original.xtt", "updated.xtt");

			XmlNodeList statistics = report.SelectNodes("//Statistics");
			Assert.NotEmpty(statistics);
			foreach (XmlNode counts in statistics)
			{
				foreach (string mark in new[] { "Add", "Change", "Remove", "Match" })
					Assert.Equal(counts.ParentNode.SelectNodes("*[@delta='" + mark + "']").Count.ToString(), counts[mark].InnerText);
				Assert.Equal(counts.ParentNode.SelectNodes("*[@delta]").Count.ToString(), counts["TotalCount"].InnerText);
			}
		}
	
		/// <summary>
		/// The result file goes to a random temp name and is deleted right after loading, before
		/// the assertions run. FileNames must hold the two input paths exactly as they were set.
		/// </summary>
		[Fact]
		public void CompareTreesWritesTheReportToResultFile()
		{
			CompareTestTree.Compare compare = new CompareTestTree.Compare();
			compare.SourceFile = Path.Combine(Ui.Data, "original.xtt");
			compare.ModifiedFile = Path.Combine(Ui.Data, "updated.xtt");
			compare.ResultFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

			Assert.True(compare.CompareTrees());

			XmlDocument report = new XmlDocument();
			report.Load(compare.ResultFile);
			File.Delete(compare.ResultFile);
			XmlNode components = report.SelectSingleNode("/rootnode/SerializeComponents");
			Assert.NotNull(components.SelectSingleNode(".//CTSProperties/MinorLoopCount[@delta='Change'][@from='1'][@to='3']"));
			Assert.NotNull(components.SelectSingleNode(".//LabVIEWTest[@delta='Add']"));
			Ui.AssertTotalsAreTheSumOfTheSections(report);
			Assert.Equal(compare.SourceFile, components.SelectSingleNode("FileNames/BaseTree").InnerText);
			Assert.Equal(compare.ModifiedFile, components.SelectSingleNode("FileNames/ModifiedTree").InnerText);

			// The deleted result path is reused as a source whose document holds no
			// SerializeComponents; CompareTrees must then return false rather than throw.
			compare.SourceFile = compare.ResultFile;
			File.WriteAllText(compare.SourceFile, "<rootnode/>");
			Assert.False(compare.CompareTrees());
			File.Delete(compare.SourceFile);
		}

		/// <summary>
		/// Marks are counted at every depth, including on the element passed in: a Add, b Change, d
		/// and f Match, e Remove gives 1, 1, 2, 1 and a total of 5. The element c has no delta and
		/// is not counted.
		/// </summary>
		[Fact]
		public void ReportStatsCountsTheMarksOfASubtree()
		{
			XmlDocument report = new XmlDocument();
			report.LoadXml("<a delta='Add'><b delta='Change'/><c><d delta='Match'/><e delta='Remove'>x</e><f delta='Match'/></c></a>");
			ReportStats stats = new ReportStats();

			stats.DetermineStatics(report.DocumentElement);

			Assert.Equal(new[] { 1, 1, 2, 1, 5 }, new[] { stats.AddCount, stats.ChangeCount, stats.MatchCount, stats.RemoveCount, stats.TotalCount });
		}
	}
}
