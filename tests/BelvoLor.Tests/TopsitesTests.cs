using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	public class TopsitesTests : ScreenTest
	{
		private BaseForm TopsitesScreen()
		{
			return (BaseForm)Menu(Start(), "Topsites");
		}

		[Fact]
		public void NewGroupIsStoredAsATopsiteGroup()
		{
			Form screen = Open<TopsitesForm.NewGroup>(TopsitesScreen(), "NewGroup");
			Type(screen, "TitleTextBox", "Arcade");
			Assert.Equal(new[] { "Group created." }, Click(screen, "SaveButton"));
			Assert.Equal(1, Count("from tbl_TopsitesGroups where name = 'Arcade'"));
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

			Pick(screen, "GroupCombo", "Games");
			Assert.Equal("Group deleted", Click(screen, "DeleteButton")[1]);
			Assert.Equal(new object[] { "http://p.example" }, Sql("select url from tbl_Topsites").Rows[0].ItemArray);
			Assert.Equal(new object[] { 2L }, Sql("select topsiteid from tbl_Results").Rows[0].ItemArray);
			Assert.Equal(1, Count("from tbl_Topsites"));
		}
	}
}
