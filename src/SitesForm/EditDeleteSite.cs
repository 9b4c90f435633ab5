/*
 * Lets the user pick a saved site, load its row into the text fields, check and write back edits,
 * or delete the site together with its rows in tbl_Results. ResetForm fills both combo boxes from
 * Data.Sites and Data.Groups and puts a placeholder at index 0 of each. Index 0 of the site combo
 * means no site is chosen. Index 0 of the group combo means a new group is to be created from
 * GroupTextBox. LoadSite runs when the site selection changes and enables Save and Delete only
 * after a row has loaded. Save and Delete act on the selected site, then call ResetForm so both
 * lists are read again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace BelvoLor.SitesForm
{
	public class EditDeleteSite : BelvoLor.SitesForm.Sites
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox BannerUrlTextBox;
		private System.Windows.Forms.Label BannerURLLabel;
		private System.Windows.Forms.Label EditDeleteSiteLabel;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.ComboBox GroupCombo;
		private System.Windows.Forms.TextBox GroupTextBox;
		private System.Windows.Forms.Label GroupLabel;
		private System.Windows.Forms.TextBox PasswordTextBox;
		private System.Windows.Forms.Label PasswordLabel;
		private System.Windows.Forms.TextBox UsernameTextBox;
		private System.Windows.Forms.Label UsernameLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.TextBox TitleTextBox;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.TextBox UrlTextBox;
		private System.Windows.Forms.Label UrlLabel;
		private System.Windows.Forms.ComboBox SiteCombo;
		private System.Windows.Forms.Label SiteLabel;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.TextBox EmailTextBox;
		private System.Windows.Forms.Label EmailLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BannerUrlTextBox = new System.Windows.Forms.TextBox();
			this.BannerURLLabel = new System.Windows.Forms.Label();
			this.EditDeleteSiteLabel = new System.Windows.Forms.Label();
			this.SaveButton = new System.Windows.Forms.Button();
			this.GroupCombo = new System.Windows.Forms.ComboBox();
			this.GroupTextBox = new System.Windows.Forms.TextBox();
			this.GroupLabel = new System.Windows.Forms.Label();
			this.PasswordTextBox = new System.Windows.Forms.TextBox();
			this.PasswordLabel = new System.Windows.Forms.Label();
			this.UsernameTextBox = new System.Windows.Forms.TextBox();
			this.UsernameLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.TitleTextBox = new System.Windows.Forms.TextBox();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.UrlTextBox = new System.Windows.Forms.TextBox();
			this.UrlLabel = new System.Windows.Forms.Label();
			this.SiteCombo = new System.Windows.Forms.ComboBox();
			this.SiteLabel = new System.Windows.Forms.Label();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.EmailTextBox = new System.Windows.Forms.TextBox();
			this.EmailLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// BannerUrlTextBox
			// 
			this.BannerUrlTextBox.BackColor = System.Drawing.Color.White;
			this.BannerUrlTextBox.ForeColor = System.Drawing.Color.Black;
			this.BannerUrlTextBox.Location = new System.Drawing.Point(290, 245);
			this.BannerUrlTextBox.Name = "BannerUrlTextBox";
			this.BannerUrlTextBox.Size = new System.Drawing.Size(202, 20);
			this.BannerUrlTextBox.TabIndex = 27;
			// 
			// BannerURLLabel
			// 
			this.BannerURLLabel.AutoSize = true;
			this.BannerURLLabel.Location = new System.Drawing.Point(222, 248);
			this.BannerURLLabel.Name = "BannerURLLabel";
			this.BannerURLLabel.Size = new System.Drawing.Size(66, 13);
			this.BannerURLLabel.TabIndex = 36;
			this.BannerURLLabel.Text = "Banner URL";
			// 
			// EditDeleteSiteLabel
			// 
			this.EditDeleteSiteLabel.AutoSize = true;
			this.EditDeleteSiteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EditDeleteSiteLabel.Location = new System.Drawing.Point(222, 55);
			this.EditDeleteSiteLabel.Name = "EditDeleteSiteLabel";
			this.EditDeleteSiteLabel.Size = new System.Drawing.Size(106, 13);
			this.EditDeleteSiteLabel.TabIndex = 35;
			this.EditDeleteSiteLabel.Text = "Edit / Delete Site";
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(290, 380);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 34;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.Save);
			// 
			// GroupCombo
			// 
			this.GroupCombo.DisplayMember = "title";
			this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.GroupCombo.FormattingEnabled = true;
			this.GroupCombo.Location = new System.Drawing.Point(290, 350);
			this.GroupCombo.Name = "GroupCombo";
			this.GroupCombo.Size = new System.Drawing.Size(121, 21);
			this.GroupCombo.TabIndex = 31;
			this.GroupCombo.ValueMember = "id";
			this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.ToggleNewGroupField);
			// 
			// GroupTextBox
			// 
			this.GroupTextBox.BackColor = System.Drawing.Color.White;
			this.GroupTextBox.ForeColor = System.Drawing.Color.Black;
			this.GroupTextBox.Location = new System.Drawing.Point(417, 351);
			this.GroupTextBox.Name = "GroupTextBox";
			this.GroupTextBox.Size = new System.Drawing.Size(138, 20);
			this.GroupTextBox.TabIndex = 33;
			// 
			// GroupLabel
			// 
			this.GroupLabel.AutoSize = true;
			this.GroupLabel.Location = new System.Drawing.Point(222, 353);
			this.GroupLabel.Name = "GroupLabel";
			this.GroupLabel.Size = new System.Drawing.Size(36, 13);
			this.GroupLabel.TabIndex = 32;
			this.GroupLabel.Text = "Group";
			// 
			// PasswordTextBox
			// 
			this.PasswordTextBox.BackColor = System.Drawing.Color.White;
			this.PasswordTextBox.ForeColor = System.Drawing.Color.Black;
			this.PasswordTextBox.Location = new System.Drawing.Point(290, 299);
			this.PasswordTextBox.Name = "PasswordTextBox";
			this.PasswordTextBox.Size = new System.Drawing.Size(105, 20);
			this.PasswordTextBox.TabIndex = 30;
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.AutoSize = true;
			this.PasswordLabel.Location = new System.Drawing.Point(222, 302);
			this.PasswordLabel.Name = "PasswordLabel";
			this.PasswordLabel.Size = new System.Drawing.Size(53, 13);
			this.PasswordLabel.TabIndex = 29;
			this.PasswordLabel.Text = "Password";
			// 
			// UsernameTextBox
			// 
			this.UsernameTextBox.BackColor = System.Drawing.Color.White;
			this.UsernameTextBox.ForeColor = System.Drawing.Color.Black;
			this.UsernameTextBox.Location = new System.Drawing.Point(290, 273);
			this.UsernameTextBox.Name = "UsernameTextBox";
			this.UsernameTextBox.Size = new System.Drawing.Size(105, 20);
			this.UsernameTextBox.TabIndex = 28;
			// 
			// UsernameLabel
			// 
			this.UsernameLabel.AutoSize = true;
			this.UsernameLabel.Location = new System.Drawing.Point(222, 276);
			this.UsernameLabel.Name = "UsernameLabel";
			this.UsernameLabel.Size = new System.Drawing.Size(55, 13);
			this.UsernameLabel.TabIndex = 26;
			this.UsernameLabel.Text = "Username";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.BackColor = System.Drawing.Color.White;
			this.DescriptionTextBox.ForeColor = System.Drawing.Color.Black;
			this.DescriptionTextBox.Location = new System.Drawing.Point(290, 155);
			this.DescriptionTextBox.MaxLength = 200;
			this.DescriptionTextBox.Multiline = true;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(202, 84);
			this.DescriptionTextBox.TabIndex = 25;
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(222, 158);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(60, 13);
			this.DescriptionLabel.TabIndex = 22;
			this.DescriptionLabel.Text = "Description";
			// 
			// TitleTextBox
			// 
			this.TitleTextBox.BackColor = System.Drawing.Color.White;
			this.TitleTextBox.ForeColor = System.Drawing.Color.Black;
			this.TitleTextBox.Location = new System.Drawing.Point(290, 129);
			this.TitleTextBox.Name = "TitleTextBox";
			this.TitleTextBox.Size = new System.Drawing.Size(202, 20);
			this.TitleTextBox.TabIndex = 24;
			// 
			// TitleLabel
			// 
			this.TitleLabel.AutoSize = true;
			this.TitleLabel.Location = new System.Drawing.Point(222, 132);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(27, 13);
			this.TitleLabel.TabIndex = 21;
			this.TitleLabel.Text = "Title";
			// 
			// UrlTextBox
			// 
			this.UrlTextBox.BackColor = System.Drawing.Color.White;
			this.UrlTextBox.ForeColor = System.Drawing.Color.Black;
			this.UrlTextBox.Location = new System.Drawing.Point(290, 103);
			this.UrlTextBox.Name = "UrlTextBox";
			this.UrlTextBox.Size = new System.Drawing.Size(202, 20);
			this.UrlTextBox.TabIndex = 23;
			// 
			// UrlLabel
			// 
			this.UrlLabel.AutoSize = true;
			this.UrlLabel.Location = new System.Drawing.Point(222, 106);
			this.UrlLabel.Name = "UrlLabel";
			this.UrlLabel.Size = new System.Drawing.Size(20, 13);
			this.UrlLabel.TabIndex = 20;
			this.UrlLabel.Text = "Url";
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
			this.DeleteButton.Location = new System.Drawing.Point(372, 380);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(75, 23);
			this.DeleteButton.TabIndex = 39;
			this.DeleteButton.Text = "Delete";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.Delete);
			// 
			// EmailTextBox
			// 
			this.EmailTextBox.BackColor = System.Drawing.Color.White;
			this.EmailTextBox.ForeColor = System.Drawing.Color.Black;
			this.EmailTextBox.Location = new System.Drawing.Point(290, 325);
			this.EmailTextBox.Name = "EmailTextBox";
			this.EmailTextBox.Size = new System.Drawing.Size(202, 20);
			this.EmailTextBox.TabIndex = 40;
			// 
			// EmailLabel
			// 
			this.EmailLabel.AutoSize = true;
			this.EmailLabel.Location = new System.Drawing.Point(222, 328);
			this.EmailLabel.Name = "EmailLabel";
			this.EmailLabel.Size = new System.Drawing.Size(32, 13);
			this.EmailLabel.TabIndex = 41;
			this.EmailLabel.Text = "Email";
			// 
			// EditDeleteSite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.EmailTextBox);
			this.Controls.Add(this.EmailLabel);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.SiteCombo);
			this.Controls.Add(this.SiteLabel);
			this.Controls.Add(this.BannerUrlTextBox);
			this.Controls.Add(this.BannerURLLabel);
			this.Controls.Add(this.EditDeleteSiteLabel);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.GroupCombo);
			this.Controls.Add(this.GroupTextBox);
			this.Controls.Add(this.GroupLabel);
			this.Controls.Add(this.PasswordTextBox);
			this.Controls.Add(this.PasswordLabel);
			this.Controls.Add(this.UsernameTextBox);
			this.Controls.Add(this.UsernameLabel);
			this.Controls.Add(this.DescriptionTextBox);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.TitleTextBox);
			this.Controls.Add(this.TitleLabel);
			this.Controls.Add(this.UrlTextBox);
			this.Controls.Add(this.UrlLabel);
			this.Name = "EditDeleteSite";
			this.Text = "BelvoLor: Edit / Delete Site";
			this.Controls.SetChildIndex(this.UrlLabel, 0);
			this.Controls.SetChildIndex(this.UrlTextBox, 0);
			this.Controls.SetChildIndex(this.TitleLabel, 0);
			this.Controls.SetChildIndex(this.TitleTextBox, 0);
			this.Controls.SetChildIndex(this.DescriptionLabel, 0);
			this.Controls.SetChildIndex(this.DescriptionTextBox, 0);
			this.Controls.SetChildIndex(this.UsernameLabel, 0);
			this.Controls.SetChildIndex(this.UsernameTextBox, 0);
			this.Controls.SetChildIndex(this.PasswordLabel, 0);
			this.Controls.SetChildIndex(this.PasswordTextBox, 0);
			this.Controls.SetChildIndex(this.GroupLabel, 0);
			this.Controls.SetChildIndex(this.GroupTextBox, 0);
			this.Controls.SetChildIndex(this.GroupCombo, 0);
			this.Controls.SetChildIndex(this.SaveButton, 0);
			this.Controls.SetChildIndex(this.EditDeleteSiteLabel, 0);
			this.Controls.SetChildIndex(this.BannerURLLabel, 0);
			this.Controls.SetChildIndex(this.BannerUrlTextBox, 0);
			this.Controls.SetChildIndex(this.SiteLabel, 0);
			this.Controls.SetChildIndex(this.SiteCombo, 0);
			this.Controls.SetChildIndex(this.DeleteButton, 0);
			this.Controls.SetChildIndex(this.EmailLabel, 0);
			this.Controls.SetChildIndex(this.EmailTextBox, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// InitializeComponent must run first, because ResetForm uses the controls it creates.
		/// </summary>
		public EditDeleteSite()
		{
			this.InitializeComponent();			
			this.ResetForm();
		}

		private void ResetForm()
		{
			// Clearing first keeps repeated calls after Save or Delete from adding the same
			// entries twice.
			if(this.SiteCombo.Items.Count > 0)
			{
				this.SiteCombo.Items.Clear();
			}
			
			if(this.GroupCombo.Items.Count > 0)
			{
				this.GroupCombo.Items.Clear();
			}

			// Each element is cast to ListItem in the loops below, so any other element type
			// throws InvalidCastException.
			ArrayList sites	 = Data.Sites();
			ArrayList groups = Data.Groups();

			// The placeholder always sits at index 0, and the other methods test SelectedIndex ==
			// 0 rather than this id.
			ListItem def = new ListItem();
			def.id		= "0";
			def.title	= "Select site";

			SiteCombo.Items.Add(def);

			foreach(ListItem i in sites)
			{
				this.SiteCombo.Items.Add(i);
			}

			ListItem newGroup	= new ListItem();
			newGroup.id		 = "0";
			newGroup.title	 = "New group ->";
			this.GroupCombo.Items.Add(newGroup);

			foreach(ListItem i in groups)
			{
				GroupCombo.Items.Add(i);
			}

			// The buttons stay disabled until LoadSite loads a real site, so neither Save nor
			// Delete can act on the placeholder.
			this.SiteCombo.SelectedIndex = 0;
           	this.GroupCombo.SelectedIndex = 0;
			this.GroupTextBox.Visible = true;
			this.UrlTextBox.Text = "";
			this.TitleTextBox.Text = "";
			this.DescriptionTextBox.Text = "";
			this.EmailTextBox.Text = "";
			this.UsernameTextBox.Text = "";
			this.PasswordTextBox.Text = "";
			this.BannerUrlTextBox.Text = "";
			SaveButton.Enabled   = false;
			DeleteButton.Enabled = false;
		}

		private void LoadSite(object sender, System.EventArgs e)
		{			
			if(this.SiteCombo.SelectedIndex == 0)
			{
				this.SiteCombo.SelectedIndex = 0;
				this.GroupCombo.SelectedIndex = 0;
				this.GroupTextBox.Visible = true;
				this.UrlTextBox.Text = "";
				this.TitleTextBox.Text = "";
				this.DescriptionTextBox.Text = "";
				this.EmailTextBox.Text = "";
				this.UsernameTextBox.Text = "";
				this.PasswordTextBox.Text = "";
				this.BannerUrlTextBox.Text = "";
				SaveButton.Enabled   = false;
				DeleteButton.Enabled = false;
				return;
			}

			ListItem itm = (ListItem) SiteCombo.SelectedItem;
			// Convert.ToInt32 throws FormatException if the item id is not numeric.
			int siteid	 = Convert.ToInt32(itm.id);

			Query q	= new Query();
			q.command = "select groupid, url, title, description, email, username, password, bannerurl from tbl_Sites where autoid=@id";
			q.AddParameter("@id", siteid);

			DataView dv = DB.ExecuteReader(q);

			if(dv != null && dv.Count > 0)
			{
				this.UrlTextBox.Text		 = (string) dv[0]["url"];
				this.TitleTextBox.Text		 = (string) dv[0]["title"];
				this.DescriptionTextBox.Text = (string) dv[0]["description"];
				this.EmailTextBox.Text       = (string) dv[0]["email"];
				this.UsernameTextBox.Text    = (string) dv[0]["username"];
				this.PasswordTextBox.Text    = (string) dv[0]["password"];
				// Only bannerurl is checked for DBNull and mapped to an empty string; the other
				// columns are cast straight to string.
				this.BannerUrlTextBox.Text   = (dv[0]["bannerurl"] != System.DBNull.Value ? (string) dv[0]["bannerurl"] : "");
				this.GroupTextBox.Text 		 = "";
				// The box is hidden because an existing group is about to be selected, not a new
				// one.
				this.GroupTextBox.Hide();

				// The selection is cleared first, so if no item matches the stored groupid, the
				// combo shows nothing.
				GroupCombo.SelectedIndex = -1;
				// The (int) cast requires the groupid column to come back as a boxed Int32. Ids
				// are compared as strings, so "7" matches only "7".
				string gid = ((int) dv[0]["groupid"]).ToString();

				// i counts items until the first match and then stops growing, so it ends at the
				// match's index. Example: ids "0","3","7" with gid "7" give i = 0, 1, 2 and select
				// index 2. A groupid of 0 matches the placeholder, which shows the new-group box.
				int i = 0;
				foreach(ListItem l in this.GroupCombo.Items)
				{		
					if(l.id == gid)
					{
						this.GroupCombo.SelectedIndex = i;						
					}
					else
					{
						i++;
					}
				}
				
				SaveButton.Enabled   = true;
				DeleteButton.Enabled = true;
			}
			else
			{
				MessageBox.Show("Error - unable to load site");
			}

			if(dv != null)
			{
				dv.Dispose();
			}
		}

		/// <summary>
		/// The new-group text box is visible only while the "New group -&gt;" placeholder is
		/// selected.
		/// </summary>
		private void ToggleNewGroupField(object sender, System.EventArgs e)
		{
			if(GroupCombo.SelectedIndex == 0)
			{
				this.GroupTextBox.Show();
			}
			else
			{
				this.GroupTextBox.Hide();
			}
		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure shows a message and returns without
		/// writing anything. The email is the only field that is not trimmed.
		/// </summary>
		private void Save(object sender, System.EventArgs e)
		{
			if(this.SiteCombo.SelectedIndex == 0)
			{
				return;
			}

			ListItem itm	= (ListItem) SiteCombo.SelectedItem;
			int siteid		= Convert.ToInt32(itm.id);

			string url		= this.UrlTextBox.Text.Trim();
			string title	= this.TitleTextBox.Text.Trim();
			string desc		= this.DescriptionTextBox.Text.Trim();
			string username = this.UsernameTextBox.Text.Trim();
			string password = this.PasswordTextBox.Text.Trim();
			string email	= this.EmailTextBox.Text;
			string bannerurl= this.BannerUrlTextBox.Text.Trim();
			

			if(url.IndexOf("http://") != 0)
			{
				MessageBox.Show("Invalid url - it must begin with http://");
				return;
			}

			if(!Valid.Url(url))
			{
				MessageBox.Show("Invalid url");
				return;
			}

			if(title == "")
			{
				MessageBox.Show("Please enter a title");
				return;
			}

			if(desc == "")
			{
				MessageBox.Show("Please enter a description");
				return;
			}

			if(username == "")
			{
				MessageBox.Show("Please enter a username");
				return;
			}

			if(password == "")
			{
				MessageBox.Show("Please enter a password");
				return;
			}

			if(bannerurl != "" && bannerurl.IndexOf("http://") != 0)
			{
				MessageBox.Show("Banner url must be blank for none or start with http://");
				return;
			}

			if(GroupCombo.SelectedIndex == 0 && GroupTextBox.Text.Trim() == "")
			{
				MessageBox.Show("Please enter a new group name or select an existing group");
				return;
			}

			if(email == "")
			{
				MessageBox.Show("Please enter an email address");
				return;
			}

			if(!Valid.Email(email))
			{
				MessageBox.Show("Please enter a valid email address");
				return;
			}

			if(bannerurl != "" && !Valid.Url(bannerurl))
			{
				MessageBox.Show("Please enter a valid banner url");
				return;
			}

			Query q = new Query();
			
			// The site's own row is left out of the count, so saving with an unchanged url passes.
			// For example, site 5 keeping url X counts rows with url X and autoid not 5, which
			// gives 0.
			q.command = "select count(*) from tbl_Sites where url=@url and autoid<>@id";
			q.AddParameter("@url", url);
			q.AddParameter("@id", siteid);

			int res = (int) DB.ExecuteScalar(q);

			if(res > 0)
			{
				MessageBox.Show("The url you entered already exists.");
				return;
			}

			int groupid	= 0;

			// A new group is inserted only after its name is found unused. Its autoid is then read
			// back by name, which relies on that uniqueness.
			if(GroupCombo.SelectedIndex == 0)
			{
				string groupname = GroupTextBox.Text.Trim();

				q = new Query();
				q.command = "select count(*) from tbl_SitesGroups where name=@name";
				q.AddParameter("@name", groupname);
				res = (int) DB.ExecuteScalar(q);

				if(res > 0)
				{
					MessageBox.Show("The new group name you entered already exists");
					return;
				}

				q = new Query();
				q.command = "insert into tbl_SitesGroups(name) values(@name)";
				q.AddParameter("@name", groupname);
				DB.ExecuteNonQuery(q);
				
				// The Query object is reused with only its command changed, so the @name parameter
				// added above still applies.
				q.command = "select autoid from tbl_SitesGroups where name=@name";
				groupid = Convert.ToInt32(DB.ExecuteScalar(q));
			}
			else
			{
				ListItem gitm = (ListItem) GroupCombo.SelectedItem;
				groupid	      = Convert.ToInt32(gitm.id);
			}

			q = new Query();
			q.command = "update tbl_Sites set [groupid]=@groupid, [url]=@url, [title]=@title, [description]=@description, [email]=@email, [username]=@username, [password]=@password, [bannerurl]=@bannerurl where autoid=@siteid";
			q.AddParameter("@groupid", groupid);
			q.AddParameter("@url", url);
			q.AddParameter("@title", title);
			q.AddParameter("@description", desc);
			q.AddParameter("@email", email);
			q.AddParameter("@username", username);
			q.AddParameter("@password", password);
			q.AddParameter("@bannerurl", bannerurl);
			q.AddParameter("@siteid", siteid);
			
			DB.ExecuteNonQuery(q);
			
			MessageBox.Show("Site updated");
			// Reloading both lists shows a newly created group and the changed site title, and
			// returns the form to its blank state.
			this.ResetForm();
		}

		private void Delete(object sender, System.EventArgs e)
		{
			if(this.SiteCombo.SelectedIndex == 0)
			{
				return;
			}

			ListItem itm = (ListItem) SiteCombo.SelectedItem;
			int siteid	 = Convert.ToInt32(itm.id);

			// Only an explicit No cancels; the dialog offers just Yes and No.
			if(MessageBox.Show("Are you sure you want to delete this site?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}

			Query q = new Query();
			q.command = "delete from tbl_Sites where autoid=@id;";
			q.AddParameter("@id", siteid);

			DB.ExecuteNonQuery(q);

			// The same Query and its @id parameter are reused, so the results removed are those of
			// the site deleted just before.
			q.command = " delete from tbl_Results where siteid=@id";
			
			DB.ExecuteNonQuery(q);

			MessageBox.Show("Site deleted");
			this.ResetForm();
		}
	}
}
