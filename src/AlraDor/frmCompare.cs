/*
 * Compares two test-tree files and shows their differences as an XML report rendered through a
 * stylesheet. Run Compare only marks a run as pending and loads a blank page. The browser's
 * DocumentCompleted handler then deserializes both files, builds the report through CreateXmlDoc
 * and ParseTree, saves it to one fixed temporary file and navigates to it. A static DisplayReport
 * flag stops that handler from running again when the report page itself finishes loading. Save
 * and open-externally both work from the same temporary file, so their buttons stay disabled until
 * a run has written it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Xml.Serialization;
using RALNOZA.CompareTestTree;

namespace AlraDor
{
	public class frmCompare : System.Windows.Forms.Form
	{
		#region Initialization Code
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox txtOldPath;
		private System.Windows.Forms.TextBox txtNewPath;
		private System.Windows.Forms.Button btnOpenFile1;
		private System.Windows.Forms.Button btnOpenFile2;
		private System.Windows.Forms.Button btnRunCompare;
		private System.Windows.Forms.Button xpBtnOpenIE;
		private System.Windows.Forms.Button btnSaveResults;
		private System.Windows.Forms.StatusBar fileCompareStatus;
		private System.Windows.Forms.OpenFileDialog dlgOpenXML;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.GroupBox groupOriginalFile;
		private System.Windows.Forms.GroupBox groupUpdatedFile;
		private System.Windows.Forms.Button btnAbout;
		private System.Windows.Forms.CheckBox chkXLSSource;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.WebBrowser wbBrowse;
		private System.Windows.Forms.GroupBox groupBox2;

		/// <summary>
		/// Releases the designer's component container only on explicit disposal; base.Dispose runs
		/// in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompare));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtOldPath = new System.Windows.Forms.TextBox();
            this.txtNewPath = new System.Windows.Forms.TextBox();
            this.btnOpenFile1 = new System.Windows.Forms.Button();
            this.btnOpenFile2 = new System.Windows.Forms.Button();
            this.btnRunCompare = new System.Windows.Forms.Button();
            this.xpBtnOpenIE = new System.Windows.Forms.Button();
            this.btnSaveResults = new System.Windows.Forms.Button();
            this.fileCompareStatus = new System.Windows.Forms.StatusBar();
            this.dlgOpenXML = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.groupOriginalFile = new System.Windows.Forms.GroupBox();
            this.groupUpdatedFile = new System.Windows.Forms.GroupBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.chkXLSSource = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wbBrowse = new System.Windows.Forms.WebBrowser();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupOriginalFile.SuspendLayout();
            this.groupUpdatedFile.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(7, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 96);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Legend";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 71);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // txtOldPath
            // 
            this.txtOldPath.Location = new System.Drawing.Point(10, 17);
            this.txtOldPath.Name = "txtOldPath";
            this.txtOldPath.Size = new System.Drawing.Size(384, 20);
            this.txtOldPath.TabIndex = 26;
            // 
            // txtNewPath
            // 
            this.txtNewPath.Location = new System.Drawing.Point(9, 19);
            this.txtNewPath.Name = "txtNewPath";
            this.txtNewPath.Size = new System.Drawing.Size(384, 20);
            this.txtNewPath.TabIndex = 27;
            // 
            // btnOpenFile1
            // 
            this.btnOpenFile1.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFile1.Image")));
            this.btnOpenFile1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile1.Location = new System.Drawing.Point(410, 15);
            this.btnOpenFile1.Name = "btnOpenFile1";
            this.btnOpenFile1.Size = new System.Drawing.Size(88, 23);
            this.btnOpenFile1.TabIndex = 29;
            this.btnOpenFile1.Text = "   Open File 1";
            this.btnOpenFile1.Click += new System.EventHandler(this.btnOpenFile1_Click);
            // 
            // btnOpenFile2
            // 
            this.btnOpenFile2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenFile2.Image")));
            this.btnOpenFile2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenFile2.Location = new System.Drawing.Point(409, 16);
            this.btnOpenFile2.Name = "btnOpenFile2";
            this.btnOpenFile2.Size = new System.Drawing.Size(88, 23);
            this.btnOpenFile2.TabIndex = 30;
            this.btnOpenFile2.Text = "   Open File 2";
            this.btnOpenFile2.Click += new System.EventHandler(this.btnOpenFile2_Click);
            // 
            // btnRunCompare
            // 
            this.btnRunCompare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRunCompare.Image = ((System.Drawing.Image)(resources.GetObject("btnRunCompare.Image")));
            this.btnRunCompare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRunCompare.Location = new System.Drawing.Point(761, 19);
            this.btnRunCompare.Name = "btnRunCompare";
            this.btnRunCompare.Size = new System.Drawing.Size(128, 48);
            this.btnRunCompare.TabIndex = 31;
            this.btnRunCompare.Text = "       Run Compare";
            this.btnRunCompare.Click += new System.EventHandler(this.btnRunCompare_Click);
            // 
            // xpBtnOpenIE
            // 
            this.xpBtnOpenIE.BackColor = System.Drawing.SystemColors.Control;
            this.xpBtnOpenIE.Image = ((System.Drawing.Image)(resources.GetObject("xpBtnOpenIE.Image")));
            this.xpBtnOpenIE.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xpBtnOpenIE.Location = new System.Drawing.Point(897, 19);
            this.xpBtnOpenIE.Name = "xpBtnOpenIE";
            this.xpBtnOpenIE.Size = new System.Drawing.Size(151, 48);
            this.xpBtnOpenIE.TabIndex = 32;
            this.xpBtnOpenIE.Text = "       Open result in Internet Explorer";
            this.xpBtnOpenIE.UseVisualStyleBackColor = false;
            this.xpBtnOpenIE.Click += new System.EventHandler(this.xpBtnOpenIE_Click);
            // 
            // btnSaveResults
            // 
            this.btnSaveResults.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveResults.Image")));
            this.btnSaveResults.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveResults.Location = new System.Drawing.Point(761, 77);
            this.btnSaveResults.Name = "btnSaveResults";
            this.btnSaveResults.Size = new System.Drawing.Size(128, 48);
            this.btnSaveResults.TabIndex = 33;
            this.btnSaveResults.Text = "Save Results";
            this.btnSaveResults.Click += new System.EventHandler(this.btnSaveResults_Click);
            // 
            // fileCompareStatus
            // 
            this.fileCompareStatus.Location = new System.Drawing.Point(0, 568);
            this.fileCompareStatus.Name = "fileCompareStatus";
            this.fileCompareStatus.Size = new System.Drawing.Size(1054, 22);
            this.fileCompareStatus.TabIndex = 35;
            // 
            // dlgOpenXML
            // 
            this.dlgOpenXML.FileName = "openFileDialog1";
            // 
            // groupOriginalFile
            // 
            this.groupOriginalFile.Controls.Add(this.btnOpenFile1);
            this.groupOriginalFile.Controls.Add(this.txtOldPath);
            this.groupOriginalFile.Location = new System.Drawing.Point(245, 19);
            this.groupOriginalFile.Name = "groupOriginalFile";
            this.groupOriginalFile.Size = new System.Drawing.Size(509, 48);
            this.groupOriginalFile.TabIndex = 36;
            this.groupOriginalFile.TabStop = false;
            this.groupOriginalFile.Text = "Original File";
            // 
            // groupUpdatedFile
            // 
            this.groupUpdatedFile.Controls.Add(this.btnOpenFile2);
            this.groupUpdatedFile.Controls.Add(this.txtNewPath);
            this.groupUpdatedFile.Location = new System.Drawing.Point(247, 73);
            this.groupUpdatedFile.Name = "groupUpdatedFile";
            this.groupUpdatedFile.Size = new System.Drawing.Size(507, 48);
            this.groupUpdatedFile.TabIndex = 37;
            this.groupUpdatedFile.TabStop = false;
            this.groupUpdatedFile.Text = "Updated File";
            // 
            // btnAbout
            // 
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAbout.Location = new System.Drawing.Point(898, 97);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(127, 24);
            this.btnAbout.TabIndex = 38;
            this.btnAbout.Text = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // chkXLSSource
            // 
            this.chkXLSSource.AutoSize = true;
            this.chkXLSSource.Checked = true;
            this.chkXLSSource.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkXLSSource.Location = new System.Drawing.Point(905, 73);
            this.chkXLSSource.Name = "chkXLSSource";
            this.chkXLSSource.Size = new System.Drawing.Size(120, 17);
            this.chkXLSSource.TabIndex = 40;
            this.chkXLSSource.Text = "Use local stylesheet";
            this.chkXLSSource.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(7, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "*Pre and Post test conditions are not verified in this release";
            // 
            // wbBrowse
            // 
            this.wbBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbBrowse.Location = new System.Drawing.Point(0, 153);
            this.wbBrowse.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbBrowse.Name = "wbBrowse";
            this.wbBrowse.Size = new System.Drawing.Size(1054, 415);
            this.wbBrowse.TabIndex = 42;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.groupOriginalFile);
            this.groupBox2.Controls.Add(this.btnAbout);
            this.groupBox2.Controls.Add(this.chkXLSSource);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.groupUpdatedFile);
            this.groupBox2.Controls.Add(this.btnRunCompare);
            this.groupBox2.Controls.Add(this.xpBtnOpenIE);
            this.groupBox2.Controls.Add(this.btnSaveResults);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1054, 153);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            // 
            // frmCompare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 590);
            this.Controls.Add(this.wbBrowse);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.fileCompareStatus);
            this.Name = "frmCompare";
            this.Text = "IXDANOR tree diff tool";
            this.Load += new System.EventHandler(this.frmCompare_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupOriginalFile.ResumeLayout(false);
            this.groupOriginalFile.PerformLayout();
            this.groupUpdatedFile.ResumeLayout(false);
            this.groupUpdatedFile.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

        private const string STYLESHEET_NAME = "IXDANORTreeDelta.xsl";
        private const string IXDANOR_DATA_PATH = @"C:\TALVAVAN\IXDANOR\Temp";
        /// <summary>
        /// Every run overwrites this one file in the data folder, so only the latest report can be
        /// saved or opened.
        /// </summary>
        private const string TEMP_RESULT_FILENAME = "result.xml";

		public frmCompare()
		{
			InitializeComponent();

            // Resolved once here; the save, open-externally and display steps all read this same
            // path.
            tempResultFilePath = Path.Combine(IXDANOR_DATA_PATH, TEMP_RESULT_FILENAME);
            // Created up front so the first xmlDoc.Save in wbBrowse_DocumentCompleted does not
            // fail on a missing folder; CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(IXDANOR_DATA_PATH))
            {
                Directory.CreateDirectory(IXDANOR_DATA_PATH);
            }
		}

        public string BaseFile
        {
            set
            {
                baseFile = value;
            }
            get
            {
                return baseFile;
            }
        }

        public string ModifiedFile
        {
            set
            {
                modifiedFile = value;
            }
            get
            {
                return modifiedFile;
            }
        }

        public string ReportPath
        {
            set
            {
                reportPath = value;
            }
            get
            {
                return reportPath;
            }
        }

		private string baseFile;
		private string modifiedFile;
        private string reportPath;
        private string tempResultFilePath;

		/// <summary>
		///  Creates Xml Doc.
		/// </summary>
		private void CreateXmlDoc(out XmlDocument xmlDoc, out XmlNode xmlSerializeElt)
		{
			// Builds the report skeleton in order: a default XML declaration, an xml-stylesheet
			// instruction, then rootnode containing SerializeComponents, which is handed back so
			// callers can append the diff sections under it.
			xmlDoc = new XmlDocument();
			XmlNode docNode;
			docNode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
			xmlDoc.AppendChild(docNode);
            string xslPath;

            // The box is checked by default, which picks a stylesheet in a IXDANORStyleSheets folder
            // one level above the startup folder; unchecked, a fixed shared network path is used
            // instead.
            if (chkXLSSource.Checked)
            {
                xslPath = "type='text/xsl' href='" + Application.StartupPath + @"\..\IXDANORStyleSheets\IXDANORTreeDelta.xsl'";
            }
            else
            {
                xslPath = @"type='text/xsl' href='\\stylesheets.example\web\XSLT\IXDANORTreeDelta.xsl'";
            }

            // The instruction has to precede the root element; a browser opening the saved file
            // uses it to render the report through the stylesheet.
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("xml-stylesheet", xslPath));

            XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, "rootnode", "");
            xmlDoc.AppendChild(rootNode);

			xmlSerializeElt = xmlDoc.CreateNode(XmlNodeType.Element, "SerializeComponents", "");
			rootNode.AppendChild(xmlSerializeElt);
		}

		/// <summary>
		/// Loads the xml File.
		/// </summary>
		private void LoadTree(string filename, out SerializeComponents tree)
		{
            // Opened read-only before the try, so a missing or locked file throws here and reaches
            // the caller unwrapped.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(SerializeComponents));
				// The whole file must deserialize as SerializeComponents; any mismatch throws and
				// nothing is assigned to tree.
				tree = (SerializeComponents)serializer.Deserialize(fs);
			} 
			catch (Exception ex) 
			{
				// Rewrapped with the same message, which the caller shows in the status bar.
				throw new Exception(ex.Message, ex);
			}
			finally 
			{
				// Closes the stream on success and on failure alike, so a failed load does not
				// keep the file open.
				fs.Close();
			}
		}

		private void ParseTree(SerializeComponents baseTree, SerializeComponents modifiedTree, ref XmlDocument xmlDoc, ref XmlNode parentNode)
		{
			// The root test, plug-in config, WConfig and registry sections, written as Compare.CompareTrees writes them.
			CompareTestTree.Compare.ParseTree(baseTree, modifiedTree, ref xmlDoc, ref parentNode);

			// Statistics is written last, after every comparison has run; its counters are reset
			// at the start of each run in wbBrowse_DocumentCompleted.
			fileCompareStatus.Text = "Calculating the statistics..";
			XmlElement elt = xmlDoc.CreateElement("Statistics");
			Statistics.GlobalStatistic(ref xmlDoc, ref elt);
			parentNode.AppendChild(elt);
		}

        public static void IEOpenOnURL(string sURL)
        {
            // The path is passed as the browser's command-line argument; a launch failure is shown
            // in a message box and not rethrown, so callers need no handling.
            try
            {
                Process browser = new Process();
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = GetIEPath();
                browser.StartInfo.Arguments = sURL;
                browser.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to launch internet explorer " + ex.Message);
            }
        }

        private static string GetIEPath()
        {
            const string relative32Path = @"Internet Explorer\iexplore.exe";

            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            // PROCESSOR_ARCHITECTURE reports the bitness of the running process. A 64-bit process
            // is pointed at the 32-bit Program Files folder, so the returned path targets the
            // 32-bit iexplore.exe either way.
            if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToLower() == "amd64")
            {
                // 64 bit system
                programFilesPath = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Path.Combine(programFilesPath, relative32Path);
        }

        private void btnOpenFile1_Click(object sender, System.EventArgs e)
        {
            // The dialog is shared with btnOpenFile2, so every option is set again on each click;
            // clearing FileName stops the other button's last pick from being prefilled.
            // Cancelling leaves the text box unchanged.
            dlgOpenXML.CheckPathExists = true;
            dlgOpenXML.ValidateNames = true;
            dlgOpenXML.RestoreDirectory = true;
            dlgOpenXML.CheckFileExists = true;
            dlgOpenXML.FileName = "";
            dlgOpenXML.Filter = "xtt files(*.xtt)|*.xtt|All files(*.*)|*.*";
            dlgOpenXML.Title = "Select Test tree 1";
            if (dlgOpenXML.ShowDialog() == DialogResult.OK)
                txtOldPath.Text = dlgOpenXML.FileName.Trim();
        }

        private void btnOpenFile2_Click(object sender, System.EventArgs e)
        {
            dlgOpenXML.CheckPathExists = true;
            dlgOpenXML.ValidateNames = true;
            dlgOpenXML.RestoreDirectory = true;
            dlgOpenXML.CheckFileExists = true;
            dlgOpenXML.FileName = "";
            dlgOpenXML.Filter = "xtt files(*.xtt)|*.xtt|All files(*.*)|*.*";
            dlgOpenXML.Title = "Select Test tree 2";
            if (dlgOpenXML.ShowDialog() == DialogResult.OK)
                txtNewPath.Text = dlgOpenXML.FileName.Trim();
        }

        private void btnSaveResults_Click(object sender, System.EventArgs e)
        {
            try
            {
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.Filter = "XML files(*.xml)|*.xml|All files(*.*)|*.*";
                dlgSaveFile.OverwritePrompt = true;
                dlgSaveFile.ValidateNames = true;
                dlgSaveFile.Title = "Compare Test Tree Report";
                // Offers the temporary file's own name as the default name.
                dlgSaveFile.FileName = TEMP_RESULT_FILENAME;
                // Copies the latest temporary result to the chosen path, overwriting any existing
                // file; a failure, such as no result file yet, only shows in the status bar.
                if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                    File.Copy(tempResultFilePath, dlgSaveFile.FileName.Trim(), true);
            }
            catch (Exception ex)
            {
                fileCompareStatus.Text = ex.Message;
            }

        }

        private void xpBtnOpenIE_Click(object sender, System.EventArgs e)
        {
            // The file may have been removed since the run, so its existence is checked before the
            // browser is launched.
            if (File.Exists(tempResultFilePath))
            {
                IEOpenOnURL(tempResultFilePath);
            }
            else
            {
                fileCompareStatus.Text = "Results file does not exist.";
            }
        }

        private void btnRunCompare_Click(object sender, System.EventArgs e)
        {
            try
            {
                // No comparison happens here: the pending flag is set and a blank page is loaded,
                // and the comparison runs in wbBrowse_DocumentCompleted once that page has loaded.
                CommonFunctions.DisplayReport = true;
                fileCompareStatus.Text = "Please wait, comparing the xml files..";
                wbBrowse.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbBrowse_DocumentCompleted);
                wbBrowse.Navigate("about:blank");
            }
            catch (Exception ex)
            {
                fileCompareStatus.Text = ex.Message;
            }
            finally
            {
                // Re-enabled straight away; the handler disables it again while the comparison
                // actually runs.
                btnRunCompare.Enabled = true;
            }
        }

        private void wbBrowse_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Only a run started by Run Compare passes this check; loading the result page later
            // in this method raises this event again, and by then the flag is false.
            if (CommonFunctions.DisplayReport == true)
            {
                // Counters start from zero on each run so the Statistics section covers only this
                // pair of files.
                Statistics.ResetCount();
                xpBtnOpenIE.Enabled = false;
                btnSaveResults.Enabled = false;
                btnRunCompare.Enabled = false;

                // Only emptiness is checked here; a path that does not exist is caught when
                // LoadTree throws below.
                if (txtOldPath.Text.Length == 0 | txtNewPath.Text.Length == 0)
                {
                    fileCompareStatus.Text = "You must choose two files before proceeding.";
                    btnRunCompare.Enabled = true;
                    return;
                }

                SerializeComponents baseTree = null;
                SerializeComponents modifiedTree = null;
                XmlDocument xmlDoc;
                XmlNode xmlSerializeElt;

                //Load the first tree.
                try
                {
                    // The updated file is loaded first; if either load throws, or a tree lacks its
                    // root test or root properties, the run ends with the message shown, the flag
                    // cleared and the button re-enabled.
                    LoadTree(txtNewPath.Text, out modifiedTree);
                    LoadTree(txtOldPath.Text, out baseTree);

                    CreateXmlDoc(out xmlDoc, out xmlSerializeElt);

                    // Diff sections go under SerializeComponents first; FileNames is appended after
                    // them, so it ends up as the last child.
                    ParseTree(baseTree, modifiedTree, ref xmlDoc, ref xmlSerializeElt);
                }
                catch (Exception ex)
                {
                    fileCompareStatus.Text = ex.Message;
                    CommonFunctions.DisplayReport = false;
                    btnRunCompare.Enabled = true;
                    return;
                }

                XmlElement ixdanorNodeElement = xmlDoc.CreateElement("FileNames");
                FileNames.AddFileNames(txtOldPath.Text, txtNewPath.Text, ref xmlDoc, ref ixdanorNodeElement);
                xmlSerializeElt.AppendChild(ixdanorNodeElement);

                try
                {
                    // Overwrites the result of any previous run.
                    xmlDoc.Save(tempResultFilePath);
                }
                catch (Exception ex)
                {
                    // The result of an earlier run is neither shown nor offered as this one's.
                    fileCompareStatus.Text = ex.Message;
                    CommonFunctions.DisplayReport = false;
                    btnRunCompare.Enabled = true;
                    return;
                }

                if (File.Exists(tempResultFilePath) == true)
                {
                    // Rendering goes through the file's xml-stylesheet instruction. Navigate
                    // returns before the page loads, so the flag cleared below is already false
                    // when this navigation raises DocumentCompleted.
                    wbBrowse.Navigate(tempResultFilePath);
                    xpBtnOpenIE.Enabled = true;
                    btnSaveResults.Enabled = true;
                }

                fileCompareStatus.Text = "Ready";
                CommonFunctions.DisplayReport = false;
                btnRunCompare.Enabled = true;

            }
        }

        private void frmCompare_Load(object sender, System.EventArgs e)
        {
            // Result actions stay disabled until a run has written the result file.
            xpBtnOpenIE.Enabled = false;
            btnSaveResults.Enabled = false;
        }

        private void btnAbout_Click(object sender, System.EventArgs e)
        {
            // Shown modally, so the main form waits until the box is closed.
            Form frmAbout = new frmCompareAboutBox();
            frmAbout.ShowDialog();
            frmAbout.Dispose();
        }
	}
}
