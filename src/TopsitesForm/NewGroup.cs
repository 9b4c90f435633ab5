/*
 * Creates a topsite group from the typed title, refusing blank titles and names already in
 * tbl_TopsitesGroups, then clears the box for the next entry.
 */
namespace BelvoLor.TopsitesForm
{
	/// <summary>
	/// Form NewGroup
	/// </summary>
	public partial class NewGroup : Topsites
	{
		public NewGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		///<summary>
		///Event handler that saves topsite group
		///</summary>
		private void Save(object sender, System.EventArgs e)
		{
			// Trimming makes a title of spaces count as empty and keeps surrounding spaces out of
			// the stored name.
			if(TitleTextBox.Text.Trim() == "")
			{
				System.Windows.Forms.MessageBox.Show("Please enter a title");
				return;
			}

			string title = TitleTextBox.Text.Trim();

			//check if group exists
			Query qry = new Query();
			qry.command = "select count(*) from tbl_TopsitesGroups where name=@title";
			qry.AddParameter("@title", title);
			// The name check runs before the insert, so a duplicate title gets a message and no
			// new row.
			int result = (int)DB.ExecuteScalar(qry);
			if(result > 0)
			{
				System.Windows.Forms.MessageBox.Show("A group already exists with that name");
				return;
			}

			//insert group into db
			qry = new Query();
			qry.command = "insert into tbl_TopsitesGroups(name) values(@title)";
			qry.AddParameter("@title", title);
			DB.ExecuteNonQuery(qry);

			System.Windows.Forms.MessageBox.Show("Group created.");
			TitleTextBox.Text = "";
		}
	}
}
