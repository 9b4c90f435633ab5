/*
 * Builds a window whose white side panel holds two labelled sections of flat buttons, Sites and
 * Groups, and turns each button click into opening one other screen in place of this one. The
 * constructor creates and styles every control in code, wires each Click event to one of five
 * handlers, and adds the panel to the form. Each handler runs the same steps on the inherited
 * child field: dispose the screen it held, create the new one at this window's position, show it,
 * then hide this window. Only one such screen is held at a time.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BelvoLor.SitesForm {
    public class Sites : BaseForm {
        /// <summary>
        /// The panel is the only control added to the form directly; the labels and buttons below
        /// are its children.
        /// </summary>
        private Panel SidePanel = new Panel();
        private Button NewSite = new Button();
        private Button EditSite = new Button();
        private Button GetCodes = new Button();
        private Button NewGroup = new Button();
        private Button EditGroup = new Button();
        private Label GroupsLabel = new Label();
        private Label SitesLabel = new Label();

        public Sites() {
            // Button images are read by key from the Resources type's resources;
            // ResourceManager.GetObject returns null for a missing key, which leaves that button
            // with text only.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Resources));
            // One bold font instance is shared by both section labels.
            Font font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Layout is suspended on the panel and the form while the properties below change, and
            // resumed at the end, so positions are worked out once rather than after each
            // assignment.
            SidePanel.SuspendLayout();
            SuspendLayout();

            SidePanel.BackColor = Color.White;
            SidePanel.Controls.Add(GroupsLabel);
            SidePanel.Controls.Add(SitesLabel);
            SidePanel.Controls.Add(GetCodes);
            SidePanel.Controls.Add(NewGroup);
            SidePanel.Controls.Add(EditGroup);
            SidePanel.Controls.Add(EditSite);
            SidePanel.Controls.Add(NewSite);
            SidePanel.Location = new Point(0, 40);
            SidePanel.Margin = new Padding(0);
            SidePanel.Name = "SidePanel";
            SidePanel.Padding = new Padding(3);
            SidePanel.Size = new Size(200, 376);

            SitesLabel.AutoSize = true;
            SitesLabel.Font = font;
            SitesLabel.Location = new Point(13, 19);
            SitesLabel.Name = "SitesLabel";
            SitesLabel.Size = new Size(35, 13);
            SitesLabel.Text = "Sites";

            // With every FlatAppearance color white and no border, the button shows no outline and
            // no hover or press highlight on the white panel, only its image and text.
            NewSite.FlatAppearance.BorderColor = Color.White;
            NewSite.FlatAppearance.BorderSize = 0;
            NewSite.FlatAppearance.CheckedBackColor = Color.White;
            NewSite.FlatAppearance.MouseDownBackColor = Color.White;
            NewSite.FlatAppearance.MouseOverBackColor = Color.White;
            NewSite.FlatStyle = FlatStyle.Flat;
            NewSite.Image = ((Image)resources.GetObject("BtnNew"));
            NewSite.ImageAlign = ContentAlignment.MiddleLeft;
            // Buttons in a section sit 29 pixels apart, a 23-pixel height plus a 6-pixel gap:
            // Sites buttons at 38, 67 and 96, Groups buttons at 160 and 189.
            NewSite.Location = new Point(18, 38);
            NewSite.Name = "NewSite";
            NewSite.Size = new Size(163, 23);
            NewSite.Text = "New Site";
            NewSite.TextAlign = ContentAlignment.MiddleLeft;
            NewSite.TextImageRelation = TextImageRelation.ImageBeforeText;
            // Tab order runs 1 to 6 down the panel: the Sites buttons, then the Groups label and
            // buttons.
            NewSite.TabIndex = 1;
            NewSite.Click += new System.EventHandler(LoadNewSite);

            EditSite.FlatAppearance.BorderColor = Color.White;
            EditSite.FlatAppearance.BorderSize = 0;
            EditSite.FlatAppearance.CheckedBackColor = Color.White;
            EditSite.FlatAppearance.MouseDownBackColor = Color.White;
            EditSite.FlatAppearance.MouseOverBackColor = Color.White;
            EditSite.FlatStyle = FlatStyle.Flat;
            EditSite.Image = ((Image)resources.GetObject("BtnEdit"));
            EditSite.ImageAlign = ContentAlignment.MiddleLeft;
            EditSite.Location = new Point(18, 67);
            EditSite.Name = "EditSite";
            EditSite.Size = new Size(163, 23);
            EditSite.Text = "Edit / Delete Site";
            EditSite.TextAlign = ContentAlignment.MiddleLeft;
            EditSite.TextImageRelation = TextImageRelation.ImageBeforeText;
            EditSite.UseVisualStyleBackColor = true;
            EditSite.TabIndex = 2;
            EditSite.Click += new System.EventHandler(LoadEditSite);

            GetCodes.FlatAppearance.BorderColor = Color.White;
            GetCodes.FlatAppearance.BorderSize = 0;
            GetCodes.FlatAppearance.CheckedBackColor = Color.White;
            GetCodes.FlatAppearance.MouseDownBackColor = Color.White;
            GetCodes.FlatAppearance.MouseOverBackColor = Color.White;
            GetCodes.FlatStyle = FlatStyle.Flat;
            GetCodes.Image = ((Image)resources.GetObject("BtnHTML"));
            GetCodes.ImageAlign = ContentAlignment.MiddleLeft;
            GetCodes.Location = new Point(18, 96);
            GetCodes.Name = "GetCodes";
            GetCodes.Size = new Size(163, 24);
            GetCodes.Text = "Get Topsite Codes";
            GetCodes.TextAlign = ContentAlignment.MiddleLeft;
            GetCodes.TextImageRelation = TextImageRelation.ImageBeforeText;
            GetCodes.UseVisualStyleBackColor = true;
            GetCodes.TabIndex = 3;
            GetCodes.Click += new System.EventHandler(LoadGetCodes);

            GroupsLabel.AutoSize = true;
            GroupsLabel.Font = font;
            GroupsLabel.Location = new Point(15, 144);
            GroupsLabel.Name = "GroupsLabel";
            GroupsLabel.Size = new Size(47, 13);
            GroupsLabel.TabIndex = 4;
            GroupsLabel.Text = "Groups";

            NewGroup.FlatAppearance.BorderColor = Color.White;
            NewGroup.FlatAppearance.BorderSize = 0;
            NewGroup.FlatAppearance.CheckedBackColor = Color.White;
            NewGroup.FlatAppearance.MouseDownBackColor = Color.White;
            NewGroup.FlatAppearance.MouseOverBackColor = Color.White;
            NewGroup.FlatStyle = FlatStyle.Flat;
            NewGroup.Image = ((Image)resources.GetObject("BtnNew"));
            NewGroup.ImageAlign = ContentAlignment.MiddleLeft;
            NewGroup.Location = new Point(18, 160);
            NewGroup.Name = "NewGroup";
            NewGroup.Size = new Size(163, 23);
            NewGroup.Text = "New Group";
            NewGroup.TextAlign = ContentAlignment.MiddleLeft;
            NewGroup.TextImageRelation = TextImageRelation.ImageBeforeText;
            NewGroup.UseVisualStyleBackColor = true;
            NewGroup.TabIndex = 5;
            NewGroup.Click += new System.EventHandler(LoadNewGroup);

            EditGroup.FlatAppearance.BorderColor = Color.White;
            EditGroup.FlatAppearance.BorderSize = 0;
            EditGroup.FlatAppearance.CheckedBackColor = Color.White;
            EditGroup.FlatAppearance.MouseDownBackColor = Color.White;
            EditGroup.FlatAppearance.MouseOverBackColor = Color.White;
            EditGroup.FlatStyle = FlatStyle.Flat;
            EditGroup.Image = ((Image)resources.GetObject("BtnEdit"));
            EditGroup.ImageAlign = ContentAlignment.MiddleLeft;
            EditGroup.Location = new Point(18, 189);
            EditGroup.Name = "EditGroup";
            EditGroup.Size = new Size(163, 23);
            EditGroup.Text = "Edit / Delete Group";
            EditGroup.TextAlign = ContentAlignment.MiddleLeft;
            EditGroup.TextImageRelation = TextImageRelation.ImageBeforeText;
            EditGroup.UseVisualStyleBackColor = true;
            EditGroup.TabIndex = 6;
            EditGroup.Click += new System.EventHandler(LoadEditGroup);

            ClientSize = new Size(672, 415);
            Controls.Add(SidePanel);
            Name = "Sites";
            Text = "BelvoLor: Sites";

            // Index 0 puts the side panel at the front of the form's z-order, so it is drawn above
            // any other control the form holds where they overlap.
            Controls.SetChildIndex(SidePanel, 0);
            // ResumeLayout(false) followed by PerformLayout applies the pending layout once per
            // container, the inner panel first.
            SidePanel.ResumeLayout(false);
            SidePanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Disposing the previous screen before the reference is replaced closes it and frees its
        /// window; otherwise each click would leave an earlier screen open with nothing here
        /// referring to it.
        /// </summary>
        private void LoadNewSite(object sender, System.EventArgs e) {
            if (child != null) { child.Dispose(); }
            // NewSite here names a type, not the button field of the same name, because the name
            // after new is looked up only as a type.
            child = new NewSite();
            child.Location = this.Location;
            // A manual start position makes Show keep the Location just copied, so the new screen
            // opens exactly over this one instead of at a place the system picks.
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            // Show is non-modal, so the handler returns while the new screen is open; Hide, not
            // Close, keeps the application going, and BaseForm then disposes this hidden screen.
            this.Hide();
        }

        /// <summary>
        /// Same steps as LoadNewSite, opening the EditDeleteSite screen.
        /// </summary>
        private void LoadEditSite(object sender, System.EventArgs e) {
            if (child != null) { child.Dispose(); }
            child = new EditDeleteSite();
            child.Location = this.Location;
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            this.Hide();
        }

        /// <summary>
        /// Same steps, opening the GetCodes screen; as with NewSite, the name after new resolves to
        /// the type, not to the button field.
        /// </summary>
        private void LoadGetCodes(object sender, System.EventArgs e) {
            if (child != null) { child.Dispose(); }
            child = new GetCodes();
            child.Location = this.Location;
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            this.Hide();
        }

        /// <summary>
        /// Same steps, opening the NewGroup screen, again the type and not the button field.
        /// </summary>
        private void LoadNewGroup(object sender, System.EventArgs e) {
            if (child != null) { child.Dispose(); }
            child = new NewGroup();
            child.Location = this.Location;
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            this.Hide();
        }

        /// <summary>
        /// Same steps, opening the EditDeleteGroup screen.
        /// </summary>
        private void LoadEditGroup(object sender, System.EventArgs e) {
            if (child != null) { child.Dispose(); }
            child = new EditDeleteGroup();
            child.Location = this.Location;
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            this.Hide();
        }

        /// <summary>
        /// Sets the same 672 by 415 client size and name that the constructor sets, inside its own
        /// suspend and resume layout pair.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            ClientSize = new Size(672, 415);
            Name = "Sites";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
