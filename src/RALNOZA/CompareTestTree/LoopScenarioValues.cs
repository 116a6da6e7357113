/*
 * Holds a loop scenario's conditions, selections, descriptions and don't-run entries, and compares
 * two scenarios into a report element. The three plain lists are hidden from XmlSerializer and
 * travel as joined strings through the AsString properties. Their getters join the entries, and
 * their setters split the text and append. LoopConditions is serialized directly as LoopCondition
 * elements. CompareLoopScenario pairs conditions by LoopName in two passes and then diffs the
 * three joined strings. It writes everything under one new child of parentNode through the static
 * CommonFunctions target.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Xml;


namespace RALNOZA.CompareTestTree
{
    public class LoopScenarioValues
    {
        private const string INPUT_PARAMETER            = "INPUT";
        public const string DESCRIPTION_STRING_SEPARATOR = ";";

        private System.Collections.ArrayList loopConditions         = new System.Collections.ArrayList();
        private System.Collections.ArrayList loopSelections         = new System.Collections.ArrayList();
        private System.Collections.ArrayList loopDescriptions       = new System.Collections.ArrayList();
        private System.Collections.ArrayList loopDontRunConds       = new System.Collections.ArrayList();

        private ConditionMgr scenarioConditionMgr;

        public LoopScenarioValues()
        {
        }

        [XmlElementAttribute(typeof(LoopCondition))]
        public System.Collections.ArrayList LoopConditions
        {
            get { return loopConditions; }
            set { loopConditions = value; }
        }

        [XmlIgnore]
        public System.Collections.ArrayList DontRunCondition
        {
            get { return loopDontRunConds; }
            set { loopDontRunConds = value; }
        }

        /// <summary>
        /// Joins the entries with commas and no trailing separator: ["a","b"] gives "a,b", and an
        /// empty list gives an empty string.
        /// </summary>
        public string DontRunConditionAsString
        {
            get
            {
                string valueAsString = "";
                if (loopDontRunConds.Count > 0)
                {
                    for (int count = 0; count < loopDontRunConds.Count - 1; count++)
                    {
                        valueAsString = valueAsString + loopDontRunConds[count] + ",";
                    }
                    valueAsString = valueAsString + loopDontRunConds[loopDontRunConds.Count - 1];

                }
                return valueAsString;
            }
            // Appends rather than replaces, so setting it twice keeps both sets. An empty string
            // adds nothing, while "a,,b" adds three entries, including an empty one.
            set
            {
                try
                {
                    string[] commaSep = value.Length == 0 ? new string[0] : value.Split(',');
                    foreach (string s in commaSep)
                    {
                        try
                        {
                            loopDontRunConds.Add(s);
                        }
                        catch (Exception Ex)
                        {
                            throw new Exception(Ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a plain Exception carrying only the message, and
                    // entries added before the failure stay in the list.
                    throw new Exception(ex.Message);
                }
            }
        }

        [XmlIgnore]
        public System.Collections.ArrayList ConditionCheck
        {
            get { return loopSelections; }
            set { loopSelections = value; }
        }

        /// <summary>
        /// The getter writes booleans through ToString, so [true,false] becomes "True,False", which
        /// the setter's Boolean.Parse reads back.
        /// </summary>
        public string ConditionCheckAsString
        {
            get
            {
                string valueAsString = "";
                if (loopSelections.Count > 0)
                {
                    for (int count = 0; count < loopSelections.Count - 1; count++)
                    {
                        valueAsString = valueAsString + loopSelections[count] + ",";
                    }
                    valueAsString = valueAsString + loopSelections[loopSelections.Count - 1];
                }
                return valueAsString;
            }
            set
            {
                try
                {
                    string[] commaSep = value.Length == 0 ? new string[0] : value.Split(',');
                    foreach (string s in commaSep)
                    {
                        try
                        {
                            // Boolean.Parse ignores case and surrounding spaces, so "true, False"
                            // parses. A word such as "yes" throws FormatException, which is
                            // rethrown as a plain Exception.
                            loopSelections.Add(Boolean.Parse(s));
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        [XmlIgnore]
        public System.Collections.ArrayList Descriptions
        {
            get { return loopDescriptions; }
            set { loopDescriptions = value; }
        }

        public string DescriptionsAsString
        {
            get
            {
                string valueAsString = "";
                if (loopDescriptions.Count > 0)
                {
                    for (int count = 0; count < loopDescriptions.Count - 1; count++)
                    {
                        // Entries are joined with ';' rather than ',' so that descriptions may
                        // contain commas. A description that itself contains ';' comes back as
                        // separate entries after a round trip.
                        valueAsString = valueAsString + loopDescriptions[count] + LoopScenarioValues.DESCRIPTION_STRING_SEPARATOR;
                    }

                    valueAsString = valueAsString + loopDescriptions[loopDescriptions.Count - 1];

                }
                return valueAsString;
            }
            set
            {
                try
                {
                    // Splits on the first character of the separator constant, the same ';' the
                    // getter joins with.
                    string[] commaSep = value.Length == 0 ? new string[0] : value.Split(LoopScenarioValues.DESCRIPTION_STRING_SEPARATOR.ToCharArray()[0]);
                    foreach (string s in commaSep)
                    {
                        try
                        {
                            loopDescriptions.Add(s);
                        }
                        catch (Exception Ex)
                        {
                            throw new Exception(Ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Counts only LoopConditions, not the other three lists.
        /// </summary>
        [XmlIgnore]
        public int Count
        {
            get { return loopConditions.Count; }
        }

        public ConditionMgr Condition
        {
            get { return scenarioConditionMgr; }
            set { scenarioConditionMgr = value; }
        }
        /// <summary>
        /// Compares this (modified) scenario with baseLoopScenario and appends one XmlTagName
        /// element to parentNode. The element gets a delta attribute only when overrideAttrib is
        /// non-null. Example: base conditions A,B and modified conditions B,C give A marked Remove,
        /// then B compared, then C marked Add. The three string diffs follow.
        /// </summary>
        public virtual void CompareLoopScenario(string XmlTagName, LoopScenarioValues baseLoopScenario, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);
            if (overrideAttrib != null)
            {
                parentElement.SetAttribute("delta", overrideAttrib);
            }

            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentElement;

            // The first pass looks each base condition up by LoopName in this scenario. The inner
            // loop does not stop at a hit, so when names repeat, the last match wins.
            for (int i = 0; i < baseLoopScenario.LoopConditions.Count; i++)
            {
                int index = -1;
                LoopCondition baseLoopCondition = (LoopCondition)baseLoopScenario.LoopConditions[i];
                for (int j = 0; j < LoopConditions.Count; j++)
                {
                    LoopCondition loopCondition = (LoopCondition)LoopConditions[j];

                    if (baseLoopCondition.LoopName == loopCondition.LoopName)
                        index = j;
                }

                // A condition found only in the base is compared with itself and tagged Remove.
                if (index < 0)
                    baseLoopCondition.CompareLoopConditions("LoopConditions", baseLoopCondition, "Remove", ref xmlDoc, ref parentElement);
                else
                {
                    LoopCondition matchingLoopCondition = (LoopCondition)LoopConditions[index];
                    // For a matched pair, the caller's overrideAttrib carries down, so a scenario
                    // already tagged Add or Remove tags its conditions the same way.
                    matchingLoopCondition.CompareLoopConditions("LoopConditions", baseLoopCondition, overrideAttrib, ref xmlDoc, ref parentElement);

                }
            }

            // The second pass looks for conditions present only in this scenario. Matched ones
            // were written in the first pass, so only the Add case is handled here.
            for (int i = 0; i < LoopConditions.Count; i++)
            {
                int index = -1;
                LoopCondition loopCondition = (LoopCondition)LoopConditions[i];
                for (int j = 0; j < baseLoopScenario.LoopConditions.Count; j++)
                {
                    LoopCondition baseLoopCondition = (LoopCondition)baseLoopScenario.LoopConditions[j];
                    if (loopCondition.LoopName == baseLoopCondition.LoopName)
                        index = j;
                }

                if (index < 0)
                    loopCondition.CompareLoopConditions("LoopConditions", loopCondition, "Add", ref xmlDoc, ref parentElement);
            }
            // ParentNode is pointed at parentElement again before the string diffs, in case the
            // nested LoopCondition comparisons moved the shared static.
            CommonFunctions.ParentNode = parentElement;
            CommonFunctions.AddElement("DontRunConditionAsString", DontRunConditionAsString, baseLoopScenario.DontRunConditionAsString, overrideAttrib);
            CommonFunctions.AddElement("ConditionCheckAsString", ConditionCheckAsString, baseLoopScenario.ConditionCheckAsString, overrideAttrib);
            CommonFunctions.AddElement("DescriptionsAsString", DescriptionsAsString, baseLoopScenario.DescriptionsAsString, overrideAttrib);

            parentNode.AppendChild(parentElement);
        }
    }
}
