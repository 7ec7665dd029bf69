namespace TordeTec
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ButtonKeyword = new System.Windows.Forms.Button();
            this.ButtonFollowUpReport = new System.Windows.Forms.Button();
            this.ButtonStartAutoReply = new System.Windows.Forms.Button();
            this.ButtonAboutUs = new System.Windows.Forms.Button();
            this.ButtonChrome = new System.Windows.Forms.Button();
            this.ButtonSetting = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ButtonKeyword
            // 
            this.ButtonKeyword.Location = new System.Drawing.Point(59, 45);
            this.ButtonKeyword.Name = "ButtonKeyword";
            this.ButtonKeyword.Size = new System.Drawing.Size(234, 56);
            this.ButtonKeyword.TabIndex = 0;
            this.ButtonKeyword.Text = "Keywords";
            this.ButtonKeyword.UseVisualStyleBackColor = true;
            this.ButtonKeyword.Click += new System.EventHandler(this.ButtonKeyword_Click);
            // 
            // ButtonFollowUpReport
            // 
            this.ButtonFollowUpReport.Location = new System.Drawing.Point(59, 119);
            this.ButtonFollowUpReport.Name = "ButtonFollowUpReport";
            this.ButtonFollowUpReport.Size = new System.Drawing.Size(234, 53);
            this.ButtonFollowUpReport.TabIndex = 2;
            this.ButtonFollowUpReport.Text = "Follow up report";
            this.ButtonFollowUpReport.UseVisualStyleBackColor = true;
            this.ButtonFollowUpReport.Click += new System.EventHandler(this.ButtonFollowUpReport_Click);
            // 
            // ButtonStartAutoReply
            // 
            this.ButtonStartAutoReply.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonStartAutoReply.ForeColor = System.Drawing.Color.ForestGreen;
            this.ButtonStartAutoReply.Location = new System.Drawing.Point(380, 125);
            this.ButtonStartAutoReply.Name = "ButtonStartAutoReply";
            this.ButtonStartAutoReply.Size = new System.Drawing.Size(234, 56);
            this.ButtonStartAutoReply.TabIndex = 4;
            this.ButtonStartAutoReply.Text = "Start Auto Reply";
            this.ButtonStartAutoReply.UseVisualStyleBackColor = true;
            this.ButtonStartAutoReply.Click += new System.EventHandler(this.ButtonStartAutoReply_Click);
            // 
            // ButtonAboutUs
            // 
            this.ButtonAboutUs.Location = new System.Drawing.Point(59, 262);
            this.ButtonAboutUs.Name = "ButtonAboutUs";
            this.ButtonAboutUs.Size = new System.Drawing.Size(234, 53);
            this.ButtonAboutUs.TabIndex = 5;
            this.ButtonAboutUs.Text = "About us";
            this.ButtonAboutUs.UseVisualStyleBackColor = true;
            this.ButtonAboutUs.Click += new System.EventHandler(this.ButtonAboutUs_Click);
            // 
            // ButtonChrome
            // 
            this.ButtonChrome.Location = new System.Drawing.Point(534, 198);
            this.ButtonChrome.Name = "ButtonChrome";
            this.ButtonChrome.Size = new System.Drawing.Size(80, 26);
            this.ButtonChrome.TabIndex = 6;
            this.ButtonChrome.Text = "Chrome";
            this.ButtonChrome.UseVisualStyleBackColor = true;
            this.ButtonChrome.Click += new System.EventHandler(this.ButtonChrome_Click);
            // 
            // ButtonSetting
            // 
            this.ButtonSetting.Location = new System.Drawing.Point(59, 190);
            this.ButtonSetting.Name = "ButtonSetting";
            this.ButtonSetting.Size = new System.Drawing.Size(234, 53);
            this.ButtonSetting.TabIndex = 7;
            this.ButtonSetting.Text = "Setting";
            this.ButtonSetting.UseVisualStyleBackColor = true;
            this.ButtonSetting.Click += new System.EventHandler(this.ButtonSetting_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(22, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(602, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "TordeTec is out of support, we had switch our system to cloud based";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(648, 336);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ButtonSetting);
            this.Controls.Add(this.ButtonChrome);
            this.Controls.Add(this.ButtonAboutUs);
            this.Controls.Add(this.ButtonStartAutoReply);
            this.Controls.Add(this.ButtonFollowUpReport);
            this.Controls.Add(this.ButtonKeyword);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "TordeTec";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button ButtonKeyword;
        private System.Windows.Forms.Button ButtonFollowUpReport;
        private System.Windows.Forms.Button ButtonStartAutoReply;
        private System.Windows.Forms.Button ButtonAboutUs;
        private System.Windows.Forms.Button ButtonChrome;
        private System.Windows.Forms.Button ButtonSetting;
        private System.Windows.Forms.Label label1;
    }
}
