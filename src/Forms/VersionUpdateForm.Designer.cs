namespace TordeTec.Forms
{
    partial class VersionUpdateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionUpdateForm));
            this.LabelCustomer = new System.Windows.Forms.Label();
            this.ButtonDownload = new System.Windows.Forms.Button();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelCustomer
            // 
            this.LabelCustomer.AutoSize = true;
            this.LabelCustomer.Location = new System.Drawing.Point(13, 46);
            this.LabelCustomer.Name = "LabelCustomer";
            this.LabelCustomer.Size = new System.Drawing.Size(170, 17);
            this.LabelCustomer.TabIndex = 17;
            this.LabelCustomer.Text = "A new version is available";
            // 
            // ButtonDownload
            // 
            this.ButtonDownload.Location = new System.Drawing.Point(12, 80);
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.Size = new System.Drawing.Size(137, 36);
            this.ButtonDownload.TabIndex = 16;
            this.ButtonDownload.Text = "Download now";
            this.ButtonDownload.UseVisualStyleBackColor = true;
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(12, 9);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(215, 20);
            this.LabelHeader.TabIndex = 15;
            this.LabelHeader.Text = "Version update availbale";
            // 
            // VersionUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 128);
            this.Controls.Add(this.LabelCustomer);
            this.Controls.Add(this.ButtonDownload);
            this.Controls.Add(this.LabelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VersionUpdateForm";
            this.Text = "Version update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelCustomer;
        private System.Windows.Forms.Button ButtonDownload;
        private System.Windows.Forms.Label LabelHeader;
    }
}
