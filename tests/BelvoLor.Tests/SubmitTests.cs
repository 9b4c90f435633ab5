/*
 * Runs the three submit steps against a StandInWeb server that answers as each topsite host. Step
 * 1 queues the ticked sites and topsites in tbl_SubmitSites and tbl_SubmitTopsites. Step 2 stores
 * a chosen category for each queued topsite or drops an excluded one. Step 3 posts every queued
 * site to every queued topsite on a worker, fills a grid and writes tbl_Results. The tests read
 * the queue tables, the grid and the registrations the server recorded.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	/// <summary>
	/// The submit steps sit behind the licence check, which the stand-in licence server always
	/// refuses, so each test opens step 1 itself.
	/// </summary>
	public class SubmitTests : ScreenTest
	{
		/// <summary>
		/// Kept so the tests can read the registration posts the server recorded.
		/// </summary>
		private StandInWeb.Server web;

		public SubmitTests()
		{
			// Each argument is one sites-file line for a host. code.example, the one topsite
			// stored with captcha set and the only line with yes in the fourth field, fails in
			// every run below.
			web = Web("aard.example | 1 | Arcade, Puzzle | no | no | arcade",
				"code.example | 1 | | yes | no | arcade",
				"evo.example | 2 | Action, Strategy | no | no | arcade",
				"php.example | 3 | Web Proxy, CGI | no | no | proxy",
				"faber.example | 4 | | no | no | proxy");
			// gone.example (topsite 6) has no sites-file line, so every post to it fails. Topsites
			// 1, 3 and 4 have category rows, which is what makes step 2 show a combo for each of
			// them.
			Sql("insert into tbl_SitesGroups(name) values('Blogs'); insert into tbl_SitesGroups(name) values('Shops');"
				+ "insert into tbl_Sites(groupid, url, title, description, email, username, password, bannerurl) values(1, 'http://blog.example/', 'Blog', 'Garden notes', 'me@blog.example', 'gardener', 'pw1', '');"
				+ "insert into tbl_Sites(groupid, url, title, description, email, username, password, bannerurl) values(1, 'http://diary.example/', 'Diary & Co', 'Notes + sums = fun', 'me@diary.example', 'diarist', 'pw2', 'http://diary.example/b.gif');"
				+ "insert into tbl_Sites(groupid, url, title, description, email, username, password, bannerurl) values(2, 'http://shop.example/', 'Shop', 'Things', 'me@shop.example', 'seller', 'pw3', '');"
				+ "insert into tbl_TopsitesGroups(name) values('Games'); insert into tbl_TopsitesGroups(name) values('Plain');"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(1, 'http://aard.example', 0, 1);"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(1, 'http://code.example', 1, 1);"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(1, 'http://evo.example', 0, 2);"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(1, 'http://php.example', 0, 3);"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(2, 'http://faber.example', 0, 4);"
				+ "insert into tbl_Topsites(groupid, url, captcha, type) values(2, 'http://gone.example', 0, 1);"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(1, 'Arcade', 'Arcade');"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(1, 'Puzzle', 'Puzzle');"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(3, '1', 'Action');"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(3, '2', 'Strategy');"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(4, '1', 'Web Proxy');"
				+ "insert into tbl_TopsitesCategories(topsiteid, categoryvalue, categorytext) values(4, '2', 'CGI');");
		}

		/// <summary>
		/// Opens step 1 directly and picks both groups, which ticks every member of each group.
		/// </summary>
		private static SubmitForm.SubmitSites Step1(string siteGroup, string topsiteGroup)
		{
			SubmitForm.SubmitSites step1 = new SubmitForm.SubmitSites();
			step1.Show();
			Pick(step1, "SiteGroupCombo", siteGroup);
			Pick(step1, "TopsiteGroupCombo", topsiteGroup);
			return step1;
		}

		/// <summary>
		/// Each step opens its successor as the child of the current BaseForm.
		/// </summary>
		private Form Next(Form step)
		{
			Click(step, "NextButton");
			return ((BaseForm)step).child;
		}

		private static string[] Queue()
		{
			// Flattens both queue tables into strings so that a test can compare the whole queue
			// at once. A category of 0 means that none has been chosen.
			return Sql("select 'site ' || siteid from tbl_SubmitSites union all select 'topsite ' || topsiteid || ' category ' || categoryid from tbl_SubmitTopsites")
				.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
		}

		private static DataGridView Results(Form step3)
		{
			DataGridView grid = Get<DataGridView>(step3, "SubmitResults");
			// The tests treat the grid's DataSource being set as the sign that the worker has
			// finished.
			WaitFor(() => grid.DataSource != null);
			return grid;
		}

		private static string[] Rows(DataGridView grid)
		{
			// Rows are sorted so that the assertions do not depend on the order in which the
			// worker posted.
			return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value).OrderBy(r => r).ToArray();
		}

		[Fact]
		public void Step1ListsTheGroupsMembersTickedAndQueuesTheTickedOnes()
		{
			SubmitForm.SubmitSites step1 = Step1("Blogs", "Games");
			CheckedListBox sites = Get<CheckedListBox>(step1, "SitesCheckList");
			CheckedListBox topsites = Get<CheckedListBox>(step1, "TopsitesCheckList");
			// faber.example and gone.example belong to Plain, so picking Games lists and ticks the
			// other four topsites.
			Assert.Equal(new[] { "blog.example", "diary.example" }, sites.CheckedItems.Cast<string>());
			Assert.Equal(new[] { "aard.example", "code.example", "evo.example", "php.example" }, topsites.CheckedItems.Cast<string>());

			sites.SetItemChecked(0, false);
			sites.SetItemChecked(1, false);
			// With no sites ticked, Next is refused and nothing is queued.
			Assert.Equal(new[] { "Please select one or more sites" }, Click(step1, "NextButton"));
			Assert.Empty(Queue());

			sites.SetItemChecked(1, true);
			topsites.SetItemChecked(0, false);
			topsites.SetItemChecked(1, false);
			topsites.SetItemChecked(2, false);
			Form step2 = Next(step1);
			Assert.IsType<SubmitForm.SubmitSites2>(step2);
			// Only diary.example (site 2) and php.example (topsite 4) are still ticked.
			Assert.Equal(new[] { "site 2", "topsite 4 category 0" }, Queue());
		}

		[Fact]
		public void Step2StoresTheChosenCategoriesAndExcludesTopsites()
		{
			Form step2 = Next(Step1("Shops", "Games"));
			// Combos are named after topsite ids, one for each queued topsite that has category
			// rows. code.example (id 2) has none.
			Assert.Equal(new[] { "category1", "category3", "category4" }, step2.Controls.Find("CategoriesPanel", true)[0].Controls.OfType<ComboBox>().Select(c => c.Name).OrderBy(n => n));
			// The first entry excludes the topsite. The remaining entries are its stored category
			// texts.
			Assert.Equal(new[] { "Exlude this site", "Arcade", "Puzzle" }, Get<ComboBox>(step2, "category1").Items.Cast<ListItem>().Select(i => i.title));
			Pick(step2, "category1", "Exlude this site");
			Pick(step2, "category3", "Strategy");
			Pick(step2, "category4", "CGI");

			Form step3 = Next(step2);
			Assert.IsType<SubmitForm.SubmitSites3>(step3);
			// Topsite 1 is excluded and leaves the queue, and topsite 2 keeps category 0. The
			// others store the autoid of the picked tbl_TopsitesCategories row: Strategy is row 4
			// and CGI is row 6.
			Assert.Equal(new[] { "site 3", "topsite 2 category 0", "topsite 3 category 4", "topsite 4 category 6" }, Queue());
			// Waits for the worker to finish before the test ends.
			Results(step3);
		}

		[Fact]
		public void Step2GoesStraightOnWhenNoQueuedTopsiteHasCategories()
		{
			// Plain's topsites (5 and 6) have no category rows, so step 2 opens step 3 itself and
			// hides.
			Form step2 = Next(Step1("Shops", "Plain"));
			Form step3 = ((BaseForm)step2).child;
			Assert.IsType<SubmitForm.SubmitSites3>(step3);
			// gone.example fails because the server has no entry for it.
			Assert.Equal(new[] { "http://shop.example/ http://faber.example Success", "http://shop.example/ http://gone.example Fail" }, Rows(Results(step3)));
			Assert.True(step3.Visible);
			Assert.False(step2.Visible);
		}

		[Fact]
		public void Step3PostsEachSiteToEachTopsiteAndRecordsTheMembers()
		{
			Form step2 = Next(Step1("Blogs", "Games"));
			Pick(step2, "category1", "Puzzle");
			Pick(step2, "category3", "Action");
			Pick(step2, "category4", "CGI");
			DataGridView grid = Results(Next(step2));

			Assert.Equal(new[] {
				"http://blog.example/ http://aard.example Success", "http://blog.example/ http://code.example Fail",
				"http://blog.example/ http://evo.example Success", "http://blog.example/ http://php.example Success",
				"http://diary.example/ http://aard.example Success", "http://diary.example/ http://code.example Fail",
				"http://diary.example/ http://evo.example Success", "http://diary.example/ http://php.example Success" }, Rows(grid));
			// Each host takes the username and category in differently named fields. aard.example
			// receives the category text, while evo.example and php.example receive the
			// categoryvalue.
			Assert.Equal(new[] { "aard.example gardener Puzzle", "aard.example diarist Puzzle", "evo.example gardener 1", "evo.example diarist 1", "php.example gardener 2", "php.example diarist 2" },
				web.Registrations.OrderBy(r => r.Host).Select(r => r.Host + " " + string.Join(" ", r.Fields.Where(f => new[] { "username", "category", "login", "catid", "member", "cat" }.Contains(f.Key)).Select(f => f.Value))));
			// Shows the field order of one evo.example post. The values containing & and + arrive
			// intact, the email and password each appear twice, and {captcha} is sent as written.
			Assert.Equal(new[] { "http://diary.example/", "Diary & Co", "Notes + sums = fun", "http://diary.example/b.gif", "diarist", "me@diary.example", "me@diary.example", "pw2", "pw2", "1", "{captcha}", "Register" },
				web.Registrations.First(r => r.Host == "evo.example" && r.Fields["login"] == "diarist").Fields.Values.ToArray());
			// Each success leaves a result row, and only the php.example rows carry a returnid
			// from the server's answer.
			Assert.Equal(new[] { "1 1 ", "1 3 ", "1 4 &amp;id=1", "2 1 ", "2 3 ", "2 4 &amp;id=2" },
				Sql("select siteid || ' ' || topsiteid || ' ' || ifnull(returnid, '') from tbl_Results order by siteid, topsiteid").Rows.Cast<DataRow>().Select(r => (string)r[0]));
			// Step 3 empties both queue tables.
			Assert.Empty(Queue());

			Form again = Next(Step1("Blogs", "Plain"));
			Assert.Equal(new[] { "http://blog.example/ http://faber.example Success", "http://blog.example/ http://gone.example Fail",
				"http://diary.example/ http://faber.example Success", "http://diary.example/ http://gone.example Fail" }, Rows(Results(((BaseForm)again).child)));
			// faber.example (topsite 5) also answers with an id, which is stored for each site.
			Assert.Equal(new object[] { "site=1", "site=2" }, Sql("select returnid from tbl_Results where topsiteid = 5 order by siteid").Rows.Cast<DataRow>().Select(r => r[0]));

			step2 = Next(Step1("Blogs", "Games"));
			Pick(step2, "category1", "Puzzle");
			Pick(step2, "category3", "Action");
			Pick(step2, "category4", "CGI");
			Form step3 = Next(step2);
			// Pairs that already have a result are not posted again. Only the failed code.example
			// pairs are retried, and they add no registration, so the count stays at eight: the
			// first run's six plus the two faber.example posts.
			Assert.Equal(new[] { "http://blog.example/ http://code.example Fail", "http://diary.example/ http://code.example Fail" }, Rows(Results(step3)));
			Assert.Equal(8, web.Registrations.Count);

			// Closing step 3 while it submits stops its worker, which would else go on posting and
			// then fail on the closed window.
			((BaseForm)Next(Step1("Shops", "Plain"))).child.Close();
			// Pumps messages for two seconds so that a worker still running would have time to
			// post. The count staying at eight shows that none went out.
			System.DateTime end = System.DateTime.Now.AddSeconds(2);
			WaitFor(() => System.DateTime.Now > end);
			Assert.Equal(8, web.Registrations.Count);
		}
	}
}
