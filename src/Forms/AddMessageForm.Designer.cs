namespace TordeTec.Forms
{
    partial class AddMessageForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMessageForm));
            this.ButtonAddMessage = new System.Windows.Forms.Button();
            this.GroupBoxMessage = new System.Windows.Forms.GroupBox();
            this.RichTextBoxMessage = new System.Windows.Forms.RichTextBox();
            this.GroupBoxAttachment = new System.Windows.Forms.GroupBox();
            this.LabelAttachmentHint = new System.Windows.Forms.Label();
            this.AddFileButton = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.GroupBoxAudio = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ButtonAudio = new System.Windows.Forms.Button();
            this.GroupBoxMessage.SuspendLayout();
            this.GroupBoxAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.GroupBoxAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonAddMessage
            // 
            this.ButtonAddMessage.Location = new System.Drawing.Point(394, 209);
            this.ButtonAddMessage.Name = "ButtonAddMessage";
            this.ButtonAddMessage.Size = new System.Drawing.Size(129, 46);
            this.ButtonAddMessage.TabIndex = 10;
            this.ButtonAddMessage.Text = "Add";
            this.ButtonAddMessage.UseVisualStyleBackColor = true;
            this.ButtonAddMessage.Click += new System.EventHandler(this.ButtonAddMessage_Click);
            // 
            // GroupBoxMessage
            // 
            this.GroupBoxMessage.Controls.Add(this.RichTextBoxMessage);
            this.GroupBoxMessage.Controls.Add(this.ButtonAddMessage);
            this.GroupBoxMessage.Location = new System.Drawing.Point(16, 21);
            this.GroupBoxMessage.Name = "GroupBoxMessage";
            this.GroupBoxMessage.Size = new System.Drawing.Size(550, 271);
            this.GroupBoxMessage.TabIndex = 14;
            this.GroupBoxMessage.TabStop = false;
            this.GroupBoxMessage.Text = "Message";
            // 
            // RichTextBoxMessage
            // 
            this.RichTextBoxMessage.Location = new System.Drawing.Point(16, 32);
            this.RichTextBoxMessage.Name = "RichTextBoxMessage";
            this.RichTextBoxMessage.Size = new System.Drawing.Size(507, 159);
            this.RichTextBoxMessage.TabIndex = 11;
            this.RichTextBoxMessage.Text = "";
            // 
            // GroupBoxAttachment
            // 
            this.GroupBoxAttachment.Controls.Add(this.LabelAttachmentHint);
            this.GroupBoxAttachment.Controls.Add(this.AddFileButton);
            this.GroupBoxAttachment.Location = new System.Drawing.Point(589, 21);
            this.GroupBoxAttachment.Name = "GroupBoxAttachment";
            this.GroupBoxAttachment.Size = new System.Drawing.Size(349, 128);
            this.GroupBoxAttachment.TabIndex = 15;
            this.GroupBoxAttachment.TabStop = false;
            this.GroupBoxAttachment.Text = "Attachment";
            // 
            // LabelAttachmentHint
            // 
            this.LabelAttachmentHint.AutoSize = true;
            this.LabelAttachmentHint.Location = new System.Drawing.Point(12, 40);
            this.LabelAttachmentHint.Name = "LabelAttachmentHint";
            this.LabelAttachmentHint.Size = new System.Drawing.Size(317, 17);
            this.LabelAttachmentHint.TabIndex = 14;
            this.LabelAttachmentHint.Text = "Save your image file as .jpg to reduce image size";
            // 
            // AddFileButton
            // 
            this.AddFileButton.Location = new System.Drawing.Point(185, 72);
            this.AddFileButton.Name = "AddFileButton";
            this.AddFileButton.Size = new System.Drawing.Size(144, 37);
            this.AddFileButton.TabIndex = 13;
            this.AddFileButton.Text = "Add attachment";
            this.AddFileButton.UseVisualStyleBackColor = true;
            this.AddFileButton.Click += new System.EventHandler(this.AddFileButton_Click);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ErrorProvider.ContainerControl = this;
            // 
            // GroupBoxAudio
            // 
            this.GroupBoxAudio.Controls.Add(this.label1);
            this.GroupBoxAudio.Controls.Add(this.ButtonAudio);
            this.GroupBoxAudio.Location = new System.Drawing.Point(589, 164);
            this.GroupBoxAudio.Name = "GroupBoxAudio";
            this.GroupBoxAudio.Size = new System.Drawing.Size(349, 128);
            this.GroupBoxAudio.TabIndex = 16;
            this.GroupBoxAudio.TabStop = false;
            this.GroupBoxAudio.Text = "Audio";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 17);
            this.label1.TabIndex = 14;
            this.label1.Text = "Audio format .wav only";
            // 
            // ButtonAudio
            // 
            this.ButtonAudio.Location = new System.Drawing.Point(185, 72);
            this.ButtonAudio.Name = "ButtonAudio";
            this.ButtonAudio.Size = new System.Drawing.Size(144, 37);
            this.ButtonAudio.TabIndex = 13;
            this.ButtonAudio.Text = "Add audio";
            this.ButtonAudio.UseVisualStyleBackColor = true;
            this.ButtonAudio.Click += new System.EventHandler(this.ButtonAudio_Click);
            // 
            // AddMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 302);
            this.Controls.Add(this.GroupBoxMessage);
            this.Controls.Add(this.GroupBoxAttachment);
            this.Controls.Add(this.GroupBoxAudio);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddMessageForm";
            this.Text = "Add message";
            this.GroupBoxMessage.ResumeLayout(false);
            this.GroupBoxAttachment.ResumeLayout(false);
            this.GroupBoxAttachment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.GroupBoxAudio.ResumeLayout(false);
            this.GroupBoxAudio.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button ButtonAddMessage;
        private System.Windows.Forms.GroupBox GroupBoxMessage;
        private System.Windows.Forms.RichTextBox RichTextBoxMessage;
        private System.Windows.Forms.GroupBox GroupBoxAttachment;
        private System.Windows.Forms.Label LabelAttachmentHint;
        private System.Windows.Forms.Button AddFileButton;
        private System.Windows.Forms.ErrorProvider ErrorProvider;
        private System.Windows.Forms.GroupBox GroupBoxAudio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button ButtonAudio;
    }
}
