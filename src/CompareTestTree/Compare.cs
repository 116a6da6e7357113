using System.IO;
using System.Resources;
using System.Windows.Forms;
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
            FileStream OpenedFile = new FileStream(sourceFile, FileMode.Open);
            try
            {
                XmlSerializer Serializer = new XmlSerializer(typeof(SerializeComponents));

                SerializeComponents loadedTree = (SerializeComponents)Serializer.Deserialize(OpenedFile);

                OpenedFile.Close();
            }
            catch
            { }
            return true;
        }
    }
}
