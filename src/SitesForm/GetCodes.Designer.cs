namespace BelvoLor.SitesForm
{
    partial class GetCodes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox SiteCombo;
        private System.Windows.Forms.Label SiteLabel;
        private System.Windows.Forms.Label GetCodesLabel;
        private System.Windows.Forms.RadioButton BasicCodes;
        private System.Windows.Forms.RadioButton Rotator;
        private System.Windows.Forms.CheckedListBox TopsiteListBox;
        private System.Windows.Forms.Label TopsiteLabel;
        private System.Windows.Forms.TextBox HTMLCode;
        private System.Windows.Forms.Label HTMLLabel;
        private System.Windows.Forms.ComboBox GroupCombo;
        private System.Windows.Forms.Label GroupLabel;
        private System.Windows.Forms.Button CheckAllButton;
        private System.Windows.Forms.Button CheckNoneButton;
        private System.Windows.Forms.Button CheckInvertButton;
        private System.Windows.Forms.TextBox HTMLNote; 

        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GetCodes));
            this.SiteCombo = new System.Windows.Forms.ComboBox();
            this.SiteLabel = new System.Windows.Forms.Label();
            this.GetCodesLabel = new System.Windows.Forms.Label();
            this.BasicCodes = new System.Windows.Forms.RadioButton();
            this.Rotator = new System.Windows.Forms.RadioButton();
            this.TopsiteListBox = new System.Windows.Forms.CheckedListBox();
            this.TopsiteLabel = new System.Windows.Forms.Label();
            this.HTMLCode = new System.Windows.Forms.TextBox();
            this.HTMLLabel = new System.Windows.Forms.Label();
            this.GroupCombo = new System.Windows.Forms.ComboBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.CheckAllButton = new System.Windows.Forms.Button();
            this.CheckNoneButton = new System.Windows.Forms.Button();
            this.CheckInvertButton = new System.Windows.Forms.Button();
            this.HTMLNote = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // SiteCombo
            // 
            this.SiteCombo.DisplayMember = "title";
            this.SiteCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SiteCombo.FormattingEnabled = true;
            this.SiteCombo.Location = new System.Drawing.Point(264, 76);
            this.SiteCombo.Name = "SiteCombo";
            this.SiteCombo.Size = new System.Drawing.Size(121, 21);
            this.SiteCombo.TabIndex = 40;
            this.SiteCombo.ValueMember = "id";
            this.SiteCombo.SelectedIndexChanged += new System.EventHandler(this.LoadSite);
            // 
            // SiteLabel
            // 
            this.SiteLabel.AutoSize = true;
            this.SiteLabel.Location = new System.Drawing.Point(222, 79);
            this.SiteLabel.Name = "SiteLabel";
            this.SiteLabel.Size = new System.Drawing.Size(25, 13);
            this.SiteLabel.TabIndex = 41;
            this.SiteLabel.Text = "Site";
            // 
            // GetCodesLabel
            // 
            this.GetCodesLabel.AutoSize = true;
            this.GetCodesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GetCodesLabel.Location = new System.Drawing.Point(222, 55);
            this.GetCodesLabel.Name = "GetCodesLabel";
            this.GetCodesLabel.Size = new System.Drawing.Size(112, 13);
            this.GetCodesLabel.TabIndex = 39;
            this.GetCodesLabel.Text = "Get Topsite Codes";
            // 
            // BasicCodes
            // 
            this.BasicCodes.AutoSize = true;
            this.BasicCodes.Location = new System.Drawing.Point(290, 107);
            this.BasicCodes.Name = "BasicCodes";
            this.BasicCodes.Size = new System.Drawing.Size(84, 17);
            this.BasicCodes.TabIndex = 42;
            this.BasicCodes.TabStop = true;
            this.BasicCodes.Text = "Basic Codes";
            this.BasicCodes.UseVisualStyleBackColor = true;
            this.BasicCodes.Click += new System.EventHandler(this.GenerateCodes);
            // 
            // Rotator
            // 
            this.Rotator.AutoSize = true;
            this.Rotator.Location = new System.Drawing.Point(380, 107);
            this.Rotator.Name = "Rotator";
            this.Rotator.Size = new System.Drawing.Size(98, 17);
            this.Rotator.TabIndex = 43;
            this.Rotator.TabStop = true;
            this.Rotator.Text = "Topsite Rotator";
            this.Rotator.UseVisualStyleBackColor = true;
            this.Rotator.Click += new System.EventHandler(this.GenerateCodes);
            // 
            // TopsiteListBox
            // 
            this.TopsiteListBox.CheckOnClick = true;
            this.TopsiteListBox.DisplayMember = "title";
            this.TopsiteListBox.FormattingEnabled = true;
            this.TopsiteListBox.Location = new System.Drawing.Point(528, 159);
            this.TopsiteListBox.Name = "TopsiteListBox";
            this.TopsiteListBox.Size = new System.Drawing.Size(132, 169);
            this.TopsiteListBox.TabIndex = 44;
            this.TopsiteListBox.ValueMember = "id";
            this.TopsiteListBox.SelectedIndexChanged += new System.EventHandler(this.GenerateCodes);
            // 
            // TopsiteLabel
            // 
            this.TopsiteLabel.AutoSize = true;
            this.TopsiteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopsiteLabel.Location = new System.Drawing.Point(528, 109);
            this.TopsiteLabel.Name = "TopsiteLabel";
            this.TopsiteLabel.Size = new System.Drawing.Size(55, 13);
            this.TopsiteLabel.TabIndex = 45;
            this.TopsiteLabel.Text = "Topsites";
            // 
            // HTMLCode
            // 
            this.HTMLCode.Location = new System.Drawing.Point(225, 130);
            this.HTMLCode.MaxLength = 327670;
            this.HTMLCode.Multiline = true;
            this.HTMLCode.Name = "HTMLCode";
            this.HTMLCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.HTMLCode.Size = new System.Drawing.Size(297, 199);
            this.HTMLCode.TabIndex = 46;
            this.HTMLCode.Click += new System.EventHandler(this.SelectText);
            // 
            // HTMLLabel
            // 
            this.HTMLLabel.AutoSize = true;
            this.HTMLLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HTMLLabel.Location = new System.Drawing.Point(225, 109);
            this.HTMLLabel.Name = "HTMLLabel";
            this.HTMLLabel.Size = new System.Drawing.Size(41, 13);
            this.HTMLLabel.TabIndex = 47;
            this.HTMLLabel.Text = "HTML";
            // 
            // GroupCombo
            // 
            this.GroupCombo.DisplayMember = "title";
            this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GroupCombo.FormattingEnabled = true;
            this.GroupCombo.Location = new System.Drawing.Point(472, 76);
            this.GroupCombo.Name = "GroupCombo";
            this.GroupCombo.Size = new System.Drawing.Size(121, 21);
            this.GroupCombo.TabIndex = 48;
            this.GroupCombo.ValueMember = "id";
            this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.FilterByGroup);
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Location = new System.Drawing.Point(391, 79);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(75, 13);
            this.GroupLabel.TabIndex = 49;
            this.GroupLabel.Text = "Filter by Group";
            // 
            // CheckAllButton
            // 
            this.CheckAllButton.Location = new System.Drawing.Point(531, 130);
            this.CheckAllButton.Name = "CheckAllButton";
            this.CheckAllButton.Size = new System.Drawing.Size(28, 23);
            this.CheckAllButton.TabIndex = 50;
            this.CheckAllButton.Text = "All";
            this.CheckAllButton.UseVisualStyleBackColor = true;
            this.CheckAllButton.Click += new System.EventHandler(this.CheckAll);
            // 
            // CheckNoneButton
            // 
            this.CheckNoneButton.Location = new System.Drawing.Point(565, 130);
            this.CheckNoneButton.Name = "CheckNoneButton";
            this.CheckNoneButton.Size = new System.Drawing.Size(42, 23);
            this.CheckNoneButton.TabIndex = 51;
            this.CheckNoneButton.Text = "None";
            this.CheckNoneButton.UseVisualStyleBackColor = true;
            this.CheckNoneButton.Click += new System.EventHandler(this.CheckNone);
            // 
            // CheckInvertButton
            // 
            this.CheckInvertButton.Location = new System.Drawing.Point(613, 130);
            this.CheckInvertButton.Name = "CheckInvertButton";
            this.CheckInvertButton.Size = new System.Drawing.Size(47, 23);
            this.CheckInvertButton.TabIndex = 52;
            this.CheckInvertButton.Text = "Invert";
            this.CheckInvertButton.UseVisualStyleBackColor = true;
            this.CheckInvertButton.Click += new System.EventHandler(this.CheckInvert);
            // 
            // HTMLNote
            // 
            this.HTMLNote.BackColor = System.Drawing.Color.WhiteSmoke;
            this.HTMLNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HTMLNote.Location = new System.Drawing.Point(225, 335);
            this.HTMLNote.Multiline = true;
            this.HTMLNote.Name = "HTMLNote";
            this.HTMLNote.ReadOnly = true;
            this.HTMLNote.Size = new System.Drawing.Size(435, 68);
            this.HTMLNote.TabIndex = 53;
            this.HTMLNote.Text = resources.GetString("HTMLNote.Text");
            // 
            // GetCodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 415);
            this.Controls.Add(this.HTMLNote);
            this.Controls.Add(this.CheckInvertButton);
            this.Controls.Add(this.CheckNoneButton);
            this.Controls.Add(this.CheckAllButton);
            this.Controls.Add(this.GroupCombo);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.HTMLLabel);
            this.Controls.Add(this.HTMLCode);
            this.Controls.Add(this.TopsiteLabel);
            this.Controls.Add(this.TopsiteListBox);
            this.Controls.Add(this.Rotator);
            this.Controls.Add(this.BasicCodes);
            this.Controls.Add(this.SiteCombo);
            this.Controls.Add(this.SiteLabel);
            this.Controls.Add(this.GetCodesLabel);
            this.Name = "GetCodes";
            this.Text = "BelvoLor: Get Topsite Codes";
            this.Controls.SetChildIndex(this.GetCodesLabel, 0);
            this.Controls.SetChildIndex(this.SiteLabel, 0);
            this.Controls.SetChildIndex(this.SiteCombo, 0);
            this.Controls.SetChildIndex(this.BasicCodes, 0);
            this.Controls.SetChildIndex(this.Rotator, 0);
            this.Controls.SetChildIndex(this.TopsiteListBox, 0);
            this.Controls.SetChildIndex(this.TopsiteLabel, 0);
            this.Controls.SetChildIndex(this.HTMLCode, 0);
            this.Controls.SetChildIndex(this.HTMLLabel, 0);
            this.Controls.SetChildIndex(this.GroupLabel, 0);
            this.Controls.SetChildIndex(this.GroupCombo, 0);
            this.Controls.SetChildIndex(this.CheckAllButton, 0);
            this.Controls.SetChildIndex(this.CheckNoneButton, 0);
            this.Controls.SetChildIndex(this.CheckInvertButton, 0);
            this.Controls.SetChildIndex(this.HTMLNote, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
