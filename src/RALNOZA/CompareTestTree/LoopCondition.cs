/*
 * Holds the settings of one loop condition (names, data type, loop kind, a list of loop values,
 * array indexes, scenario and test identifiers) and writes them side by side with another
 * instance's settings into an XML document. The loop values live in an ArrayList, and the string
 * property LoopValuesAsString turns that list into comma-separated text and back, because the list
 * itself is hidden from XML serialization. CompareLoopConditions builds one element per
 * comparison. It points the static CommonFunctions.RootDoc and ParentNode at that element before
 * adding fields, so those static fields are shared state between calls.
 */
using System;
using System.Collections;
namespace RALNOZA.CompareTestTree
{
    public class LoopCondition : System.Runtime.Serialization.ISerializable
    {
        internal const int MAX_NO_LIST_ENTRY = 4000;
        public const string NOT_2D_ARRAY = "";
        const int NOT_ARRAY_PARAMETER = -2;
        private const int LOOP_ON_ALL_INDEX = -1;
        public const string LOOP_DETAILS_SEP = "@#$%";
        public const int FILE_TYPE_INDEX = 0;
        public const int FILE_NAME_INDEX = 1;
        public const int COLUMN_NAME_INDEX = 2;
		public LoopCondition()
		{
			
		}
         string name;
        string testName;
        string paramName;
        DataType dataType = DataType.String;
        LoopTypes loopType;
        LoopOnTypes loopOnType = LoopOnTypes.INPUTPARAM;
        System.Collections.ArrayList ListOfValues = new ArrayList();
        /// <summary>
        /// Starts as -2 (NOT_ARRAY_PARAMETER) until a caller assigns a real index.
        /// </summary>
        int arrayIndex = NOT_ARRAY_PARAMETER;
        string array2DIndex = NOT_2D_ARRAY;
        long scenarioID = -1;
        string DontRunCond;
        string testIndex;
        bool ignoreIntermediateResults;
        string strOrigValue;
        string loopDetails = "";
        string loopValuesFinalAsString;

        public string LoopDetails
        {
            get { return loopDetails; }
            set { loopDetails = value; }
        }
        public String LoopName
        {
            get { return name; }
            set { name = value; }
        }
        public String TestName
        {
            get { return testName; }
            set { testName = value; }
        }
        public String ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }
        public DataType DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        public LoopTypes LoopType
        {
            get { return loopType; }
            set
            {
                loopType = value;
                if (strOrigValue != null)
                {
                    OriginalValue=strOrigValue;
                }
            }
        }
        public LoopOnTypes LoopOnType
        {
            get { return loopOnType; }
            set { loopOnType = value; }
        }
        /// <summary>
        /// Hidden from XmlSerializer, so the values are written and read only through
        /// LoopValuesAsString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.ArrayList LoopValues
        {
            get { return ListOfValues; }
            set { ListOfValues = value; }
        }
        /// <summary>
        /// This property is used by xml serializer
        /// </summary>
        public string LoopValuesAsString
        {
            get
            {
                // An empty list yields "", because the loop and the final append are both skipped.
                string valueAsString = "";
                string strLoopValue;
                if (LoopValues.Count > 0)
                {
                    // Every element except the last gets a trailing comma, and the last is
                    // appended bare, so [1, "a", 2] becomes "1,a,2".
                    for (int count = 0; count < LoopValues.Count - 1; count++)
                    {
                        strLoopValue = Convert.ToString(LoopValues[count]);
                        valueAsString += strLoopValue + ",";
                    }
                    valueAsString += LoopValues[LoopValues.Count - 1];
                }
                return valueAsString;
            }
            set
            {
                try
                {
                    // Split runs before Clear, so a null value throws before the existing list is
                    // touched. Setting "" leaves one empty-string entry, because Split always
                    // returns at least one element. Entries are stored as strings whatever
                    // DataType says.
                    string[] arr = value.Split(',');
                    LoopValues.Clear();
                    foreach (string val in arr)
                    {
                        LoopValues.Add(val);
                    }
                }
                catch (Exception e)
                {
                    // Rethrows as a plain Exception that keeps only the message; the original
                    // exception type and stack trace are lost.
                    throw new Exception(e.Message);
                }
            }
        }
        public int ArrayIndex
        {
            get { return arrayIndex; }
            set { arrayIndex = value; }
        }
        public string Array2DIndex
        {
            get { return array2DIndex; }
            set { array2DIndex = value; }
        }
        public long ScenarioID
        {
            get { return (int)scenarioID; }
            set { scenarioID = (int)value; }
        }
        public string DontRunCondition
        {
            get { return DontRunCond; }
            set { DontRunCond = value; }
        }

