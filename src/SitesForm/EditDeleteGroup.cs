/*
 * Renames or deletes a site group. ResetForm fills GroupCombo with a "Select group" placeholder at
 * index 0, followed by Data.Groups(), and every handler treats index 0 as no selection. Choosing a
 * group copies its origtitle into TitleTextBox. Save rejects a blank title or one already used by
 * another group before it updates the row. Delete asks for Yes/No confirmation, then removes the
 * group with its sites and result rows. Both actions end with ResetForm, so the list shows the
 * change at once.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BelvoLor.SitesForm
{
    public partial class EditDeleteGroup : Sites
    {
        public EditDeleteGroup()
        {
            InitializeComponent();
            ResetForm();
        }
        /// <summary>
        /// Rebuilds the combo from the database and selects index 0. Setting SelectedIndex raises
        /// SelectedIndexChanged, so LoadGroup runs and clears the title box.
        /// </summary>
        private void ResetForm()
        {
            GroupCombo.Items.Clear();
            ArrayList al = Data.Groups();
            ListItem item = new ListItem();
            item.id = "0";
            item.title = "Select group";
            GroupCombo.Items.Add(item);
            foreach (ListItem li in al)
            {
                GroupCombo.Items.Add(li);
            }

            GroupCombo.SelectedIndex = 0;
            TitleTextBox.Text = "";
        }

        private void LoadGroup(object sender, EventArgs e)
        {
            if (GroupCombo.SelectedIndex == 0)
            {
                TitleTextBox.Text = "";
                return;
            }
            else
            {
                ListItem item = (ListItem)GroupCombo.SelectedItem;
                TitleTextBox.Text = item.origtitle;
            }
        }

        private void Update(object sender, EventArgs e)
        {
            if (GroupCombo.SelectedIndex == 0)
            {
                return;
            }
            else
            {
                ListItem item = (ListItem)GroupCombo.SelectedItem;
                int id = Convert.ToInt32(item.id);
                string title = TitleTextBox.Text.Trim();
                if (title == "")
                {
                    MessageBox.Show("Please enter a title");
                    return;
                }

                Query q = new Query();
                // The duplicate check leaves out the group's own autoid, so saving a group under
                // its current name passes. For example, renaming group 3 to "Blogs" is rejected
                // only if a row with a different autoid is already named "Blogs".
                q.command = "select count(*) from tbl_SitesGroups where name=@title and autoid<>@id";
                q.AddParameter("@title", title);
                q.AddParameter("@id",id);

                int count = (int)DB.ExecuteScalar(q);

                if(count > 0)
                {
                    MessageBox.Show("A group exists with that name");
                    return;
                }

                q = new Query();
                q.command = "update tbl_SitesGroups set name=@title where autoid=@id";
                q.AddParameter("@title", title);
                q.AddParameter("@id", id);

                DB.ExecuteNonQuery(q);

                ResetForm();

                MessageBox.Show("Group updated");
            }            
        }

        private void Delete(object sender, EventArgs e)
        {
            if (GroupCombo.SelectedIndex == 0)
            {
                return;
            }
            else
            {
                ListItem item = (ListItem)GroupCombo.SelectedItem;
                int id = Convert.ToInt32(item.id);

                if (MessageBox.Show("Are you sure you want to delete this group?  ALL sites within it will be deleted.", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                
                // The group row, its sites and its results are deleted in three separate
                // statements. Results are matched by their own groupid column, not through
                // tbl_Sites.
                Query q = new Query();
                q.command = "delete from tbl_SitesGroups where autoid=@id";
                q.AddParameter("@id", id);

                DB.ExecuteNonQuery(q);

                q = new Query();
                q.command = "delete from tbl_Sites where groupid=@id";
                q.AddParameter("@id", id);

                DB.ExecuteNonQuery(q);

                
                q = new Query();
                q.command = "delete from tbl_Results where groupid=@groupid";
                q.AddParameter("@groupid", id);

                DB.ExecuteNonQuery(q);
                                
                ResetForm();

                MessageBox.Show("Group deleted");
            }
        }
    }
}
