namespace TordeTec.Forms
{
    partial class ValidateLicenseForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidateLicenseForm));
            this.LabelChecking = new System.Windows.Forms.Label();
            this.ButtonSubmit = new System.Windows.Forms.Button();
            this.LabelLicenseKey = new System.Windows.Forms.Label();
            this.TextBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.TextBoxDeviceId = new System.Windows.Forms.TextBox();
            this.LabelDeviceId = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelChecking
            // 
            this.LabelChecking.AutoSize = true;
            this.LabelChecking.Location = new System.Drawing.Point(176, 71);
            this.LabelChecking.Name = "LabelChecking";
            this.LabelChecking.Size = new System.Drawing.Size(197, 17);
            this.LabelChecking.TabIndex = 17;
            this.LabelChecking.Text = "Checking device license key...";
            // 
            // ButtonSubmit
            // 
            this.ButtonSubmit.Location = new System.Drawing.Point(211, 84);
            this.ButtonSubmit.Name = "ButtonSubmit";
            this.ButtonSubmit.Size = new System.Drawing.Size(148, 39);
            this.ButtonSubmit.TabIndex = 16;
            this.ButtonSubmit.Text = "Submit";
            this.ButtonSubmit.UseVisualStyleBackColor = true;
            this.ButtonSubmit.Visible = false;
            this.ButtonSubmit.Click += new System.EventHandler(this.ButtonSubmit_Click);
            // 
            // LabelLicenseKey
            // 
            this.LabelLicenseKey.AutoSize = true;
            this.LabelLicenseKey.Location = new System.Drawing.Point(11, 46);
            this.LabelLicenseKey.Name = "LabelLicenseKey";
            this.LabelLicenseKey.Size = new System.Drawing.Size(85, 17);
            this.LabelLicenseKey.TabIndex = 15;
            this.LabelLicenseKey.Text = "License Key";
            this.LabelLicenseKey.Visible = false;
            // 
            // TextBoxLicenseKey
            // 
            this.TextBoxLicenseKey.Location = new System.Drawing.Point(117, 46);
            this.TextBoxLicenseKey.Name = "TextBoxLicenseKey";
            this.TextBoxLicenseKey.Size = new System.Drawing.Size(431, 22);
            this.TextBoxLicenseKey.TabIndex = 13;
            this.TextBoxLicenseKey.Visible = false;
            // 
            // TextBoxDeviceId
            // 
            this.TextBoxDeviceId.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxDeviceId.Location = new System.Drawing.Point(117, 12);
            this.TextBoxDeviceId.Name = "TextBoxDeviceId";
            this.TextBoxDeviceId.ReadOnly = true;
            this.TextBoxDeviceId.Size = new System.Drawing.Size(431, 22);
            this.TextBoxDeviceId.TabIndex = 14;
            // 
            // LabelDeviceId
            // 
            this.LabelDeviceId.AutoSize = true;
            this.LabelDeviceId.Location = new System.Drawing.Point(11, 12);
            this.LabelDeviceId.Name = "LabelDeviceId";
            this.LabelDeviceId.Size = new System.Drawing.Size(66, 17);
            this.LabelDeviceId.TabIndex = 12;
            this.LabelDeviceId.Text = "Device Id";
            // 
            // ValidateLicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 132);
            this.Controls.Add(this.LabelChecking);
            this.Controls.Add(this.ButtonSubmit);
            this.Controls.Add(this.LabelLicenseKey);
            this.Controls.Add(this.TextBoxLicenseKey);
            this.Controls.Add(this.TextBoxDeviceId);
            this.Controls.Add(this.LabelDeviceId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ValidateLicenseForm";
            this.Text = "ValidateLicenseForm";
            this.Shown += new System.EventHandler(this.ValidateLicenseForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelChecking;
        private System.Windows.Forms.Button ButtonSubmit;
        private System.Windows.Forms.Label LabelLicenseKey;
        private System.Windows.Forms.TextBox TextBoxLicenseKey;
        private System.Windows.Forms.TextBox TextBoxDeviceId;
        private System.Windows.Forms.Label LabelDeviceId;
    }
}
