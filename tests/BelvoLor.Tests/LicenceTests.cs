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
	}
}
