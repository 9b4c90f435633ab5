/*
 * Exercises the My Sites side-panel screens end to end. Each test seeds tsa.mdb with SQL, opens a
 * screen through the menu and a side button, types into named controls and clicks. It then checks
 * the message boxes Click collected and the rows left in tbl_Sites, tbl_SitesGroups and
 * tbl_Results. Sites point to groups by groupid and results point to sites by siteid, so the
 * delete tests check what each removal takes with it through those links.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	public class SitesTests : ScreenTest
	{
		/// <summary>
		/// Menu returns the child as a Form. The cast holds because the My Sites screen is a
		/// BaseForm, which Open needs in order to find its side buttons and read its child.
		/// </summary>
		private BaseForm SitesScreen()
		{
			return (BaseForm)Menu(Start(), "My Sites");
		}

		/// <summary>
		/// Fills every site field except the group, so each test chooses between typing a new group
		/// name and picking a stored one. The email is a parameter so the validation test can pass
		/// a bad address.
		/// </summary>
		private void FillSite(Form screen, string url, string email)
		{
			Type(screen, "UrlTextBox", url);
			Type(screen, "TitleTextBox", "My Blog");
			Type(screen, "DescriptionTextBox", "Notes on gardening");
			Type(screen, "BannerUrlTextBox", "http://blog.example/banner.gif");
			Type(screen, "UsernameTextBox", "gardener");
			Type(screen, "PasswordTextBox", "s3cret");
			Type(screen, "EmailTextBox", email);
		}

		[Fact]
		public void NewSiteIsStoredWithANewGroup()
		{
			Form screen = Open<SitesForm.NewSite>(SitesScreen(), "NewSite");
			FillSite(screen, "http://blog.example/", "me@blog.example");
			// Typing a group name rather than picking one makes the save create the group, so
			// tbl_SitesGroups starts empty and ends holding Blogs.
			Type(screen, "GroupTextBox", "Blogs");

			Assert.Equal(new[] { "Site added" }, Click(screen, "SaveButton"));
			// Joining on autoid = groupid proves that the site points at the group row the save
			// created, not just that both rows exist.
			DataRow site = Sql("select s.*, g.name from tbl_Sites s join tbl_SitesGroups g on g.autoid = s.groupid").Rows[0];
			Assert.Equal(new object[] { "Blogs", "http://blog.example/", "My Blog", "Notes on gardening", "me@blog.example", "gardener", "s3cret", "http://blog.example/banner.gif" },
				new[] { site["name"], site["url"], site["title"], site["description"], site["email"], site["username"], site["password"], site["bannerurl"] });
			// After a save the form clears its fields and reloads the group combo, which then
			// holds one more entry than the single stored group.
			Assert.Equal("", Get<TextBox>(screen, "UrlTextBox").Text);
			Assert.Equal(2, Get<ComboBox>(screen, "GroupCombo").Items.Count);
		}

		[Fact]
		public void NewSiteRefusesBadInputAndStoresNothing()
		{
			Form screen = Open<SitesForm.NewSite>(SitesScreen(), "NewSite");
			FillSite(screen, "http://blog.example/", "not an email");
			Type(screen, "GroupTextBox", "Blogs");
			// Each click below has exactly one bad input, so each message pins down one check.
			Assert.Equal(new[] { "Please enter a valid email address" }, Click(screen, "SaveButton"));

			// Inserting only the url makes the next save a duplicate. The final count of one shows
			// that the screen itself stored nothing across all four refusals.
			Sql("insert into tbl_Sites(url) values('http://blog.example/')");
			Type(screen, "EmailTextBox", "me@blog.example");
			Assert.Equal(new[] { "The url you entered already exists." }, Click(screen, "SaveButton"));

			Type(screen, "UrlTextBox", "http://blog example/");
			Assert.Equal(new[] { "Invalid url" }, Click(screen, "SaveButton"));

			Type(screen, "UrlTextBox", "blog.example");
			Assert.Equal(new[] { "Invalid url - it must begin with http://" }, Click(screen, "SaveButton"));
			Assert.Equal(1, Count("from tbl_Sites"));
			// A refused save does not create the typed group either.
			Assert.Equal(0, Count("from tbl_SitesGroups"));
		}

		[Fact]
		public void EditSiteSavesAndDeleteTakesItsResults()
		{
			// Seeds two groups, two sites in group 1 (one with a null banner url, one with an
			// empty one) and one result for each site.
			Sql("insert into tbl_SitesGroups(name) values('Blogs'); insert into tbl_SitesGroups(name) values('Shops');"
				+ "insert into tbl_Sites(groupid, url, title, description, email, username, password, bannerurl) values(1, 'http://blog.example/', 'Blog', 'About', 'me@blog.example', 'me', 'pw', null);"
				+ "insert into tbl_Sites(groupid, url, title, description, email, username, password, bannerurl) values(1, 'http://other.example/', 'Other', 'About', 'me@blog.example', 'me', 'pw', '');"
				+ "insert into tbl_Results(siteid, topsiteid) values(1, 1); insert into tbl_Results(siteid, topsiteid) values(2, 1);");
			Form screen = Open<SitesForm.EditDeleteSite>(SitesScreen(), "EditSite");

			Pick(screen, "SiteCombo", "blog.example");
			Assert.Equal("Blog", Get<TextBox>(screen, "TitleTextBox").Text);
			Assert.Equal("Blogs", Get<ComboBox>(screen, "GroupCombo").Text);
			Type(screen, "TitleTextBox", "Garden Blog");
			Pick(screen, "GroupCombo", "Shops");
			Assert.Equal(new[] { "Site updated" }, Click(screen, "SaveButton"));
			Assert.Equal("Garden Blog", Scalar("select title from tbl_Sites where autoid = 1"));
			// Shops is group 2 by insertion order. The test expects the id back as a long.
			Assert.Equal(2L, Scalar("select groupid from tbl_Sites where autoid = 1"));

			Pick(screen, "SiteCombo", "blog.example");
			// Click answers the confirmation with Yes, so both the question and the outcome are
			// recorded, in that order.
			Assert.Equal(new[] { "Are you sure you want to delete this site?", "Site deleted" }, Click(screen, "DeleteButton"));
			Assert.Equal(0, Count("from tbl_Sites where autoid = 1"));
			Assert.Equal(0, Count("from tbl_Results where siteid = 1"));
			// The other site's result survives, so the delete removes results only for the deleted
			// siteid.
			Assert.Equal(1, Count("from tbl_Results where siteid = 2"));
		}

		[Fact]
		public void GetCodesCarriesTheUsernameAndMemberIds()
		{
			// Each topsite type has its own code template. Results for the type 3 and type 4
			// topsites carry a returnid that ends up in their links, while the type 1 and type 2
			// results have none.
			Sql("insert into tbl_Sites(groupid, url, username) values(0, 'http://blog.example/', 'gardener'); insert into tbl_Sites(groupid, url, username) values(0, 'http://shop.example/', 'seller');"
				+ "insert into tbl_Topsites(url, type) values('http://aard.example', 1); insert into tbl_Topsites(url, type) values('http://www.php.example', 3);"
				+ "insert into tbl_Topsites(url, type) values('http://evo.example', 2); insert into tbl_Topsites(url, type) values('http://faber.example', 4);"
				+ "insert into tbl_Results(siteid, topsiteid) values(1, 1); insert into tbl_Results(siteid, topsiteid, returnid) values(1, 2, '&amp;id=7');"
				+ "insert into tbl_Results(siteid, topsiteid) values(2, 3); insert into tbl_Results(siteid, topsiteid, returnid) values(2, 4, 'site=9');");
			Form screen = Open<SitesForm.GetCodes>(SitesScreen(), "GetCodes");
			Pick(screen, "SiteCombo", "blog.example");
			TextBox html = Get<TextBox>(screen, "HTMLCode");
			// Type 1 builds its button from the site's username, and type 3 appends the stored
			// returnid exactly as stored. Both add a slash after the topsite url, and the lines
			// are joined with CRLF.
			Assert.Equal("<a href=\"http://aard.example/\"><img src=\"http://aard.example/button.php?u=gardener\" border=\"0\" alt=\"\"></a>\r\n"
				+ "<a href=\"http://www.php.example/index.php?do=votes&amp;id=7\"><img src=\"http://www.php.example/tracker.php?do=in&amp;id=7\" alt=\"\" /></a>", html.Text);

			// The rotator puts the username in a script variable and writes one array entry per
			// result holding url, type and returnid, followed by a noscript fallback.
			Get<RadioButton>(screen, "Rotator").PerformClick();
			Assert.Contains("var tsa_u = \"gardener\"", html.Text);
			Assert.Contains("tsa_s[0] = [\"http://aard.example/\", 1,\"\"];", html.Text);
			Assert.Contains("tsa_s[1] = [\"http://www.php.example/\", 3,\"&amp;id=7\"];", html.Text);
			Assert.Contains("<noscript>", html.Text);

			// CheckNoneButton unticks every topsite and leaves no code. Inverting then ticks them
			// all and brings the entries back.
			Click(screen, "CheckNoneButton");
			Assert.Equal("", html.Text);
			Click(screen, "CheckInvertButton");
			Assert.Contains("tsa_s[1]", html.Text);

			// Types 2 and 4 give the same links as in the rotator's templates.
			Get<RadioButton>(screen, "BasicCodes").PerformClick();
			// Changing site reloads the codes from shop.example's results. These two links are
			// joined with no line break between them.
			Pick(screen, "SiteCombo", "shop.example");
			Assert.Equal("<a href=\"http://evo.example/\"><img src=\"http://evo.example/tracker.php?do=in\" alt=\"\" /></a>"
				+ "<a href=\"http://faber.example/in.php?site=9\"><img src=\"http://faber.example/index.php?page=buttonsite=9\" alt=\"\" /></a>", html.Text);
		}

		[Fact]
		public void NewGroupRefusesBlankAndTakenNames()
		{
			// A blank title is refused. The padded name is then stored trimmed, and the name check
			// ignores case, since blogs is refused against Blogs.
			Form screen = Open<SitesForm.NewGroup>(SitesScreen(), "NewGroup");
			Assert.Equal(new[] { "Please enter a title" }, Click(screen, "SaveButton"));
			Type(screen, "TitleTextBox", " Blogs ");
			Assert.Equal(new[] { "Group created." }, Click(screen, "SaveButton"));
			Type(screen, "TitleTextBox", "blogs");
			Assert.Equal(new[] { "A group already exists with that name" }, Click(screen, "SaveButton"));
			// A single trimmed row shows that neither the blank nor the duplicate attempt stored
			// anything.
			Assert.Equal("Blogs", Scalar("select name from tbl_SitesGroups"));
			Assert.Equal(1, Count("from tbl_SitesGroups"));
		}

		[Fact]
		public void EditGroupRenamesAndDeleteTakesItsSites()
		{
			// Group 1 owns the blog site and its result, and group 2 owns the shop site, which
			// must survive the deletion of group 1.
			Sql("insert into tbl_SitesGroups(name) values('Blogs'); insert into tbl_SitesGroups(name) values('Shops');"
				+ "insert into tbl_Sites(groupid, url) values(1, 'http://blog.example/'); insert into tbl_Sites(groupid, url) values(2, 'http://shop.example/');"
				+ "insert into tbl_Results(siteid, topsiteid, groupid) values(1, 1, 1);");
			Form screen = Open<SitesForm.EditDeleteGroup>(SitesScreen(), "EditGroup");
			Pick(screen, "GroupCombo", "Blogs");
			Type(screen, "TitleTextBox", "Shops");
			// Renaming to another group's name is refused before the valid rename goes through.
			Assert.Equal(new[] { "A group exists with that name" }, Click(screen, "SaveButton"));
			Type(screen, "TitleTextBox", "Journals");
			Assert.Equal(new[] { "Group updated" }, Click(screen, "SaveButton"));
			Assert.Equal("Journals", Scalar("select name from tbl_SitesGroups where autoid = 1"));

			// The combo now lists the new name, so it was reloaded after the save.
			Pick(screen, "GroupCombo", "Journals");
			// Index 1 is the second message, which follows the confirmation question that Click
			// answers with Yes.
			Assert.Equal("Group deleted", Click(screen, "DeleteButton")[1]);
			Assert.Equal(0, Count("from tbl_SitesGroups where autoid = 1"));
			Assert.Equal(new object[] { "http://shop.example/" }, Sql("select url from tbl_Sites").Rows[0].ItemArray);
			// The only result row had siteid 1 and groupid 1, so it is removed along with the
			// group and its site.
			Assert.Equal(0, Count("from tbl_Results"));
		}
	}
}
