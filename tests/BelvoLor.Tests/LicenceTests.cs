/*
 * Drives the Submit menu through the licence screen. With no stored licence, and with a stored one
 * the StandInWeb server turns down, the menu opens the licence screen, whose save button refuses
 * blank input and then a licence the server rejects.
 */
using System.Windows.Forms;
using Xunit;

namespace BelvoLor.Tests
{
	public class LicenceTests : ScreenTest
	{
		[Fact]
		public void SubmitWithoutAStoredLicenceOpensTheLicenceScreen()
		{
			Assert.IsType<SubmitForm.License>(Menu(Start(), "Submit"));
		}

		[Fact]
		public void TheLicenceServerRefusesAStoredLicenceAndANewOne()
		{
			StandInWeb.Server web = Web();
			Sql("insert into tbl_License(email, \"transaction\") values('me@blog.example', 'TX-1')");
			Form screen = Menu(Start(), "Submit");
			Assert.IsType<SubmitForm.License>(screen);

			// Emptying the table first makes the final zero count show that the refused TX-2
			// licence was not stored.
			Sql("delete from tbl_License");
			Assert.Equal(new[] { "Please enter the email address you paid with and the transaction id" }, Click(screen, "SaveButton"));
			Type(screen, "EmailTextBox", "me@blog.example");
			Type(screen, "TransactionTextBox", "TX-2");
			Assert.Equal(new[] { "License details invalid." }, Click(screen, "SaveButton"));
			Assert.Equal(0, Count("from tbl_License"));
		}
	}
}
