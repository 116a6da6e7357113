/*
 * Drives frmCompare through Ui.Run, which creates and shows the window on the shared STA thread,
 * pumps its messages, runs the test body and disposes the window. Any exception from the body is
 * thrown again on the test thread. Tests fill the path boxes, click buttons, answer dialogs from a
 * timer and read the status bar. They then check the report written to the fixed Ui.ResultFile,
 * its rendering through the XSL stylesheet and the browser launch. Every test shares that one
 * result file, which is why test parallelization is turned off for the assembly.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Xunit;

namespace AlraDor.Tests
{
	public class WindowTests
	{
		/// <summary>
		/// The save and browser buttons stay disabled until a compare has produced a report.
		/// </summary>
		[Fact]
		public void StartsWithResultActionsDisabled()
		{
			Ui.Run(form =>
			{
				Assert.Equal("IXDANOR tree diff tool", form.Text);
				Assert.False(Ui.Find<Button>(form, "btnSaveResults").Enabled);
				Assert.False(Ui.Find<Button>(form, "xpBtnOpenIE").Enabled);
			});
		}
	
		/// <summary>
		/// PerformClick blocks inside the modal dialog, so a UI-thread timer finds the about box
		/// among the open forms. It stops itself before clicking OK, so the tick cannot run again
		/// while the dialog closes.
		/// </summary>
		[Fact]
		public void AboutIsModalAndOkClosesIt()
		{
			Ui.Run(form =>
			{
				Form about = null;
				bool modal = false;
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
						if (open is frmCompareAboutBox)
							about = open;
					if (about == null)
						return;
					timer.Stop();
					// Modal is read while the dialog is still open, before OK closes it.
					modal = about.Modal;
					((Button)about.AcceptButton).PerformClick();
				};
				timer.Start();
				Ui.Find<Button>(form, "btnAbout").PerformClick();
				timer.Dispose();
				Assert.True(modal);
				Assert.False(about.Visible);
			});
		}
	
		static readonly string Original = Path.Combine(Ui.Data, "original.xtt");
		static readonly string Updated = Path.Combine(Ui.Data, "updated.xtt");

		[Fact]
		public void RunCompareWritesAndShowsTheReport()
		{
			// The stale report is deleted first, so the file read after Run can only come from
			// this run.
			File.Delete(Ui.ResultFile);
			Ui.Run(form =>
			{
				Ui.RunCompare(form, Original, Updated);

				// Ui.RunCompare returns once the status leaves the wait text, or after 20 seconds;
				// "Ready" marks a run that succeeded.
				Assert.Equal("Ready", Ui.Status(form));
				Assert.True(Ui.Find<Button>(form, "btnSaveResults").Enabled);
				Assert.True(Ui.Find<Button>(form, "xpBtnOpenIE").Enabled);
			});
			XmlDocument report = Ui.Report();
			XmlNode components = report.SelectSingleNode("/rootnode/SerializeComponents");
			Assert.NotNull(components.SelectSingleNode(".//ParameterCls/Value[@delta='Change'][@from='5'][@to='6']"));
			Assert.NotNull(components.SelectSingleNode(".//ParameterCls/Name[@delta='Remove'][.='Current']"));
			Assert.NotNull(components.SelectSingleNode(".//FolderTest[@delta='Remove']/FolderProperties/TestName[.='Old']"));
			Assert.NotNull(components.SelectSingleNode(".//LabVIEWTest[@delta='Add']"));
			Assert.NotNull(components.SelectSingleNode("WConfig/ShowToolTips[@delta='Add']"));
			Assert.NotNull(components.SelectSingleNode("WConfig/sFont[@delta='Add']/FontFamily[@delta='Add'][.='Arial']"));
			Assert.NotNull(components.SelectSingleNode("thePlugInConfig/TestResultsConfig[@delta='Remove']/PlugInName[.='Logger']"));
			Assert.NotNull(components.SelectSingleNode("theRegistry//TestContainers/Tests[Name[@delta='Match'][.='Probe']]/Parameters/ParameterCls/Value[@delta='Change'][@from='1'][@to='2']"));
			// A value that is empty in the original is compared as an empty string, so the Change
			// has from=''.
			Assert.NotNull(components.SelectSingleNode(".//Scenarios/ConditionCheckAsString[@delta='Change'][@from=''][@to='True']"));
			Ui.AssertTotalsAreTheSumOfTheSections(report);
			Assert.Equal(Original, components.SelectSingleNode("FileNames/BaseTree").InnerText);
			Assert.Equal(Updated, components.SelectSingleNode("FileNames/ModifiedTree").InnerText);
		}

		/// <summary>
		/// Each of the three bad inputs must stop the run. The empty path and the missing file each
		/// produce their own status message, and a root element with no children produces a
		/// null-reference message. Run Compare must be enabled again afterwards.
		/// </summary>
		[Fact]
		public void RunCompareNeedsTwoFilesThatLoad()
		{
			File.Delete(Ui.ResultFile);
			Ui.Run(form =>
			{
				Ui.RunCompare(form, "", Updated);
				Assert.Equal("You must choose two files before proceeding.", Ui.Status(form));

				string missing = Path.Combine(Ui.Data, "missing.xtt");
				Ui.RunCompare(form, missing, Updated);
				Assert.Contains(missing, Ui.Status(form));

				string rootless = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xtt");
				File.WriteAllText(rootless, "<SerializeComponents/>");
				Ui.RunCompare(form, rootless, Updated);
				File.Delete(rootless);
				Assert.StartsWith("Object reference not set to an instance of an object", Ui.Status(form));
				Assert.True(Ui.Find<Button>(form, "btnRunCompare").Enabled);
			});
			// This check only means something because the report was deleted before the run.
			Assert.False(File.Exists(Ui.ResultFile));
		}

		/// <summary>
		/// Ui.AnswerFileDialog types the path into the dialog's editable file-name box and presses
		/// the dialog's accept button.
		/// </summary>
		[Fact]
		public void OpenFileButtonsPutTheChosenPathInTheirBox()
		{
			Ui.Run(form =>
			{
				Ui.AnswerFileDialog(form, "btnOpenFile1", Original);
				Ui.AnswerFileDialog(form, "btnOpenFile2", Updated);

				Assert.Equal(Original, Ui.Find<TextBox>(form, "txtOldPath").Text);
				Assert.Equal(Updated, Ui.Find<TextBox>(form, "txtNewPath").Text);
			});
		}

		[Fact]
		public void SaveResultsCopiesTheReport()
		{
			string saved = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			Ui.Run(form =>
			{
				Ui.RunCompare(form, Original, Updated);
				Ui.AnswerFileDialog(form, "btnSaveResults", saved);
			});
			// The saved file must match the report text exactly.
			Assert.Equal(File.ReadAllText(Ui.ResultFile), File.ReadAllText(saved));
			File.Delete(saved);
		}

		/// <summary>
		/// The stylesheet puts each mark in the item's class and in brackets after the value, with
		/// from and to values for a Change.
		/// </summary>
		[Fact]
		public void StylesheetRendersTheMarks()
		{
			Ui.Run(form => Ui.RunCompare(form, Original, Updated));
			XslCompiledTransform stylesheet = new XslCompiledTransform();
			stylesheet.Load(Path.Combine(Ui.Repo, "IXDANORStyleSheets", "IXDANORTreeDelta.xsl"));
			StringWriter html = new StringWriter();
			stylesheet.Transform(Ui.Report(), null, html);

			Assert.Contains("<li class=\"Change\">Value: 5 [Change from '5' to '6']</li>", html.ToString());
			Assert.Contains("<li class=\"Add\"><b>LabVIEWTest</b> [Add]", html.ToString());
			Assert.Contains("<li class=\"Match\">TestName: Setup [Match]</li>", html.ToString());
		}
	
		[Fact]
		public void OpenResultStartsTheBrowserOnTheReport()
		{
			string log = Path.Combine(Path.GetTempPath(), "iexplore-stand-in.log");
			// As the README's start command sets them, so that GetIEPath leads to the stand-in.
			System.Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
			System.Environment.SetEnvironmentVariable("ProgramFiles(x86)", Path.Combine(Ui.Repo, "stubs"));
			File.Delete(log);
			Ui.Run(form =>
			{
				Ui.RunCompare(form, Original, Updated);
				Ui.Find<Button>(form, "xpBtnOpenIE").PerformClick();
				// The wait runs until the log ends in a newline, so the whole argument line has
				// been written before it is read.
				Ui.Pump(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"));
				// Mono splits Arguments as a POSIX shell does: the backslashes of the data folder's name are lost.
				Assert.Equal(Ui.ResultFile.Replace("\\", "") + "\n", File.ReadAllText(log));

				// Once the report is deleted, a second click must only set the status, and no
				// process may write the log.
				File.Delete(log);
				File.Delete(Ui.ResultFile);
				Ui.Find<Button>(form, "xpBtnOpenIE").PerformClick();
				Assert.Equal("Results file does not exist.", Ui.Status(form));
			});
			// The pause gives any wrongly launched process time to write the log before the check
			// that it is absent.
			System.Threading.Thread.Sleep(500);
			Assert.False(File.Exists(log));
		}
	}
}
