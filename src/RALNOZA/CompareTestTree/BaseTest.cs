using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Diagnostics ;

namespace RALNOZA.CompareTestTree
{
	internal class SimulationData
	{ 
		public BaseTest Test;
		public System.Threading.Timer timer;
	}// class SimulationData



	[Serializable()]
	public abstract class BaseTest
	{
		public const int iPassed = 1;
		public const int iFailed = 0;
		public const int iException = -1;
		public const int iFakeResult = int.MaxValue;
		protected static Hashtable ListOfTestsRunning = new Hashtable();
		public const string TEST = "Test";

		protected TestProperties testProperties;
		protected string name;
		protected string strTestPath;
		protected string index;

		protected FolderTest parent;

		public static Mutex mutTest = new Mutex(false);

		public BaseTest()
		{
			name = TEST;
			index = Guid.NewGuid().ToString();
		}

		public BaseTest(string name)
		{
			this.name = name;
			index = Guid.NewGuid().ToString();
			Properties.RealName = this.name;
			Properties.TestName = this.name;
			Properties.TestIndexCopy = index;
		}


		public BaseTest(string name, string targetName)
		{
			this.name = name;
			index = Guid.NewGuid().ToString();
			Properties.TestIndexCopy = index;
			Properties.RealName = this.name;
			Properties.TestName = this.name;
			Properties.TargetName = targetName;
		}

		
		[System.Xml.Serialization.XmlIgnore()]
		public virtual TestProperties Properties
		{
			get {return testProperties;}
			set {testProperties = value;}
		}

		[Browsable(false)]
		[System.Xml.Serialization.XmlAttribute("NodeType")]
		public virtual string NodeType
		{
			get {return TEST;}
			set {}
		}


		public virtual string RealName
		{
			get{return name;}
		}


		public virtual string Index
		{
			get{return index;}
			set {index = value;}
		}


		public virtual void HandleTheTests(BaseTest baseTest, string matchString, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement theFolderNode)
		{
			Type baseType = baseTest.GetType();
			
			XmlElement displayNode;
			if(NodeType == "Folder")
			{
				displayNode = xmlDoc.CreateElement("FolderTest");
				displayNode.SetAttribute("NodeType", "Folder");
				FolderTest folder2 = (FolderTest)this;
				FolderTest folder3 = (FolderTest)baseTest;
				folder2.FolderProperties.CompareProperties("FolderProperties", folder3.FolderProperties, null, ref xmlDoc, ref displayNode);
				folder2.CompareFolders(folder2, folder3, null, ref xmlDoc, ref displayNode);
				theFolderNode.AppendChild((XmlNode)displayNode); 
				return;
			}
			displayNode = xmlDoc.CreateElement("FolderTest");
			
			//call the function to serialze the tests
			CompareTestProperties(baseTest, matchString, ref xmlDoc, ref displayNode );
			theFolderNode.AppendChild((XmlNode)displayNode);
		}


