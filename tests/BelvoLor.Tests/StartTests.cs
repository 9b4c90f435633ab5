/*
 * Checks the main window's menu and the way screens replace one another. Each menu entry opens a
 * new screen whose side panel holds fixed buttons and gets rid of the previous one. Help hands an
 * address to whatever xdg-open comes first on PATH, and Exit leaves no open forms.
 */
using System;
using System.IO;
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
			// Opening a screen from the main window hides that window rather than closing it.
			Assert.False(main.Visible);
			Assert.Equal(new[] { "New Site", "Edit / Delete Site", "Get Topsite Codes", "New Group", "Edit / Delete Group" },
				new[] { "NewSite", "EditSite", "GetCodes", "NewGroup", "EditGroup" }.Select(b => Get<Button>(Get<Panel>(sites, "SidePanel"), b).Text));

			Form topsites = Menu(main, "Topsites");
			Assert.IsType<TopsitesForm.Topsites>(topsites);
			// Switching from the main window's menu disposes the previous child screen.
			Assert.True(sites.IsDisposed);
			Assert.Equal(new[] { "New Topsite", "Edit / Delete Topsite", "Find Topsites", "Check Topsites Status", "New Group", "Edit / Delete Group" },
				new[] { "NewTopsite", "EditTopsite", "FindTopsites", "CheckTopsites", "NewGroup", "EditGroup" }.Select(b => Get<Button>(Get<Panel>(topsites, "SidePanel"), b).Text));

			// A screen left through its own menu is disposed, not kept hidden.
			Form again = Menu((BaseForm)topsites, "My Sites");
			// The old screen is disposed only once pending messages have been pumped, so the test
			// calls DoEvents before checking IsDisposed.
			Application.DoEvents();
			Assert.True(topsites.IsDisposed);
			Assert.True(again.Visible);
		}

		[Fact]
		public void HelpOpensTheHelpPageInTheDesktopsBrowserAndExitClosesEveryWindow()
		{
			// The desktop's browser is whatever xdg-open starts; this one notes the address it gets.
			File.WriteAllText("xdg-open", "#!/bin/sh\necho \"$1\" > \"" + Path.GetFullPath("opened.txt") + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x xdg-open").WaitForExit();
			// Prepending the test folder to PATH makes the script written above run in place of
			// any other xdg-open.
			Environment.SetEnvironmentVariable("PATH", Environment.CurrentDirectory + ":" + Environment.GetEnvironmentVariable("PATH"));
			Form sites = Menu(Start(), "My Sites");
			Menu((BaseForm)sites, "Help");
			// The address is written by a separate process, so the test pumps messages and polls
			// until the file has content.
			WaitFor(() => File.Exists("opened.txt") && File.ReadAllText("opened.txt") != "");
			Assert.Equal("http://www.vendor-help.example/help/default.aspx\n", File.ReadAllText("opened.txt"));

			Menu((BaseForm)sites, "Exit");
			// Closing the windows needs the message loop to run before OpenForms is empty.
			Application.DoEvents();
			Assert.Empty(Application.OpenForms);
		}
	}
}
