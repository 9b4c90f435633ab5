/*
 * Builds the submit screen on the shared base window, keeping its menu and navigation, and adds a
 * white side panel under the menu with a bold heading and a fixed text about the three submit
 * steps and the licence check.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Forms for the submit window
/// </summary>
namespace BelvoLor.SubmitForm
{
    // Inherit from base form
    public class Submit : BaseForm
    {
        // Subclass Variables
        private Panel SidePanel = new Panel();
        private Label SubmitLabel = new Label();
        private Label SubmitNotes = new Label();

        /// <summary>
        /// Creates the submit form
        /// </summary>
        public Submit()
        {
            // This bold font is used only by the heading label.
            Font font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            //
            // Suspend form and menu layouts
            //

            this.SidePanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // SidePanel
            // 
            this.SidePanel.BackColor = System.Drawing.Color.White;
            this.SidePanel.Controls.Add(this.SubmitLabel);
            this.SidePanel.Controls.Add(this.SubmitNotes);
            // y = 40 puts the panel right under the base form's 40-pixel menu; 40 + 376 = 416
            // reaches the bottom of the client area.
            this.SidePanel.Location = new System.Drawing.Point(0, 40);
            this.SidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.SidePanel.Name = "SidePanel";
            this.SidePanel.Padding = new System.Windows.Forms.Padding(3);
            this.SidePanel.Size = new System.Drawing.Size(200, 376);

            // 
            // SubmitLabel
            // 
            this.SubmitLabel.AutoSize = true;
            this.SubmitLabel.Font = font;
            this.SubmitLabel.Location = new System.Drawing.Point(13, 19);
            this.SubmitLabel.Name = "SubmitLabel";
            this.SubmitLabel.Size = new System.Drawing.Size(35, 13);
            this.SubmitLabel.Text = "Sites";

            //
            // SubmitNotes
            //
            this.SubmitNotes.Location = new System.Drawing.Point(18, 38);
            this.SubmitNotes.Name = "SubmitNotes";
            this.SubmitNotes.Size = new System.Drawing.Size(163, 300);
            this.SubmitNotes.Text =  "Submitting sites is a 3 step process.\r\n\r\n" +
                "Step 1: Select all or part of a site group and topsite group.\r\n\r\n" +
                "Step 2: Select categories for topsites that require them.\r\n\r\n" +
                "Step 3: Sites are submitted.\r\n\r\n" +
                "Your BelvoLor license is checked when submitting.  If it is missing or invalid you will be required to enter it.";

            //
            // Form setup
            //
            ClientSize = new Size(672, 415);
            Controls.Add(this.SidePanel);
            Name = "Submit";
            Text = "BelvoLor: Submit Sites";
            // Index 0 brings the panel to the front, ahead of the menu added by the base
            // constructor, so it draws on top where they meet.
            this.Controls.SetChildIndex(SidePanel, 0);      
            
            //
            // Resume menu and form layout
            //
            this.SidePanel.ResumeLayout(false);
            this.SidePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
