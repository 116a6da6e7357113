using System;
using System.Xml.Serialization;

namespace RALNOZA.CompareTestTree {
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class SerializeComponents {
		
		private TheTestTreeInfo theTestTreeInfoField;
		
		private RootTest theRootTestField;
		
		private ThePlugInConfig thePlugInConfigField;
		
		private WConfig wConfigField;
		
		private TheRegistry theRegistryField;

		public TheTestTreeInfo theTestTreeInfo {
			get {
				return this.theTestTreeInfoField;
			}
			set {
				this.theTestTreeInfoField = value;
			}
		}
		
		public RootTest theRootTest {
			get {
				return this.theRootTestField;
			}
			set {
				this.theRootTestField = value;
			}
		}
		
		public ThePlugInConfig thePlugInConfig {
			get {
				return this.thePlugInConfigField;
			}
			set {
				this.thePlugInConfigField = value;
			}
		}
		
		public WConfig WConfig {
			get {
				return this.wConfigField;
			}
			set {
				this.wConfigField = value;
			}
		}
		
		public TheRegistry theRegistry {
			get {
				return this.theRegistryField;
			}
			set {
				this.theRegistryField = value;
			}
		}
	}
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class TheTestTreeInfo {
		
		private byte testTreeVersionField;
		
		private string sourceApplicationField;
		
		private string globalExcludeListField;
		
		private QGlobalVariable[] qGlobalVariablesField;

		public byte TestTreeVersion {
			get {
				return this.testTreeVersionField;
			}
			set {
				this.testTreeVersionField = value;
			}
		}
		
		public string SourceApplication {
			get {
				return this.sourceApplicationField;
			}
			set {
				this.sourceApplicationField = value;
			}
		}
		
		public string GlobalExcludeList {
			get {
				return this.globalExcludeListField;
			}
			set {
				this.globalExcludeListField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayItemAttribute("QGlobalVariable", IsNullable=false)]
		public QGlobalVariable[] QGlobalVariables {
			get {
				return this.qGlobalVariablesField;
			}
			set {
				this.qGlobalVariablesField = value;
			}
		}
	}
	
	public class QGlobalVariable {
		
		private string nameField;

		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class ThePlugInConfig {
		
		private byte numPlugInField;
		
		private AllConfig[] allConfigField;
		
		private TestResultsConfig[] testResultsConfigField;

		public byte NumPlugIn {
			get {
				return this.numPlugInField;
			}
			set {
				this.numPlugInField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("AllConfig")]
		public AllConfig[] AllConfig {
			get {
				return this.allConfigField;
			}
			set {
				this.allConfigField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("TestResultsConfig")]
		public TestResultsConfig[] TestResultsConfig {
			get {
				return this.testResultsConfigField;
			}
			set {
				this.testResultsConfigField = value;
			}
		}
		public  virtual void ComparePlugInConfig(ThePlugInConfig modPlugin, ThePlugInConfig basePlugin, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            int i, j, k;
            TestResultsConfig baseResultsConfig = null, modResultsConfig = null;
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddElement("NumPlugIn", modPlugin.NumPlugIn, basePlugin.NumPlugIn, overrideAttrib);
            if ((basePlugin.TestResultsConfig != null) || (modPlugin.TestResultsConfig != null))
            {
                if (basePlugin.TestResultsConfig != null)
                for (i = 0; i < basePlugin.TestResultsConfig.Length; i++)
                {
                    k = -1;
                    baseResultsConfig = (TestResultsConfig)basePlugin.TestResultsConfig.GetValue(i);
                    if (modPlugin.TestResultsConfig != null)
                    for (j = 0; j < modPlugin.TestResultsConfig.Length; j++)
                    {
                        modResultsConfig = (TestResultsConfig)modPlugin.TestResultsConfig.GetValue(j);
                        if (baseResultsConfig.PlugInName == modResultsConfig.PlugInName)
                        {
                            k = j;
                            break;
                        }
                    }
                    if (k < 0)
                    {
                        baseResultsConfig.CompareTestResultsConfig("TestResultsConfig", baseResultsConfig, "Remove", ref xmlDoc, ref parentNode);
                    }
                    else
                    {
                        modResultsConfig = (TestResultsConfig)modPlugin.TestResultsConfig.GetValue(k);
                        modResultsConfig.CompareTestResultsConfig("TestResultsConfig", baseResultsConfig, overrideAttrib, ref xmlDoc, ref parentNode);
                    }
                }
                if (modPlugin.TestResultsConfig != null)
                for (i = 0; i < modPlugin.TestResultsConfig.Length; i++)
                {
                    k = -1;
                    modResultsConfig = (TestResultsConfig)modPlugin.TestResultsConfig.GetValue(i);
                    if (basePlugin.TestResultsConfig != null)
                    for (j = 0; j < basePlugin.TestResultsConfig.Length; j++)
                    {
                        baseResultsConfig = (TestResultsConfig)basePlugin.TestResultsConfig.GetValue(j);
                        if (modResultsConfig.PlugInName == baseResultsConfig.PlugInName)
                        {
                            k = j;
                            break;
                        }
                    }
                    if (k < 0)
                    {
                        modResultsConfig.CompareTestResultsConfig("TestResultsConfig", modResultsConfig, "Add", ref xmlDoc, ref parentNode);
                    }
                }
            }
        }
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class AllConfig {
		
		private string plugInNameField;
		
		private object[] arrayOfAnyTypeField;
		
		private string[] stringField;
		
		private string[] plugInConfigNamesField;

		public string PlugInName {
			get {
				return this.plugInNameField;
			}
			set {
				this.plugInNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("ArrayOfAnyType")]
		public object[] ArrayOfAnyType {
			get {
				return this.arrayOfAnyTypeField;
			}
			set {
				this.arrayOfAnyTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("string")]
		public string[] @string {
			get {
				return this.stringField;
			}
			set {
				this.stringField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("PlugInConfigNames")]
		public string[] PlugInConfigNames {
			get {
				return this.plugInConfigNamesField;
			}
			set {
				this.plugInConfigNamesField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class TestResultsConfig {
		
		private string plugInNameField;
		
		private string[] stringField;
		
		private string[] plugInConfigNamesField;

		public string PlugInName {
			get {
				return this.plugInNameField;
			}
			set {
				this.plugInNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("string")]
		public string[] @string {
			get {
				return this.stringField;
			}
			set {
				this.stringField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("PlugInConfigNames")]
		public string[] PlugInConfigNames {
			get {
				return this.plugInConfigNamesField;
			}
			set {
				this.plugInConfigNamesField = value;
			}
		}
        public  virtual void CompareTestResultsConfig(string xmlTagName, TestResultsConfig baseTestResultsConfig, string overrideAttrib,  ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            int i, j, k;
            System.Xml.XmlElement xmlLeafNode = xmlDoc.CreateElement(xmlTagName);
            if (overrideAttrib != null)
            {
                xmlLeafNode.SetAttribute("delta", overrideAttrib);
            }
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = xmlLeafNode;
            CommonFunctions.AddElement("PlugInName", PlugInName, baseTestResultsConfig.PlugInName, overrideAttrib);
            if (baseTestResultsConfig.@string != null)
            {
                for (i = 0; i < baseTestResultsConfig.@string.Length; i++)
                {
                    k = -1;
                    if (this.@string != null)
                        for (j = 0; j < @string.Length; j++)
                        {
                            if (baseTestResultsConfig.@string.GetValue(i).ToString() == this.@string.GetValue(j).ToString())
                            {
                                k = j;
                                break;
                            }
                        }
                    if (k < 0)
                    {
                        CommonFunctions.AddElement("string",baseTestResultsConfig.@string.GetValue(i).ToString(), baseTestResultsConfig.@string.GetValue(i).ToString(), "Remove");
                    }
                    else
                    {
                        CommonFunctions.AddElement("string", this.@string.GetValue(k).ToString(), baseTestResultsConfig.@string.GetValue(i).ToString(), overrideAttrib);
                    }
                }
            }
            if (this.@string != null)
            {
                for (i = 0; i < this.@string.Length; i++)
                {
                    k = -1;
                    if(baseTestResultsConfig.@string!=null)
                    for (j = 0; j < baseTestResultsConfig.@string.Length; j++)
                    {
                        if (this.@string.GetValue(i).ToString() == baseTestResultsConfig.@string.GetValue(j).ToString())
                        {
                            k = j;
                            break;
                        }
                    }
                    if (k < 0)
                    {
                        CommonFunctions.AddElement("string", this.@string.GetValue(i).ToString(), this.@string.GetValue(i).ToString(), "Add");
                    }
                }
            }
            if (baseTestResultsConfig.PlugInConfigNames != null)
            {
                for (i = 0; i < baseTestResultsConfig.PlugInConfigNames.Length; i++)
                {
                    k = -1;
                    if (PlugInConfigNames != null)
                        for (j = 0; j < PlugInConfigNames.Length; j++)
                        {
                            if (baseTestResultsConfig.PlugInConfigNames.GetValue(i).ToString() == PlugInConfigNames.GetValue(j).ToString())
                            {
                                k = j;
                            }
                        }
                    if (k < 0)
                    {
                        CommonFunctions.AddElement("PlugInConfigNames", baseTestResultsConfig.PlugInConfigNames.GetValue(i).ToString(), baseTestResultsConfig.PlugInConfigNames.GetValue(i).ToString(), "Remove");
                    }
                    else
                    {
                        CommonFunctions.AddElement("PlugInConfigNames", PlugInConfigNames.GetValue(k).ToString(), baseTestResultsConfig.PlugInConfigNames.GetValue(i).ToString(), overrideAttrib);
                    }
                }
            }
            if (PlugInConfigNames != null)
            {
                for (i = 0; i < PlugInConfigNames.Length; i++)
                {
                    k = -1;
                    if (baseTestResultsConfig.PlugInConfigNames != null)
                        for (j = 0; j < baseTestResultsConfig.PlugInConfigNames.Length; j++)
                        {
                            if (PlugInConfigNames.GetValue(i).ToString() == baseTestResultsConfig.PlugInConfigNames.GetValue(j).ToString())
                            {
                                k = j;
                            }
                        }
                    if (k < 0)
                    {
                        CommonFunctions.AddElement("PlugInConfigNames", PlugInConfigNames.GetValue(i).ToString(), PlugInConfigNames.GetValue(i).ToString(), "Add");
                    }
                }
            }
            parentNode.AppendChild(xmlLeafNode);
        }
    }
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class WConfig {
		
		private bool resetGlobalVariablesField;
		
		private bool suppressSerialNumberDialogField;
		
		private bool suppressResultsDialogField;
		
		private bool showFailedTestsField;
		
		private bool clearSerialNumberField;
		
		private object customLinkAppNameField;
		
		private object customLinkAppArgsField;
		
		private string customAppToolTipField;
		
		private object alwaysOpenFileField;
		
		private bool openPreviousFileField;
		
		private bool simulationModeField;
		
		private byte recentFileListSizeField;
		
		private bool suppressWarningsField;
		
		private bool verifyDllVersionField;
		
		private bool saveAllDebugWindowsField;
		
		private bool showDebugMessagesField;
		
		private bool showToolTipsField;
		
		private string iconSizeField;
		
		private string iconTypeField;
		
		private bool enableTracingField;
		
		private string debugWindowSaveLocationField;
		
		private bool saveDebugOnlyOnFailField;
		
		private bool saveInSubFoldersField;
		
		private string testResultsSaveLocationField;
		
		private WConfigSFont sFontField;
		
		private object lastUsedSerialNumberField;
		
		private string startUpTTDPluginField;
		
		private string debugTraceLevelField;
		
		private bool seperateTraceLevelWindowsField;
		
		private string debugWindowUpdateOptionField;
		
		private bool autoScrollDebugWindowsField;
		
		private string testResultMessageProcessingOptionField;

		public bool ResetGlobalVariables {
			get {
				return this.resetGlobalVariablesField;
			}
			set {
				this.resetGlobalVariablesField = value;
			}
		}
		
		public bool SuppressSerialNumberDialog {
			get {
				return this.suppressSerialNumberDialogField;
			}
			set {
				this.suppressSerialNumberDialogField = value;
			}
		}
		
		public bool SuppressResultsDialog {
			get {
				return this.suppressResultsDialogField;
			}
			set {
				this.suppressResultsDialogField = value;
			}
		}
		
		public bool ShowFailedTests {
			get {
				return this.showFailedTestsField;
			}
			set {
				this.showFailedTestsField = value;
			}
		}
		
		public bool ClearSerialNumber {
			get {
				return this.clearSerialNumberField;
			}
			set {
				this.clearSerialNumberField = value;
			}
		}
		
		public object CustomLinkAppName {
			get {
				return this.customLinkAppNameField;
			}
			set {
				this.customLinkAppNameField = value;
			}
		}
		
		public object CustomLinkAppArgs {
			get {
				return this.customLinkAppArgsField;
			}
			set {
				this.customLinkAppArgsField = value;
			}
		}
		
		public string CustomAppToolTip {
			get {
				return this.customAppToolTipField;
			}
			set {
				this.customAppToolTipField = value;
			}
		}
		
		public object AlwaysOpenFile {
			get {
				return this.alwaysOpenFileField;
			}
			set {
				this.alwaysOpenFileField = value;
			}
		}
		
		public bool OpenPreviousFile {
			get {
				return this.openPreviousFileField;
			}
			set {
				this.openPreviousFileField = value;
			}
		}
		
		public bool SimulationMode {
			get {
				return this.simulationModeField;
			}
			set {
				this.simulationModeField = value;
			}
		}
		
		public byte RecentFileListSize {
			get {
				return this.recentFileListSizeField;
			}
			set {
				this.recentFileListSizeField = value;
			}
		}
		
		public bool SuppressWarnings {
			get {
				return this.suppressWarningsField;
			}
			set {
				this.suppressWarningsField = value;
			}
		}
		
		public bool VerifyDllVersion {
			get {
				return this.verifyDllVersionField;
			}
			set {
				this.verifyDllVersionField = value;
			}
		}
		
		public bool SaveAllDebugWindows {
			get {
				return this.saveAllDebugWindowsField;
			}
			set {
				this.saveAllDebugWindowsField = value;
			}
		}
		
		public bool ShowDebugMessages {
			get {
				return this.showDebugMessagesField;
			}
			set {
				this.showDebugMessagesField = value;
			}
		}
		
		public bool ShowToolTips {
			get {
				return this.showToolTipsField;
			}
			set {
				this.showToolTipsField = value;
			}
		}
		
		public string IconSize {
			get {
				return this.iconSizeField;
			}
			set {
				this.iconSizeField = value;
			}
		}
		
		public string IconType {
			get {
				return this.iconTypeField;
			}
			set {
				this.iconTypeField = value;
			}
		}
		
		public bool EnableTracing {
			get {
				return this.enableTracingField;
			}
			set {
				this.enableTracingField = value;
			}
		}
		
		public string DebugWindowSaveLocation {
			get {
				return this.debugWindowSaveLocationField;
			}
			set {
				this.debugWindowSaveLocationField = value;
			}
		}
		
		public bool SaveDebugOnlyOnFail {
			get {
				return this.saveDebugOnlyOnFailField;
			}
			set {
				this.saveDebugOnlyOnFailField = value;
			}
		}
		
		public bool SaveInSubFolders {
			get {
				return this.saveInSubFoldersField;
			}
			set {
				this.saveInSubFoldersField = value;
			}
		}
		
		public string TestResultsSaveLocation {
			get {
				return this.testResultsSaveLocationField;
			}
			set {
				this.testResultsSaveLocationField = value;
			}
		}
		
		public WConfigSFont sFont {
			get {
				return this.sFontField;
			}
			set {
				this.sFontField = value;
			}
		}
		
		public object LastUsedSerialNumber {
			get {
				return this.lastUsedSerialNumberField;
			}
			set {
				this.lastUsedSerialNumberField = value;
			}
		}
		
		public string StartUpTTDPlugin {
			get {
				return this.startUpTTDPluginField;
			}
			set {
				this.startUpTTDPluginField = value;
			}
		}
		
		public string DebugTraceLevel {
			get {
				return this.debugTraceLevelField;
			}
			set {
				this.debugTraceLevelField = value;
			}
		}
		
		public bool SeperateTraceLevelWindows {
			get {
				return this.seperateTraceLevelWindowsField;
			}
			set {
				this.seperateTraceLevelWindowsField = value;
			}
		}
		
		public string DebugWindowUpdateOption {
			get {
				return this.debugWindowUpdateOptionField;
			}
			set {
				this.debugWindowUpdateOptionField = value;
			}
		}
		
		public bool AutoScrollDebugWindows {
			get {
				return this.autoScrollDebugWindowsField;
			}
			set {
				this.autoScrollDebugWindowsField = value;
			}
		}
		
		public string TestResultMessageProcessingOption {
			get {
				return this.testResultMessageProcessingOptionField;
			}
			set {
				this.testResultMessageProcessingOptionField = value;
			}
		}
        public virtual void CompareWConfig(WConfig modWConfig, WConfig baseWConfig, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            WConfigSFont baseFont;
            WConfigSFont modFont;
            System.Xml.XmlElement FontNode = null;
            baseFont = baseWConfig.sFont;
            modFont = modWConfig.sFont;
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddElement("ResetGlobalVariables", modWConfig.ResetGlobalVariables, baseWConfig.ResetGlobalVariables, overrideAttrib);
            CommonFunctions.AddElement("SuppressSerialNumberDialog", modWConfig.SuppressSerialNumberDialog, baseWConfig.SuppressSerialNumberDialog, overrideAttrib);
            CommonFunctions.AddElement("SuppressResultsDialog", modWConfig.SuppressResultsDialog, baseWConfig.SuppressResultsDialog, overrideAttrib);
            CommonFunctions.AddElement("ShowFailedTests", modWConfig.ShowFailedTests, baseWConfig.ShowFailedTests, overrideAttrib);
            CommonFunctions.AddElement("ClearSerialNumber", modWConfig.ClearSerialNumber, baseWConfig.ClearSerialNumber, overrideAttrib);
            CommonFunctions.AddElement("CustomAppToolTip", modWConfig.CustomAppToolTip, baseWConfig.CustomAppToolTip, overrideAttrib);
            CommonFunctions.AddElement("OpenPreviousFile", modWConfig.OpenPreviousFile, baseWConfig.OpenPreviousFile, overrideAttrib);
            CommonFunctions.AddElement("SimulationMode", modWConfig.SimulationMode, baseWConfig.SimulationMode, overrideAttrib);
            CommonFunctions.AddElement("RecentFileListSize", modWConfig.RecentFileListSize, baseWConfig.RecentFileListSize, overrideAttrib);
            CommonFunctions.AddElement("SuppressWarnings", modWConfig.SuppressWarnings, baseWConfig.SuppressWarnings, overrideAttrib);
            CommonFunctions.AddElement("VerifyDllVersion", modWConfig.VerifyDllVersion, baseWConfig.VerifyDllVersion, overrideAttrib);
            CommonFunctions.AddElement("SaveAllDebugWindows", modWConfig.SaveAllDebugWindows, baseWConfig.SaveAllDebugWindows, overrideAttrib);
            CommonFunctions.AddElement("ShowDebugMessages", modWConfig.ShowDebugMessages, baseWConfig.ShowDebugMessages, overrideAttrib);
            CommonFunctions.AddElement("ShowToolTips", modWConfig.ShowToolTips, baseWConfig.ShowToolTips, overrideAttrib);
            CommonFunctions.AddElement("IconSize", modWConfig.IconSize, baseWConfig.IconSize, overrideAttrib);
            CommonFunctions.AddElement("IconType", modWConfig.IconType, baseWConfig.IconType, overrideAttrib);
            CommonFunctions.AddElement("EnableTracing", modWConfig.EnableTracing, baseWConfig.EnableTracing, overrideAttrib);
            CommonFunctions.AddElement("DebugWindowSaveLocation", modWConfig.DebugWindowSaveLocation, baseWConfig.DebugWindowSaveLocation, overrideAttrib);
            CommonFunctions.AddElement("SaveDebugOnlyOnFail", modWConfig.SaveDebugOnlyOnFail, baseWConfig.SaveDebugOnlyOnFail, overrideAttrib);
            CommonFunctions.AddElement("SaveInSubFolders", modWConfig.SaveInSubFolders, baseWConfig.SaveInSubFolders, overrideAttrib);
            CommonFunctions.AddElement("TestResultsSaveLocation", modWConfig.TestResultsSaveLocation, baseWConfig.TestResultsSaveLocation, overrideAttrib);
            CommonFunctions.AddElement("StartUpTTDPlugin", modWConfig.StartUpTTDPlugin, baseWConfig.StartUpTTDPlugin, overrideAttrib);
            CommonFunctions.AddElement("DebugTraceLevel", modWConfig.DebugTraceLevel, baseWConfig.DebugTraceLevel, overrideAttrib);
            CommonFunctions.AddElement("SeperateTraceLevelWindows", modWConfig.SeperateTraceLevelWindows, baseWConfig.SeperateTraceLevelWindows, overrideAttrib);
            CommonFunctions.AddElement("DebugWindowUpdateOption", modWConfig.DebugWindowUpdateOption, baseWConfig.DebugWindowUpdateOption, overrideAttrib);
            CommonFunctions.AddElement("AutoScrollDebugWindows", modWConfig.AutoScrollDebugWindows, baseWConfig.AutoScrollDebugWindows, overrideAttrib);
            CommonFunctions.AddElement("TestResultMessageProcessingOption", modWConfig.TestResultMessageProcessingOption, baseWConfig.TestResultMessageProcessingOption, overrideAttrib);
            FontNode = xmlDoc.CreateElement("sFont");
            modFont.CompareWConfigSFont(baseFont, overrideAttrib, ref xmlDoc, ref FontNode);
            parentNode.AppendChild(FontNode);
        }
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class WConfigSFont {
		
		private string fontFamilyField;
		
		private string graphicsUnitField;
		
		private byte sizeField;
		
		private string styleField;

		public string FontFamily {
			get {
				return this.fontFamilyField;
			}
			set {
				this.fontFamilyField = value;
			}
		}
		
		public string GraphicsUnit {
			get {
				return this.graphicsUnitField;
			}
			set {
				this.graphicsUnitField = value;
			}
		}
		
		public byte Size {
			get {
				return this.sizeField;
			}
			set {
				this.sizeField = value;
			}
		}
		
		public string Style {
			get {
				return this.styleField;
			}
			set {
				this.styleField = value;
			}
		}
        public  virtual void CompareWConfigSFont(WConfigSFont baseWConfigFont, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
	        if (overrideAttrib != null)
            {
                parentNode.SetAttribute("delta", overrideAttrib);
            }
            CommonFunctions.RootDoc = xmlDoc;
            CommonFunctions.ParentNode = parentNode;
            CommonFunctions.AddElement("FontFamily", FontFamily, baseWConfigFont.FontFamily, overrideAttrib);
            CommonFunctions.AddElement("GraphicsUnit", GraphicsUnit, baseWConfigFont.GraphicsUnit, overrideAttrib);
            CommonFunctions.AddElement("Size", Size, baseWConfigFont.Size, overrideAttrib);
            CommonFunctions.AddElement("Style", Style, baseWConfigFont.Style, overrideAttrib);
        }
    }
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class TheRegistry {
		
		private ThisPCTarget qTMThisPCTargetField;

		public ThisPCTarget QTMThisPCTarget {
			get {
				return this.qTMThisPCTargetField;
			}
			set {
				this.qTMThisPCTargetField = value;
			}
		}
        public virtual void CompareRegistry(TheRegistry modRegistry, TheRegistry baseRegistry, string overrideAttrib, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode)
        {
            ThisPCTarget baseConfig, modConfig;
            baseConfig = baseRegistry.QTMThisPCTarget;
            modConfig = modRegistry.QTMThisPCTarget;
            modConfig.CompareQTMThisPCTarget("QTMThisPCTarget", baseConfig, overrideAttrib, ref xmlDoc, ref parentNode);
        }
    }
}
