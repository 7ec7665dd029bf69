namespace TordeTec.Forms
{
    partial class AboutUsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutUsForm));
            this.LabelLink = new System.Windows.Forms.LinkLabel();
            this.TextBoxExpiredAt = new System.Windows.Forms.TextBox();
            this.TextBoxDeviceId = new System.Windows.Forms.TextBox();
            this.LabelExpiredAt = new System.Windows.Forms.Label();
            this.LabelDeviceId = new System.Windows.Forms.Label();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.TextBoxAboutUs = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // LabelLink
            // 
            this.LabelLink.AutoSize = true;
            this.LabelLink.Location = new System.Drawing.Point(387, 266);
            this.LabelLink.Name = "LabelLink";
            this.LabelLink.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LabelLink.Size = new System.Drawing.Size(84, 17);
            this.LabelLink.TabIndex = 18;
            this.LabelLink.TabStop = true;
            this.LabelLink.Text = "website_link";
            this.LabelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LabelLink_LinkClicked);
            // 
            // TextBoxExpiredAt
            // 
            this.TextBoxExpiredAt.Location = new System.Drawing.Point(97, 263);
            this.TextBoxExpiredAt.Name = "TextBoxExpiredAt";
            this.TextBoxExpiredAt.Size = new System.Drawing.Size(144, 22);
            this.TextBoxExpiredAt.TabIndex = 17;
            // 
            // TextBoxDeviceId
            // 
            this.TextBoxDeviceId.Location = new System.Drawing.Point(97, 226);
            this.TextBoxDeviceId.Name = "TextBoxDeviceId";
            this.TextBoxDeviceId.Size = new System.Drawing.Size(461, 22);
            this.TextBoxDeviceId.TabIndex = 16;
            // 
            // LabelExpiredAt
            // 
            this.LabelExpiredAt.AutoSize = true;
            this.LabelExpiredAt.Location = new System.Drawing.Point(9, 266);
            this.LabelExpiredAt.Name = "LabelExpiredAt";
            this.LabelExpiredAt.Size = new System.Drawing.Size(72, 17);
            this.LabelExpiredAt.TabIndex = 15;
            this.LabelExpiredAt.Text = "Expired At";
            // 
            // LabelDeviceId
            // 
            this.LabelDeviceId.AutoSize = true;
            this.LabelDeviceId.Location = new System.Drawing.Point(9, 226);
            this.LabelDeviceId.Name = "LabelDeviceId";
            this.LabelDeviceId.Size = new System.Drawing.Size(66, 17);
            this.LabelDeviceId.TabIndex = 14;
            this.LabelDeviceId.Text = "Device Id";
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(8, 13);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(83, 20);
            this.LabelHeader.TabIndex = 13;
            this.LabelHeader.Text = "About us";
            // 
            // TextBoxAboutUs
            // 
            this.TextBoxAboutUs.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxAboutUs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBoxAboutUs.Location = new System.Drawing.Point(12, 45);
            this.TextBoxAboutUs.Name = "TextBoxAboutUs";
            this.TextBoxAboutUs.ReadOnly = true;
            this.TextBoxAboutUs.Size = new System.Drawing.Size(546, 159);
            this.TextBoxAboutUs.TabIndex = 12;
            this.TextBoxAboutUs.Text = "About us text";
            // 
            // AboutUsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 303);
            this.Controls.Add(this.LabelLink);
            this.Controls.Add(this.TextBoxExpiredAt);
            this.Controls.Add(this.TextBoxDeviceId);
            this.Controls.Add(this.LabelExpiredAt);
            this.Controls.Add(this.LabelDeviceId);
            this.Controls.Add(this.LabelHeader);
            this.Controls.Add(this.TextBoxAboutUs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AboutUsForm";
            this.Text = "About us";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel LabelLink;
        private System.Windows.Forms.TextBox TextBoxExpiredAt;
        private System.Windows.Forms.TextBox TextBoxDeviceId;
        private System.Windows.Forms.Label LabelExpiredAt;
        private System.Windows.Forms.Label LabelDeviceId;
        private System.Windows.Forms.Label LabelHeader;
        private System.Windows.Forms.RichTextBox TextBoxAboutUs;
    }
}
