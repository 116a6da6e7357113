using System;
using System.Collections;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Class that handles the operations required for the operations on the
    /// Folder TestChild
    /// </summary>
    [Serializable()]
    public class FolderTest : BaseTest
    {
        public const string FOLDER = "Folder";
        /// <summary>
        /// The test list.
        /// </summary>
        private System.Collections.ArrayList arrayTests = new System.Collections.ArrayList();
        FolderTestProperties folderProperties = new FolderTestProperties();

        /// <summary>
        /// Initializes constructor of the folder testChild
        /// </summary>
        public FolderTest() : base()
        {
        }

        /// <summary>
        /// Initializes constructor of the folder testChild
        /// </summary>
        public FolderTest(string name)
            : base(name)
        {
            folderProperties = new FolderTestProperties();
            folderProperties.RealName = FolderTest.FOLDER;
            folderProperties.TestName = name;
            folderProperties.StopOnError = StopOnErrorTypes.None;
        }
        [XmlAttributeAttribute("NodeType")]
        public override string NodeType
        {
            get
            {
                return FolderTest.FOLDER;
            }
            set
            {
                base.NodeType = value;
            }
        }

        /// <summary>
        /// Property to get the folder properties as test properties
        /// </summary>
        public override TestProperties Properties
        {
            get
            {
                return folderProperties;
            }
            set
            {
                folderProperties = (FolderTestProperties)value;
            }
        }

        /// <summary>
        /// Property to get the folder properties
        /// </summary>
        public FolderTestProperties FolderProperties
        {
            get
            {
                return folderProperties;
            }
            set
            {
                folderProperties = value;
            }
        }

        /// <summary>
        /// Property to get the test list.
        /// </summary>
        [XmlElement(Type = typeof(CTSTest))]
        [XmlElement(Type = typeof(BaseTest))]
        [XmlElement(Type = typeof(HiveTest))]
        [XmlElement(Type = typeof(FolderTest))]
        [XmlElement(Type = typeof(ScriptTest))]
        [XmlElement(Type = typeof(LabVIEWTest))]
        [XmlElement(Type = typeof(DotNetTest))]
        public System.Collections.ArrayList TestList
        {
            get
            {
                return arrayTests;
            }
            set
            {
                arrayTests = value;
            }
        }

        /// <summary>
        /// Within the baseFolder starting at the startIndex find a test/folder with the same name
        /// AND NodeType.
        /// Return the index of the TestChild is found and the folder that contains the file
        /// </summary>
        /// <param name="startIndex">The index to start the search.  Usually next index in the list.</param>
        /// <param name="folderName">The name of the Test that we are looking for.</param>
        /// <param name="nodeType">The TestChild type (Folder, ScriptTest, LabVIEW, ...) we are looking for</param>
        /// <param name="newBaseFolder">The Folder that contains the test if found.</param>
        /// <param name="newbaseFolderIndex">The index in thew Tests folder if found.</param>
        internal void GetFolderByNameFromIndex(int startIndex, string folderName, string nodeType, out BaseTest newBaseFolder, out int newbaseFolderIndex)
        {
            newBaseFolder = null;
            newbaseFolderIndex = -1;

            for (newbaseFolderIndex = startIndex; newbaseFolderIndex < this.TestList.Count; newbaseFolderIndex++)
            {
                BaseTest thisTest = (BaseTest)this.TestList[newbaseFolderIndex];
                if (thisTest.Properties.TestName == folderName &&
                    thisTest.NodeType == nodeType)
                {
                    newBaseFolder = thisTest;
                    return;
                }
            }
            newBaseFolder = null;
            newbaseFolderIndex = -1;
        }

        /// <summary>
        /// Function to save and write out the testChild for the folder testChild
        /// and the write its children
        /// </summary>
        /// <param name="baseFolder"></param>
        public override void HandleTheTests(BaseTest baseFolder, string matchString, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement therootNode)
        {
            System.Xml.XmlElement folderNode = xmlDoc.CreateElement("FolderTest");

            folderNode.SetAttribute("NodeType", FolderTest.FOLDER);
            folderNode.SetAttribute("delta", matchString);

            FolderTest baseFolderTest = (FolderTest)baseFolder;
            this.FolderProperties.CompareProperties("FolderProperties", baseFolderTest.FolderProperties, null, ref xmlDoc, ref folderNode);

            CompareFolders(this, baseFolderTest, null, ref xmlDoc, ref folderNode);

            therootNode.AppendChild(folderNode);
        }


        /// <summary>
        /// Compare  the two folders (modifiedFolder vs baseFolder).
        /// </summary>
        /// <param name="modifiedFolder">The target folder.</param>
        /// <param name="baseFolder">The base folder (may or may not be same as modifiedFolder).</param>
        /// <param name="overrideAttrib">The attribute (Add, Remove, ...) that is to be applied if the two folders arre not the same</param>
        /// <param name="xmlDoc">ref to the top XmlDocument for the comparison result.</param>
        /// <param name="therootNode"></param>
        /// <returns></returns>
        public void CompareFolders(FolderTest modifiedFolder, FolderTest baseFolder, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement therootNode)
        {
            System.Xml.XmlElement testNode = null;
            int modifiedFolder_Index = 0, baseFolder_Index = 0;
            BaseTest newbaseFolder = null;
            int newbaseFolderIndex;

            testNode = xmlDoc.CreateElement("FolderTest");
            while ((modifiedFolder_Index < modifiedFolder.TestList.Count) && (baseFolder_Index < baseFolder.TestList.Count))
            {
                if (overrideAttrib != null)
                {
                    testNode.SetAttribute("delta", overrideAttrib);
                }

                BaseTest modifiedTest = (BaseTest)modifiedFolder.TestList[modifiedFolder_Index];
                BaseTest baseTest = (BaseTest)baseFolder.TestList[baseFolder_Index];

                // Case 1 :: both folders are EXACTLY the same
                if (modifiedTest.Properties.TestName == baseTest.Properties.TestName &&
                    modifiedTest.NodeType == baseTest.NodeType)
                {
                    if (modifiedTest.NodeType == FolderTest.FOLDER)
                    {
                        testNode = xmlDoc.CreateElement("FolderTest");
                        testNode.SetAttribute("NodeType", FolderTest.FOLDER);
                        testNode.SetAttribute("delta", overrideAttrib);

                        FolderTest modifiedSubfolder = (FolderTest)modifiedTest;
                        FolderTest baseSubfolder = (FolderTest)baseTest;
                        modifiedSubfolder.FolderProperties.CompareProperties("FolderProperties", baseSubfolder.FolderProperties, overrideAttrib, ref xmlDoc, ref testNode);

                        //compare the two test backups together
                        CompareFolders(modifiedSubfolder, baseSubfolder, overrideAttrib, ref xmlDoc, ref testNode);
                        therootNode.AppendChild(testNode);

                    }
                    else
                    {
                        //compare the two test backups together
                        modifiedTest.CompareTestProperties(baseTest, overrideAttrib, ref xmlDoc, ref testNode);
                        therootNode.AppendChild(testNode);
                    }
                    modifiedFolder_Index++;
                    baseFolder_Index++;
                }
                // Case 2 :: Modified folder has folder added betweek folders
                else
                {
                    //check to see if the new test is an insertion
                    newbaseFolder = null;
                    newbaseFolderIndex = -1;
                    modifiedFolder.GetFolderByNameFromIndex(modifiedFolder_Index, baseTest.Properties.TestName, baseTest.NodeType, out newbaseFolder, out newbaseFolderIndex);

                    if (newbaseFolder == null)
                    {
                        // removing a folder or file item
                        if (baseTest.NodeType == FolderTest.FOLDER)
                        {
                            testNode = xmlDoc.CreateElement("FolderTest");
                            testNode.SetAttribute("NodeType", FolderTest.FOLDER);
                            testNode.SetAttribute("delta", "Remove");

                            FolderTest removedFolder = (FolderTest)baseTest;
                            removedFolder.FolderProperties.CompareProperties("FolderProperties", removedFolder.FolderProperties, "Remove", ref xmlDoc, ref testNode);

                            CompareFolders(removedFolder, removedFolder, "Remove", ref xmlDoc, ref testNode);
                            therootNode.AppendChild(testNode);
                        }
                        else
                        {
                            baseTest.CompareTestProperties(baseTest, "Remove", ref xmlDoc, ref testNode);
                            therootNode.AppendChild(testNode);
                        }
                        baseFolder_Index++;
                    }
                    // adding folder entries in test tree
                    else
                    {
                        // the folder entries are not in sync, so the base
                        for (int index = modifiedFolder_Index; index < newbaseFolderIndex; index++)
                        {
                            BaseTest testFolderItem = (BaseTest)modifiedFolder.TestList[index];

                            if (testFolderItem.NodeType == FolderTest.FOLDER)
                            {
                                testNode = xmlDoc.CreateElement("FolderTest");
                                testNode.SetAttribute("NodeType", FolderTest.FOLDER);
                                testNode.SetAttribute("delta", "Add");

                                FolderTest addedFolder = (FolderTest)testFolderItem;
                                addedFolder.FolderProperties.CompareProperties("FolderProperties", addedFolder.FolderProperties, "Add", ref xmlDoc, ref testNode);

                                CompareFolders(addedFolder, addedFolder, "Add", ref xmlDoc, ref testNode);
                                therootNode.AppendChild(testNode);
                            }
                            else
                            {
                                testFolderItem.CompareTestProperties(testFolderItem, "Add", ref xmlDoc, ref testNode);
                                therootNode.AppendChild(testNode);
                            }
                        }
                        // move past the nonmatching folder item and try to match again.
                        modifiedFolder_Index = newbaseFolderIndex;
                        modifiedTest = newbaseFolder;

                        if (overrideAttrib == null)
                            modifiedTest.HandleTheTests(baseTest, "Match", ref xmlDoc, ref therootNode);
                        else
                            modifiedTest.HandleTheTests(baseTest, overrideAttrib, ref xmlDoc, ref therootNode);

                        modifiedFolder_Index++;
                        baseFolder_Index++;
                    }
                }
            }
            while (modifiedFolder_Index < modifiedFolder.TestList.Count)
            {
                BaseTest modifiedTest = (BaseTest)modifiedFolder.TestList[modifiedFolder_Index];

                if (modifiedTest.NodeType == FolderTest.FOLDER)
                {
                    testNode = xmlDoc.CreateElement("FolderTest");
                    testNode.SetAttribute("NodeType", FolderTest.FOLDER);
                    testNode.SetAttribute("delta", "Add");

                    FolderTest addedFolder = (FolderTest)modifiedTest;
                    addedFolder.FolderProperties.CompareProperties("FolderProperties", addedFolder.FolderProperties, "Add", ref xmlDoc, ref testNode);

                    CompareFolders(addedFolder, addedFolder, "Add", ref xmlDoc, ref testNode);
                    therootNode.AppendChild(testNode);
                }
                else
                {
                    modifiedTest.CompareTestProperties(modifiedTest, "Add", ref xmlDoc, ref testNode);
                    therootNode.AppendChild(testNode);
                }
                modifiedFolder_Index++;
            }
            while (baseFolder_Index < baseFolder.TestList.Count)
            {
                BaseTest baseTest = (BaseTest)baseFolder.TestList[baseFolder_Index];

                if (baseTest.NodeType == FolderTest.FOLDER)
                {
                    FolderTest removedFolder = (FolderTest)baseTest;

                    testNode = xmlDoc.CreateElement("FolderTest");
                    testNode.SetAttribute("NodeType", FolderTest.FOLDER);
                    testNode.SetAttribute("delta", "Remove");
                    therootNode.AppendChild(testNode);

                    removedFolder.FolderProperties.CompareProperties("FolderProperties", removedFolder.FolderProperties, "Remove", ref xmlDoc, ref testNode);

                    CompareFolders(removedFolder, removedFolder, "Remove", ref xmlDoc, ref testNode);
                    therootNode.AppendChild(testNode);

                }
                else
                {
                    baseTest.CompareTestProperties(baseTest, "Remove", ref xmlDoc, ref testNode);
                    therootNode.AppendChild(testNode);
                }
                baseFolder_Index++;
            }
        }

        public void InsertNewTest(BaseTest newTest, string deltaTag, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement therootNode)
        {
            if (newTest.NodeType == FolderTest.FOLDER)
            {
                System.Xml.XmlElement folderElement = xmlDoc.CreateElement("FolderTest");
                folderElement.SetAttribute("NodeType", FolderTest.FOLDER);
                folderElement.SetAttribute("delta", deltaTag);

                FolderTest thisFolder = (FolderTest)newTest;
                thisFolder.FolderProperties.CompareProperties("FolderProperties", thisFolder.FolderProperties, deltaTag, ref xmlDoc, ref folderElement);

                // process all the trees on this folder
                foreach (BaseTest aTest in thisFolder.TestList)
                {
                    thisFolder.InsertNewTest(aTest, deltaTag, ref xmlDoc, ref folderElement);
                }
                therootNode.AppendChild(folderElement);
            }
            else if (newTest.NodeType == "DotNetTest")
            {
                System.Xml.XmlElement testElement = xmlDoc.CreateElement("DotNetTest");
                testElement.SetAttribute("NodeType", BaseTest.TEST);
                testElement.SetAttribute("delta", deltaTag);
            }
        }
    }
}
