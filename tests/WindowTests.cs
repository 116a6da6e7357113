using System.Windows.Forms;
using Xunit;

namespace AlraDor.Tests
{
	public class WindowTests
	{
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
	}
}
