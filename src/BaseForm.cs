/*
 * Builds the shared window that every screen inherits: a top menu strip whose five items open the
 * sites, topsites and submit screens, open the help page in the browser, or quit. Each open
 * handler disposes whatever form is held in child, creates the new screen at this window's
 * position, shows it and hides this one, so only one child is alive at a time. The submit item
 * runs the licence check first and opens the licence screen when the check fails. Closing this
 * window disposes the child and ends the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// Base form for all other windows to iherit from
/// </summary>
namespace BelvoLor
{
    public class BaseForm : System.Windows.Forms.Form
    {
        // Instance of and reference to the child form
        public Form child;

        // Menu and buttons
        private MenuStrip MainMenu = new MenuStrip();
        private ToolStripMenuItem BtnSites = new ToolStripMenuItem();
        private ToolStripMenuItem BtnTopsites = new ToolStripMenuItem();
        private ToolStripMenuItem BtnSubmit = new ToolStripMenuItem();
        private ToolStripMenuItem BtnHelp = new ToolStripMenuItem();
        private ToolStripMenuItem BtnExit = new ToolStripMenuItem();

        public BaseForm()
        {
            // Menu icons are read by key from the resources of the Resources type.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Resources));

            //
            // Suspend form and menu layouts
            //
            SuspendLayout();
            // Layout is suspended on both form and menu while properties are set, so the controls
            // are laid out once, by the Resume and PerformLayout calls at the end.
            MainMenu.SuspendLayout();

            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.BtnSites,
                this.BtnTopsites,
                this.BtnSubmit,
                this.BtnHelp,
                this.BtnExit
            });
            MainMenu.Location = new System.Drawing.Point(0, 0);
            MainMenu.Name = "MainMenu";
            // Subclasses such as Submit place their content at y = 40, directly under this
            // 40-pixel strip.
            MainMenu.Size = new System.Drawing.Size(668, 40);
            MainMenu.Text = "MainMenu";
            MainMenu.TabIndex = 0;
            // Docking to the top stretches the strip across the form's full width, whatever width
            // is given above.
            MainMenu.Dock = DockStyle.Top;

            //
            // First Menu Botton 
            // 

            this.BtnSites.Name = "BtnSites";
            this.BtnSites.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.BtnSites.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSites.Text = "My Sites";
            this.BtnSites.Image = ((System.Drawing.Image)(resources.GetObject("Sites")));
            this.BtnSites.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BtnSites.Size = new System.Drawing.Size(74, 36);
            // Each item's Click goes to one of the protected handlers below, so every subclass
            // gets working navigation without wiring its own.
            this.BtnSites.Click += new System.EventHandler(this.OpenSites);
            

            //
            // Second menu button
            //

            this.BtnTopsites.Name = "BtnTopsites";
            this.BtnTopsites.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.BtnTopsites.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnTopsites.Image = ((System.Drawing.Image)(resources.GetObject("Topsites")));
            this.BtnTopsites.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BtnTopsites.Size = new System.Drawing.Size(91, 36);
            this.BtnTopsites.Text = "Topsites";
            this.BtnTopsites.Click += new System.EventHandler(this.OpenTopsites);

             //
            // Third Menu Button
            //
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.BtnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSubmit.Text = "Submit Sites";
            this.BtnSubmit.Image = ((System.Drawing.Image)(resources.GetObject("Submit")));
            this.BtnSubmit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BtnSubmit.Size = new System.Drawing.Size(83, 36);
            // This later Text assignment replaces the earlier one, so the item reads Submit.
            this.BtnSubmit.Text = "Submit";
            this.BtnSubmit.Click += new System.EventHandler(this.OpenSubmit);

            //
            // Fourth Menu Button
            //
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.BtnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("Help")));
            this.BtnHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BtnHelp.Size = new System.Drawing.Size(72, 36);
            this.BtnHelp.Text = "Help";
            this.BtnHelp.Click += new System.EventHandler(this.OpenHelp);
      
            //
            // Fifth/last menu item
            //
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.BtnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnExit.Image = ((System.Drawing.Image)(resources.GetObject("Exit")));
            this.BtnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BtnExit.Name = "exitToolStripMenuItem";
            this.BtnExit.Size = new System.Drawing.Size(69, 36);
            this.BtnExit.Text = "Exit";
            this.BtnExit.Click += new System.EventHandler(this.Exit);

            //
            // Form setup
            //

            ClientSize = new Size(680, 442);
            Name = "BelvoLor";
            Text = "BelvoLor 1.0";
            MaximizeBox = false;
            MinimizeBox = true;
            HelpButton = false;
            this.Controls.Add(MainMenu);
            MainMenuStrip = MainMenu;
            FormBorderStyle = FormBorderStyle.Sizable;
            // Minimum and maximum size are equal, so the window cannot be resized even with a
            // Sizable border.
            MinimumSize = new Size(680, 442);
            MaximumSize = new Size(680, 442);

            // However the window closes, including the title-bar button, the Close handler below
            // runs and ends the whole application.
            FormClosed += new FormClosedEventHandler(this.Close);

            //
            // Resume menu and form layout
            //
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //
        // Opens the sites form
        //
        protected void OpenSites(object sender, EventArgs e)
        {
            // Close existing child form before starting new one
            if (child != null)
            {
                // Disposing the previous screen also closes its window, so switching screens never
                // leaves two children open.
                child.Dispose();
            }
            
            // Open forms
            child = new BelvoLor.SitesForm.Sites();
            child.Location = this.Location;
            // The Manual start position makes the Location just copied take effect; otherwise
            // Windows would pick its own place.
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            // This window is hidden, not closed, so its FormClosed handler does not run and the
            // application keeps going while the child is shown.
            this.Hide();
        }

        //
        // Opens the topsites form
        //
        protected void OpenTopsites(object sender, EventArgs e)
        {
            // Close existing child form before starting new one
            if (child != null)
            {
                child.Dispose();
            }

            // Open forms
            child = new BelvoLor.TopsitesForm.Topsites();
            child.Location = this.Location;
            child.StartPosition = FormStartPosition.Manual;
            child.Show();
            this.Hide();
        }

        //
        // Opens the submit sites form
        //
        protected void OpenSubmit(object sender, EventArgs e)
        {
            // Close existing child form before starting new one
            if (child != null)
            {
                // The old child is disposed before the licence check, so the previous screen is
                // gone whichever screen opens next.
                child.Dispose();
            }

            // Check for valid license
            if (License.IsValid())
            {
                // Open forms
                child = new BelvoLor.SubmitForm.SubmitSites();
                child.Location = this.Location;
                child.StartPosition = FormStartPosition.Manual;
                child.Show();
                this.Hide();
            }
            else
            {
                // A failed check opens the licence screen in the same child slot, so the next menu
                // click disposes it like any other screen.
                child = new BelvoLor.SubmitForm.License();
                child.Location = this.Location;
                child.StartPosition = FormStartPosition.Manual;
                child.Show();
                this.Hide();
            }
        }

        //
        // Opens the help page
        //
        protected void OpenHelp(object sender, EventArgs e)
        {
            // The help address is handed to the shell, which normally opens it in the default
            // browser; this window stays as it is.
            Browser.Open("http://www.vendor-help.example/help/default.aspx");
        }

        //
        // Exits the application
        //
        protected void Exit(Object sender, EventArgs e)
        {
            Application.Exit();
        }

        //
        // A screen hidden for the screen it opened is disposed once the click is done, so hidden
        // screens and their handles do not pile up; the plain main window that Program runs stays
        //
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && GetType() != typeof(BaseForm) && child != null && child.Visible)
            {
                BeginInvoke(new MethodInvoker(Dispose));
            }
        }

        //
        // Closes the form and disposes of the child form
        //
        protected void Close(Object sender, FormClosedEventArgs e)
        {
            if (child != null)
            {
                // The child is its own top-level window, so it is disposed here rather than left
                // open.
                child.Dispose();
            }
            base.Dispose();
            // Closing this form ends the whole application, not just this window.
            Application.Exit();
        }
    }
}
