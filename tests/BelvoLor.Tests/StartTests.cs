using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	public class StartTests : ScreenTest
	{
		[Fact]
		public void MainWindowShowsItsMenuAndOpensTheSitesAndTopsitesScreens()
		{
			BaseForm main = Start();
			MenuStrip menu = Get<MenuStrip>(main, "MainMenu");
			Assert.Equal(new[] { "My Sites", "Topsites", "Submit", "Help", "Exit" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));

			Form sites = Menu(main, "My Sites");
			Assert.IsType<SitesForm.Sites>(sites);
			Assert.True(sites.Visible);
			Assert.False(main.Visible);
			Assert.Equal(new[] { "New Site", "Edit / Delete Site", "Get Topsite Codes", "New Group", "Edit / Delete Group" },
				new[] { "NewSite", "EditSite", "GetCodes", "NewGroup", "EditGroup" }.Select(b => Get<Button>(Get<Panel>(sites, "SidePanel"), b).Text));

			Form topsites = Menu(main, "Topsites");
			Assert.IsType<TopsitesForm.Topsites>(topsites);
			Assert.True(sites.IsDisposed);
			Assert.Equal(new[] { "New Topsite", "Edit / Delete Topsite", "Find Topsites", "Check Topsites Status", "New Group", "Edit / Delete Group" },
				new[] { "NewTopsite", "EditTopsite", "FindTopsites", "CheckTopsites", "NewGroup", "EditGroup" }.Select(b => Get<Button>(Get<Panel>(topsites, "SidePanel"), b).Text));
		}
	}
}
