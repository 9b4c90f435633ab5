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
		private System.Windows.Forms.Label NewGroupLabel;
		private System.Windows.Forms.Panel SiteList;
		private void InitializeComponent()
		{
			this.NewGroupLabel = new System.Windows.Forms.Label();
			this.NextButton = new System.Windows.Forms.Button();
			this.NextButton.Click += new System.EventHandler(this.SelectCategories);
			this.SiteList = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			//
			//NewGroupLabel
			//
			this.NewGroupLabel.AutoSize = true;
			this.NewGroupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.NewGroupLabel.Location = new System.Drawing.Point(222, 55);
			this.NewGroupLabel.Name = "NewGroupLabel";
			this.NewGroupLabel.Size = new System.Drawing.Size(209, 13);
			this.NewGroupLabel.TabIndex = 22;
			this.NewGroupLabel.Text = "Submit Topsites - Select Categories";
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
			//SiteList
			//
			this.SiteList.AutoScroll = true;
			this.SiteList.AutoScrollMinSize = new System.Drawing.Size(436, 288);
			this.SiteList.AutoSize = true;
			this.SiteList.Location = new System.Drawing.Point(225, 78);
			this.SiteList.MaximumSize = new System.Drawing.Size(436, 288);
			this.SiteList.MinimumSize = new System.Drawing.Size(436, 288);
			this.SiteList.Name = "SiteList";
			this.SiteList.Size = new System.Drawing.Size(436, 288);
			this.SiteList.TabIndex = 28;
			//
			//SubmitSites2
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.SiteList);
			this.Controls.Add(this.NextButton);
			this.Controls.Add(this.NewGroupLabel);
			this.Name = "SubmitSites2";
			this.Text = "BelvoLor: Step 2 of the submission process";
			this.Controls.SetChildIndex(this.NewGroupLabel, 0);
			this.Controls.SetChildIndex(this.NextButton, 0);
			this.Controls.SetChildIndex(this.SiteList, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