		public virtual void CompareTestProperties(BaseTest currBaseTest, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
		{
			TestParameter testparam3 = null;
			TestParameter testparam2 = null;
			XmlElement node;
			XmlElement xparameters;
			int count2 = 0, count3=0;
			int matchIndex=-1;
			int beforeCount = Statistics.AddCount;
			int changeCount = Statistics.ChangeCount;
			int removeCount = Statistics.RemoveCount;
			Type baseType = currBaseTest.GetType();
			xparameters = null;
			switch(baseType.Name)
			{
				case "DotNetTest":
					DotNetTestProperties dotNetTest2 = (DotNetTestProperties)this.Properties;
					DotNetTestProperties dotNetTest3 = (DotNetTestProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					dotNetTest2.CompareProperties("DotNetProperties", dotNetTest3, overrideAttrib, ref xmlDoc, ref node );
			
					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(dotNetTest3.Parameters.ParameterCls.Count > 0)
						for(count3 = 0; count3 < dotNetTest3.Parameters.ParameterCls.Count; count3++)
						{
							matchIndex = -1;
							testparam3 = (TestParameter)dotNetTest3.Parameters.ParameterCls[count3];
							if(dotNetTest2.Parameters.ParameterCls.Count > 0)
								for(count2 = 0; count2 < dotNetTest2.Parameters.ParameterCls.Count; count2++)
								{
									testparam2 = (TestParameter)dotNetTest2.Parameters.ParameterCls[count2];
									if(testparam3.Name == testparam2.Name)
									{
										matchIndex = count2;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								testparam3.CompareParameters("ParameterCls", testparam3, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								testparam2.CompareParameters("ParameterCls", testparam3, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(dotNetTest2.Parameters.ParameterCls.Count > 0)
						for(count2 = 0; count2 < dotNetTest2.Parameters.ParameterCls.Count; count2++)
						{
							matchIndex = -1;
							testparam2 = (TestParameter)dotNetTest2.Parameters.ParameterCls[count2];
							if(dotNetTest3.Parameters.ParameterCls.Count > 0)
								for(count3 = 0; count3 < dotNetTest3.Parameters.ParameterCls.Count; count3++)
								{
									testparam3 = (TestParameter)dotNetTest3.Parameters.ParameterCls[count3];
									if(testparam2.Name == testparam3.Name)
									{
										matchIndex = count3;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								testparam2.CompareParameters("ParameterCls", testparam2, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					count2=0;count3=0;
					node.AppendChild((XmlNode)xparameters);
					 
					break;
				case "CTSTest":
					CTSTestProperties ctsTest2 = (CTSTestProperties)this.Properties;
					CTSTestProperties ctsTest3 = (CTSTestProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					ctsTest2.CompareProperties("CTSProperties", ctsTest3, overrideAttrib, ref xmlDoc, ref node  );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(ctsTest3.Parameters.ParameterCls.Count > 0)
						for(count3 = 0; count3 < ctsTest3.Parameters.ParameterCls.Count; count3++)
						{
							matchIndex = -1;
							testparam3 = (TestParameter)ctsTest3.Parameters.ParameterCls[count3];
							if(ctsTest2.Parameters.ParameterCls.Count > 0)
								for(count2 = 0; count2 < ctsTest2.Parameters.ParameterCls.Count; count2++)
								{
									testparam2 = (TestParameter)ctsTest2.Parameters.ParameterCls[count2];
									if(testparam3.Name == testparam2.Name)
									{
										matchIndex = count2;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								testparam3.CompareParameters("ParameterCls", testparam3, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								testparam2.CompareParameters("ParameterCls", testparam3, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(ctsTest2.Parameters.ParameterCls.Count > 0)
						for(count2 = 0; count2 < ctsTest2.Parameters.ParameterCls.Count; count2++)
						{
							matchIndex = -1;
							testparam2 = (TestParameter)ctsTest2.Parameters.ParameterCls[count2];
							if(ctsTest3.Parameters.ParameterCls.Count > 0)
								for(count3 = 0; count3 < ctsTest3.Parameters.ParameterCls.Count; count3++)
								{
									testparam3 = (TestParameter)ctsTest3.Parameters.ParameterCls[count3];
									if(testparam2.Name == testparam3.Name)
									{
										matchIndex = count3;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								testparam2.CompareParameters("ParameterCls", testparam2, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					count2=0;count3=0;
					node.AppendChild((XmlNode)xparameters);
					 
					break;
				case "HiveTest":
					HiveTestProperties hiveTest2 = (HiveTestProperties)this.Properties;
					HiveTestProperties hiveTest3 = (HiveTestProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					hiveTest2.CompareProperties("HiveProperties", hiveTest3, overrideAttrib, ref xmlDoc, ref node  );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(hiveTest3.Parameters.ParameterCls.Count > 0)
						for(count3 = 0; count3 < hiveTest3.Parameters.ParameterCls.Count; count3++)
						{
							matchIndex = -1;
							testparam3 = (TestParameter)hiveTest3.Parameters.ParameterCls[count3];
							if(hiveTest2.Parameters.ParameterCls.Count > 0)
								for(count2 = 0; count2 < hiveTest2.Parameters.ParameterCls.Count; count2++)
								{
									testparam2 = (TestParameter)hiveTest2.Parameters.ParameterCls[count2];
									if(testparam3.Name == testparam2.Name)
									{
										matchIndex = count2;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								testparam3.CompareParameters("ParameterCls", testparam3, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								testparam2.CompareParameters("ParameterCls", testparam3, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(hiveTest2.Parameters.ParameterCls.Count > 0)
						for(count2 = 0; count2 < hiveTest2.Parameters.ParameterCls.Count; count2++)
						{
							matchIndex = -1;
							testparam2 = (TestParameter)hiveTest2.Parameters.ParameterCls[count2];
							if(hiveTest3.Parameters.ParameterCls.Count > 0)
								for(count3 = 0; count3 < hiveTest3.Parameters.ParameterCls.Count; count3++)
								{
									testparam3 = (TestParameter)hiveTest3.Parameters.ParameterCls[count3];
									if(testparam2.Name == testparam3.Name)
									{
										matchIndex = count3;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								testparam2.CompareParameters("ParameterCls", testparam2, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					count2=0;count3=0;
					node.AppendChild((XmlNode)xparameters);
					 
					break;
				case "ScriptTest":
					ScriptProperties scriptTest2 = (ScriptProperties)this.Properties;
					ScriptProperties scriptTest3 = (ScriptProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					scriptTest2.CompareProperties("ScriptProperties", scriptTest3, overrideAttrib, ref xmlDoc, ref node );
					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(scriptTest3.Parameters.ParameterCls.Count > 0)
						for(count3 = 0; count3 < scriptTest3.Parameters.ParameterCls.Count; count3++)
						{
							matchIndex = -1;
							testparam3 = (TestParameter)scriptTest3.Parameters.ParameterCls[count3];
							if(scriptTest2.Parameters.ParameterCls.Count > 0)
								for(count2 = 0; count2 < scriptTest2.Parameters.ParameterCls.Count; count2++)
								{
									testparam2 = (TestParameter)scriptTest2.Parameters.ParameterCls[count2];
									if(testparam3.Name == testparam2.Name)
									{
										matchIndex = count2;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								testparam3.CompareParameters("ParameterCls", testparam3, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								testparam2.CompareParameters("ParameterCls", testparam3, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(scriptTest2.Parameters.ParameterCls.Count > 0)
						for(count2 = 0; count2 < scriptTest2.Parameters.ParameterCls.Count; count2++)
						{
							matchIndex = -1;
							testparam2 = (TestParameter)scriptTest2.Parameters.ParameterCls[count2];
							if(scriptTest3.Parameters.ParameterCls.Count > 0)
								for(count3 = 0; count3 < scriptTest3.Parameters.ParameterCls.Count; count3++)
								{
									testparam3 = (TestParameter)scriptTest3.Parameters.ParameterCls[count3];
									if(testparam2.Name == testparam3.Name)
									{
										matchIndex = count3;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								testparam2.CompareParameters("ParameterCls", testparam2, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					count2=0;count3=0;
					node.AppendChild((XmlNode)xparameters);
					break;
				case "LabVIEWTest":
					LabVIEWProperties LabviewTest2 = (LabVIEWProperties)this.Properties;
					LabVIEWProperties LabviewTest3 = (LabVIEWProperties)currBaseTest.Properties;
					node = xmlDoc.CreateElement(baseType.Name);
					node.SetAttribute("NodeType", TEST);
					if(overrideAttrib != null)
						node.SetAttribute("delta", overrideAttrib);

					LabviewTest2.CompareProperties("LabVIEWProperties", LabviewTest3, overrideAttrib, ref xmlDoc, ref node );

					xparameters = xmlDoc.CreateElement("Parameters");
					if(overrideAttrib != null) node.SetAttribute("delta", overrideAttrib);
					if(LabviewTest3.Parameters.ParameterCls.Count > 0)
						for(count3 = 0; count3 < LabviewTest3.Parameters.ParameterCls.Count; count3++)
						{
							matchIndex = -1;
							testparam3 = (TestParameter)LabviewTest3.Parameters.ParameterCls[count3];
							if(LabviewTest2.Parameters.ParameterCls.Count > 0)
								for(count2 = 0; count2 < LabviewTest2.Parameters.ParameterCls.Count; count2++)
								{
									testparam2 = (TestParameter)LabviewTest2.Parameters.ParameterCls[count2];
									if(testparam3.Name == testparam2.Name)
									{
										matchIndex = count2;
										break;
									}
								}//for loop to check for the existence of test parameters
							if(matchIndex < 0)
							{
								testparam3.CompareParameters("ParameterCls", testparam3, "Remove", ref xmlDoc, ref xparameters);
							}
							else
							{
								testparam2.CompareParameters("ParameterCls", testparam3, overrideAttrib, ref xmlDoc, ref xparameters);
							}
						}//for loop to see if a parameter should be removed

					//Now check if any param has been added
					if(LabviewTest2.Parameters.ParameterCls.Count > 0)
						for(count2 = 0; count2 < LabviewTest2.Parameters.ParameterCls.Count; count2++)
						{
							matchIndex = -1;
							testparam2 = (TestParameter)LabviewTest2.Parameters.ParameterCls[count2];
							if(LabviewTest3.Parameters.ParameterCls.Count > 0)
								for(count3 = 0; count3 < LabviewTest3.Parameters.ParameterCls.Count; count3++)
								{
									testparam3 = (TestParameter)LabviewTest3.Parameters.ParameterCls[count3];
									if(testparam2.Name == testparam3.Name)
									{
										matchIndex = count3;
									}
								}//for loop to check for the existence of test parameters in test
							if(matchIndex < 0)
							{
								testparam2.CompareParameters("ParameterCls", testparam2, "Add", ref xmlDoc, ref xparameters);
							}
						}//for loop to see if any parameter has been added
					count2=0;count3=0;
					node.AppendChild((XmlNode)xparameters);
					 
					break;
				default:
					throw new Exception("Ambiguity in resolving the test name");
			}//Switch
			if((beforeCount - Statistics.AddCount != 0) ||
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
			parentNode.AppendChild((XmlNode)node);
		}// Compare test properties

	}// BaseTest
}
