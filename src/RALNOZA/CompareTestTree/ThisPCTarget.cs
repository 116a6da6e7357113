/*
 * Holds a test tree read through XmlSerializer (one PC target with named test containers, each
 * with named tests, each with a list of parameters) and writes an XML delta of one tree (this)
 * against a base tree. At every level a Compare method makes a new element, tags it with a delta
 * attribute when given one, and passes its own scalar values to CommonFunctions.AddElement. It
 * then pairs children by Name and recurses. Base-only children are written as Remove, children
 * present in both are compared under the caller's attribute, and children only in this tree are
 * written as Add. Each call points the shared static CommonFunctions.RootDoc and ParentNode at its
 * own new element and never sets them back, so a level makes its AddElement calls before its child
 * loops. Each finished element is appended to the parent element it was given, so the output nests
 * in the same shape as the input.
 */
using System.Xml.Serialization;
using System;
using RALNOZA.CompareTestTree;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;



namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// AnonymousType = true marks the type as anonymous to XmlSerializer; with no attributes of
    /// their own, Name and Expanded map to child elements of those names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ThisPCTarget
    {

        private string nameField;

        /// <summary>
        /// The compare code treats a null array like an empty one: every base container is then
        /// written as Remove.
        /// </summary>
        private TestContainers[] testContainersField;

        private bool expandedField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// XmlElement makes each container a repeated TestContainers element directly under this
        /// element, with no wrapper; the delta output keeps that shape by naming each child element
        /// TestContainers.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TestContainers")]
        public TestContainers[] TestContainers
        {
            get
            {
                return this.testContainersField;
            }
            set
            {
                this.testContainersField = value;
            }
        }

        public bool Expanded
        {
            get
            {
                return this.expandedField;
            }
            set
            {
                this.expandedField = value;
            }
        }

        /// <summary>
        /// Writes the delta of this target against basePCTarget as a new element named xmlTagName
        /// under parentNode. basePCTarget must not be null, as its fields are read without checks.
        /// A null overrideAttrib gives an element with no delta attribute; any other value is
        /// passed on to the scalar entries and to matched containers. Neither ref argument is
        /// reassigned, so the caller's variables keep their values.
        /// </summary>
        public void CompareQTMThisPCTarget(string xmlTagName, ThisPCTarget basePCTarget, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            int i=0;
            int j=0;
            int targIndex=-1;
            TestContainers baseTestContainer;
            TestContainers modTestContainer;
            

            XmlElement node = xmlDoc.CreateElement(xmlTagName);
            if (overrideAttrib != null)
                node.SetAttribute("delta", overrideAttrib);

            // Points the shared writer at this new element. The container calls below repoint
            // ParentNode at their own elements and leave it there, so Name and Expanded are
            // written here, before the loops.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = node;

            CommonFunctions.AddElement("Name", this.Name, basePCTarget.Name, overrideAttrib);
            CommonFunctions.AddElement("Expanded", this.Expanded, basePCTarget.Expanded, overrideAttrib);
            
            //Loop through each TestContainer
            if (basePCTarget.TestContainers != null)
                for (i = 0; i < basePCTarget.TestContainers.Length; i++)
                {
                    // First pass: for each base container, look for the first container in this
                    // target with an equal Name. The comparison uses string ==, which is ordinal,
                    // so case matters and two null names match.
                    baseTestContainer = (TestContainers)basePCTarget.TestContainers.GetValue(i);
                    // Reset for each base item; still -1 after the search means no match.
                    targIndex = -1;
                    if (this.TestContainers != null)
                        for (j = 0; j < this.TestContainers.Length; j++)
                        {
                            modTestContainer = (TestContainers)this.TestContainers.GetValue(j);
                            // With duplicate names the search stops at the first hit. For base [A]
                            // against this [A, A], the first A is compared, and the second A is
                            // neither compared nor added, because the second pass does find A in
                            // the base.
                            if (baseTestContainer.Name == modTestContainer.Name)
                            {
                                targIndex = j;
                                break;
                            }
                        }
                    if (targIndex < 0)
                    {
                        // Not found in this target: the base container is compared against itself
                        // under Remove, so both value sets given to AddElement are the same. Every
                        // child of a self-compared container matches itself and inherits Remove,
                        // so the whole subtree is written as removed.
                        baseTestContainer.CompareTestContainers("TestContainers", baseTestContainer, "Remove", ref xmlDoc, ref node);
                    }
                    else
                    {
                        modTestContainer = (TestContainers)this.TestContainers.GetValue(targIndex);
                        // Found: the matching container of this target writes its delta against
                        // the base one, under the caller's overrideAttrib.
                        modTestContainer.CompareTestContainers("TestContainers", baseTestContainer, overrideAttrib, ref xmlDoc, ref node);
                    }
                }
            // Second pass, over this target's containers: only those with no same-named base
            // container produce output here, since matched ones were written in the first pass.
            if (this.TestContainers != null)
                for (i = 0; i < this.TestContainers.Length; i++)
                {
                    modTestContainer = (TestContainers)this.TestContainers.GetValue(i);
                    targIndex = -1;
                    if (basePCTarget.TestContainers != null)
                        for (j = 0; j < basePCTarget.TestContainers.Length; j++)
                        {
                            baseTestContainer = (TestContainers)basePCTarget.TestContainers.GetValue(j);
                            if (modTestContainer.Name == baseTestContainer.Name)
                            {
                                targIndex = j;
                                break;
                            }
                        }
                    if (targIndex < 0)
                    {
                        // Self-compare under Add tags the whole subtree as Add. Worked example:
                        // base containers [A, B] against this [B, C] give A as Remove, then B
                        // compared under overrideAttrib, then C as Add, in that order.
                        modTestContainer.CompareTestContainers("TestContainers", modTestContainer, "Add", ref xmlDoc, ref node);
                    }
                }
            // The element joins the output only now, after all its children were built into it.
            parentNode.AppendChild(node);
        }//CompareQTMThisPCTarget
           
    }//Class ThisPCTarget

    /// <summary>
    /// One named container under a PC target: its scalar properties map to elements of the same
    /// names, and its tests map to repeated Tests elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class TestContainers
    {

        private string nameField;

        private SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests[] testsField;

        private string targetTypeField;

        private string targetNameField;

        private bool expandedField;

        private string containerTypeField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Tests")]
        public SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests[] Tests
        {
            get
            {
                return this.testsField;
            }
            set
            {
                this.testsField = value;
            }
        }

        public string TargetType
        {
            get
            {
                return this.targetTypeField;
            }
            set
            {
                this.targetTypeField = value;
            }
        }

        public string TargetName
        {
            get
            {
                return this.targetNameField;
            }
            set
            {
                this.targetNameField = value;
            }
        }

        public bool Expanded
        {
            get
            {
                return this.expandedField;
            }
            set
            {
                this.expandedField = value;
            }
        }

        public string ContainerType
        {
            get
            {
                return this.containerTypeField;
            }
            set
            {
                this.containerTypeField = value;
            }
        }//ContainerType

        /// <summary>
        /// Same scheme as the PC target comparison, one level down: writes Name, TargetType,
        /// TargetName, Expanded and ContainerType, then pairs tests by Name. baseContainer must be
        /// non-null. When this method is reached with Remove or Add, baseContainer is this object
        /// itself.
        /// </summary>
        public void CompareTestContainers(string xmlNodeName, TestContainers baseContainer, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            int i=0;
            int j=0;
            int targIndex = -1;
            SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests baseRegTest;
            SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests modRegTest;

            XmlElement node = xmlDoc.CreateElement(xmlNodeName);
            if (overrideAttrib != null)
                node.SetAttribute("delta", overrideAttrib);
            // Repoints the shared writer at this element and does not restore the caller's
            // ParentNode on return, which is why callers make their own AddElement calls before
            // recursing.
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = node;

            CommonFunctions.AddElement("Name", this.Name, baseContainer.Name, overrideAttrib);
            CommonFunctions.AddElement("TargetType", this.TargetType, baseContainer.TargetType, overrideAttrib);
            CommonFunctions.AddElement("TargetName", this.TargetName, baseContainer.TargetName, overrideAttrib);
            CommonFunctions.AddElement("Expanded", this.Expanded, baseContainer.Expanded, overrideAttrib);
            CommonFunctions.AddElement("ContainerType", this.ContainerType, baseContainer.ContainerType, overrideAttrib);

            //Loop through each Registry Test
            if (baseContainer.Tests != null)
                for (i = 0; i < baseContainer.Tests.Length; i++)
                {
                    baseRegTest = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests)baseContainer.Tests.GetValue(i);
                    targIndex = -1;
                    if (this.Tests != null)
                        for (j = 0; j < this.Tests.Length; j++)
                        {
                            modRegTest = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests)this.Tests.GetValue(j);
                            if (baseRegTest.Name == modRegTest.Name)
                            {
                                targIndex = j;
                                break;
                            }
                        }
                    // Base test missing from this container: written as Remove. This happens for
                    // every base test when this.Tests is null.
                    if (targIndex < 0)
                    {
                        baseRegTest.CompareRegistryTest( "Tests", baseRegTest, "Remove", ref xmlDoc, ref node);
                    }
                    else
                    {                        
                        // Found: the matched test writes its delta against the base test with the
                        // caller's overrideAttrib. Under a container being removed or added, that
                        // value is already Remove or Add.
                        modRegTest = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests)this.Tests.GetValue(targIndex);
                        modRegTest.CompareRegistryTest("Tests", baseRegTest, overrideAttrib, ref xmlDoc, ref node);
                    }
                }
            // Second pass: tests that exist only in this container become Add. If
            // baseContainer.Tests is null, every test here is added.
            if (this.Tests != null)
                for (i = 0; i < this.Tests.Length; i++)
                {
                    targIndex = -1;
                    modRegTest = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests)this.Tests.GetValue(i);
                    if (baseContainer.Tests != null)
                        for (j = 0; j < baseContainer.Tests.Length; j++)
                        {
                            baseRegTest = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests)baseContainer.Tests.GetValue(j);
                            if (modRegTest.Name == baseRegTest.Name)
                            {
                                targIndex = j;
                                break;
                            }
                        }
                    if (targIndex < 0)
                    {
                        // Self-compare under Add: the test and each of its parameters come out
                        // tagged Add.
                        modRegTest.CompareRegistryTest("Tests", modRegTest, "Add", ref xmlDoc, ref node);

                    }

                }
            parentNode.AppendChild(node);
        }//Function CompareTestContainers

    }//Class testContainers

    /// <summary>
    /// One named test with its parameter list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests
    {

        private string nameField;

        private SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls[] parametersField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// XmlArrayItem makes Parameters a wrapper element holding one ParameterCls element per
        /// parameter. IsNullable = false means null entries are left out rather than written as nil
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ParameterCls", IsNullable = false)]
        public SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls[] Parameters
        {
            get
            {
                return this.parametersField;
            }
            set
            {
                this.parametersField = value;
            }
        }//Parameters

        /// <summary>
        /// Writes a Tests element holding Name and a Parameters wrapper, matching the serialized
        /// layout. Unlike the levels above, the children are written into the wrapper paramNode,
        /// not node. baseRegTest must be non-null.
        /// </summary>
        public void CompareRegistryTest(string xmlNodeName, SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTests baseRegTest, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            
            int j=0,i=0;
            int targIndex=-1;
            SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls baseRegTestParam, modRegTestParam;

            XmlElement node = xmlDoc.CreateElement(xmlNodeName);
            if (overrideAttrib != null)
                node.SetAttribute("delta", overrideAttrib);
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = node;
            CommonFunctions.AddElement("Name", this.Name, baseRegTest.Name, overrideAttrib);
            
            // The wrapper is always created and carries the same delta attribute, so a test with
            // no parameters on either side still gets an empty Parameters element.
            XmlElement paramNode = xmlDoc.CreateElement("Parameters");
            if (overrideAttrib != null)
                paramNode.SetAttribute("delta", overrideAttrib);

            // Parameters are matched by Name in the same way as containers and tests: the first
            // match wins.
            if (baseRegTest.Parameters != null)
                for (j = 0; j < baseRegTest.Parameters.Length; j++)
                {
                    targIndex = -1;
                    baseRegTestParam = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls)baseRegTest.Parameters.GetValue(j);
                    if (this.Parameters != null)
                        for (i = 0; i < this.Parameters.Length; i++)
                        {
                            modRegTestParam = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls)this.Parameters.GetValue(i);
                            if (baseRegTestParam.Name == modRegTestParam.Name)
                            {
                                targIndex = i;
                                break;
                            }
                        }
                    // Missing from this test: the base parameter is written into the wrapper as
                    // Remove.
                    if (targIndex < 0)
                    {
                        baseRegTestParam.CompareTestParameters( "ParameterCls",baseRegTestParam, "Remove", ref xmlDoc, ref paramNode);
                    }
                    else
                    {
                        modRegTestParam = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls)this.Parameters.GetValue(targIndex);
                        modRegTestParam.CompareTestParameters( "ParameterCls",baseRegTestParam, overrideAttrib, ref xmlDoc, ref paramNode);
                    }
                }
            // Parameters present only in this test are written as Add; a null base Parameters
            // array makes every one of them Add.
            if (this.Parameters  != null)
                for (j = 0; j < this.Parameters.Length; j++)
                {
                    targIndex = -1;
                    modRegTestParam =(SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls)
                        this.Parameters.GetValue(j);
                    if (baseRegTest.Parameters != null)
                        for (i = 0; i < baseRegTest.Parameters.Length; i++)
                        {
                            baseRegTestParam = (SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls)baseRegTest.Parameters.GetValue(i);
                            if (modRegTestParam.Name == baseRegTestParam.Name)
                            {
                                targIndex = i;
                                break;
                            }
                        }
                    if (targIndex < 0)
                    {
                        modRegTestParam.CompareTestParameters("ParameterCls", modRegTestParam, "Add", ref xmlDoc, ref paramNode);
                    }

                }
            // The wrapper is attached to node only after every parameter element was written into
            // it, and node is attached to the parent last.
            node.AppendChild(paramNode);
            parentNode.AppendChild(node);
        }//Compare(reg test)

    }//Class TestCOntainers(Test)

    /// <summary>
    /// One test parameter. Its object-typed limits and global-variable properties are read by
    /// XmlSerializer but are not compared.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls
    {

        private string nameField;

        /// <summary>
        /// Being a byte, this is read by XmlSerializer as an unsigned byte, so only values from 0
        /// to 255 fit.
        /// </summary>
        private byte noOfElementsField;

        private string valueField;

        private string unitField;

        private object upperLimitField;

        private object lowerLimitField;

        private string dataTypeField;

        private string typeField;

        private string enableDataLoggingAsStringField;

        private string enableChartingAsStringField;

        private bool useRunTimeLimitsField;

        private string descriptionField;

        private string constraintsField;

        private string displayHintField;

        private string paramRIDField;

        private string arrayParameterRIDsAsStringField;

        private bool selectedField;

        private object globalVariableNameField;

        private object globalVariableForLLField;

        private object globalVariableForULField;

        private object globalVariableNameOtherField;

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public byte NoOfElements
        {
            get
            {
                return this.noOfElementsField;
            }
            set
            {
                this.noOfElementsField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public string Unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        public object UpperLimit
        {
            get
            {
                return this.upperLimitField;
            }
            set
            {
                this.upperLimitField = value;
            }
        }

        public object LowerLimit
        {
            get
            {
                return this.lowerLimitField;
            }
            set
            {
                this.lowerLimitField = value;
            }
        }

        public string DataType
        {
            get
            {
                return this.dataTypeField;
            }
            set
            {
                this.dataTypeField = value;
            }
        }

        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public string EnableDataLoggingAsString
        {
            get
            {
                return this.enableDataLoggingAsStringField;
            }
            set
            {
                this.enableDataLoggingAsStringField = value;
            }
        }

        public string EnableChartingAsString
        {
            get
            {
                return this.enableChartingAsStringField;
            }
            set
            {
                this.enableChartingAsStringField = value;
            }
        }

        public bool UseRunTimeLimits
        {
            get
            {
                return this.useRunTimeLimitsField;
            }
            set
            {
                this.useRunTimeLimitsField = value;
            }
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string Constraints
        {
            get
            {
                return this.constraintsField;
            }
            set
            {
                this.constraintsField = value;
            }
        }

        public string DisplayHint
        {
            get
            {
                return this.displayHintField;
            }
            set
            {
                this.displayHintField = value;
            }
        }

        public string ParamRID
        {
            get
            {
                return this.paramRIDField;
            }
            set
            {
                this.paramRIDField = value;
            }
        }

        public string ArrayParameterRIDsAsString
        {
            get
            {
                return this.arrayParameterRIDsAsStringField;
            }
            set
            {
                this.arrayParameterRIDsAsStringField = value;
            }
        }

        public bool Selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
            }
        }

        public object GlobalVariableName
        {
            get
            {
                return this.globalVariableNameField;
            }
            set
            {
                this.globalVariableNameField = value;
            }
        }

        public object GlobalVariableForLL
        {
            get
            {
                return this.globalVariableForLLField;
            }
            set
            {
                this.globalVariableForLLField = value;
            }
        }

        public object GlobalVariableForUL
        {
            get
            {
                return this.globalVariableForULField;
            }
            set
            {
                this.globalVariableForULField = value;
            }
        }

        public object GlobalVariableNameOther
        {
            get
            {
                return this.globalVariableNameOtherField;
            }
            set
            {
                this.globalVariableNameOtherField = value;
            }
        }

        /// <summary>
        /// Leaf of the recursion: writes one ParameterCls element with fifteen scalar entries and
        /// no children. Only these fields reach AddElement. UpperLimit, LowerLimit and the four
        /// GlobalVariable properties are left out, so differences in them do not show in the delta.
        /// </summary>
        public void CompareTestParameters(string xmlNodeName, SerializeComponentsTheRegistryQTMThisPCTargetTestContainersTestsParameterCls baseRegTestParam, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            
            XmlElement node = xmlDoc.CreateElement(xmlNodeName);
            if (overrideAttrib != null)
                node.SetAttribute("delta", overrideAttrib);
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = node;

            CommonFunctions.AddElement("Name", this.Name, baseRegTestParam.Name, overrideAttrib);
            // NoOfElements, UseRunTimeLimits and Selected are value types. A missing element
            // deserializes to the default (0 or false), so it compares the same as an explicit 0
            // or false.
            CommonFunctions.AddElement("NoOfElements", this.NoOfElements, baseRegTestParam.NoOfElements, overrideAttrib);
            CommonFunctions.AddElement("Value", this.Value, baseRegTestParam.Value, overrideAttrib);
            CommonFunctions.AddElement("Unit", this.Unit, baseRegTestParam.Unit, overrideAttrib);
            CommonFunctions.AddElement("DataType", this.DataType, baseRegTestParam.DataType, overrideAttrib);
            CommonFunctions.AddElement("Type", this.Type, baseRegTestParam.Type, overrideAttrib);
            CommonFunctions.AddElement("EnableDataLoggingAsString", this.EnableDataLoggingAsString, baseRegTestParam.EnableDataLoggingAsString, overrideAttrib);
            CommonFunctions.AddElement("EnableChartingAsString", this.EnableChartingAsString, baseRegTestParam.EnableChartingAsString, overrideAttrib);
            CommonFunctions.AddElement("UseRunTimeLimits", this.UseRunTimeLimits, baseRegTestParam.UseRunTimeLimits, overrideAttrib);
            CommonFunctions.AddElement("Description", this.Description, baseRegTestParam.Description, overrideAttrib);
            CommonFunctions.AddElement("Constraints", this.Constraints, baseRegTestParam.Constraints, overrideAttrib);
            CommonFunctions.AddElement("DisplayHint", this.DisplayHint, baseRegTestParam.DisplayHint, overrideAttrib);
            CommonFunctions.AddElement("ParamRID", this.ParamRID, baseRegTestParam.ParamRID, overrideAttrib);
            CommonFunctions.AddElement("ArrayParameterRIDsAsString", this.ArrayParameterRIDsAsString, baseRegTestParam.ArrayParameterRIDsAsString, overrideAttrib);
            CommonFunctions.AddElement("Selected", this.Selected, baseRegTestParam.Selected, overrideAttrib);
            // Appended to the Parameters wrapper the caller passed in, not directly to the test
            // element.
            parentNode.AppendChild(node);
        }//Compare(test parameter)

    }//End of class regTestParameter

}//Namespace RALNOZA.CompareTestTree
