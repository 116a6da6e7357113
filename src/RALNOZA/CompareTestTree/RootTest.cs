using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Class that handles the operations required for the operations on the
    /// Root folder for the TestChild
    /// </summary>
    [Serializable()]
    public class RootTest : FolderTest, ISerializable
    {
        public const string ROOT = "Root";
        RootTestProperties rootProperties = new RootTestProperties();

        /// <summary>
        /// Initializes constructor of the Root folder testChild
        /// </summary>
        public RootTest()
        {
        }

        /// <summary>
        /// Initializes constructor of the folder testChild
        /// </summary>
        /// <param name="name">Name of the root folder</param>
        public RootTest(string name)
        {
            rootProperties = new RootTestProperties();
            rootProperties.TestName = name;
            rootProperties.StopOnError = StopOnErrorTypes.None;
            this.Properties = rootProperties;

            this.name = name;
            this.Properties.RealName = "ROOT";

            //generate a index name for the object
            this.index = System.Guid.NewGuid().ToString();
            this.Properties.TestIndexCopy = index;
        }

        protected RootTest(SerializationInfo info, StreamingContext context)
        {
            this.name = info.GetString("Name");
        }

        /// <summary>
        /// Property to get the RootTestProperties.
        /// </summary>
        public RootTestProperties RootProperties
        {
            get
            {
                return rootProperties;
            }
            set
            {
                rootProperties = value;
            }
        }

        [XmlIgnore()]
        public override TestProperties Properties
        {
            get
            {
                return rootProperties;
            }
            set
            {
                rootProperties = (RootTestProperties)value;
            }
        }

        [XmlAttributeAttribute("NodeType")]
        [System.ComponentModel.Browsable(false)]
        public override string NodeType
        {
            get
            {
                return RootTest.ROOT;
            }
            set
            {
                base.NodeType = value;
            }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.name);
        }

        #endregion
    }
}
