/*
 * Builds the topsites menu screen in code: a white side panel on the left holds two bold section
 * labels and six flat buttons that show an image beside text. Four buttons deal with topsites,
 * including a status check, and two deal with groups. Every click handler follows the same
 * pattern: it disposes any form held in the inherited child field, creates the target form, places
 * it at this form's location, shows it and then hides this form. As a result, at most one child
 * form opened from this screen is alive at a time, and opening another one closes the previous
 * one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace BelvoLor.TopsitesForm
{
	public class Topsites : BaseForm
	{
		/// <summary>
		/// The controls are created when the fields are initialised, so they already exist when the
		/// constructor body configures them.
		/// </summary>
		private System.Windows.Forms.Panel SidePanel = new System.Windows.Forms.Panel();
		private System.Windows.Forms.Button NewTopsite = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button EditTopsite = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button FindTopsites = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button CheckTopsites = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button NewGroup = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button EditGroup = new System.Windows.Forms.Button();
		private System.Windows.Forms.Label GroupsLabel = new System.Windows.Forms.Label();
		private System.Windows.Forms.Label SitesLabel = new System.Windows.Forms.Label();


		public Topsites()
		{
			// Button images are read by key from the resources of the Resources type and cast to
			// Image; a key that names a resource that is not an image would throw
			// InvalidCastException here.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));

			// One bold 8.25-point font object is shared by both section labels.
			Font labelfont = new Font("Microsoft Sans Serif",8.25f,FontStyle.Bold,GraphicsUnit.Point,((Byte) (0)));

			// Layout is suspended while properties are set and resumed once at the end, so the
			// panel and the form are laid out only once.
			SidePanel.SuspendLayout();
			this.SuspendLayout();
			SidePanel.BackColor = Color.White;
			SidePanel.Controls.Add(GroupsLabel);
			SidePanel.Controls.Add(SitesLabel);
			SidePanel.Controls.Add(FindTopsites);
			SidePanel.Controls.Add(CheckTopsites);
			SidePanel.Controls.Add(NewGroup);
			SidePanel.Controls.Add(EditGroup);
			SidePanel.Controls.Add(EditTopsite);
			SidePanel.Controls.Add(NewTopsite);
			// The panel starts 40 pixels down and is 200 wide by 376 high, so it covers the left
			// strip from y 40 to y 416.
			SidePanel.Location = new Point(0,40);
			SidePanel.Margin = new System.Windows.Forms.Padding(0);
			SidePanel.Name = "SidePanel";
			SidePanel.Padding = new System.Windows.Forms.Padding(3);
			SidePanel.Size = new Size(200, 376);

			SitesLabel.AutoSize = true;
			SitesLabel.Font = labelfont;
			SitesLabel.Location = new Point(13,19);
			SitesLabel.Name = "SitesLabel";
			SitesLabel.Size = new Size(35, 13);
			SitesLabel.Text = "Sites";

			// The border is zero and every state colour is white on a white panel, so the button
			// shows no frame and no colour change on hover or press; only its image and text are
			// visible.
			NewTopsite.FlatAppearance.BorderColor = Color.White;
			NewTopsite.FlatAppearance.BorderSize = 0;
			NewTopsite.FlatAppearance.CheckedBackColor = Color.White;
			NewTopsite.FlatAppearance.MouseDownBackColor = Color.White;
			NewTopsite.FlatAppearance.MouseOverBackColor = Color.White;
			NewTopsite.FlatStyle = FlatStyle.Flat;
			NewTopsite.Image = (Image)resources.GetObject("BtnNew");
			NewTopsite.ImageAlign = ContentAlignment.MiddleLeft;
			// The topsite buttons start at y 38 and are spaced 29 pixels apart, 23 high plus a
			// 6-pixel gap: 38, 67, 96.
			NewTopsite.Location = new Point(18,38);
			NewTopsite.Name = "NewTopsite";
			NewTopsite.Size = new Size(163,23);
			NewTopsite.Text = "New Topsite";
			NewTopsite.TextAlign = ContentAlignment.MiddleLeft;
			// The image sits left of the text and both are aligned middle-left, so the captions
			// line up down the panel.
			NewTopsite.TextImageRelation = TextImageRelation.ImageBeforeText;
			// TabIndex values 1 to 7 run down the panel from top to bottom, giving the keyboard
			// order.
			NewTopsite.TabIndex = 1;
			NewTopsite.Click += new EventHandler(LoadNewTopsite);

			EditTopsite.FlatAppearance.BorderColor = Color.White;
			EditTopsite.FlatAppearance.BorderSize = 0;
			EditTopsite.FlatAppearance.CheckedBackColor = Color.White;
			EditTopsite.FlatAppearance.MouseDownBackColor = Color.White;
			EditTopsite.FlatAppearance.MouseOverBackColor = Color.White;
			EditTopsite.FlatStyle = FlatStyle.Flat;
			EditTopsite.Image = (Image)resources.GetObject("BtnEdit");
			EditTopsite.ImageAlign = ContentAlignment.MiddleLeft;
			EditTopsite.Location = new Point(18,67);
			EditTopsite.Name = "EditTopsite";
			EditTopsite.Size = new Size(163, 23);
			EditTopsite.Text = "Edit / Delete Topsite";
			EditTopsite.TextAlign = ContentAlignment.MiddleLeft;
			EditTopsite.TextImageRelation = TextImageRelation.ImageBeforeText;
			EditTopsite.UseVisualStyleBackColor = true;
			EditTopsite.TabIndex = 2;
			EditTopsite.Click += new EventHandler(LoadEditTopsite);

			FindTopsites.FlatAppearance.BorderColor = Color.White;
			FindTopsites.FlatAppearance.BorderSize = 0;
			FindTopsites.FlatAppearance.CheckedBackColor = Color.White;
			FindTopsites.FlatAppearance.MouseDownBackColor = Color.White;
			FindTopsites.FlatAppearance.MouseOverBackColor = Color.White;
			FindTopsites.FlatStyle = FlatStyle.Flat;
			FindTopsites.Image = (Image)resources.GetObject("BtnHTML");
			FindTopsites.ImageAlign = ContentAlignment.MiddleLeft;
			FindTopsites.Location = new Point(18,96);
			FindTopsites.Name = "FindTopsites";
			FindTopsites.Size = new Size(163,24);
			FindTopsites.Text = "Find Topsites";
			FindTopsites.TextAlign = ContentAlignment.MiddleLeft;
			FindTopsites.TextImageRelation = TextImageRelation.ImageBeforeText;
			FindTopsites.UseVisualStyleBackColor = true;
			FindTopsites.TabIndex = 3;
			FindTopsites.Click += new EventHandler(LoadFindTopsites);

           

            this.CheckTopsites.FlatAppearance.BorderColor = Color.White;
			this.CheckTopsites.FlatAppearance.BorderSize = 0;
			this.CheckTopsites.FlatAppearance.CheckedBackColor = Color.White;
			this.CheckTopsites.FlatAppearance.MouseDownBackColor = Color.White;
			this.CheckTopsites.FlatAppearance.MouseOverBackColor = Color.White;
			this.CheckTopsites.FlatStyle = FlatStyle.Flat;
			this.CheckTopsites.Image = (Image)resources.GetObject("BtnHealth");
			this.CheckTopsites.ImageAlign = ContentAlignment.MiddleLeft;
			// At y 123 this button sits 27 below Find Topsites, whose 24-pixel height leaves a
			// 3-pixel gap.
			this.CheckTopsites.Location = new Point(18,123);
			this.CheckTopsites.Name = "CheckTopsites";
			this.CheckTopsites.Size = new Size(163,24);
			this.CheckTopsites.Text = "Check Topsites Status";
			this.CheckTopsites.TextAlign = ContentAlignment.MiddleLeft;
			this.CheckTopsites.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.CheckTopsites.UseVisualStyleBackColor = true;
			this.CheckTopsites.TabIndex = 4;
            this.CheckTopsites.Click += new EventHandler(LoadCheckTopsites);

			GroupsLabel.AutoSize = true;
			GroupsLabel.Font = labelfont;
			// The group section repeats the spacing: the label at 171, then buttons at 190 and
			// 219, 29 apart.
			GroupsLabel.Location = new Point(15,171);
			GroupsLabel.Name = "GroupsLabel";
			GroupsLabel.Size = new Size(47, 13);
			GroupsLabel.TabIndex = 5;
			GroupsLabel.Text = "Groups";

			this.NewGroup.FlatAppearance.BorderColor = Color.White;
			this.NewGroup.FlatAppearance.BorderSize = 0;
			this.NewGroup.FlatAppearance.CheckedBackColor = Color.White;
			this.NewGroup.FlatAppearance.MouseDownBackColor = Color.White;
			this.NewGroup.FlatAppearance.MouseOverBackColor = Color.White;
			this.NewGroup.FlatStyle = FlatStyle.Flat;
			this.NewGroup.Image = (Image)resources.GetObject("BtnNew");
			this.NewGroup.ImageAlign = ContentAlignment.MiddleLeft;
			this.NewGroup.Location = new Point(18,190);
			this.NewGroup.Name = "NewGroup";
			this.NewGroup.Size = new Size(163,23);
			this.NewGroup.Text = "New Group";
			this.NewGroup.TextAlign = ContentAlignment.MiddleLeft;
			this.NewGroup.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.NewGroup.UseVisualStyleBackColor = true;
			this.NewGroup.TabIndex = 6;
            this.NewGroup.Click += new EventHandler(LoadNewGroup);

			EditGroup.FlatAppearance.BorderColor = Color.White;
			EditGroup.FlatAppearance.BorderSize = 0;
			EditGroup.FlatAppearance.CheckedBackColor = Color.White;
			EditGroup.FlatAppearance.MouseDownBackColor = Color.White;
			EditGroup.FlatAppearance.MouseOverBackColor = Color.White;
			EditGroup.FlatStyle = FlatStyle.Flat;
			EditGroup.Image = (Image)resources.GetObject("BtnEdit");
			EditGroup.ImageAlign = ContentAlignment.MiddleLeft;
			EditGroup.Location = new Point(18,219);
			EditGroup.Name = "EditGroup";
			EditGroup.Size = new Size(163, 23);
			EditGroup.Text = "Edit / Delete Group";
			EditGroup.TextAlign = ContentAlignment.MiddleLeft;
			EditGroup.TextImageRelation = TextImageRelation.ImageBeforeText;
			EditGroup.UseVisualStyleBackColor = true;
			EditGroup.TabIndex = 7;
			EditGroup.Click += new EventHandler(LoadEditGroup);

			// Uses the same 672 by 415 client size as SubmitSites, so forms swapped at a shared
			// Location cover the same area.
			this.ClientSize = new Size(672, 415);
			this.Controls.Add(SidePanel);
			this.Name = "Topsites";
			this.Text = "BelvoLor: Topsites";
            // Index 0 puts the panel at the front of the z-order, above any controls already on
            // the form.
            this.Controls.SetChildIndex(SidePanel,0);
			SidePanel.ResumeLayout(false);
			SidePanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Disposing the old child closes it if it is still open. The replacement takes this form's
		/// Location, honoured because StartPosition is Manual, and this form, once hidden, is
		/// disposed by BaseForm.
		/// </summary>
		private void LoadNewTopsite(object sender, EventArgs e)
		{
			if(this.child != null)
			{
				this.child.Dispose();
			}

			this.child = new NewSite();

			this.child.Location = this.Location;
			this.child.StartPosition = FormStartPosition.Manual;
			this.child.Show();
			this.Hide();
		}

		/// <summary>
		/// The same replace, show and hide sequence, opening EditDeleteSite.
		/// </summary>
		private void LoadEditTopsite(object sender, EventArgs e)
		{
			if(this.child != null)
			{
				this.child.Dispose();
			}

			this.child = new EditDeleteSite();

			this.child.Location = this.Location;
			this.child.StartPosition = FormStartPosition.Manual;

			this.child.Show();
			this.Hide();
		}

        private void LoadCheckTopsites(object sender, EventArgs e)
        {
            if (this.child != null)
            {
                this.child.Dispose();
            }

            // In a new expression the name is read as a type, so this creates an instance of the
            // CheckTopsites type, not the button field with the same name.
            this.child = new CheckTopsites();

            this.child.Location = this.Location;
            this.child.StartPosition = FormStartPosition.Manual;
            this.child.Show();
            this.Hide();
            
        }

		private void LoadFindTopsites(object sender, EventArgs e)
		{
			if(this.child != null)
			{
				this.child.Dispose();
			}

			// The same sequence, opening GetTopsites.
			this.child = new GetTopsites();

			this.child.Location = this.Location;
			this.child.StartPosition = FormStartPosition.Manual;
			this.child.Show();
			this.Hide();
		}

		private void LoadNewGroup(object sender, EventArgs e)
		{
			if(this.child != null)
			{
				this.child.Dispose();
			}

			// As with CheckTopsites, new NewGroup names the type rather than the NewGroup button
			// field.
			this.child = new NewGroup();

			this.child.Location = this.Location;
			this.child.StartPosition = FormStartPosition.Manual;
			this.child.Show();
			this.Hide();
		}

		private void LoadEditGroup(object sender, EventArgs e)
		{
			if(this.child != null)
			{
				this.child.Dispose();
			}

			// The same sequence, opening EditDeleteGroup.
			this.child = new EditDeleteGroup();

			this.child.Location = this.Location;
			this.child.StartPosition = FormStartPosition.Manual;
			this.child.Show();
			this.Hide();
		}

	}
}
