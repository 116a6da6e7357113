/*
 * Describes one test parameter as a flat set of mostly string fields that XmlSerializer maps to
 * elements. It also compares a modified parameter (this) with a base one and writes the result
 * into a report. CompareParameters decides on Name and Type. Equal Name and Type give one
 * field-by-field element. An equal Name with a changed Type gives a Remove element for the base
 * followed by an Add element for this one. A differing Name also gives one field-by-field element.
 * Each element gets a Statistics child and is appended to the caller's parentNode.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// XmlType AnonymousType is set, and element names come straight from the property names below.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class TestParameter
    {
        private string name;
        /// <summary>
        /// Spelled NumberOfElemets here, in the property and in the report element name. Because
        /// XmlSerializer uses the property name, renaming it changes the serialized XML.
        /// </summary>
        private int numberOfElemets;
        private string paramValue;
        private string unit;
        private string upperLimit;
        private string lowerLimit;
        private string dataType;
        private string type;
        /// <summary>
        /// These flag and limit values are kept as plain strings, and nothing in this class parses
        /// them.
        /// </summary>
        private string enableDataLoggingAsString;
        private string enableChartingAsString;
        private string useRunTimeLimits;
        private string description;
        private string constraints;
        /// <summary>
        /// DisplayHint and NumberOfElemets are the only int fields, so a missing XML element leaves
        /// them at 0 rather than null.
        /// </summary>
        private int displayHint;
        /// <summary>
        /// ParamRID is serialized but is not among the fields CompareParameters writes.
        /// </summary>
        private string paramRID;
        private string arrayParameterRIDsAsString;
        private string selected;
        private string globalVariableName;
        private string globalVariableForLL;
        private string globalVariableForUL;
        private string globalVariableNameOther;

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public int NumberOfElemets
        {
            set { numberOfElemets = value; }
            get { return numberOfElemets; }
        }

        public string Value
        {
            set { paramValue = value; }
            get { return paramValue; }
        }

        public string Unit
        {
            set { unit = value; }
            get { return unit; }
        }

        public string UpperLimit
        {
            set { upperLimit = value; }
            get { return upperLimit; }
        }

        public string LowerLimit
        {
            set { lowerLimit = value; }
            get { return lowerLimit; }
        }

        public string DataType
        {
            set { dataType = value; }
            get { return dataType; }
        }

        public string Type
        {
            set { type = value; }
            get { return type; }
        }

        public string EnableDataLoggingAsString
        {
            set { enableDataLoggingAsString = value; }
            get { return enableDataLoggingAsString; }
        }

        public string EnableChartingAsString
        {
            set { enableChartingAsString = value; }
            get { return enableChartingAsString; }
        }

        public string UseRunTimeLimits
        {
            set { useRunTimeLimits = value; }
            get { return useRunTimeLimits; }
        }

        public string Description
        {
            set { description = value; }
            get { return description; }
        }

        public string Constraints
        {
            set { constraints = value; }
            get { return constraints; }
        }

        public int DisplayHint
        {
            get { return displayHint; }
            set { displayHint = value; }
        }

        public string ParamRID
        {
            get { return paramRID; }
            set { paramRID = value; }
        }

        public string ArrayParameterRIDsAsString
        {
            get { return arrayParameterRIDsAsString; }
            set { arrayParameterRIDsAsString = value; }
        }

        public string Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public string GlobalVariableName
        {
            get { return globalVariableName; }
            set { globalVariableName = value; }
        }
        public string GlobalVariableForLL
        {
            get { return globalVariableForLL; }
            set { globalVariableForLL = value; }
        }
        public string GlobalVariableForUL
        {
            get { return globalVariableForUL; }
            set { globalVariableForUL = value; }
        }
        public string GlobalVariableNameOther
        {
            get { return globalVariableNameOther; }
            set { globalVariableNameOther = value; }
        }
        /// <summary>
        /// Compares this parameter with baseParameters and appends one or two XmlTagName elements
        /// to parentNode. baseParameters must not be null, because its Name is read first. Name and
        /// Type use string equality, which is ordinal and treats two nulls as equal. overrideAttrib
        /// is a by-value copy, so the Remove and Add values assigned below never reach the caller.
        /// </summary>
        public void CompareParameters(string XmlTagName, TestParameter baseParameters, string overrideAttrib, ref XmlDocument xmlDoc, ref XmlElement parentNode)
        {
            // Example: base Name "Vcc", Type "Input" against this Name "Vcc", Type "Output" takes
            // the inner else branch and yields two elements. With Type "Input" on both sides it
            // yields one element.
            if (this.Name == baseParameters.Name)
            {
                if (this.Type == baseParameters.Type)
                {
                    // With the same name and type, one element lists every compared field, giving
                    // AddElement the new value, the old value and the caller's overrideAttrib.
                    XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);
                    // AddElement receives no document or parent, so both statics are set before
                    // its first call.
                    CommonFunctions.RootDoc = xmlDoc;
                    CommonFunctions.ParentNode = parentElement;

                    // Report element order follows these calls, from Name to
                    // GlobalVariableNameOther. NumberOfElemets and DisplayHint are passed as ints,
                    // and the rest are passed as strings.
                    CommonFunctions.AddElement("Name", this.Name, baseParameters.Name, overrideAttrib);
                    CommonFunctions.AddElement("NumberOfElemets", this.NumberOfElemets, baseParameters.NumberOfElemets, overrideAttrib);
                    CommonFunctions.AddElement("Value", this.Value, baseParameters.Value, overrideAttrib);
                    CommonFunctions.AddElement("Unit", this.Unit, baseParameters.Unit, overrideAttrib);
                    CommonFunctions.AddElement("UpperLimit", this.UpperLimit, baseParameters.UpperLimit, overrideAttrib);
                    CommonFunctions.AddElement("LowerLimit", this.LowerLimit, baseParameters.LowerLimit, overrideAttrib);
                    CommonFunctions.AddElement("DataType", this.DataType, baseParameters.DataType, overrideAttrib);
                    CommonFunctions.AddElement("Type", this.Type, baseParameters.Type, overrideAttrib);
                    CommonFunctions.AddElement("EnableDataLoggingAsString", this.EnableDataLoggingAsString, baseParameters.EnableDataLoggingAsString, overrideAttrib);
                    CommonFunctions.AddElement("EnableChartingAsString", this.EnableChartingAsString, baseParameters.EnableChartingAsString, overrideAttrib);
                    CommonFunctions.AddElement("UseRunTimeLimits", this.UseRunTimeLimits, baseParameters.UseRunTimeLimits, overrideAttrib);
                    CommonFunctions.AddElement("Description", this.Description, baseParameters.Description, overrideAttrib);
                    CommonFunctions.AddElement("Constraints", this.Constraints, baseParameters.Constraints, overrideAttrib);
                    CommonFunctions.AddElement("DisplayHint", this.DisplayHint, baseParameters.DisplayHint, overrideAttrib);
                    CommonFunctions.AddElement("ArrayParameterRIDsAsString", this.ArrayParameterRIDsAsString, baseParameters.ArrayParameterRIDsAsString, overrideAttrib);
                    CommonFunctions.AddElement("Selected", this.Selected, baseParameters.Selected, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableName", this.GlobalVariableName, baseParameters.GlobalVariableName, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForLL", this.GlobalVariableForLL, baseParameters.GlobalVariableForLL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForUL", this.GlobalVariableForUL, baseParameters.GlobalVariableForUL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableNameOther", this.GlobalVariableNameOther, baseParameters.GlobalVariableNameOther, overrideAttrib);

                    // Statistics goes after all the field elements, and then the finished element
                    // is attached under parentNode.
                    XmlElement staticsElement = xmlDoc.CreateElement("Statistics");
                    Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
                    parentElement.AppendChild(staticsElement);
                    parentNode.AppendChild(parentElement);
                }
                else
                {
                    // When the type changes under the same name, the change is written as a
                    // removal of the base parameter plus an addition of this one, not as a field
                    // change.
                    XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);
                    overrideAttrib = "Remove";

                    CommonFunctions.RootDoc = xmlDoc;
                    CommonFunctions.ParentNode = parentElement;

                    // Base values are passed as both the new and the old value, so each field is
                    // reported as it was, tagged Remove.
                    CommonFunctions.AddElement("Name", baseParameters.Name, baseParameters.Name, overrideAttrib);
                    CommonFunctions.AddElement("NumberOfElemets", baseParameters.NumberOfElemets, baseParameters.NumberOfElemets, overrideAttrib);
                    CommonFunctions.AddElement("Value", baseParameters.Value, baseParameters.Value, overrideAttrib);
                    CommonFunctions.AddElement("Unit", baseParameters.Unit, baseParameters.Unit, overrideAttrib);
                    CommonFunctions.AddElement("UpperLimit", baseParameters.UpperLimit, baseParameters.UpperLimit, overrideAttrib);
                    CommonFunctions.AddElement("LowerLimit", baseParameters.LowerLimit, baseParameters.LowerLimit, overrideAttrib);
                    CommonFunctions.AddElement("DataType", baseParameters.DataType, baseParameters.DataType, overrideAttrib);
                    CommonFunctions.AddElement("Type", baseParameters.Type, baseParameters.Type, overrideAttrib);
                    CommonFunctions.AddElement("EnableDataLoggingAsString", baseParameters.EnableDataLoggingAsString, baseParameters.EnableDataLoggingAsString, overrideAttrib);
                    CommonFunctions.AddElement("EnableChartingAsString", baseParameters.EnableChartingAsString, baseParameters.EnableChartingAsString, overrideAttrib);
                    CommonFunctions.AddElement("UseRunTimeLimits", baseParameters.UseRunTimeLimits, baseParameters.UseRunTimeLimits, overrideAttrib);
                    CommonFunctions.AddElement("Description", baseParameters.Description, baseParameters.Description, overrideAttrib);
                    CommonFunctions.AddElement("Constraints", baseParameters.Constraints, baseParameters.Constraints, overrideAttrib);
                    CommonFunctions.AddElement("DisplayHint", baseParameters.DisplayHint, baseParameters.DisplayHint, overrideAttrib);
                    CommonFunctions.AddElement("ArrayParameterRIDsAsString", baseParameters.ArrayParameterRIDsAsString, baseParameters.ArrayParameterRIDsAsString, overrideAttrib);
                    CommonFunctions.AddElement("Selected", baseParameters.Selected, baseParameters.Selected, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableName", baseParameters.GlobalVariableName, baseParameters.GlobalVariableName, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForLL", baseParameters.GlobalVariableForLL, baseParameters.GlobalVariableForLL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForUL", baseParameters.GlobalVariableForUL, baseParameters.GlobalVariableForUL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableNameOther", baseParameters.GlobalVariableNameOther, baseParameters.GlobalVariableNameOther, overrideAttrib);

                    XmlElement staticsElement = xmlDoc.CreateElement("Statistics");
                    Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
                    parentElement.AppendChild(staticsElement);
                    parentNode.AppendChild(parentElement);

                    // A fresh element holds the Add half. ParentNode must be pointed at it again,
                    // otherwise the Add fields would land inside the Remove element already
                    // attached to parentNode.
                    parentElement = xmlDoc.CreateElement(XmlTagName);
                    overrideAttrib = "Add";
                    CommonFunctions.RootDoc = xmlDoc;
                    CommonFunctions.ParentNode = parentElement;
                    // This parameter's values are passed on both sides and tagged Add.
                    CommonFunctions.AddElement("Name", this.Name, this.Name, overrideAttrib);
                    CommonFunctions.AddElement("NumberOfElemets", this.NumberOfElemets, this.NumberOfElemets, overrideAttrib);
                    CommonFunctions.AddElement("Value", this.Value, this.Value, overrideAttrib);
                    CommonFunctions.AddElement("Unit", this.Unit, this.Unit, overrideAttrib);
                    CommonFunctions.AddElement("UpperLimit", this.UpperLimit, this.UpperLimit, overrideAttrib);
                    CommonFunctions.AddElement("LowerLimit", this.LowerLimit, this.LowerLimit, overrideAttrib);
                    CommonFunctions.AddElement("DataType", this.DataType, this.DataType, overrideAttrib);
                    CommonFunctions.AddElement("Type", this.Type, this.Type, overrideAttrib);
                    CommonFunctions.AddElement("EnableDataLoggingAsString", this.EnableDataLoggingAsString, this.EnableDataLoggingAsString, overrideAttrib);
                    CommonFunctions.AddElement("EnableChartingAsString", this.EnableChartingAsString, this.EnableChartingAsString, overrideAttrib);
                    CommonFunctions.AddElement("UseRunTimeLimits", this.UseRunTimeLimits, this.UseRunTimeLimits, overrideAttrib);
                    CommonFunctions.AddElement("Description", this.Description, this.Description, overrideAttrib);
                    CommonFunctions.AddElement("Constraints", this.Constraints, this.Constraints, overrideAttrib);
                    CommonFunctions.AddElement("DisplayHint", this.DisplayHint, this.DisplayHint, overrideAttrib);
                    CommonFunctions.AddElement("ArrayParameterRIDsAsString", this.ArrayParameterRIDsAsString, this.ArrayParameterRIDsAsString, overrideAttrib);
                    CommonFunctions.AddElement("Selected", this.Selected, this.Selected, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableName", this.GlobalVariableName, this.GlobalVariableName, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForLL", this.GlobalVariableForLL, this.GlobalVariableForLL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableForUL", this.GlobalVariableForUL, this.GlobalVariableForUL, overrideAttrib);
                    CommonFunctions.AddElement("GlobalVariableNameOther", this.GlobalVariableNameOther, this.GlobalVariableNameOther, overrideAttrib);

                    // The Add element gets its own Statistics child, built from its fields only.
                    staticsElement = xmlDoc.CreateElement("Statistics");
                    Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
                    parentElement.AppendChild(staticsElement);
                    parentNode.AppendChild(parentElement);
                }
            }
            else
            {
                // With different names, the element is written exactly as in the matching case:
                // both sides go into one element with the caller's overrideAttrib, so a rename
                // reaches AddElement as a Name change rather than as Remove and Add.
                XmlElement parentElement = xmlDoc.CreateElement(XmlTagName);

                CommonFunctions.RootDoc = xmlDoc;
                CommonFunctions.ParentNode = parentElement;

                CommonFunctions.AddElement("Name", this.Name, baseParameters.Name, overrideAttrib);
                CommonFunctions.AddElement("NumberOfElemets", this.NumberOfElemets, baseParameters.NumberOfElemets, overrideAttrib);
                CommonFunctions.AddElement("Value", this.Value, baseParameters.Value, overrideAttrib);
                CommonFunctions.AddElement("Unit", this.Unit, baseParameters.Unit, overrideAttrib);
                CommonFunctions.AddElement("UpperLimit", this.UpperLimit, baseParameters.UpperLimit, overrideAttrib);
                CommonFunctions.AddElement("LowerLimit", this.LowerLimit, baseParameters.LowerLimit, overrideAttrib);
                CommonFunctions.AddElement("DataType", this.DataType, baseParameters.DataType, overrideAttrib);
                CommonFunctions.AddElement("Type", this.Type, baseParameters.Type, overrideAttrib);
                CommonFunctions.AddElement("EnableDataLoggingAsString", this.EnableDataLoggingAsString, baseParameters.EnableDataLoggingAsString, overrideAttrib);
                CommonFunctions.AddElement("EnableChartingAsString", this.EnableChartingAsString, baseParameters.EnableChartingAsString, overrideAttrib);
                CommonFunctions.AddElement("UseRunTimeLimits", this.UseRunTimeLimits, baseParameters.UseRunTimeLimits, overrideAttrib);
                CommonFunctions.AddElement("Description", this.Description, baseParameters.Description, overrideAttrib);
                CommonFunctions.AddElement("Constraints", this.Constraints, baseParameters.Constraints, overrideAttrib);
                CommonFunctions.AddElement("DisplayHint", this.DisplayHint, baseParameters.DisplayHint, overrideAttrib);
                CommonFunctions.AddElement("ArrayParameterRIDsAsString", this.ArrayParameterRIDsAsString, baseParameters.ArrayParameterRIDsAsString, overrideAttrib);
                CommonFunctions.AddElement("Selected", this.Selected, baseParameters.Selected, overrideAttrib);
                CommonFunctions.AddElement("GlobalVariableName", this.GlobalVariableName, baseParameters.GlobalVariableName, overrideAttrib);
                CommonFunctions.AddElement("GlobalVariableForLL", this.GlobalVariableForLL, baseParameters.GlobalVariableForLL, overrideAttrib);
                CommonFunctions.AddElement("GlobalVariableForUL", this.GlobalVariableForUL, baseParameters.GlobalVariableForUL, overrideAttrib);
                CommonFunctions.AddElement("GlobalVariableNameOther", this.GlobalVariableNameOther, baseParameters.GlobalVariableNameOther, overrideAttrib);

                XmlElement staticsElement = xmlDoc.CreateElement("Statistics");
                Statistics.DetermineStatics(parentElement, ref xmlDoc, ref staticsElement);
                parentElement.AppendChild(staticsElement);
                parentNode.AppendChild(parentElement);
            }
        }
    }
}
