/*
 * Lets the user choose a site group and a topsite group, shows each group's members as ticked
 * boxes, and on Next writes the ticked ones into the submission queue tables before opening
 * SubmitSites2. Choosing a group rebuilds its check list together with a title-to-id Hashtable,
 * which Next later uses to turn ticked titles back into ids. Because of this, the list and the
 * table must always come from the same load.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace BelvoLor.SubmitForm
{
	public class SubmitSites : Submit
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label NewGroupLabel;
		private System.Windows.Forms.CheckedListBox SitesCheckList;
		private System.Windows.Forms.ComboBox SiteList;
		private System.Windows.Forms.ComboBox TopsiteList;

		/// <summary>
		/// Maps each shown site title to its id for the selected site group; it is replaced on
		/// every group change.
		/// </summary>
		private System.Collections.Hashtable sitereference;
		/// <summary>
		/// The same title-to-id mapping for the topsite check list.
		/// </summary>
		private System.Collections.Hashtable topsitereference;
		private System.Windows.Forms.GroupBox SitesGroup;
		private System.Windows.Forms.CheckedListBox TopsitesCheckList;
		private System.Windows.Forms.GroupBox TopsitesGroups;
		private System.Windows.Forms.Button NextButton;
	

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Die Designerunterstützung ist erforderlich - ändern Sie nicht
		/// den Inhalt der Methode mit dem Code-Editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.NewGroupLabel = new System.Windows.Forms.Label();
            this.SitesGroup = new System.Windows.Forms.GroupBox();
            this.SitesCheckList = new System.Windows.Forms.CheckedListBox();
            this.SiteList = new System.Windows.Forms.ComboBox();
            this.TopsitesGroups = new System.Windows.Forms.GroupBox();
            this.TopsitesCheckList = new System.Windows.Forms.CheckedListBox();
            this.TopsiteList = new System.Windows.Forms.ComboBox();
            this.NextButton = new System.Windows.Forms.Button();
            this.SitesGroup.SuspendLayout();
            this.TopsitesGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // NewGroupLabel
            // 
            this.NewGroupLabel.AutoSize = true;
            this.NewGroupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewGroupLabel.Location = new System.Drawing.Point(222, 55);
            this.NewGroupLabel.Name = "NewGroupLabel";
            this.NewGroupLabel.Size = new System.Drawing.Size(97, 13);
            this.NewGroupLabel.TabIndex = 22;
            this.NewGroupLabel.Text = "Submit Topsites";
            // 
            // SitesGroup
            // 
            this.SitesGroup.Controls.Add(this.SitesCheckList);
            this.SitesGroup.Controls.Add(this.SiteList);
            this.SitesGroup.Location = new System.Drawing.Point(225, 73);
            this.SitesGroup.Name = "SitesGroup";
            this.SitesGroup.Size = new System.Drawing.Size(215, 293);
            this.SitesGroup.TabIndex = 25;
            this.SitesGroup.TabStop = false;
            this.SitesGroup.Text = "Sites";
            // 
            // SitesCheckList
            // 
            this.SitesCheckList.CheckOnClick = true;
            this.SitesCheckList.FormattingEnabled = true;
            this.SitesCheckList.Location = new System.Drawing.Point(7, 43);
            this.SitesCheckList.Name = "SitesCheckList";
            this.SitesCheckList.Size = new System.Drawing.Size(202, 244);
            this.SitesCheckList.TabIndex = 1;
            // 
            // SiteList
            // 
            this.SiteList.DisplayMember = "title";
            this.SiteList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SiteList.FormattingEnabled = true;
            this.SiteList.Location = new System.Drawing.Point(7, 15);
            this.SiteList.Name = "SiteList";
            this.SiteList.Size = new System.Drawing.Size(202, 21);
            this.SiteList.TabIndex = 0;
            this.SiteList.ValueMember = "id";
            this.SiteList.SelectedIndexChanged += new System.EventHandler(this.DisplaySiteGroup);
            // 
            // TopsitesGroups
            // 
            this.TopsitesGroups.Controls.Add(this.TopsitesCheckList);
            this.TopsitesGroups.Controls.Add(this.TopsiteList);
            this.TopsitesGroups.Location = new System.Drawing.Point(446, 73);
            this.TopsitesGroups.Name = "TopsitesGroups";
            this.TopsitesGroups.Size = new System.Drawing.Size(215, 293);
            this.TopsitesGroups.TabIndex = 26;
            this.TopsitesGroups.TabStop = false;
            this.TopsitesGroups.Text = "Topsites";
            // 
            // TopsitesCheckList
            // 
            this.TopsitesCheckList.CheckOnClick = true;
            this.TopsitesCheckList.FormattingEnabled = true;
            this.TopsitesCheckList.Location = new System.Drawing.Point(6, 43);
            this.TopsitesCheckList.Name = "TopsitesCheckList";
            this.TopsitesCheckList.Size = new System.Drawing.Size(202, 244);
            this.TopsitesCheckList.TabIndex = 2;
            // 
            // TopsiteList
            // 
            this.TopsiteList.DisplayMember = "title";
            this.TopsiteList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopsiteList.FormattingEnabled = true;
            this.TopsiteList.Location = new System.Drawing.Point(6, 14);
            this.TopsiteList.Name = "TopsiteList";
            this.TopsiteList.Size = new System.Drawing.Size(202, 21);
            this.TopsiteList.TabIndex = 1;
            this.TopsiteList.ValueMember = "id";
            this.TopsiteList.SelectedIndexChanged += new System.EventHandler(this.DisplayTopsiteGroup);
            // 
            // NextButton
            // 
            this.NextButton.Location = new System.Drawing.Point(586, 372);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(75, 23);
            this.NextButton.TabIndex = 27;
            this.NextButton.Text = "Next";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.Next);
            // 
            // SubmitSites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 415);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.TopsitesGroups);
            this.Controls.Add(this.SitesGroup);
            this.Controls.Add(this.NewGroupLabel);
            this.Name = "SubmitSites";
            this.Text = "BelvoLor: Step 1 of the submission process";
            this.Controls.SetChildIndex(this.NewGroupLabel, 0);
            this.Controls.SetChildIndex(this.SitesGroup, 0);
            this.Controls.SetChildIndex(this.TopsitesGroups, 0);
            this.Controls.SetChildIndex(this.NextButton, 0);
            this.SitesGroup.ResumeLayout(false);
            this.TopsitesGroups.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

			
		public SubmitSites()
		{
			InitializeComponent();

            if (SiteList.Items.Count > 0)
            {
                SiteList.Items.Clear();
            }
            if (TopsiteList.Items.Count > 0)
            {
                TopsiteList.Items.Clear();
            }

            ArrayList groups = Data.Groups();

            // The entry at index 0, with id "0", is a prompt rather than a group; both handlers
            // treat index 0 as no selection.
            ListItem OrgItem = new ListItem();

            OrgItem.id = "0";
            OrgItem.title = "Select site group";

            SiteList.Items.Add(OrgItem);

            // Each element is cast to ListItem and shown by its title, with its id as the value.
            foreach (ListItem group in groups)
            {
                SiteList.Items.Add(group);
            }

            ArrayList topsitegroups = Data.TopsitesGroups();

            ListItem TopItem = new ListItem();

            TopItem.id = "0";
            TopItem.title = "Select Topsite group";

            TopsiteList.Items.Add(TopItem);

            foreach (ListItem topsitegroup in topsitegroups)
            {
                TopsiteList.Items.Add(topsitegroup);
            }


            // Moving from -1 to 0 raises SelectedIndexChanged, so both handlers run once here,
            // clear their lists and stop at the prompt.
            SiteList.SelectedIndex = 0;
            TopsiteList.SelectedIndex = 0;
            

		}

        private void DisplaySiteGroup(object sender, EventArgs e)
        {
            if (SitesCheckList.Items.Count > 0)
            {
                SitesCheckList.Items.Clear();
            }

            if (SiteList.SelectedIndex == 0)
            {
                return;
            }


            ListItem item = (ListItem)SiteList.SelectedItem;
            int id = Convert.ToInt32(item.id);

            ArrayList sites = Data.Sites(id);

            sitereference = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so two sites with the same title in one
            // group stop the load with an ArgumentException; every site starts ticked.
            foreach (ListItem site in sites)
            {
                sitereference.Add(site.title, site.id);
                SitesCheckList.Items.Add(site.title, true);
            }
        }

        private void DisplayTopsiteGroup(object sender, EventArgs e)
        {
            if (TopsitesCheckList.Items.Count > 0)
            {
                TopsitesCheckList.Items.Clear();
            }

            if (TopsiteList.SelectedIndex == 0)
            {
                return;
            }

            ListItem item = (ListItem)TopsiteList.SelectedItem;
            int id = Convert.ToInt32(item.id);

            ArrayList sites = Data.Topsites(id);

            topsitereference = new Hashtable();

            // Keyed by title like the site list, with the same rule on duplicate titles.
            foreach (ListItem site in sites)
            {
                topsitereference.Add(site.title, site.id);
                TopsitesCheckList.Items.Add(site.title,true);
            }
        }

        private void Next(object sender, EventArgs e)
        {
            if (SitesCheckList.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please select one or more sites");
                return;
            }

            if (TopsitesCheckList.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please select one or more Topsites");
                return;
            }

            ArrayList siteitems = new ArrayList();

            foreach (string item in SitesCheckList.CheckedItems)
            {
                siteitems.Add(item.ToString());
            }

            ArrayList topsiteitems = new ArrayList();

            foreach (string item in TopsitesCheckList.CheckedItems)
            {
                topsiteitems.Add(item.ToString());
            }

            Query q = new Query();

            // Both queue tables are emptied first, so the queue holds only this selection and none
            // from earlier runs.
            q.command = "delete from tbl_SubmitSites";

            DB.ExecuteNonQuery(q);

            q = new Query();

            q.command = "delete from tbl_SubmitTopsites";

            DB.ExecuteNonQuery(q);

            int id;

            // Each insert opens its own connection and no transaction spans them, so an exception
            // partway through leaves the queue partly filled.
            foreach (string item in siteitems)
            {
                // Every title resolves because the check list and the table were built in the same
                // loop; for example, a ticked "Example" mapped to "7" inserts siteid 7.
                id = Convert.ToInt32(sitereference[item]);

                q = new Query();

                q.command = "insert into tbl_SubmitSites([siteid]) values(@siteid)";
                q.AddParameter("@siteid", id);

                DB.ExecuteNonQuery(q);
            }

            int topsiteid;

            foreach (string item in topsiteitems)
            {
                topsiteid = Convert.ToInt32(topsitereference[item]);

                q = new Query();

                q.command = "insert into tbl_SubmitTopsites([topsiteid]) values(@topsiteid)";
                q.AddParameter("@topsiteid", topsiteid);

                DB.ExecuteNonQuery(q);
            }

            q = new Query();

            // ExecuteScalar returns an object that is cast straight to int; if either count is 0,
            // the method stops before the next step.
            q.command = "select count(*) from tbl_SubmitTopsites";
            int topsiteitemcount = (int)DB.ExecuteScalar(q);

            // Reuses q with only its command changed; its parameter list is still empty.
            q.command = "select count(*) from tbl_Sites";
            int siteitemcount = (int)DB.ExecuteScalar(q);

            if (topsiteitemcount == 0 || siteitemcount == 0)
            {
                MessageBox.Show("Something went wrong and no sites were added to the submission queue.");
                return;
            }
            
            // Any earlier child form is disposed, so only one is kept. The new form opens at this
            // form's Location, which it honours because StartPosition is Manual, and this form is
            // hidden rather than closed.
            if (this.child != null)
            {
                this.child.Dispose();
            }

            this.child = new SubmitSites2();

            this.child.Location = this.Location;
            this.child.StartPosition = FormStartPosition.Manual;

            this.child.Show();
            this.Hide();

        }
	}
}