        public string TestIndex
        {
            get { return testIndex; }
            set { testIndex = value; }
        }

        public bool IgnoreIntermediateResults
        {
            get { return ignoreIntermediateResults; }
            set { ignoreIntermediateResults = value; }
        }

        public string OriginalValue
        {
            get { return strOrigValue; }
            set { strOrigValue = value; }
        }

        public string LoopValuesFinalAsString
        {
            get { return loopValuesFinalAsString; }
            set { loopValuesFinalAsString = value; }
        }

        public virtual void CompareLoopConditions(String XmlTagName, LoopCondition baseLoopConditions, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            // The new element gets its own children first and is attached to parentNode only at
            // the end. If baseLoopConditions is null, the throw on the first AddElement leaves
            // parentNode unchanged.
            System.Xml.XmlElement xmlLeafNode = xmlDoc.CreateElement(XmlTagName);
            if (overrideAttrib != null)
            {
                xmlLeafNode.SetAttribute("delta", overrideAttrib);
            }
            // These static fields are assigned before any AddElement call in this method. Because
            // they are static, every caller shares them, and each comparison repoints them at its
            // own leaf element.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = xmlLeafNode;
            // Each call passes this instance's value first and the base instance's value second,
            // with the same override attribute. LoopDetails, Array2DIndex and DontRunCondition are
            // not included in the comparison.
            CommonFunctions.AddElement("LoopName", LoopName, baseLoopConditions.LoopName, overrideAttrib);
            CommonFunctions.AddElement("TestName", TestName, baseLoopConditions.TestName, overrideAttrib);
            CommonFunctions.AddElement("ParamName", paramName, baseLoopConditions.paramName, overrideAttrib);
            CommonFunctions.AddElement("DataType", DataType.ToString(), baseLoopConditions.DataType.ToString(), overrideAttrib);
            CommonFunctions.AddElement("LoopType", LoopType.ToString(), baseLoopConditions.LoopType.ToString(), overrideAttrib);
            CommonFunctions.AddElement("LoopOnType", LoopOnType.ToString(), baseLoopConditions.LoopOnType.ToString(), overrideAttrib);
            // Values are compared in their joined text form, so lists with the same string forms
            // in the same order produce equal text.
            CommonFunctions.AddElement("LoopValuesAsString", LoopValuesAsString, baseLoopConditions.LoopValuesAsString, overrideAttrib);
            CommonFunctions.AddElement("LoopValuesFinalAsString", LoopValuesFinalAsString, baseLoopConditions.LoopValuesFinalAsString, overrideAttrib);
            CommonFunctions.AddElement("ArrayIndex", ArrayIndex, baseLoopConditions.ArrayIndex, overrideAttrib);
            CommonFunctions.AddElement("ScenarioID", ScenarioID, baseLoopConditions.ScenarioID, overrideAttrib);
            CommonFunctions.AddElement("TestIndex", TestIndex, baseLoopConditions.TestIndex, overrideAttrib);
            CommonFunctions.AddElement("IgnoreIntermediateResults", IgnoreIntermediateResults, baseLoopConditions.IgnoreIntermediateResults, overrideAttrib);
            CommonFunctions.AddElement("OriginalValue", OriginalValue, baseLoopConditions.OriginalValue, overrideAttrib);
            parentNode.AppendChild(xmlLeafNode);
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
    }
}
