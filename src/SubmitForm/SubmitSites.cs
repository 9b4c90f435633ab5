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

		private System.Windows.Forms.Label SubmitTopsitesLabel;
		private System.Windows.Forms.CheckedListBox SitesCheckList;
		private System.Windows.Forms.ComboBox SiteGroupCombo;
		private System.Windows.Forms.ComboBox TopsiteGroupCombo;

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
		private System.Windows.Forms.GroupBox TopsitesGroup;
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
            this.SubmitTopsitesLabel = new System.Windows.Forms.Label();
            this.SitesGroup = new System.Windows.Forms.GroupBox();
            this.SitesCheckList = new System.Windows.Forms.CheckedListBox();
            this.SiteGroupCombo = new System.Windows.Forms.ComboBox();
            this.TopsitesGroup = new System.Windows.Forms.GroupBox();
            this.TopsitesCheckList = new System.Windows.Forms.CheckedListBox();
            this.TopsiteGroupCombo = new System.Windows.Forms.ComboBox();
            this.NextButton = new System.Windows.Forms.Button();
            this.SitesGroup.SuspendLayout();
            this.TopsitesGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // SubmitTopsitesLabel
            // 
            this.SubmitTopsitesLabel.AutoSize = true;
            this.SubmitTopsitesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubmitTopsitesLabel.Location = new System.Drawing.Point(222, 55);
            this.SubmitTopsitesLabel.Name = "SubmitTopsitesLabel";
            this.SubmitTopsitesLabel.Size = new System.Drawing.Size(97, 13);
            this.SubmitTopsitesLabel.TabIndex = 22;
            this.SubmitTopsitesLabel.Text = "Submit Topsites";
            // 
            // SitesGroup
            // 
            this.SitesGroup.Controls.Add(this.SitesCheckList);
            this.SitesGroup.Controls.Add(this.SiteGroupCombo);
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
            // SiteGroupCombo
            // 
            this.SiteGroupCombo.DisplayMember = "title";
            this.SiteGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SiteGroupCombo.FormattingEnabled = true;
            this.SiteGroupCombo.Location = new System.Drawing.Point(7, 15);
            this.SiteGroupCombo.Name = "SiteGroupCombo";
            this.SiteGroupCombo.Size = new System.Drawing.Size(202, 21);
            this.SiteGroupCombo.TabIndex = 0;
            this.SiteGroupCombo.ValueMember = "id";
            this.SiteGroupCombo.SelectedIndexChanged += new System.EventHandler(this.DisplaySiteGroup);
            // 
            // TopsitesGroup
            // 
            this.TopsitesGroup.Controls.Add(this.TopsitesCheckList);
            this.TopsitesGroup.Controls.Add(this.TopsiteGroupCombo);
            this.TopsitesGroup.Location = new System.Drawing.Point(446, 73);
            this.TopsitesGroup.Name = "TopsitesGroup";
            this.TopsitesGroup.Size = new System.Drawing.Size(215, 293);
            this.TopsitesGroup.TabIndex = 26;
            this.TopsitesGroup.TabStop = false;
            this.TopsitesGroup.Text = "Topsites";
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
            // TopsiteGroupCombo
            // 
            this.TopsiteGroupCombo.DisplayMember = "title";
            this.TopsiteGroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TopsiteGroupCombo.FormattingEnabled = true;
            this.TopsiteGroupCombo.Location = new System.Drawing.Point(6, 14);
            this.TopsiteGroupCombo.Name = "TopsiteGroupCombo";
            this.TopsiteGroupCombo.Size = new System.Drawing.Size(202, 21);
            this.TopsiteGroupCombo.TabIndex = 1;
            this.TopsiteGroupCombo.ValueMember = "id";
            this.TopsiteGroupCombo.SelectedIndexChanged += new System.EventHandler(this.DisplayTopsiteGroup);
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
            this.Controls.Add(this.TopsitesGroup);
            this.Controls.Add(this.SitesGroup);
            this.Controls.Add(this.SubmitTopsitesLabel);
            this.Name = "SubmitSites";
            this.Text = "BelvoLor: Step 1 of the submission process";
            this.Controls.SetChildIndex(this.SubmitTopsitesLabel, 0);
            this.Controls.SetChildIndex(this.SitesGroup, 0);
            this.Controls.SetChildIndex(this.TopsitesGroup, 0);
            this.Controls.SetChildIndex(this.NextButton, 0);
            this.SitesGroup.ResumeLayout(false);
            this.TopsitesGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

			
		public SubmitSites()
		{
			InitializeComponent();

            if (SiteGroupCombo.Items.Count > 0)
            {
                SiteGroupCombo.Items.Clear();
            }
            if (TopsiteGroupCombo.Items.Count > 0)
            {
                TopsiteGroupCombo.Items.Clear();
            }

            ArrayList groups = Data.Groups();

            // The entry at index 0, with id "0", is a prompt rather than a group; both handlers
            // treat index 0 as no selection.
            ListItem sitePrompt = new ListItem();

            sitePrompt.id = "0";
            sitePrompt.title = "Select site group";

            SiteGroupCombo.Items.Add(sitePrompt);

            // Each element is cast to ListItem and shown by its title, with its id as the value.
            foreach (ListItem group in groups)
            {
                SiteGroupCombo.Items.Add(group);
            }

            ArrayList topsitegroups = Data.TopsitesGroups();

            ListItem topsitePrompt = new ListItem();

            topsitePrompt.id = "0";
            topsitePrompt.title = "Select Topsite group";

            TopsiteGroupCombo.Items.Add(topsitePrompt);

            foreach (ListItem topsitegroup in topsitegroups)
            {
                TopsiteGroupCombo.Items.Add(topsitegroup);
            }


            // Moving from -1 to 0 raises SelectedIndexChanged, so both handlers run once here,
            // clear their lists and stop at the prompt.
            SiteGroupCombo.SelectedIndex = 0;
            TopsiteGroupCombo.SelectedIndex = 0;
            

		}

        private void DisplaySiteGroup(object sender, EventArgs e)
        {
            if (SitesCheckList.Items.Count > 0)
            {
                SitesCheckList.Items.Clear();
            }

            if (SiteGroupCombo.SelectedIndex == 0)
            {
                return;
            }


            ListItem item = (ListItem)SiteGroupCombo.SelectedItem;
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

            if (TopsiteGroupCombo.SelectedIndex == 0)
            {
                return;
            }

            ListItem item = (ListItem)TopsiteGroupCombo.SelectedItem;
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
                siteitems.Add(item);
            }

            ArrayList topsiteitems = new ArrayList();

            foreach (string item in TopsitesCheckList.CheckedItems)
            {
                topsiteitems.Add(item);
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
