/*
 * Lets the user pick a stored topsite, change its join address and group, or delete it. ResetForm
 * fills both combos from Data, puts a placeholder at index 0 and disables the buttons. Choosing a
 * site runs LoadSite, which reads that site's row and enables Save and Delete. Save validates the
 * input, may insert a new group, re-checks the address through TopsiteStatus, then rewrites the
 * site row and its category rows. Save and Delete both end with ResetForm, so the combos are
 * rebuilt from the database after every change. Every handler treats index 0 of a combo as
 * "nothing chosen".
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using BelvoLor.TopsitesForm;

#endregion

namespace BelvoLor.TopsitesForm
{
/// <summary>
/// Edit and delete form whose controls are created in InitializeComponent and wired to the handlers
/// below.
/// </summary>
public class EditDeleteSite : Topsites
{
	#region Form controls

	private System.ComponentModel.IContainer components = null;	// Required designer variable
	private System.Windows.Forms.Label EditDeleteSiteLabel;
	private System.Windows.Forms.Button SaveButton;
	private System.Windows.Forms.ComboBox SiteCombo;
	private System.Windows.Forms.Label SiteLabel;
	private System.Windows.Forms.Button DeleteButton;
	private System.Windows.Forms.ComboBox GroupCombo;
	private System.Windows.Forms.TextBox GroupTextBox;
	private System.Windows.Forms.Label GroupLabel;
	private System.Windows.Forms.TextBox UrlTextBox;
	private System.Windows.Forms.Label UrlLabel;

	protected override void Dispose( bool disposing )
	{
		if( disposing && components != null )
			components.Dispose();

		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		this.EditDeleteSiteLabel = new System.Windows.Forms.Label();
		this.SaveButton = new System.Windows.Forms.Button();
		this.SiteCombo = new System.Windows.Forms.ComboBox();
		this.SiteLabel = new System.Windows.Forms.Label();
		this.DeleteButton = new System.Windows.Forms.Button();
		this.GroupCombo = new System.Windows.Forms.ComboBox();
		this.GroupTextBox = new System.Windows.Forms.TextBox();
		this.GroupLabel = new System.Windows.Forms.Label();
		this.UrlTextBox = new System.Windows.Forms.TextBox();
		this.UrlLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// EditDeleteSiteLabel
		// 
		this.EditDeleteSiteLabel.AutoSize = true;
		this.EditDeleteSiteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.EditDeleteSiteLabel.Location = new System.Drawing.Point(222, 55);
		this.EditDeleteSiteLabel.Name = "EditDeleteSiteLabel";
		this.EditDeleteSiteLabel.Size = new System.Drawing.Size(126, 13);
		this.EditDeleteSiteLabel.TabIndex = 35;
		this.EditDeleteSiteLabel.Text = "Edit / Delete Topsite";
		// 
		// SaveButton
		// 
		this.SaveButton.Location = new System.Drawing.Point(290, 163);
		this.SaveButton.Name = "SaveButton";
		this.SaveButton.Size = new System.Drawing.Size(75, 23);
		this.SaveButton.TabIndex = 34;
		this.SaveButton.Text = "Save";
		this.SaveButton.UseVisualStyleBackColor = true;
		this.SaveButton.Click += new System.EventHandler(this.Save);
		// 
		// SiteCombo
		// 
		this.SiteCombo.DisplayMember = "title";
		this.SiteCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.SiteCombo.FormattingEnabled = true;
		this.SiteCombo.Location = new System.Drawing.Point(290, 76);
		this.SiteCombo.Name = "SiteCombo";
		this.SiteCombo.Size = new System.Drawing.Size(121, 21);
		this.SiteCombo.TabIndex = 37;
		this.SiteCombo.ValueMember = "id";
		this.SiteCombo.SelectedIndexChanged += new System.EventHandler(this.LoadSite);
		// 
		// SiteLabel
		// 
		this.SiteLabel.AutoSize = true;
		this.SiteLabel.Location = new System.Drawing.Point(222, 79);
		this.SiteLabel.Name = "SiteLabel";
		this.SiteLabel.Size = new System.Drawing.Size(25, 13);
		this.SiteLabel.TabIndex = 38;
		this.SiteLabel.Text = "Site";
		// 
		// DeleteButton
		// 
		this.DeleteButton.Location = new System.Drawing.Point(372, 163);
		this.DeleteButton.Name = "DeleteButton";
		this.DeleteButton.Size = new System.Drawing.Size(75, 23);
		this.DeleteButton.TabIndex = 39;
		this.DeleteButton.Text = "Delete";
		this.DeleteButton.UseVisualStyleBackColor = true;
		this.DeleteButton.Click += new System.EventHandler(this.Delete);
		// 
		// GroupCombo
		// 
		this.GroupCombo.DisplayMember = "title";
		this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.GroupCombo.FormattingEnabled = true;
		this.GroupCombo.Location = new System.Drawing.Point(290, 133);
		this.GroupCombo.Name = "GroupCombo";
		this.GroupCombo.Size = new System.Drawing.Size(121, 21);
		this.GroupCombo.TabIndex = 44;
		this.GroupCombo.ValueMember = "id";
		this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.ToggleNewGroupField);
		// 
		// GroupTextBox
		// 
		this.GroupTextBox.BackColor = System.Drawing.Color.White;
		this.GroupTextBox.ForeColor = System.Drawing.Color.Black;
		this.GroupTextBox.Location = new System.Drawing.Point(417, 134);
		this.GroupTextBox.Name = "GroupTextBox";
		this.GroupTextBox.Size = new System.Drawing.Size(138, 20);
		this.GroupTextBox.TabIndex = 45;
		// 
		// GroupLabel
		// 
		this.GroupLabel.AutoSize = true;
		this.GroupLabel.Location = new System.Drawing.Point(222, 136);
		this.GroupLabel.Name = "GroupLabel";
		this.GroupLabel.Size = new System.Drawing.Size(36, 13);
		this.GroupLabel.TabIndex = 43;
		this.GroupLabel.Text = "Group";
		// 
		// UrlTextBox
		// 
		this.UrlTextBox.BackColor = System.Drawing.Color.White;
		this.UrlTextBox.ForeColor = System.Drawing.Color.Black;
		this.UrlTextBox.Location = new System.Drawing.Point(290, 104);
		this.UrlTextBox.Name = "UrlTextBox";
		this.UrlTextBox.Size = new System.Drawing.Size(202, 20);
		this.UrlTextBox.TabIndex = 42;
		// 
		// UrlLabel
		// 
		this.UrlLabel.AutoSize = true;
		this.UrlLabel.Location = new System.Drawing.Point(222, 107);
		this.UrlLabel.Name = "UrlLabel";
		this.UrlLabel.Size = new System.Drawing.Size(42, 13);
		this.UrlLabel.TabIndex = 40;
		this.UrlLabel.Text = "Join Url";
		// 
		// EditDeleteSite
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(672, 415);
		this.Controls.Add(this.GroupCombo);
		this.Controls.Add(this.GroupTextBox);
		this.Controls.Add(this.GroupLabel);
		this.Controls.Add(this.UrlTextBox);
		this.Controls.Add(this.UrlLabel);
		this.Controls.Add(this.DeleteButton);
		this.Controls.Add(this.SiteCombo);
		this.Controls.Add(this.SiteLabel);
		this.Controls.Add(this.EditDeleteSiteLabel);
		this.Controls.Add(this.SaveButton);
		this.Name = "EditDeleteSite";
		this.Text = "BelvoLor: Edit / Delete Topsites";
		this.Controls.SetChildIndex(this.SaveButton, 0);
		this.Controls.SetChildIndex(this.EditDeleteSiteLabel, 0);
		this.Controls.SetChildIndex(this.SiteLabel, 0);
		this.Controls.SetChildIndex(this.SiteCombo, 0);
		this.Controls.SetChildIndex(this.DeleteButton, 0);
		this.Controls.SetChildIndex(this.UrlLabel, 0);
		this.Controls.SetChildIndex(this.UrlTextBox, 0);
		this.Controls.SetChildIndex(this.GroupLabel, 0);
		this.Controls.SetChildIndex(this.GroupTextBox, 0);
		this.Controls.SetChildIndex(this.GroupCombo, 0);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	public EditDeleteSite()
	{
		InitializeComponent();
		ResetForm();
	}

	#region Form event handlers

	/// <summary>
	/// Clears and refills both combos so that deleted sites and newly created groups show up. The
	/// placeholder items carry id "0" and sit at index 0. Setting SelectedIndex here raises
	/// LoadSite and ToggleNewGroupField, and the lines after it set the same empty state.
	/// </summary>
	private void ResetForm()
	{
		if (this.SiteCombo.Items.Count > 0)
		{
			this.SiteCombo.Items.Clear();
		}

		if (this.GroupCombo.Items.Count > 0)
		{
			this.GroupCombo.Items.Clear();
		}

		ArrayList sites = Data.Topsites();
		ArrayList groups = Data.TopsitesGroups();
		ListItem default_item;

		// Add site list
		default_item = new ListItem();
		default_item.id = "0";
		default_item.title = "Select Topsite";
		this.SiteCombo.Items.Add(default_item);
		
		foreach (ListItem item in sites)
		{
			this.SiteCombo.Items.Add(item);
		}

		// Add groups list
		default_item = new ListItem();
		default_item.id = "0";
		default_item.title = "New group ->";
		this.GroupCombo.Items.Add(default_item);

		foreach (ListItem item in groups)
		{
			this.GroupCombo.Items.Add(item);
		}

		this.SiteCombo.SelectedIndex = 0;
		this.GroupCombo.SelectedIndex = 0;
		this.GroupTextBox.Visible = true;
		this.UrlTextBox.Text = "";
		this.SaveButton.Enabled = false;
		this.DeleteButton.Enabled = false;
	}

	/// <summary>
	/// Runs on every change of site selection, including the ones ResetForm makes. Index 0 clears
	/// the fields and disables the buttons. Any other index loads that row by its autoid.
	/// </summary>
	private void LoadSite(object sender, System.EventArgs e)
	{
		if (this.SiteCombo.SelectedIndex == 0)
		{
			this.SiteCombo.SelectedIndex = 0;
			this.GroupCombo.SelectedIndex = 0;
			this.GroupTextBox.Visible = true;
			this.UrlTextBox.Text = "";
			this.SaveButton.Enabled = false;
			this.DeleteButton.Enabled = false;
			return;
		}

		ListItem site = (ListItem)this.SiteCombo.SelectedItem;
		int id = Convert.ToInt32(site.id);

		Query q = new Query();
		q.command = "select groupid, [url] from tbl_Topsites where autoid=@id";
		q.AddParameter("@id", id);

		System.Data.DataView dv = DB.ExecuteReader(q);
		
		if (dv != null && dv.Count > 0)
		{
			this.UrlTextBox.Text = (string)dv[0]["url"];
			this.GroupTextBox.Text = "";
			GroupTextBox.Hide();
			// Cleared first so that a groupid matching no combo item leaves no group selected.
			this.GroupCombo.SelectedIndex = -1;

			string groupid = ((int)dv[0]["groupid"]).ToString();
			// index counts the items before the first one whose id equals groupid. For example,
			// with items placeholder, group 3 and group 7 and a groupid of 7, index reaches 2 and
			// the third item is selected.
			int index = 0;

			foreach (ListItem item in this.GroupCombo.Items)
			{
				if (item.id == groupid)
				{
					this.GroupCombo.SelectedIndex = index;
				}
				else
				{
					index += 1;
				}
			}

			this.SaveButton.Enabled = true;
			this.DeleteButton.Enabled = true;
		}
		else
		{
			MessageBox.Show("Error - unable to load Topsite");
		}

		// The view is disposed on both the found and the not-found paths.
		if (dv != null)
		{
			dv.Dispose();
		}
	}

	private void ToggleNewGroupField(object sender, System.EventArgs e)
	{
		this.GroupTextBox.Visible = (this.GroupCombo.SelectedIndex == 0);
	}

	#endregion

	#region Form button handlers

	/// <summary>
	/// Each check shows a message and returns on failure, before the site row is written. The
	/// TopsiteStatus check comes before the new-group insert, so a failed check adds no group.
	/// </summary>
	private void Save(object sender, System.EventArgs e)
	{
		if (this.SiteCombo.SelectedIndex == 0)
		{
			return;
		}

		ListItem site = (ListItem)this.SiteCombo.SelectedItem;
		int siteId = Convert.ToInt32(site.id);
		string url = this.UrlTextBox.Text.Trim();

		if (url.IndexOf("http://") != 0)
		{
			MessageBox.Show("Invalid url - it must begin with http://");
			return;
		}

		if (this.GroupCombo.SelectedIndex == 0 && this.GroupTextBox.Text.Trim() == "")
		{
			MessageBox.Show("Please enter a new group name or select an existing group");
			return;
		}

		// Normalise url
		string hosturl = url.Substring(7);

		if (hosturl.IndexOf("/") > -1)
		{
			hosturl = hosturl.Substring(0, hosturl.IndexOf("/"));
		}

		hosturl = "http://" + hosturl;

		// Test that url doesn't already exist in the database
		Query q = new Query();
		// Leaves out this site's own row, so saving without changing the host is not counted as a
		// duplicate.
		q.command = "select count(*) from tbl_Topsites where [url]=@url and autoid<>@id";
		q.AddParameter("@url", hosturl);
		q.AddParameter("@id", siteId);

		int count = (int)DB.ExecuteScalar(q);

		if (count > 0)
		{
			MessageBox.Show("The url you entered already exists.");
			return;
		}

		// Check whether the site has captcha or categories
		TopsiteStatus ts = new TopsiteStatus(url);
		// TopsiteStatus gets the full typed address rather than the stored host. An error stops
		// the save before the site row or a new group is touched.
		if (ts.error)
		{
			MessageBox.Show(ts.message);
			return;
		}

		int groupId = 0;

		// If new group, check doesn't already exist
		if (this.GroupCombo.SelectedIndex == 0)
		{
			string group = this.GroupTextBox.Text.Trim();

			q = new Query();
			q.command = "select count(*) from tbl_TopsitesGroups where [name]=@name";
			q.AddParameter("@name", group);

			count = (int)DB.ExecuteScalar(q);

			if (count > 0)
			{
				MessageBox.Show("The new group name you entered already exists");
				return;
			}

			// If ok, insert into tbl_TopsitesGroups and select autoid to use below
			q = new Query();
			q.command = "insert into tbl_TopsitesGroups([name]) values(@name)";
			q.AddParameter("@name", group);
			DB.ExecuteNonQuery(q);

			// Reuses the query with its @name parameter still set, to read back the autoid the
			// insert just created. The name check above ensures only one row matches.
			q.command = "select autoid from tbl_TopsitesGroups where [name]=@name";
			groupId = Convert.ToInt32(DB.ExecuteScalar(q));
		}
		else
		{
			ListItem groupItem = (ListItem)this.GroupCombo.SelectedItem;
			groupId = Convert.ToInt32(groupItem.id);
		}

		// Update the topsite
		q = new Query();
		q.command = "update tbl_Topsites set [groupid]=@groupid, [url]=@url, [captcha]=@captcha where autoid=@id";
		q.AddParameter("@groupid", groupId);
		q.AddParameter("@url", hosturl);
		q.AddParameter("@captcha", (ts.hascaptcha ? 1 : 0));
		q.AddParameter("@id", siteId);
		DB.ExecuteNonQuery(q);

		// Delete any old category tables
		q = new Query();
		// Old category rows are removed before the new ones are inserted, so a site whose check
		// finds no categories ends up with none.
		q.command = "delete from tbl_TopsitesCategories where topsiteid=@id";
		q.AddParameter("@id", siteId);
		DB.ExecuteNonQuery(q);

		// Insert new category tables
		if (ts.categories.Count > 0)
		{
			foreach (ListItem item in ts.categories)
			{
				q = new Query();
				q.command = "insert into tbl_TopsitesCategories([topsiteid], [categoryvalue], [categorytext]) values(@id, @value, @text)";
				q.AddParameter("@id", siteId);
				q.AddParameter("@value", item.id);
				q.AddParameter("@text", item.title);
				DB.ExecuteNonQuery(q);
			}
		}

		MessageBox.Show("Topsite updated");
		this.ResetForm();
	}

	private void Delete(object sender, System.EventArgs e)
	{
		if (this.SiteCombo.SelectedIndex == 0)
		{
			return;
		}

		ListItem site = (ListItem)this.SiteCombo.SelectedItem;
		int id = Convert.ToInt32(site.id);

		// The dialog offers only Yes and No, and only No cancels.
		if (MessageBox.Show("Are you sure you want to delete this topsite?  Sites you have submitted to this topsite will no longer have code for it generated.", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.No)
		{
			return;
		}

		Query q = new Query();
		q.command = "delete from tbl_Topsites where autoid=@id;";
		q.AddParameter("@id", id);
		DB.ExecuteNonQuery(q);

		// The same query keeps its @id parameter; only the command text changes for the result and
		// category deletes.
		q.command = " delete from tbl_Results where topsiteid=@id";
		DB.ExecuteNonQuery(q);

		q.command = " delete from tbl_TopsitesCategories where topsiteid=@id";
		DB.ExecuteNonQuery(q);

		MessageBox.Show("Topsite deleted");
		this.ResetForm();
	}
	#endregion

	private void EditDeleteSite_Load(object sender, EventArgs e)
	{

	}

}

}
