using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Drawing.Drawing2D;
using RALNOZA.CompareTestTree;
namespace CompareTestTree
{
    public class Compare
    {
        #region Private Member Variables

        private string sourceFile;
        private string modifiedFile;
        private string resultFile;

        #endregion

        #region CTOR & DTORS


        public Compare()
        {
        }
        #endregion

        #region Public Member Variables
        public string SourceFile
        {
            get { return sourceFile; }
            set { sourceFile = value; }
        }

        public string ModifiedFile
        {
            get { return modifiedFile; }
            set { modifiedFile = value; }
        }

        public string ResultFile
        {
            get { return resultFile; }
            set { resultFile = value; }
        }
        #endregion

        public bool CompareTrees()
        {
            // Counters start from zero, so the Statistics section covers only this pair of files.
            Statistics.ResetCount();
            FileStream OpenedFile = new FileStream(sourceFile, FileMode.Open);
            try
            {
                XmlSerializer Serializer = new XmlSerializer(typeof(SerializeComponents));

                SerializeComponents loadedTree = (SerializeComponents)Serializer.Deserialize(OpenedFile);

                OpenedFile.Close();

                OpenedFile = new FileStream(modifiedFile, FileMode.Open);
                SerializeComponents modifiedTree = (SerializeComponents)Serializer.Deserialize(OpenedFile);
                OpenedFile.Close();

                // The report of the window's Run Compare, without its xml-stylesheet instruction.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
                XmlNode rootNode = xmlDoc.AppendChild(xmlDoc.CreateElement("rootnode"));
                XmlNode xmlSerializeElt = rootNode.AppendChild(xmlDoc.CreateElement("SerializeComponents"));

                ParseTree(loadedTree, modifiedTree, ref xmlDoc, ref xmlSerializeElt);

                XmlElement elt = xmlDoc.CreateElement("Statistics");
                Statistics.GlobalStatistic(ref xmlDoc, ref elt);
                xmlSerializeElt.AppendChild(elt);

                elt = xmlDoc.CreateElement("FileNames");
                FileNames.AddFileNames(sourceFile, modifiedFile, ref xmlDoc, ref elt);
                xmlSerializeElt.AppendChild(elt);

                xmlDoc.Save(resultFile);
            }
            catch
            {
                // A file that cannot be read or compared is released and reported as a failure.
                OpenedFile.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the root test, plug-in config, WConfig and registry sections of the report under
        /// parentNode; the window's Run Compare and CompareTrees both build their report with it.
        /// </summary>
        internal static void ParseTree(SerializeComponents baseTree, SerializeComponents modifiedTree, ref XmlDocument xmlDoc, ref XmlNode parentNode)
        {
            // The root-test section is always written, so both trees must have theRootTest and
            // RootProperties set; if either is missing, a NullReferenceException is thrown and
            // nothing in this method catches it.
            XmlElement elt = xmlDoc.CreateElement("theRootTest");
            elt.SetAttribute("NodeType", "Root");

            RootTest modifiedRootTest = modifiedTree.theRootTest;
            RootTest baseRootTest = baseTree.theRootTest;

            RootTestProperties baseRootProperties = baseRootTest.RootProperties;
            RootTestProperties modifiedRootProperties = modifiedRootTest.RootProperties;

            ThePlugInConfig modifiedPlugInConfig = modifiedTree.thePlugInConfig;
            ThePlugInConfig basePlugInConfig = baseTree.thePlugInConfig;

            WConfig modifiedWConfig = modifiedTree.WConfig;
            WConfig baseWConfig = baseTree.WConfig;

            TheRegistry modifiedRegistryConfig = modifiedTree.theRegistry;
            TheRegistry baseRegistryConfig = baseTree.theRegistry;

            // Property differences are written into elt first and the folder comparison second,
            // both under the same theRootTest element before it is attached to parentNode.
            modifiedRootProperties.CompareProperties("RootProperties", baseRootProperties, null, ref xmlDoc, ref elt);
            baseRootTest.CompareFolders(modifiedRootTest, baseRootTest, null, ref xmlDoc, ref elt);
            parentNode.AppendChild(elt);

            // Each optional section follows the same three cases. If both trees have it, modified
            // is compared against base. If only base has it, base is compared with itself and
            // marked Remove. If only modified has it, modified is compared with itself and marked
            // Add. If neither tree has it, no element is written.
            if (basePlugInConfig != null && modifiedPlugInConfig != null)
            {

                elt = xmlDoc.CreateElement("thePlugInConfig");
                basePlugInConfig.ComparePlugInConfig(modifiedPlugInConfig, basePlugInConfig, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (basePlugInConfig != null && modifiedPlugInConfig == null)
            {

                elt = xmlDoc.CreateElement("thePlugInConfig");
                basePlugInConfig.ComparePlugInConfig(basePlugInConfig, basePlugInConfig, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (basePlugInConfig == null && modifiedPlugInConfig != null)
            {

                elt = xmlDoc.CreateElement("thePlugInConfig");
                modifiedPlugInConfig.ComparePlugInConfig(modifiedPlugInConfig, modifiedPlugInConfig, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }

            if (baseWConfig != null && modifiedWConfig != null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                baseWConfig.CompareWConfig(modifiedWConfig, baseWConfig, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);

            }
            else if (baseWConfig != null && modifiedWConfig == null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                baseWConfig.CompareWConfig(baseWConfig, baseWConfig, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (baseWConfig == null && modifiedWConfig != null)
            {
                elt = xmlDoc.CreateElement("WConfig");
                modifiedWConfig.CompareWConfig(modifiedWConfig, modifiedWConfig, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }

            if (baseRegistryConfig != null && modifiedRegistryConfig != null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                baseRegistryConfig.CompareRegistry(modifiedRegistryConfig, baseRegistryConfig, null, ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (baseRegistryConfig != null && modifiedRegistryConfig == null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                baseRegistryConfig.CompareRegistry(baseRegistryConfig, baseRegistryConfig, "Remove", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
            else if (baseRegistryConfig == null && modifiedRegistryConfig != null)
            {
                elt = xmlDoc.CreateElement("theRegistry");
                modifiedRegistryConfig.CompareRegistry(modifiedRegistryConfig, modifiedRegistryConfig, "Add", ref xmlDoc, ref elt);
                parentNode.AppendChild(elt);
            }
        }
    }
}
