/*
 * Lets the user add a ranking site. The typed address is cut to its scheme and host, checked
 * against tbl_Topsites for duplicates and inspected through TopsiteStatus. It is then given an
 * existing or newly inserted group and stored with its categories. ResetForm fills the group combo
 * with a fixed first entry meaning "new group", followed by the groups from Data.TopsitesGroups.
 * SaveNewSite and ToggleNewGroupField both treat index 0 as that entry. SaveNewSite stops at the
 * first failed check with a message box, and reloads the combo after a successful save.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace BelvoLor.TopsitesForm
{
    public class NewSite : Topsites
    {
        private IContainer components = null;

        private Label UrlLabel;
        private TextBox UrlTextBox;
        private TextBox GroupTextBox;
        private Label GroupLabel;
        private ComboBox GroupCombo;
        private Button SaveButton;
        private Label NewTopsiteLabel;
        private Label DemoUrl;

        public NewSite()
        {
            // ResetForm uses the combo and text box, so it must run after InitializeComponent has
            // created them.
            InitializeComponent();
            ResetForm();
        }

        private void ResetForm()
        {
            // Clearing first keeps repeated resets, such as the one after each save, from stacking
            // duplicate group entries.
            if (GroupCombo.Items.Count > 0)
            {
                GroupCombo.Items.Clear();
            }

            ArrayList result = Data.TopsitesGroups();
            ListItem newGroup = new ListItem();
            newGroup.id = "0";
            newGroup.title = "New group ->";

            GroupCombo.Items.Add(newGroup);

            foreach (ListItem item in result)
            {
                GroupCombo.Items.Add(item);
            }

            // After the clear nothing is selected, so setting index 0 selects the new-group entry,
            // and the name box is shown to match.
            GroupCombo.SelectedIndex = 0;
            GroupTextBox.Visible = true;
        }

        private void SaveNewSite(object sender, EventArgs e)
        {
            string url = UrlTextBox.Text.Trim();

            if (url.IndexOf("http://") != 0)
            {
                MessageBox.Show("Invalid url - it must begin with http://");
                return;
            }

            if (GroupCombo.SelectedIndex == 0 && GroupTextBox.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a new group name or select an existing group");
                return;
            }

            // Make sure the url doesn't exists

            string hosturl = url.Substring(7);
            if (hosturl.IndexOf("/") > -1)
            {
                hosturl = hosturl.Substring(0, hosturl.IndexOf("/"));
            }

            hosturl = "http://" + hosturl;

            Query q = new Query();
            q.command = "select count(*) from tbl_Topsites where url=@url";
            q.AddParameter("@url", hosturl);

            int count = (int)DB.ExecuteScalar(q);
            if (count > 0)
            {
                MessageBox.Show("The url you entered already exists.");
                return;
            }

            // The full typed address, not the host-only form, is what gets inspected. On error,
            // nothing is stored for the site, not even a new group.
            TopsiteStatus status = new TopsiteStatus(url);

            if (status.error)
            {
                MessageBox.Show(status.message);
                return;
            }

            int groupid = 0;

            if (GroupCombo.SelectedIndex == 0)
            {
                // New group

                string newGroup = GroupTextBox.Text.Trim();

                q = new Query();
                q.command = "select count(*) from tbl_TopsitesGroups where name=@name";
                q.AddParameter("@name", newGroup);

                count = (int)DB.ExecuteScalar(q);

                if (count > 0)
                {
                    MessageBox.Show("The new group name you entered already exists");
                    return;
                }

                q = new Query();
                q.command = "insert into tbl_TopsitesGroups(name) values(@name)";
                q.AddParameter("@name", newGroup);

                DB.ExecuteNonQuery(q);

                // Reuses the insert's query object, so the @name parameter is still attached.
                // Because the name was checked as unique above, this returns the autoid of the
                // group just inserted.
                q.command = "select autoid from tbl_TopsitesGroups where name=@name";
                groupid = Convert.ToInt32(DB.ExecuteScalar(q));
            }
            else
            {
                ListItem item = (ListItem)GroupCombo.SelectedItem;
                groupid = Convert.ToInt32(item.id);
            }

            q = new Query();
            q.command = "insert into tbl_Topsites([groupid], [url], [captcha], [type]) values(@groupid, @url, @captcha, @script)";
            q.AddParameter("@groupid", groupid);
            q.AddParameter("@url", hosturl);
            q.AddParameter("@captcha", (status.hascaptcha ? 1 : 0));
            q.AddParameter("@script", status.script);

            DB.ExecuteNonQuery(q);

            if (status.categories.Count > 0)
            {
                q = new Query();
                // The new row's id is read back by its host-form url, which the earlier duplicate
                // check keeps unique, so each category row can reference it.
                q.command = "select autoid from tbl_Topsites where url=@url";
                q.AddParameter("@url", hosturl);

                int topsiteid = (int)DB.ExecuteScalar(q);

                foreach (ListItem item in status.categories)
                {
                    q = new Query();
                    q.command = "insert into tbl_TopsitesCategories([topsiteid], [categoryvalue], [categorytext]) values(@id, @value, @title)";
                    q.AddParameter("@id", topsiteid);
                    q.AddParameter("@value", item.id);
                    q.AddParameter("@title", item.title);

                    DB.ExecuteNonQuery(q);
                }
            }

            MessageBox.Show("Topsite added");
            // Reloading lets a group created by this save appear in the combo, and it returns the
            // selection to the new-group entry.
            ResetForm();
        }

        private void ToggleNewGroupField(object sender, EventArgs e)
        {
            // Index 0 is the new-group entry from ResetForm, so the name box is visible only while
            // that entry is selected.
            if (GroupCombo.SelectedIndex == 0)
            {
                GroupTextBox.Visible = true;
            }
            else
            {
                GroupTextBox.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The null check keeps disposal from calling into a container that was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. It wires GroupCombo.SelectedIndexChanged to
        /// ToggleNewGroupField and the Save button's Click to SaveNewSite. DisplayMember "title"
        /// and ValueMember "id" make the combo show each ListItem's title and value it by id.
        /// </summary>
        private void InitializeComponent()
        {
            this.UrlLabel = new System.Windows.Forms.Label();
            this.UrlTextBox = new System.Windows.Forms.TextBox();
            this.GroupTextBox = new System.Windows.Forms.TextBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.GroupCombo = new System.Windows.Forms.ComboBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.NewTopsiteLabel = new System.Windows.Forms.Label();
            this.DemoUrl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // UrlLabel
            // 
            this.UrlLabel.AutoSize = true;
            this.UrlLabel.Location = new System.Drawing.Point(222, 78);
            this.UrlLabel.Name = "UrlLabel";
            this.UrlLabel.Size = new System.Drawing.Size(20, 13);
            this.UrlLabel.TabIndex = 2;
            this.UrlLabel.Text = "Url";
            // 
            // UrlTextBox
            // 
            this.UrlTextBox.BackColor = System.Drawing.Color.White;
            this.UrlTextBox.ForeColor = System.Drawing.Color.Black;
            this.UrlTextBox.Location = new System.Drawing.Point(290, 75);
            this.UrlTextBox.Name = "UrlTextBox";
            this.UrlTextBox.Size = new System.Drawing.Size(202, 20);
            this.UrlTextBox.TabIndex = 6;
            // 
            // GroupTextBox
            // 
            this.GroupTextBox.BackColor = System.Drawing.Color.White;
            this.GroupTextBox.ForeColor = System.Drawing.Color.Black;
            this.GroupTextBox.Location = new System.Drawing.Point(417, 148);
            this.GroupTextBox.Name = "GroupTextBox";
            this.GroupTextBox.Size = new System.Drawing.Size(138, 20);
            this.GroupTextBox.TabIndex = 13;
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Location = new System.Drawing.Point(222, 150);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(36, 13);
            this.GroupLabel.TabIndex = 12;
            this.GroupLabel.Text = "Group";
            // 
            // GroupCombo
            // 
            this.GroupCombo.DisplayMember = "title";
            this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GroupCombo.FormattingEnabled = true;
            this.GroupCombo.Location = new System.Drawing.Point(290, 147);
            this.GroupCombo.Name = "GroupCombo";
            this.GroupCombo.Size = new System.Drawing.Size(121, 21);
            this.GroupCombo.TabIndex = 12;
            this.GroupCombo.ValueMember = "id";
            this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.ToggleNewGroupField);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(290, 177);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 14;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveNewSite);
            // 
            // NewTopsiteLabel
            // 
            this.NewTopsiteLabel.AutoSize = true;
            this.NewTopsiteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewTopsiteLabel.Location = new System.Drawing.Point(222, 55);
            this.NewTopsiteLabel.Name = "NewTopsiteLabel";
            this.NewTopsiteLabel.Size = new System.Drawing.Size(78, 13);
            this.NewTopsiteLabel.TabIndex = 18;
            this.NewTopsiteLabel.Text = "New Topsite";
            // 
            // DemoUrl
            // 
            this.DemoUrl.AutoSize = true;
            this.DemoUrl.Location = new System.Drawing.Point(287, 98);
            this.DemoUrl.Name = "DemoUrl";
            this.DemoUrl.Size = new System.Drawing.Size(132, 39);
            this.DemoUrl.TabIndex = 20;
            this.DemoUrl.Text = "http://demo1.com/\r\nhttp://www.demo2.com/\r\nhttp://topsite.demo3.com/";
            // 
            // NewSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 415);
            this.Controls.Add(this.DemoUrl);
            this.Controls.Add(this.NewTopsiteLabel);
            this.Controls.Add(this.GroupCombo);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.GroupTextBox);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.UrlTextBox);
            this.Controls.Add(this.UrlLabel);
            this.Name = "NewSite";
            this.Text = "BelvoLor: New Site";
            this.Controls.SetChildIndex(this.UrlLabel, 0);
            this.Controls.SetChildIndex(this.UrlTextBox, 0);
            this.Controls.SetChildIndex(this.GroupLabel, 0);
            this.Controls.SetChildIndex(this.GroupTextBox, 0);
            this.Controls.SetChildIndex(this.SaveButton, 0);
            this.Controls.SetChildIndex(this.GroupCombo, 0);
            this.Controls.SetChildIndex(this.NewTopsiteLabel, 0);
            this.Controls.SetChildIndex(this.DemoUrl, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
