using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AlraDor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlraDor.Tests
{
	/// <summary>Drives the window as a user would: on a thread of its own, with its messages pumped.</summary>
	static class Ui
	{
		public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		public static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
		public static readonly string ResultFile = Path.Combine(@"C:\TALVAVAN\IXDANOR\Temp", "result.xml");

		public static XmlDocument Report()
		{
			XmlDocument report = new XmlDocument();
			using (FileStream stream = File.OpenRead(ResultFile))
				report.Load(stream);
			return report;
		}

		/// <summary>One UI thread for every test, as the program has one: Mono's WinForms posts to the first.</summary>
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static Ui()
		{
			// As the README's start command sets it: Mono's WebBrowser then loads the engine stand-in.
			Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
			Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		static int Sum(XmlDocument report, string xpath)
		{
			int sum = 0;
			foreach (XmlNode node in report.SelectNodes(xpath))
				sum += int.Parse(node.InnerText);
			return sum;
		}

		/// <summary>The report's Statistics add up the Statistics of each properties section.</summary>
		public static void AssertTotalsAreTheSumOfTheSections(XmlDocument report)
		{
			Assert.NotEqual(0, Sum(report, "//SerializeComponents/Statistics/TotalCount"));
			foreach (string mark in new[] { "Add", "Change", "Remove", "Match", "TotalCount" })
				Assert.Equal(Sum(report, "//*[not(self::SerializeComponents)]/Statistics/" + mark), Sum(report, "//SerializeComponents/Statistics/" + mark));
		}

		public static void Run(Action<frmCompare> body)
		{
			Exception failure = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				frmCompare form = null;
				try
				{
					form = new frmCompare();
					form.Show();
					Pump(() => true);
					body(form);
				}
				catch (Exception ex) { failure = ex; }
				finally { if (form != null) form.Dispose(); done.Set(); }
			});
			done.WaitOne();
			if (failure != null)
				throw new Exception(failure.Message, failure);
		}

		public static void Pump(Func<bool> until)
		{
			Stopwatch clock = Stopwatch.StartNew();
			do
			{
				Application.DoEvents();
				Thread.Sleep(10);
			} while (!until() && clock.ElapsedMilliseconds < 20000);
		}

		public static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		public static string Status(frmCompare form)
		{
			return Find<StatusBar>(form, "fileCompareStatus").Text;
		}

		/// <summary>Fills both boxes, clicks Run Compare and waits until the run has ended.</summary>
		public static void RunCompare(frmCompare form, string original, string updated)
		{
			Find<TextBox>(form, "txtOldPath").Text = original;
			Find<TextBox>(form, "txtNewPath").Text = updated;
			Find<Button>(form, "btnRunCompare").PerformClick();
			Pump(() => Status(form) != "Please wait, comparing the xml files..");
		}

		/// <summary>Clicks a button that opens a file dialog, and answers the dialog with a path.</summary>
		public static void AnswerFileDialog(frmCompare form, string button, string path)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
				{
					ComboBox name = FileNameBox(open);
					if (open == form || name == null)
						continue;
					timer.Stop();
					name.Text = path;
					((Button)open.AcceptButton).PerformClick();
				}
			};
			timer.Start();
			Find<Button>(form, button).PerformClick();
			timer.Dispose();
		}

		static ComboBox FileNameBox(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				ComboBox box = child as ComboBox;
				if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
					return box;
				box = FileNameBox(child);
				if (box != null)
					return box;
			}
			return null;
		}
	}
}
