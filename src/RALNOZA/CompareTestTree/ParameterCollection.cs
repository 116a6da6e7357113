/*
 * Wraps the test parameter list, and XmlSerializer reads and writes each ArrayList item as a
 * TestParameter element.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace RALNOZA.CompareTestTree
{
    [Serializable()]
    public class ParameterCollection
    { 
        private ArrayList testParams = new ArrayList();

        #region Class Properties
        [XmlElementAttribute(typeof(TestParameter))]
        public ArrayList ParameterCls
        {
            set { testParams = value; }
            get { return testParams; }
        }
        #endregion

    }
}
