/*
 * Form that takes the buyer's email and transaction ID, checks them with BelvoLor.License.IsValid,
 * stores an accepted pair in tbl_License and then moves on through the base form's OpenSubmit.
 * Empty fields or a failed check show a message and return before anything is written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace BelvoLor.SubmitForm
{
	/// <summary>
	/// Summary description for License.
	/// </summary>
	public class License : BelvoLor.SubmitForm.Submit
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label LicenseHeadingLabel;
		private System.Windows.Forms.Label LicenseNote;
		private System.Windows.Forms.Label EmailLabel;
		private System.Windows.Forms.Label TransactionLabel;
		private System.Windows.Forms.TextBox EmailTextBox;
		private System.Windows.Forms.TextBox TransactionTextBox;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.LinkLabel TSALink;

		public License()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Click handler for SaveButton. The steps run in order (blank check, then validity check,
		/// then insert), so a row is written only for details that IsValid accepted.
		/// </summary>
		private void SaveLicense(object sender, System.EventArgs e)
		{
			string email = EmailTextBox.Text;
			string transaction = TransactionTextBox.Text;

			// Only exact empty strings are rejected, so whitespace-only input still goes on to
			// IsValid.
			if (email == "" || transaction == "")
			{
				MessageBox.Show("Please enter the email address you paid with and the transaction id");
				return;
			}

			bool valid = BelvoLor.License.IsValid(email, transaction);


			if (!valid)
			{
				MessageBox.Show("License details invalid.");
				return;
			}



			// The typed values go in as parameters, not as part of the SQL text.
			Query q = new Query();
			q.command = "insert into tbl_License([email], [transaction]) values(@email, @transaction)";
			q.AddParameter("@email", email);
			q.AddParameter("@transaction", transaction);
			DB.ExecuteNonQuery(q);

			MessageBox.Show("You have entered a valid license and may now submit sites.");
			// Passing null for sender and arguments calls the handler directly, as if from code
			// rather than from a control event.
			OpenSubmit(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(License));
			this.LicenseHeadingLabel = new System.Windows.Forms.Label();
			this.LicenseNote = new System.Windows.Forms.Label();
			this.EmailLabel = new System.Windows.Forms.Label();
			this.TransactionLabel = new System.Windows.Forms.Label();
			this.EmailTextBox = new System.Windows.Forms.TextBox();
			this.TransactionTextBox = new System.Windows.Forms.TextBox();
			this.SaveButton = new System.Windows.Forms.Button();
			this.TSALink = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// LicenseHeadingLabel
			// 
			this.LicenseHeadingLabel.AutoSize = true;
			this.LicenseHeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LicenseHeadingLabel.Location = new System.Drawing.Point(222, 55);
			this.LicenseHeadingLabel.Name = "LicenseHeadingLabel";
			this.LicenseHeadingLabel.Size = new System.Drawing.Size(51, 13);
			this.LicenseHeadingLabel.TabIndex = 22;
			this.LicenseHeadingLabel.Text = "License";
			// 
			// LicenseNote
			// 
			this.LicenseNote.AutoSize = true;
			this.LicenseNote.Location = new System.Drawing.Point(222, 78);
			this.LicenseNote.Name = "LicenseNote";
			this.LicenseNote.Size = new System.Drawing.Size(364, 78);
			this.LicenseNote.TabIndex = 28;
			this.LicenseNote.Text = resources.GetString("LicenseNote.Text");
			// 
			// EmailLabel
			// 
			this.EmailLabel.AutoSize = true;
			this.EmailLabel.Location = new System.Drawing.Point(237, 190);
			this.EmailLabel.Name = "EmailLabel";
			this.EmailLabel.Size = new System.Drawing.Size(32, 13);
			this.EmailLabel.TabIndex = 30;
			this.EmailLabel.Text = "Email";
			// 
			// TransactionLabel
			// 
			this.TransactionLabel.AutoSize = true;
			this.TransactionLabel.Location = new System.Drawing.Point(237, 216);
			this.TransactionLabel.Name = "TransactionLabel";
			this.TransactionLabel.Size = new System.Drawing.Size(77, 13);
			this.TransactionLabel.TabIndex = 31;
			this.TransactionLabel.Text = "Transaction ID";
			// 
			// EmailTextBox
			// 
			this.EmailTextBox.Location = new System.Drawing.Point(333, 187);
			this.EmailTextBox.Name = "EmailTextBox";
			this.EmailTextBox.Size = new System.Drawing.Size(193, 20);
			this.EmailTextBox.TabIndex = 32;
			// 
			// TransactionTextBox
			// 
			this.TransactionTextBox.Location = new System.Drawing.Point(333, 213);
			this.TransactionTextBox.Name = "TransactionTextBox";
			this.TransactionTextBox.Size = new System.Drawing.Size(193, 20);
			this.TransactionTextBox.TabIndex = 33;
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(451, 239);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(75, 23);
			this.SaveButton.TabIndex = 34;
			this.SaveButton.Text = "Save";
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler(this.SaveLicense);
			// 
			// TSALink
			// 
			this.TSALink.AutoSize = true;
			this.TSALink.Location = new System.Drawing.Point(479, 143);
			this.TSALink.Name = "TSALink";
			this.TSALink.Size = new System.Drawing.Size(155, 13);
			this.TSALink.TabIndex = 35;
			this.TSALink.TabStop = true;
			this.TSALink.Text = "http://forums.example/forums";
			// 
			// License
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(672, 415);
			this.Controls.Add(this.TSALink);
			this.Controls.Add(this.SaveButton);
			this.Controls.Add(this.TransactionTextBox);
			this.Controls.Add(this.EmailTextBox);
			this.Controls.Add(this.TransactionLabel);
			this.Controls.Add(this.EmailLabel);
			this.Controls.Add(this.LicenseNote);
			this.Controls.Add(this.LicenseHeadingLabel);
			this.Name = "License";
			this.Text = "Sites -> New Group";
			this.Controls.SetChildIndex(this.LicenseHeadingLabel, 0);
			this.Controls.SetChildIndex(this.LicenseNote, 0);
			this.Controls.SetChildIndex(this.EmailLabel, 0);
			this.Controls.SetChildIndex(this.TransactionLabel, 0);
			this.Controls.SetChildIndex(this.EmailTextBox, 0);
			this.Controls.SetChildIndex(this.TransactionTextBox, 0);
			this.Controls.SetChildIndex(this.SaveButton, 0);
			this.Controls.SetChildIndex(this.TSALink, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
