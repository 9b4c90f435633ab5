/*
 * Second submission step: lists every topsite that is queued in tbl_SubmitTopsites and has stored
 * categories, with one category drop-down per site, and saves the choices. Each TopsiteCategories
 * entry keeps its combo box so SelectCategories can read the selection back. An item whose id is
 * not above zero drops the site from the queue; any other id is written as its category. When no
 * site qualifies, the screen goes straight on to SubmitSites3 as soon as it is shown.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace BelvoLor.SubmitForm
{
	public partial class SubmitSites2 : Submit
	{
		private ArrayList sites;

		public SubmitSites2()
		{
			InitializeComponent();
			Query query = new Query();
			query.command = "select autoid, url from tbl_Topsites where exists(select autoid from tbl_SubmitTopsites where topsiteid=tbl_Topsites.autoid)and exists(select autoid from tbl_TopsitesCategories where topsiteid=tbl_Topsites.autoid)";
			System.Data.DataView table = DB.ExecuteReader(query);
			this.sites = new ArrayList();
			// Rows sit 22 pixels apart, with combos at y 0, 22, 44 and each label 3 pixels lower
			// so it lines up with the combo text.
			int offset = 0;
			foreach (System.Data.DataRowView row in table) {
				TopsiteCategories topsiteline = new TopsiteCategories();
				topsiteline.id = (int)row["autoid"];
				topsiteline.url = (string)row["url"];
				topsiteline.categories = Data.TopsiteCategories(topsiteline.id, true);
				topsiteline.catlist = new ComboBox();
				// The name carries the topsite id, so each combo and label in the panel has a
				// unique name.
				topsiteline.catlist.Name = "category" + topsiteline.id;
				topsiteline.catlist.DisplayMember = "title";
				topsiteline.catlist.ValueMember = "id";
				topsiteline.catlist.DataSource = topsiteline.categories;
				topsiteline.catlist.DropDownStyle = ComboBoxStyle.DropDownList;
				topsiteline.catlist.Location = new System.Drawing.Point(0, offset);
				topsiteline.catlist.Size = new System.Drawing.Size(150, 20);
				Label urlline = new Label();
				urlline.Name = "url" + topsiteline.id;
				urlline.Text = topsiteline.url;
				urlline.Location = new System.Drawing.Point(156, offset + 3);
				urlline.Size = new System.Drawing.Size(250, 20);

				this.CategoriesPanel.Controls.Add(urlline);
				this.CategoriesPanel.Controls.Add(topsiteline.catlist);

				this.sites.Add(topsiteline);

				offset += 22;
			}
			table.Dispose();

			if (sites.Count == 0) this.Shown += delegate {
				// ok, send them to the final screen; done once this screen is shown, so that it is
				// hidden after showing rather than left empty over the final screen
				if (child != null) {
					// child comes from the Submit base; any earlier next-step form is disposed so
					// only one exists.
					child.Dispose();
				}
				child = new SubmitSites3();
				// Manual start position keeps the next step at this form's location.
				child.Location = this.Location;
				child.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				child.Show();
				this.Hide();
			};
		}

		/// <summary>
		/// Loads the categories form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		private void SelectCategories(object sender, EventArgs e)
		{
			foreach (TopsiteCategories ts in sites) {
				ListItem item = (ListItem)ts.catlist.SelectedItem;
				// The id of the chosen ListItem decides the action: above zero sets it as the
				// category, zero or less removes the site from the queue.
				int selected = Convert.ToInt32(item.id);
				// if the selected item is zero we remove it altogether

				if (selected > 0) {
					Query query = new Query();
					query.command = "update tbl_SubmitTopsites set [categoryid]=@category where [topsiteid]=@id";
					query.AddParameter("@category", selected);
					query.AddParameter("@id",ts.id);
					DB.ExecuteNonQuery(query);
				} else {
					// or remove it from the database
					Query query = new Query();
					query.command = "delete from tbl_SubmitTopsites where [topsiteid]=@id";
					query.AddParameter("@id", ts.id);
					DB.ExecuteNonQuery(query);
				}
			}
			// ok, send them to the final screen
			if (child != null) {
				child.Dispose();
			}
			child = new SubmitSites3();
			child.Location = this.Location;
			child.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			child.Show();
			this.Hide();
		}
	}
}
