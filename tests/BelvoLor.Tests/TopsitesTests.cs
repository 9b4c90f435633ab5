/*
 * UI tests for the Topsites screens, each built on the ScreenTest helpers: a test seeds served
 * pages through Sites or rows through Sql, opens one sub-form from the Topsites menu, drives its
 * controls by name, and checks both the messages a click returns and the rows left in the
 * tbl_Topsites, tbl_TopsitesGroups, tbl_TopsitesCategories and tbl_Results tables. The Categories
 * helper reads a site's stored categories back as "value=text" strings so tests can compare them
 * exactly.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	public class TopsitesTests : ScreenTest
	{
		/// <summary>
		/// Every test enters through the start screen's "Topsites" menu entry, so each sub-form is
		/// opened as a child of this BaseForm.
		/// </summary>
		private BaseForm TopsitesScreen()
		{
			return (BaseForm)Menu(Start(), "Topsites");
		}

		/// <summary>
		/// Shared by two tests; the expected text must match exactly, including the double space.
		/// </summary>
		private const string NotKnown = "The page is not a known registration form.  Please check the support forum.";

		/// <summary>
		/// Each entry is pipe-separated: host, type number, categories, a flag that the tests'
		/// captcha column follows (arcade and php "yes" store captcha 1), a flag that makes the
		/// site report "Blocked by robots.txt" (closed.example), and page keywords used by the
		/// search test.
		/// </summary>
		private void Sites()
		{
			Web("arcade.example | 1 | Arcade, Puzzle | yes | no | free arcade games",
				"evo.example | 2 | Action, Strategy | no | no | arcade games online",
				"php.example | 3 | Web Proxy, CGI | yes | no | proxy list",
				"faber.example | 4 | Anonymous, Fast | no | no | proxy list of arcade games",
				"closed.example | 1 | | no | yes | arcade games");
		}

		/// <summary>
		/// Joins categories to their topsite by url and orders by autoid, so the result is in
		/// insertion order; an exact array comparison therefore also proves stale rows were
		/// removed.
		/// </summary>
		private static string[] Categories(string url)
		{
			return Sql("select c.categoryvalue, c.categorytext from tbl_TopsitesCategories c join tbl_Topsites t on t.autoid = c.topsiteid where t.url = '" + url + "' order by c.autoid")
				.Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1]).ToArray();
		}

		[Fact]
		public void NewTopsiteIsStoredWithItsScriptCaptchaAndCategories()
		{
			Sites();
			Form screen = Open<TopsitesForm.NewSite>(TopsitesScreen(), "NewTopsite");
			Type(screen, "GroupTextBox", "Games");
			foreach (string url in new[] { "http://arcade.example/", "http://evo.example", "http://php.example/", "http://faber.example/" })
			{
				Type(screen, "UrlTextBox", url);
				Pick(screen, "GroupCombo", url == "http://arcade.example/" ? "New group ->" : "Games");
				Assert.Equal(new[] { "Topsite added" }, Click(screen, "SaveButton"));
			}
			Assert.Equal(new object[] { "http://arcade.example", 1L, 1L, 1L, "http://evo.example", 2L, 0L, 1L, "http://php.example", 3L, 1L, 1L, "http://faber.example", 4L, 0L, 1L },
				Sql("select url, type, captcha, groupid from tbl_Topsites order by autoid").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
			// Type 1 stores each category's text as its value, while types 2 to 4 number the
			// values from 1.
			Assert.Equal(new[] { "Arcade=Arcade", "Puzzle=Puzzle" }, Categories("http://arcade.example"));
			Assert.Equal(new[] { "1=Action", "2=Strategy" }, Categories("http://evo.example"));
			Assert.Equal(new[] { "1=Web Proxy", "2=CGI" }, Categories("http://php.example"));
			Assert.Equal(new[] { "1=Anonymous", "2=Fast" }, Categories("http://faber.example"));

			Pick(screen, "GroupCombo", "New group ->");
			Type(screen, "GroupTextBox", "Closed");
			Type(screen, "UrlTextBox", "http://closed.example/");
			// The failed save must not leave a "Closed" group behind, so the group count stays at
			// 1.
			Assert.Equal(new[] { "Blocked by robots.txt" }, Click(screen, "SaveButton"));
			Assert.Equal(1, Count("from tbl_TopsitesGroups"));
			// nowhere.example is not among the pages Sites serves, which yields the NotKnown
			// message.
			Type(screen, "UrlTextBox", "http://nowhere.example/");
			Assert.Equal(new[] { NotKnown }, Click(screen, "SaveButton"));
			// A url on the same host as a stored site counts as existing, even with a different
			// path.
			Type(screen, "UrlTextBox", "http://arcade.example/other");
			Assert.Equal(new[] { "The url you entered already exists." }, Click(screen, "SaveButton"));
			Assert.Equal(4, Count("from tbl_Topsites"));
		}

		[Fact]
		public void EditTopsiteChecksTheNewUrlAndDeleteTakesItsResultsAndCategories()
		{
			Sites();
			// Seeds old.example with captcha 1, type 2 and one category "9=Old", plus results for
			// both topsites, so the test can show that editing replaces that data and deleting
			// removes only this site's rows.
			Sql("insert into tbl_TopsitesGroups(name) values('Games');"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(1, 'http://old.example', 1, 2); insert into tbl_Topsites(groupid, url, type) values(1, 'http://other.example', 1);"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(1, '9', 'Old');"
				+ "insert into tbl_Results(siteid, topsiteid) values(1, 1); insert into tbl_Results(siteid, topsiteid) values(1, 2);");
			Form screen = Open<TopsitesForm.EditDeleteSite>(TopsitesScreen(), "EditTopsite");
			Pick(screen, "SiteCombo", "old.example");
			Assert.Equal("http://old.example", Get<TextBox>(screen, "UrlTextBox").Text);
			Pick(screen, "GroupCombo", "New group ->");
			Type(screen, "GroupTextBox", "Closed");
			Type(screen, "UrlTextBox", "http://closed.example/");
			Assert.Equal(new[] { "Blocked by robots.txt" }, Click(screen, "SaveButton"));
			Assert.Equal(1, Count("from tbl_TopsitesGroups"));
			Pick(screen, "GroupCombo", "Games");
			Type(screen, "UrlTextBox", "http://evo.example/");
			Assert.Equal(new[] { "Topsite updated" }, Click(screen, "SaveButton"));
			// Saving under a new url re-reads the page, so captcha drops from 1 to 0 to match
			// evo.example.
			Assert.Equal(0L, Scalar("select captcha from tbl_Topsites where autoid = 1"));
			// Only evo's two categories remain under this topsite, so the seeded "9=Old" row is
			// gone.
			Assert.Equal(new[] { "1=Action", "2=Strategy" }, Categories("http://evo.example"));

			Pick(screen, "SiteCombo", "evo.example");
			// The deletion message is the second entry Click returns, not the first.
			Assert.Equal("Topsite deleted", Click(screen, "DeleteButton")[1]);
			Assert.Equal(new object[] { "http://other.example" }, Sql("select url from tbl_Topsites").Rows[0].ItemArray);
			Assert.Equal(1, Count("from tbl_Topsites"));
			Assert.Equal(0, Count("from tbl_TopsitesCategories"));
			// Only the result for topsite 2 survives, so deleting a topsite also removes its
			// tbl_Results rows.
			Assert.Equal(new object[] { 2L }, Sql("select topsiteid from tbl_Results").Rows[0].ItemArray);
		}

		[Fact]
		public void FindTopsitesListsNewMatchesAndSavesTheTickedOnes()
		{
			Sites();
			// faber.example is already stored, so it must not appear in the search results even
			// though its keywords match.
			Sql("insert into tbl_TopsitesGroups(name) values('Games'); insert into tbl_Topsites(groupid, url, type) values(1, 'http://faber.example', 4);");
			Form screen = Open<TopsitesForm.GetTopsites>(TopsitesScreen(), "FindTopsites");
			Assert.Equal(new[] { "Please enter some keywords." }, Click(screen, "CheckNowButton"));

			Type(screen, "SearchTextBox", "arcade games");
			Click(screen, "CheckNowButton");
			Button checkNow = Get<Button>(screen, "CheckNowButton");
			// The button stays disabled while the search runs and is enabled again once the grid
			// is shown.
			Assert.False(checkNow.Enabled);
			DataGridView grid = Get<DataGridView>(screen, "SearchResults");
			WaitFor(() => grid.Visible);
			Assert.True(checkNow.Enabled);
			// Column 1 holds the url. closed.example also matches the keywords but is blocked by
			// robots.txt, and php.example does not match, which leaves two rows.
			Assert.Equal(new[] { "http://arcade.example", "http://evo.example" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).OrderBy(u => u));

			// Column 0 is the tick box; unticking arcade leaves only evo to be saved.
			grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "http://arcade.example").Cells[0].Value = false;
			Assert.Equal(new[] { "Please select a group to save results in." }, Click(screen, "SaveButton"));
			Pick(screen, "GroupCombo", "Games");
			Assert.Equal(new[] { "Topsites have been added" }, Click(screen, "SaveButton"));
			// evo becomes autoid 2, after the seeded faber row.
			Assert.Equal(new object[] { "http://evo.example", 2L, 0L, 1L }, Sql("select url, type, captcha, groupid from tbl_Topsites where autoid = 2").Rows[0].ItemArray);
			Assert.Equal(new[] { "1=Action", "2=Strategy" }, Categories("http://evo.example"));
			Assert.Equal(2, Count("from tbl_Topsites"));
		}

		[Fact]
		public void CheckTopsitesListsTheFailingOnesAndDeletesTheTickedOnes()
		{
			Sites();
			Form screen = Open<TopsitesForm.CheckTopsites>(TopsitesScreen(), "CheckTopsites");
			Assert.Equal(new[] { "You don't have any topsites configured." }, Click(screen, "CheckNowButton"));

			Sql("insert into tbl_Topsites(url, type) values('http://arcade.example', 1); insert into tbl_Topsites(url, type) values('http://closed.example', 1);"
				+ "insert into tbl_Topsites(url, type) values('http://gone.example', 3); insert into tbl_TopsitesCategories(topsiteid) values(3);");
			Click(screen, "CheckNowButton");
			Assert.False(Get<Button>(screen, "CheckNowButton").Enabled);
			DataGridView grid = Get<DataGridView>(screen, "StatusResults");
			WaitFor(() => grid.Visible);
			Assert.Equal(new[] { "http://closed.example: Blocked by robots.txt", "http://gone.example: " + NotKnown },
				grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Url"].Value + ": " + r.Cells["Message"].Value).OrderBy(u => u));

			// Nothing is ticked or unticked by the test before deleting, yet both listed sites are
			// removed, along with the category row seeded for topsite 3.
			Assert.Equal(new[] { "Selected topsites deleted" }, Click(screen, "DeleteButton"));
			Assert.Equal(new object[] { "http://arcade.example" }, Sql("select url from tbl_Topsites").Rows[0].ItemArray);
			Assert.Equal(1, Count("from tbl_Topsites"));
			Assert.Equal(0, Count("from tbl_TopsitesCategories"));
		}

		[Fact]
		public void NewGroupIsStoredAsATopsiteGroup()
		{
			Form screen = Open<TopsitesForm.NewGroup>(TopsitesScreen(), "NewGroup");
			Type(screen, "TitleTextBox", "Arcade");
			Assert.Equal(new[] { "Group created." }, Click(screen, "SaveButton"));
			Assert.Equal(1, Count("from tbl_TopsitesGroups where name = 'Arcade'"));
			// Groups made here go into the topsite group table and never into tbl_SitesGroups.
			Assert.Equal(0, Count("from tbl_SitesGroups"));
		}

		[Fact]
		public void EditGroupRenamesAndDeleteTakesItsTopsitesAndTheirResults()
		{
			Sql("insert into tbl_TopsitesGroups(name) values('Arcade'); insert into tbl_TopsitesGroups(name) values('Proxy');"
				+ "insert into tbl_Topsites(groupid, url) values(1, 'http://a.example'); insert into tbl_Topsites(groupid, url) values(2, 'http://p.example');"
				+ "insert into tbl_Results(siteid, topsiteid) values(1, 1); insert into tbl_Results(siteid, topsiteid) values(1, 2);");
			Form screen = Open<TopsitesForm.EditDeleteGroup>(TopsitesScreen(), "EditGroup");
			Pick(screen, "GroupCombo", "Arcade");
			Type(screen, "TitleTextBox", "Games");
			Assert.Equal(new[] { "Group updated" }, Click(screen, "SaveButton"));
			Assert.Equal("Games", Scalar("select name from tbl_TopsitesGroups where autoid = 1"));

			// The group is picked under its new name, which shows the combo reflects the rename.
			Pick(screen, "GroupCombo", "Games");
			Assert.Equal("Group deleted", Click(screen, "DeleteButton")[1]);
			Assert.Equal(new object[] { "http://p.example" }, Sql("select url from tbl_Topsites").Rows[0].ItemArray);
			// Deleting a group removes its topsites and their results, leaving the Proxy group's
			// topsite and its result.
			Assert.Equal(new object[] { 2L }, Sql("select topsiteid from tbl_Results").Rows[0].ItemArray);
			Assert.Equal(1, Count("from tbl_Topsites"));
		}
	}
}
