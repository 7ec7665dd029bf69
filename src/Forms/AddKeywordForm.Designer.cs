namespace TordeTec.Forms
{
    partial class AddKeywordForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddKeywordForm));
            this.LabelKeyword = new System.Windows.Forms.Label();
            this.TextBoxKeyword = new System.Windows.Forms.TextBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.CheckBoxFollowUp = new System.Windows.Forms.CheckBox();
            this.CheckBoxContainKeyword = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelKeyword
            // 
            this.LabelKeyword.AutoSize = true;
            this.LabelKeyword.Location = new System.Drawing.Point(9, 16);
            this.LabelKeyword.Name = "LabelKeyword";
            this.LabelKeyword.Size = new System.Drawing.Size(62, 17);
            this.LabelKeyword.TabIndex = 19;
            this.LabelKeyword.Text = "Keyword";
            // 
            // TextBoxKeyword
            // 
            this.TextBoxKeyword.Location = new System.Drawing.Point(12, 36);
            this.TextBoxKeyword.MaxLength = 150;
            this.TextBoxKeyword.Name = "TextBoxKeyword";
            this.TextBoxKeyword.Size = new System.Drawing.Size(281, 22);
            this.TextBoxKeyword.TabIndex = 18;
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Location = new System.Drawing.Point(176, 147);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(117, 31);
            this.ButtonAdd.TabIndex = 27;
            this.ButtonAdd.Text = "Add";
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.ForeColor = System.Drawing.Color.Maroon;
            this.ButtonClose.Location = new System.Drawing.Point(12, 153);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(64, 25);
            this.ButtonClose.TabIndex = 28;
            this.ButtonClose.Text = "Close";
            this.ButtonClose.UseVisualStyleBackColor = true;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider.ContainerControl = this;
            // 
            // CheckBoxFollowUp
            // 
            this.CheckBoxFollowUp.AutoSize = true;
            this.CheckBoxFollowUp.Location = new System.Drawing.Point(12, 80);
            this.CheckBoxFollowUp.Name = "CheckBoxFollowUp";
            this.CheckBoxFollowUp.Size = new System.Drawing.Size(275, 21);
            this.CheckBoxFollowUp.TabIndex = 29;
            this.CheckBoxFollowUp.Text = "Follow up (Will not follow up if in group)";
            this.CheckBoxFollowUp.UseVisualStyleBackColor = true;
            // 
            // CheckBoxContainKeyword
            // 
            this.CheckBoxContainKeyword.AutoSize = true;
            this.CheckBoxContainKeyword.Location = new System.Drawing.Point(12, 110);
            this.CheckBoxContainKeyword.Name = "CheckBoxContainKeyword";
            this.CheckBoxContainKeyword.Size = new System.Drawing.Size(211, 21);
            this.CheckBoxContainKeyword.TabIndex = 30;
            this.CheckBoxContainKeyword.Text = "Contain keyword in sentence";
            this.CheckBoxContainKeyword.UseVisualStyleBackColor = true;
            // 
            // AddKeywordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 190);
            this.Controls.Add(this.CheckBoxContainKeyword);
            this.Controls.Add(this.CheckBoxFollowUp);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.ButtonAdd);
            this.Controls.Add(this.LabelKeyword);
            this.Controls.Add(this.TextBoxKeyword);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddKeywordForm";
            this.Text = "Add keyword";
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelKeyword;
        private System.Windows.Forms.TextBox TextBoxKeyword;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.ErrorProvider ErrorProvider;
        private System.Windows.Forms.CheckBox CheckBoxFollowUp;
        private System.Windows.Forms.CheckBox CheckBoxContainKeyword;
    }
}
