using System.ComponentModel;
using System.Windows.Forms;

namespace BelvoLor.TopsitesForm
{

	public partial class CheckTopsites : Topsites
	{
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			// A check still running would Invoke onto the disposed form, so it is stopped.
			if (processor != null) {
				processor.Abort();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer

		private IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.Label CheckTopsitesLabel;
		private System.Windows.Forms.TextBox NoteAboutChecking;
		private System.Windows.Forms.Button CheckNowButton;
		private System.Windows.Forms.ProgressBar CheckingProgress;
		private System.Windows.Forms.Button StopButton;
		private System.Windows.Forms.DataGridView StatusResults;
		private System.Windows.Forms.Button CheckInvertButton;
		private System.Windows.Forms.Button CheckNoneButton;
		private System.Windows.Forms.Button CheckAllButton;
		private System.Windows.Forms.DataGridViewCheckBoxColumn DeleteColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn id;
		private System.Windows.Forms.DataGridViewLinkColumn Url;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;
		private System.Windows.Forms.Button DeleteButton;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckTopsites));
			this.CheckTopsitesLabel = new System.Windows.Forms.Label();
			this.NoteAboutChecking = new System.Windows.Forms.TextBox();
			this.CheckNowButton = new System.Windows.Forms.Button();
			this.CheckNowButton.Click += new System.EventHandler(this.Check);
			this.CheckingProgress = new System.Windows.Forms.ProgressBar();
			this.StopButton = new System.Windows.Forms.Button();
			this.StopButton.Click += new System.EventHandler(this.Stop);
			this.StatusResults = new System.Windows.Forms.DataGridView();
			this.StatusResults.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LinkColumnClick);
			this.DeleteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Url = new System.Windows.Forms.DataGridViewLinkColumn();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CheckInvertButton = new System.Windows.Forms.Button();
			this.CheckInvertButton.Click += new System.EventHandler(this.CheckInvert);
			this.CheckNoneButton = new System.Windows.Forms.Button();
			this.CheckNoneButton.Click += new System.EventHandler(this.CheckNone);
			this.CheckAllButton = new System.Windows.Forms.Button();
			this.CheckAllButton.Click += new System.EventHandler(this.CheckAll);
			this.DeleteButton = new System.Windows.Forms.Button();
			this.DeleteButton.Click += new System.EventHandler(this.Delete);
			((System.ComponentModel.ISupportInitialize)this.StatusResults).BeginInit();
			this.SuspendLayout();
			//
			//CheckTopsitesLabel
			//
			this.CheckTopsitesLabel.AutoSize = true;
			this.CheckTopsitesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.CheckTopsitesLabel.Location = new System.Drawing.Point(222, 55);
			this.CheckTopsitesLabel.Name = "CheckTopsitesLabel";
			this.CheckTopsitesLabel.Size = new System.Drawing.Size(135, 13);
			this.CheckTopsitesLabel.TabIndex = 22;
			this.CheckTopsitesLabel.Text = "Check Topsites Status";
			//
			//NoteAboutChecking
			//
			this.NoteAboutChecking.BackColor = System.Drawing.Color.WhiteSmoke;
			this.NoteAboutChecking.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.NoteAboutChecking.Cursor = System.Windows.Forms.Cursors.Default;
			this.NoteAboutChecking.Location = new System.Drawing.Point(225, 78);
			this.NoteAboutChecking.Multiline = true;
			this.NoteAboutChecking.Name = "NoteAboutChecking";
			this.NoteAboutChecking.ReadOnly = true;
			this.NoteAboutChecking.Size = new System.Drawing.Size(435, 52);
			this.NoteAboutChecking.TabIndex = 23;
			this.NoteAboutChecking.Text = resources.GetString("NoteAboutChecking.Text");
			//
			//CheckNowButton
			//
			this.CheckNowButton.Location = new System.Drawing.Point(225, 137);
			this.CheckNowButton.Name = "CheckNowButton";
			this.CheckNowButton.Size = new System.Drawing.Size(75, 23);
			this.CheckNowButton.TabIndex = 24;
			this.CheckNowButton.Text = "Check Now";
			this.CheckNowButton.UseVisualStyleBackColor = true;
			//
			//CheckingProgress
			//
			this.CheckingProgress.Location = new System.Drawing.Point(306, 137);
			this.CheckingProgress.Name = "CheckingProgress";
			this.CheckingProgress.Size = new System.Drawing.Size(305, 23);
			this.CheckingProgress.TabIndex = 1;
			//
			//StopButton
			//
			this.StopButton.Location = new System.Drawing.Point(618, 137);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(42, 23);
			this.StopButton.TabIndex = 26;
			this.StopButton.Text = "Stop";
			this.StopButton.UseVisualStyleBackColor = true;
			//
			//StatusResults
			//
			this.StatusResults.AllowUserToAddRows = false;
			this.StatusResults.AllowUserToDeleteRows = false;
			this.StatusResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.StatusResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.DeleteColumn,
				this.id,
				this.Url,
				this.Message
			});
			this.StatusResults.Location = new System.Drawing.Point(225, 166);
			this.StatusResults.Name = "StatusResults";
			this.StatusResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.StatusResults.ShowCellErrors = false;
			this.StatusResults.ShowCellToolTips = false;
			this.StatusResults.ShowEditingIcon = false;
			this.StatusResults.ShowRowErrors = false;
			this.StatusResults.Size = new System.Drawing.Size(436, 214);
			this.StatusResults.TabIndex = 65;
			//
			//DeleteColumn
			//
			this.DeleteColumn.DataPropertyName = "add";
			this.DeleteColumn.FillWeight = 1.0f;
			this.DeleteColumn.HeaderText = "Del";
			this.DeleteColumn.Name = "DeleteColumn";
			this.DeleteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.DeleteColumn.Width = 40;
			//
			//id
			//
			this.id.DataPropertyName = "id";
			this.id.HeaderText = "ID";
			this.id.Name = "id";
			this.id.Visible = false;
			//
			//Url
			//
			this.Url.DataPropertyName = "url";
			this.Url.HeaderText = "Url";
			this.Url.Name = "Url";
			this.Url.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Url.Width = 260;
			//
			//Message
			//
			this.Message.DataPropertyName = "message";
			this.Message.HeaderText = "Message";
			this.Message.Name = "Message";
			this.Message.Width = 120;
			//
			//CheckInvertButton
			//
			this.CheckInvertButton.Location = new System.Drawing.Point(307, 386);
			this.CheckInvertButton.Name = "CheckInvertButton";
			this.CheckInvertButton.Size = new System.Drawing.Size(47, 23);
			this.CheckInvertButton.TabIndex = 64;
			this.CheckInvertButton.Text = "Invert";
			this.CheckInvertButton.UseVisualStyleBackColor = true;
			//
			//CheckNoneButton
			//
			this.CheckNoneButton.Location = new System.Drawing.Point(259, 386);
			this.CheckNoneButton.Name = "CheckNoneButton";
			this.CheckNoneButton.Size = new System.Drawing.Size(42, 23);
			this.CheckNoneButton.TabIndex = 63;
			this.CheckNoneButton.Text = "None";
			this.CheckNoneButton.UseVisualStyleBackColor = true;
			//
			//CheckAllButton
			//
			this.CheckAllButton.Location = new System.Drawing.Point(225, 386);
			this.CheckAllButton.Name = "CheckAllButton";
			this.CheckAllButton.Size = new System.Drawing.Size(28, 23);
			this.CheckAllButton.TabIndex = 62;
			this.CheckAllButton.Text = "All";
			this.CheckAllButton.UseVisualStyleBackColor = true;
			//
			//DeleteButton
			//
			this.DeleteButton.Location = new System.Drawing.Point(544, 386);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(117, 23);
			this.DeleteButton.TabIndex = 66;
			this.DeleteButton.Text = "Delete Selected";
			this.DeleteButton.UseVisualStyleBackColor = true;
			//
			//CheckTopsites
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.StatusResults);
			this.Controls.Add(this.CheckInvertButton);
			this.Controls.Add(this.CheckNoneButton);
			this.Controls.Add(this.CheckAllButton);
			this.Controls.Add(this.StopButton);
			this.Controls.Add(this.CheckingProgress);
			this.Controls.Add(this.CheckNowButton);
			this.Controls.Add(this.NoteAboutChecking);
			this.Controls.Add(this.CheckTopsitesLabel);
			this.Name = "CheckTopsites";
			this.Text = "BelvoLor: Check Topsites";
			this.Controls.SetChildIndex(this.CheckTopsitesLabel, 0);
			this.Controls.SetChildIndex(this.NoteAboutChecking, 0);
			this.Controls.SetChildIndex(this.CheckNowButton, 0);
			this.Controls.SetChildIndex(this.CheckingProgress, 0);
			this.Controls.SetChildIndex(this.StopButton, 0);
			this.Controls.SetChildIndex(this.CheckAllButton, 0);
			this.Controls.SetChildIndex(this.CheckNoneButton, 0);
			this.Controls.SetChildIndex(this.CheckInvertButton, 0);
			this.Controls.SetChildIndex(this.StatusResults, 0);
			this.Controls.SetChildIndex(this.DeleteButton, 0);
			((System.ComponentModel.ISupportInitialize)this.StatusResults).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
