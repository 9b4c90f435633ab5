namespace BelvoLor.TopsitesForm
{
    partial class EditDeleteGroup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DeleteButton = new System.Windows.Forms.Button();
            this.GroupCombo = new System.Windows.Forms.ComboBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.EditDeleteGroupLabel = new System.Windows.Forms.Label();
            this.SaveButton = new System.Windows.Forms.Button();
            this.TitleTextBox = new System.Windows.Forms.TextBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(372, 129);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 46;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.Delete);
            // 
            // GroupCombo
            // 
            this.GroupCombo.DisplayMember = "title";
            this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GroupCombo.FormattingEnabled = true;
            this.GroupCombo.Location = new System.Drawing.Point(290, 76);
            this.GroupCombo.Name = "GroupCombo";
            this.GroupCombo.Size = new System.Drawing.Size(121, 21);
            this.GroupCombo.TabIndex = 44;
            this.GroupCombo.ValueMember = "id";
            this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.LoadGroup);
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Location = new System.Drawing.Point(222, 79);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(36, 13);
            this.GroupLabel.TabIndex = 45;
            this.GroupLabel.Text = "Group";
            // 
            // EditDeleteGroupLabel
            // 
            this.EditDeleteGroupLabel.AutoSize = true;
            this.EditDeleteGroupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EditDeleteGroupLabel.Location = new System.Drawing.Point(222, 55);
            this.EditDeleteGroupLabel.Name = "EditDeleteGroupLabel";
            this.EditDeleteGroupLabel.Size = new System.Drawing.Size(118, 13);
            this.EditDeleteGroupLabel.TabIndex = 43;
            this.EditDeleteGroupLabel.Text = "Edit / Delete Group";
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(290, 129);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 42;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.Update);
            // 
            // TitleTextBox
            // 
            this.TitleTextBox.BackColor = System.Drawing.Color.White;
            this.TitleTextBox.ForeColor = System.Drawing.Color.Black;
            this.TitleTextBox.Location = new System.Drawing.Point(290, 103);
            this.TitleTextBox.Name = "TitleTextBox";
            this.TitleTextBox.Size = new System.Drawing.Size(202, 20);
            this.TitleTextBox.TabIndex = 41;
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new System.Drawing.Point(222, 106);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(27, 13);
            this.TitleLabel.TabIndex = 40;
            this.TitleLabel.Text = "Title";
            // 
            // EditDeleteGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 415);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.GroupCombo);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.EditDeleteGroupLabel);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.TitleTextBox);
            this.Controls.Add(this.TitleLabel);
            this.Name = "EditDeleteGroup";
            this.Text = "BelvoLor: Edit / Delete Topsite Groups";
            this.Controls.SetChildIndex(this.TitleLabel, 0);
            this.Controls.SetChildIndex(this.TitleTextBox, 0);
            this.Controls.SetChildIndex(this.SaveButton, 0);
            this.Controls.SetChildIndex(this.EditDeleteGroupLabel, 0);
            this.Controls.SetChildIndex(this.GroupLabel, 0);
            this.Controls.SetChildIndex(this.GroupCombo, 0);
            this.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.ComboBox GroupCombo;
        private System.Windows.Forms.Label GroupLabel;
        private System.Windows.Forms.Label EditDeleteGroupLabel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.TextBox TitleTextBox;
        private System.Windows.Forms.Label TitleLabel;
    }
}
