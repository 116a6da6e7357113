/*
 * Compares a modified tree of tests against a base tree and records the differences as XML
 * elements in a caller-supplied XmlDocument. BaseTest holds a test's name, a GUID index and a
 * TestProperties object. HandleTheTests sends folder nodes to the FolderTest comparison routines
 * and every other test to CompareTestProperties. CompareTestProperties picks a branch from the
 * base test's runtime type name, compares the two property objects, and then matches parameters by
 * name to emit removed, matched and added parameters under a Parameters element. It snapshots the
 * static Statistics counters before comparing and marks the resulting element as highlighted when
 * any counter moved during the call.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Diagnostics ;

namespace RALNOZA.CompareTestTree
{
	/// <summary>
	/// Holds a test together with a threading timer in one object.
	/// </summary>
	internal class SimulationData
	{ 
		public BaseTest Test;
		public System.Threading.Timer timer;
	}// class SimulationData



	/// <summary>
	/// Marked serializable so any derived test type can be serialized as a whole; the static
	/// members below are not part of an instance's serialized state.
	/// </summary>
	[Serializable()]
	public abstract class BaseTest
	{
		/// <summary>
		/// Result codes; iFakeResult uses int.MaxValue, so it cannot collide with the passed,
		/// failed or exception values 1, 0 and -1.
		/// </summary>
		public const int iPassed = 1;
		public const int iFailed = 0;
		public const int iException = -1;
		public const int iFakeResult = int.MaxValue;
		/// <summary>
		/// Static, so one table is shared by every BaseTest instance of every derived type.
		/// </summary>
		protected static Hashtable ListOfTestsRunning = new Hashtable();
		/// <summary>
		/// Used as the default name, as the NodeType value returned here, and as the NodeType
		/// attribute written on each compared test element.
		/// </summary>
		public const string TEST = "Test";

		protected TestProperties testProperties;
		protected string name;
		protected string strTestPath;
		protected string index;

		protected FolderTest parent;

		/// <summary>
		/// Static and created without initial ownership, so it is a single lock shared by all tests
		/// in the process.
		/// </summary>
		public static Mutex mutTest = new Mutex(false);

		/// <summary>
		/// Leaves testProperties untouched, so Properties is whatever a derived class set; only the
		/// name (defaulting to TEST) and a fresh GUID index are assigned.
		/// </summary>
		public BaseTest()
		{
			name = TEST;
			index = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Writes through Properties, so testProperties must already be non-null when this body
		/// runs; this holds if a derived class sets it in a field initializer, since those run
		/// before the base constructor body.
		/// </summary>
		public BaseTest(string name)
		{
			this.name = name;
			index = Guid.NewGuid().ToString();
			Properties.RealName = this.name;
			Properties.TestName = this.name;
			Properties.TestIndexCopy = index;
		}


		/// <summary>
		/// Same precondition on Properties as the single-argument constructor; additionally copies
		/// targetName into Properties.TargetName.
		/// </summary>
		public BaseTest(string name, string targetName)
		{
			this.name = name;
			index = Guid.NewGuid().ToString();
			Properties.TestIndexCopy = index;
			Properties.RealName = this.name;
			Properties.TestName = this.name;
			Properties.TargetName = targetName;
		}

		
		/// <summary>
		/// Excluded from XmlSerializer output, so the properties object is not written or read as
		/// an XML member of the test.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public virtual TestProperties Properties
		{
			get {return testProperties;}
			set {testProperties = value;}
		}

		/// <summary>
		/// Serialized as the NodeType attribute; the empty setter accepts a value during
		/// deserialization and discards it. HandleTheTests checks this against "Folder", a value
		/// only an override can return.
		/// </summary>
		[Browsable(false)]
		[System.Xml.Serialization.XmlAttribute("NodeType")]
		public virtual string NodeType
		{
			get {return TEST;}
			set {}
		}


		/// <summary>
		/// Returns the name field, not Properties.RealName, so the two can differ if either is
		/// changed later.
		/// </summary>
		public virtual string RealName
		{
			get{return name;}
		}


		/// <summary>
		/// The setter replaces the GUID made by the constructor; Properties.TestIndexCopy is not
		/// updated with the new value.
		/// </summary>
		public virtual string Index
		{
			get{return index;}
			set {index = value;}
		}


		/// <summary>
		/// Here this is the modified test and baseTest is the base one. When NodeType is "Folder"
		/// both objects are cast to FolderTest, so a non-folder baseTest throws
		/// InvalidCastException. The new element is attached to theFolderNode only after it has
		/// been filled.
		/// </summary>
		public virtual void HandleTheTests(BaseTest baseTest, string matchString, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement theFolderNode)
		{
			XmlElement displayNode;
			if(NodeType == "Folder")
			{
				displayNode = xmlDoc.CreateElement("FolderTest");
				displayNode.SetAttribute("NodeType", "Folder");
				// In the folder branch, matchString is not passed on; the folder comparison
				// receives null in its place.
				FolderTest modifiedFolder = (FolderTest)this;
				FolderTest baseFolder = (FolderTest)baseTest;
				// Folder-level properties are compared first, then CompareFolders walks the
				// children of both folders into the same displayNode.
				modifiedFolder.FolderProperties.CompareProperties("FolderProperties", baseFolder.FolderProperties, null, ref xmlDoc, ref displayNode);
				modifiedFolder.CompareFolders(modifiedFolder, baseFolder, null, ref xmlDoc, ref displayNode);
				theFolderNode.AppendChild(displayNode); 
				return;
			}
			// Non-folder tests are also wrapped in a FolderTest element, but without a NodeType
			// attribute; the test's own element is appended inside it by CompareTestProperties.
			displayNode = xmlDoc.CreateElement("FolderTest");
			
			//call the function to serialze the tests
			CompareTestProperties(baseTest, matchString, ref xmlDoc, ref displayNode );
			theFolderNode.AppendChild(displayNode);
		}


		/// <summary>
		/// Here this is the modified test and currBaseTest the base. A non-null overrideAttrib is
		/// written as the delta attribute and forwarded to property and matched-parameter
		/// comparisons; null leaves the delta unset.
		/// </summary>
		public virtual void CompareTestProperties(BaseTest currBaseTest, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
		{
			TestParameter baseParam = null;
			TestParameter modifiedParam = null;
			XmlElement node;
			XmlElement xparameters;
			int modifiedIndex = 0, baseIndex=0;
			int matchIndex=-1;
			// Snapshots of the shared counters, compared after the switch to decide whether
			// anything changed while this test was being compared.
			int addCount = Statistics.AddCount;
			int changeCount = Statistics.ChangeCount;
			int removeCount = Statistics.RemoveCount;
			// The branch is chosen by the base test's exact runtime type name. A subclass with
			// another name falls to the default and throws, and the modified test's Properties
			// must be castable to the same properties class as the base.
			Type baseType = currBaseTest.GetType();
			xparameters = null;
			switch(baseType.Name)
			{
				case "DotNetTest":
					DotNetTestProperties modifiedDotNetProperties = (DotNetTestProperties)this.Properties;
					DotNetTestProperties baseDotNetProperties = (DotNetTestProperties)currBaseTest.Properties;
					// The element is named after the type, for example DotNetTest, and tagged with
					// NodeType "Test".
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					// Property differences are written as children of node before the Parameters
					// element is appended.
					modifiedDotNetProperties.CompareProperties("DotNetProperties", baseDotNetProperties, overrideAttrib, ref xmlDoc, ref node );
			
					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					// First pass, in base order: each base parameter is searched for by name in
					// the modified list, and the first match wins because of the break. For
					// example, with base [A, B] and modified [B, C], A has no match and is
					// reported as "Remove", while B is compared against its base counterpart.
					if(baseDotNetProperties.Parameters.ParameterCls.Count > 0)
						for(baseIndex = 0; baseIndex < baseDotNetProperties.Parameters.ParameterCls.Count; baseIndex++)
						{
							matchIndex = -1;
							baseParam = (TestParameter)baseDotNetProperties.Parameters.ParameterCls[baseIndex];
							if(modifiedDotNetProperties.Parameters.ParameterCls.Count > 0)
								for(modifiedIndex = 0; modifiedIndex < modifiedDotNetProperties.Parameters.ParameterCls.Count; modifiedIndex++)
								{
									modifiedParam = (TestParameter)modifiedDotNetProperties.Parameters.ParameterCls[modifiedIndex];
									if(baseParam.Name == modifiedParam.Name)
									{
										matchIndex = modifiedIndex;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								// A removed parameter only exists on the base side, so it is
								// passed as both sides of the comparison with the fixed "Remove"
								// delta.
								baseParam.CompareParameters("ParameterCls", baseParam, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								// A matched parameter compares the modified copy against the base
								// copy and carries overrideAttrib as the delta.
								modifiedParam.CompareParameters("ParameterCls", baseParam, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(modifiedDotNetProperties.Parameters.ParameterCls.Count > 0)
						for(modifiedIndex = 0; modifiedIndex < modifiedDotNetProperties.Parameters.ParameterCls.Count; modifiedIndex++)
						{
							matchIndex = -1;
							modifiedParam = (TestParameter)modifiedDotNetProperties.Parameters.ParameterCls[modifiedIndex];
							if(baseDotNetProperties.Parameters.ParameterCls.Count > 0)
								for(baseIndex = 0; baseIndex < baseDotNetProperties.Parameters.ParameterCls.Count; baseIndex++)
								{
									baseParam = (TestParameter)baseDotNetProperties.Parameters.ParameterCls[baseIndex];
									if(modifiedParam.Name == baseParam.Name)
									{
										matchIndex = baseIndex;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								modifiedParam.CompareParameters("ParameterCls", modifiedParam, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					modifiedIndex=0;baseIndex=0;
					// The Parameters element is always appended, even when both parameter lists
					// are empty.
					node.AppendChild(xparameters);
					 
					break;
				// Same two-pass algorithm as the DotNetTest branch, using CTSTestProperties and
				// the "CTSProperties" label.
				case "CTSTest":
					CTSTestProperties modifiedCtsProperties = (CTSTestProperties)this.Properties;
					CTSTestProperties baseCtsProperties = (CTSTestProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					modifiedCtsProperties.CompareProperties("CTSProperties", baseCtsProperties, overrideAttrib, ref xmlDoc, ref node  );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(baseCtsProperties.Parameters.ParameterCls.Count > 0)
						for(baseIndex = 0; baseIndex < baseCtsProperties.Parameters.ParameterCls.Count; baseIndex++)
						{
							matchIndex = -1;
							baseParam = (TestParameter)baseCtsProperties.Parameters.ParameterCls[baseIndex];
							if(modifiedCtsProperties.Parameters.ParameterCls.Count > 0)
								for(modifiedIndex = 0; modifiedIndex < modifiedCtsProperties.Parameters.ParameterCls.Count; modifiedIndex++)
								{
									modifiedParam = (TestParameter)modifiedCtsProperties.Parameters.ParameterCls[modifiedIndex];
									if(baseParam.Name == modifiedParam.Name)
									{
										matchIndex = modifiedIndex;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								baseParam.CompareParameters("ParameterCls", baseParam, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								modifiedParam.CompareParameters("ParameterCls", baseParam, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(modifiedCtsProperties.Parameters.ParameterCls.Count > 0)
						for(modifiedIndex = 0; modifiedIndex < modifiedCtsProperties.Parameters.ParameterCls.Count; modifiedIndex++)
						{
							matchIndex = -1;
							modifiedParam = (TestParameter)modifiedCtsProperties.Parameters.ParameterCls[modifiedIndex];
							if(baseCtsProperties.Parameters.ParameterCls.Count > 0)
								for(baseIndex = 0; baseIndex < baseCtsProperties.Parameters.ParameterCls.Count; baseIndex++)
								{
									baseParam = (TestParameter)baseCtsProperties.Parameters.ParameterCls[baseIndex];
									if(modifiedParam.Name == baseParam.Name)
									{
										matchIndex = baseIndex;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								modifiedParam.CompareParameters("ParameterCls", modifiedParam, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					modifiedIndex=0;baseIndex=0;
					node.AppendChild(xparameters);
					 
					break;
				// Same two-pass algorithm, using HiveTestProperties and the "HiveProperties"
				// label.
				case "HiveTest":
					HiveTestProperties modifiedHiveProperties = (HiveTestProperties)this.Properties;
					HiveTestProperties baseHiveProperties = (HiveTestProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					modifiedHiveProperties.CompareProperties("HiveProperties", baseHiveProperties, overrideAttrib, ref xmlDoc, ref node  );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(baseHiveProperties.Parameters.ParameterCls.Count > 0)
						for(baseIndex = 0; baseIndex < baseHiveProperties.Parameters.ParameterCls.Count; baseIndex++)
						{
							matchIndex = -1;
							baseParam = (TestParameter)baseHiveProperties.Parameters.ParameterCls[baseIndex];
							if(modifiedHiveProperties.Parameters.ParameterCls.Count > 0)
								for(modifiedIndex = 0; modifiedIndex < modifiedHiveProperties.Parameters.ParameterCls.Count; modifiedIndex++)
								{
									modifiedParam = (TestParameter)modifiedHiveProperties.Parameters.ParameterCls[modifiedIndex];
									if(baseParam.Name == modifiedParam.Name)
									{
										matchIndex = modifiedIndex;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								baseParam.CompareParameters("ParameterCls", baseParam, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								modifiedParam.CompareParameters("ParameterCls", baseParam, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(modifiedHiveProperties.Parameters.ParameterCls.Count > 0)
						for(modifiedIndex = 0; modifiedIndex < modifiedHiveProperties.Parameters.ParameterCls.Count; modifiedIndex++)
						{
							matchIndex = -1;
							modifiedParam = (TestParameter)modifiedHiveProperties.Parameters.ParameterCls[modifiedIndex];
							if(baseHiveProperties.Parameters.ParameterCls.Count > 0)
								for(baseIndex = 0; baseIndex < baseHiveProperties.Parameters.ParameterCls.Count; baseIndex++)
								{
									baseParam = (TestParameter)baseHiveProperties.Parameters.ParameterCls[baseIndex];
									if(modifiedParam.Name == baseParam.Name)
									{
										matchIndex = baseIndex;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								modifiedParam.CompareParameters("ParameterCls", modifiedParam, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					modifiedIndex=0;baseIndex=0;
					node.AppendChild(xparameters);
					 
					break;
				// Same two-pass algorithm, using ScriptProperties and the "ScriptProperties"
				// label.
				case "ScriptTest":
					ScriptProperties modifiedScriptProperties = (ScriptProperties)this.Properties;
					ScriptProperties baseScriptProperties = (ScriptProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					modifiedScriptProperties.CompareProperties("ScriptProperties", baseScriptProperties, overrideAttrib, ref xmlDoc, ref node );
					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(baseScriptProperties.Parameters.ParameterCls.Count > 0)
						for(baseIndex = 0; baseIndex < baseScriptProperties.Parameters.ParameterCls.Count; baseIndex++)
						{
							matchIndex = -1;
							baseParam = (TestParameter)baseScriptProperties.Parameters.ParameterCls[baseIndex];
							if(modifiedScriptProperties.Parameters.ParameterCls.Count > 0)
								for(modifiedIndex = 0; modifiedIndex < modifiedScriptProperties.Parameters.ParameterCls.Count; modifiedIndex++)
								{
									modifiedParam = (TestParameter)modifiedScriptProperties.Parameters.ParameterCls[modifiedIndex];
									if(baseParam.Name == modifiedParam.Name)
									{
										matchIndex = modifiedIndex;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								baseParam.CompareParameters("ParameterCls", baseParam, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								modifiedParam.CompareParameters("ParameterCls", baseParam, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(modifiedScriptProperties.Parameters.ParameterCls.Count > 0)
						for(modifiedIndex = 0; modifiedIndex < modifiedScriptProperties.Parameters.ParameterCls.Count; modifiedIndex++)
						{
							matchIndex = -1;
							modifiedParam = (TestParameter)modifiedScriptProperties.Parameters.ParameterCls[modifiedIndex];
							if(baseScriptProperties.Parameters.ParameterCls.Count > 0)
								for(baseIndex = 0; baseIndex < baseScriptProperties.Parameters.ParameterCls.Count; baseIndex++)
								{
									baseParam = (TestParameter)baseScriptProperties.Parameters.ParameterCls[baseIndex];
									if(modifiedParam.Name == baseParam.Name)
									{
										matchIndex = baseIndex;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								modifiedParam.CompareParameters("ParameterCls", modifiedParam, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					modifiedIndex=0;baseIndex=0;
					node.AppendChild(xparameters);
					break;
				// Same two-pass algorithm, using LabVIEWProperties and the "LabVIEWProperties"
				// label.
				case "LabVIEWTest":
					LabVIEWProperties modifiedLabVIEWProperties = (LabVIEWProperties)this.Properties;
					LabVIEWProperties baseLabVIEWProperties = (LabVIEWProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					modifiedLabVIEWProperties.CompareProperties("LabVIEWProperties", baseLabVIEWProperties, overrideAttrib, ref xmlDoc, ref node );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(baseLabVIEWProperties.Parameters.ParameterCls.Count > 0)
						for(baseIndex = 0; baseIndex < baseLabVIEWProperties.Parameters.ParameterCls.Count; baseIndex++)
						{
							matchIndex = -1;
							baseParam = (TestParameter)baseLabVIEWProperties.Parameters.ParameterCls[baseIndex];
							if(modifiedLabVIEWProperties.Parameters.ParameterCls.Count > 0)
								for(modifiedIndex = 0; modifiedIndex < modifiedLabVIEWProperties.Parameters.ParameterCls.Count; modifiedIndex++)
								{
									modifiedParam = (TestParameter)modifiedLabVIEWProperties.Parameters.ParameterCls[modifiedIndex];
									if(baseParam.Name == modifiedParam.Name)
									{
										matchIndex = modifiedIndex;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								baseParam.CompareParameters("ParameterCls", baseParam, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								modifiedParam.CompareParameters("ParameterCls", baseParam, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(modifiedLabVIEWProperties.Parameters.ParameterCls.Count > 0)
						for(modifiedIndex = 0; modifiedIndex < modifiedLabVIEWProperties.Parameters.ParameterCls.Count; modifiedIndex++)
						{
							matchIndex = -1;
							modifiedParam = (TestParameter)modifiedLabVIEWProperties.Parameters.ParameterCls[modifiedIndex];
							if(baseLabVIEWProperties.Parameters.ParameterCls.Count > 0)
								for(baseIndex = 0; baseIndex < baseLabVIEWProperties.Parameters.ParameterCls.Count; baseIndex++)
								{
									baseParam = (TestParameter)baseLabVIEWProperties.Parameters.ParameterCls[baseIndex];
									if(modifiedParam.Name == baseParam.Name)
									{
										matchIndex = baseIndex;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								modifiedParam.CompareParameters("ParameterCls", modifiedParam, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					modifiedIndex=0;baseIndex=0;
					node.AppendChild(xparameters);
					 
					break;
				default:
					// Any type name outside the five handled cases throws here, before an element
					// is created or attached to parentNode.
					throw new Exception("Ambiguity in resolving the test name");
			}//Switch
			// The counters are static, so any change to them during this call counts. For example,
			// an AddCount of 4 before and 5 after gives a difference of -1, which is non-zero, so
			// Highlight is set to "true".
			if((addCount - Statistics.AddCount != 0) ||
				(changeCount - Statistics.ChangeCount != 0) ||
				(removeCount - Statistics.RemoveCount != 0)
				)
			{
			    node.SetAttribute("Highlight", "true");
			}
			else
			{
			    node.SetAttribute("Highlight", "false");
			}
			// The element is attached only after the Highlight attribute is set, so the parent
			// never holds a test element without it.
			parentNode.AppendChild(node);
		}// Compare test properties

	}// BaseTest
}
