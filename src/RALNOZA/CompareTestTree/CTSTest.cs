/*
 * Defines three test node types, and each one owns a single properties object that it exposes
 * twice. The polymorphic Properties override is skipped by XmlSerializer. The type-specific
 * element property is the one that is written and read. The CTS and Hive property classes add DLL
 * fields and a CompareProperties method. That method wraps the inherited comparison in a
 * FolderProperty element and appends one diff element for each field of its own through the static
 * CommonFunctions target. It then adds a Statistics child and attaches the result to the given
 * test node.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
namespace RALNOZA.CompareTestTree
{
    [Serializable]
    public class CTSTest : BaseTest
    {
        /// <summary>
        /// The field is created up front, so Properties and CTSProperties return a usable object on
        /// a new instance unless null is assigned later.
        /// </summary>
        private CTSTestProperties ctsTestProperties = new CTSTestProperties();

        [XmlIgnore]
        public override TestProperties Properties
        {
            get
            {
                return ctsTestProperties;
            }

            set
            {
                // This is a casting setter: a TestProperties of any other subclass throws
                // InvalidCastException, while null passes through.
                ctsTestProperties = (CTSTestProperties)value;
            }
        }

        /// <summary>
        /// Because Properties is XmlIgnore, this is the member that carries the properties into and
        /// out of XML, under the element name CTSProperties.
        /// </summary>
        [XmlElement("CTSProperties")]
        public CTSTestProperties CTSProperties
        {
            get
            {
                return ctsTestProperties;
            }
            set
            {
                ctsTestProperties = value;
            }

        }
    }
    [Serializable]
    public class CTSTestProperties : TestProperties
    {
        private string dllName = "";

        /// <summary>
        /// The defualt ctor.
        /// </summary>
        public CTSTestProperties()
        {
        }

        public CTSTestProperties(object ParamColl)
        {
        }


        /// <summary>
        /// Sets and gets the DLL name to which this Mecahnism/Function belongs..
        /// </summary>
        [ReadOnly(true)]
        [Description("DLL name to which test belongs.")]
        [Category("Settings")]
        public string DLLName
        {
            set
            {
                this.dllName = value;
            }
            get
            {
                return this.dllName;
            }
        }

        /// <summary>
        /// Writes one FolderProperty element named XmlTagName and appends it to theTestNode. The
        /// element holds the inherited field comparison, the DLLName diff and a Statistics summary.
        /// baseProperties must not be null, because its DLLName is read. overrideAttrib is passed
        /// unchanged to both comparison calls.
        /// </summary>
        internal void CompareProperties(string XmlTagName, CTSTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement theTestNode)
        {
            XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);
            parentElement.SetAttribute("NodeType", "FolderProperty");

            // The four-argument overload is inherited and fills parentElement first, so the
            // DLLName element follows the inherited ones.
            CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref parentElement);

            // AddElement is given no document or parent, so these shared statics must point at
            // this document and element before it runs.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentElement;

            CommonFunctions.AddElement("DLLName", this.DLLName, baseProperties.DLLName, overrideAttrib);

            // Statistics is created after every field element and is appended as the last child of
            // parentElement.
            XmlElement staticsElement = xmlDoc.CreateElement("Statistics");
            Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
            parentElement.AppendChild(staticsElement);
            theTestNode.AppendChild(parentElement);
        }
    }

    [Serializable]
    public class HiveTest : BaseTest
    {
        /// <summary>
        /// Unlike the CTS and .NET test types, this field starts null, so Properties and
        /// HiveProperties return null until a value is set directly or by deserialization.
        /// </summary>
        private HiveTestProperties hiveTestProperties;

        public HiveTest()
        {
        }

        [XmlIgnore]
        public override TestProperties Properties
        {
            get
            {
                return hiveTestProperties;
            }

            set
            {
                // The same casting rule as CTSTest applies: properties of any other subclass throw
                // InvalidCastException.
                hiveTestProperties = (HiveTestProperties)value;
            }
        }

        [XmlElement("HiveProperties")]
        public HiveTestProperties HiveProperties
        {
            get
            {
                return hiveTestProperties;
            }
            set
            {
                hiveTestProperties = value;
            }

        }
    }

    public class HiveTestProperties : TestProperties
    {
        private string dllName;
        private string hiveNodeProperties;

        /// <summary>
        /// The defualt ctor.
        /// </summary>
        public HiveTestProperties()
        {
            // Both fields start as empty strings rather than null.
            this.dllName = "";
            this.hiveNodeProperties = "";
        }

        public string DLLName
        {
            set
            {
                this.dllName = value;
            }
            get
            {
                return this.dllName;
            }
        }

        public string HIVENodeProperties
        {
            set
            {
                this.hiveNodeProperties = value;
            }
            get
            {
                return this.hiveNodeProperties;
            }
        }

        /// <summary>
        /// Same layout as the CTS version, with a second diff element for HIVENodeProperties
        /// written after DLLName.
        /// </summary>
        internal void CompareProperties(string XmlTagName, HiveTestProperties baseProperties, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement theTestNode)
        {
            XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);
            parentElement.SetAttribute("NodeType", "FolderProperty");

            CompareProperties(baseProperties, overrideAttrib, ref xmlDoc, ref parentElement);

            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentElement;

            CommonFunctions.AddElement("DLLName", this.DLLName, baseProperties.DLLName, overrideAttrib);
            CommonFunctions.AddElement("HIVENodeProperties", this.HIVENodeProperties, baseProperties.HIVENodeProperties, overrideAttrib);

            XmlElement staticsElement = xmlDoc.CreateElement("Statistics");
            Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
            parentElement.AppendChild(staticsElement);
            theTestNode.AppendChild(parentElement);
        }
    }

    [Serializable]
    public class DotNetTest : BaseTest
    {
        /// <summary>
        /// Created up front like the CTS field, so DotNetProperties is non-null on a new instance.
        /// </summary>
        private DotNetTestProperties dotNetTestProperties = new DotNetTestProperties();

        [XmlElement("DotNetProperties")]
        public DotNetTestProperties DotNetProperties
        {
            get
            {
                return dotNetTestProperties;
            }
            set
            {
                dotNetTestProperties = value;
            }

        }

        /// <summary>
        /// A polymorphic member to allows these classes
        /// derived from the BaseTest class to get a hold of theri
        /// respective configuration member.
        /// </summary>
        [XmlIgnore]
        public override TestProperties Properties
        {
            get
            {
                return dotNetTestProperties;
            }

            set
            {
                dotNetTestProperties = (DotNetTestProperties)value;
            }
        }
    }
}
