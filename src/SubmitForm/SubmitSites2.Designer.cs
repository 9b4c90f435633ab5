using System.ComponentModel;
using System.Windows.Forms;

namespace BelvoLor.SubmitForm
{

	public partial class SubmitSites2 : Submit
	{

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer

		private IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.Button NextButton;
		private System.Windows.Forms.Label SelectCategoriesLabel;
		private System.Windows.Forms.Panel CategoriesPanel;
		private void InitializeComponent()
		{
			this.SelectCategoriesLabel = new System.Windows.Forms.Label();
			this.NextButton = new System.Windows.Forms.Button();
			this.NextButton.Click += new System.EventHandler(this.SelectCategories);
			this.CategoriesPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			//
			//SelectCategoriesLabel
			//
			this.SelectCategoriesLabel.AutoSize = true;
			this.SelectCategoriesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.SelectCategoriesLabel.Location = new System.Drawing.Point(222, 55);
			this.SelectCategoriesLabel.Name = "SelectCategoriesLabel";
			this.SelectCategoriesLabel.Size = new System.Drawing.Size(209, 13);
			this.SelectCategoriesLabel.TabIndex = 22;
			this.SelectCategoriesLabel.Text = "Submit Topsites - Select Categories";
			//
			//NextButton
			//
			this.NextButton.Location = new System.Drawing.Point(586, 372);
			this.NextButton.Name = "NextButton";
			this.NextButton.Size = new System.Drawing.Size(75, 23);
			this.NextButton.TabIndex = 27;
			this.NextButton.Text = "Next";
			this.NextButton.UseVisualStyleBackColor = true;
			//
			//CategoriesPanel
			//
			this.CategoriesPanel.AutoScroll = true;
			this.CategoriesPanel.AutoScrollMinSize = new System.Drawing.Size(436, 288);
			this.CategoriesPanel.AutoSize = true;
			this.CategoriesPanel.Location = new System.Drawing.Point(225, 78);
			this.CategoriesPanel.MaximumSize = new System.Drawing.Size(436, 288);
			this.CategoriesPanel.MinimumSize = new System.Drawing.Size(436, 288);
			this.CategoriesPanel.Name = "CategoriesPanel";
			this.CategoriesPanel.Size = new System.Drawing.Size(436, 288);
			this.CategoriesPanel.TabIndex = 28;
			//
			//SubmitSites2
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.CategoriesPanel);
			this.Controls.Add(this.NextButton);
			this.Controls.Add(this.SelectCategoriesLabel);
			this.Name = "SubmitSites2";
			this.Text = "BelvoLor: Step 2 of the submission process";
			this.Controls.SetChildIndex(this.SelectCategoriesLabel, 0);
			this.Controls.SetChildIndex(this.NextButton, 0);
			this.Controls.SetChildIndex(this.CategoriesPanel, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
