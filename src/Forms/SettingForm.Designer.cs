namespace TordeTec.Forms
{
    partial class SettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.LabelHeader = new System.Windows.Forms.Label();
            this.DateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.CheckBoxSetAsUnread = new System.Windows.Forms.CheckBox();
            this.CheckBoxSetSchedule = new System.Windows.Forms.CheckBox();
            this.LabelStartTime = new System.Windows.Forms.Label();
            this.LabelEndTime = new System.Windows.Forms.Label();
            this.DateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.ButtonUpdate = new System.Windows.Forms.Button();
            this.LabelUnknownSent = new System.Windows.Forms.Label();
            this.GroupBoxSchedule = new System.Windows.Forms.GroupBox();
            this.TextBoxUnknownSent = new System.Windows.Forms.TextBox();
            this.LabelUnknownSentTip = new System.Windows.Forms.Label();
            this.GroupBoxSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(12, 9);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(68, 20);
            this.LabelHeader.TabIndex = 14;
            this.LabelHeader.Text = "Setting";
            // 
            // DateTimePickerStartTime
            // 
            this.DateTimePickerStartTime.Location = new System.Drawing.Point(114, 69);
            this.DateTimePickerStartTime.Name = "DateTimePickerStartTime";
            this.DateTimePickerStartTime.Size = new System.Drawing.Size(176, 22);
            this.DateTimePickerStartTime.TabIndex = 25;
            this.DateTimePickerStartTime.Value = new System.DateTime(2020, 7, 9, 0, 0, 0, 0);
            // 
            // CheckBoxSetAsUnread
            // 
            this.CheckBoxSetAsUnread.AutoSize = true;
            this.CheckBoxSetAsUnread.Location = new System.Drawing.Point(16, 50);
            this.CheckBoxSetAsUnread.Name = "CheckBoxSetAsUnread";
            this.CheckBoxSetAsUnread.Size = new System.Drawing.Size(119, 21);
            this.CheckBoxSetAsUnread.TabIndex = 30;
            this.CheckBoxSetAsUnread.Text = "Set as unread";
            this.CheckBoxSetAsUnread.UseVisualStyleBackColor = true;
            // 
            // CheckBoxSetSchedule
            // 
            this.CheckBoxSetSchedule.AutoSize = true;
            this.CheckBoxSetSchedule.Location = new System.Drawing.Point(24, 31);
            this.CheckBoxSetSchedule.Name = "CheckBoxSetSchedule";
            this.CheckBoxSetSchedule.Size = new System.Drawing.Size(112, 21);
            this.CheckBoxSetSchedule.TabIndex = 31;
            this.CheckBoxSetSchedule.Text = "Set schedule";
            this.CheckBoxSetSchedule.UseVisualStyleBackColor = true;
            // 
            // LabelStartTime
            // 
            this.LabelStartTime.AutoSize = true;
            this.LabelStartTime.Location = new System.Drawing.Point(20, 69);
            this.LabelStartTime.Name = "LabelStartTime";
            this.LabelStartTime.Size = new System.Drawing.Size(68, 17);
            this.LabelStartTime.TabIndex = 32;
            this.LabelStartTime.Text = "Start time";
            // 
            // LabelEndTime
            // 
            this.LabelEndTime.AutoSize = true;
            this.LabelEndTime.Location = new System.Drawing.Point(21, 106);
            this.LabelEndTime.Name = "LabelEndTime";
            this.LabelEndTime.Size = new System.Drawing.Size(63, 17);
            this.LabelEndTime.TabIndex = 33;
            this.LabelEndTime.Text = "End time";
            // 
            // DateTimePickerEndTime
            // 
            this.DateTimePickerEndTime.Location = new System.Drawing.Point(114, 106);
            this.DateTimePickerEndTime.Name = "DateTimePickerEndTime";
            this.DateTimePickerEndTime.Size = new System.Drawing.Size(176, 22);
            this.DateTimePickerEndTime.TabIndex = 34;
            this.DateTimePickerEndTime.Value = new System.DateTime(2020, 7, 9, 0, 0, 0, 0);
            // 
            // ButtonUpdate
            // 
            this.ButtonUpdate.Location = new System.Drawing.Point(208, 327);
            this.ButtonUpdate.Name = "ButtonUpdate";
            this.ButtonUpdate.Size = new System.Drawing.Size(117, 31);
            this.ButtonUpdate.TabIndex = 35;
            this.ButtonUpdate.Text = "Update";
            this.ButtonUpdate.UseVisualStyleBackColor = true;
            this.ButtonUpdate.Click += new System.EventHandler(this.ButtonUpdate_Click);
            // 
            // LabelUnknownSent
            // 
            this.LabelUnknownSent.AutoSize = true;
            this.LabelUnknownSent.Location = new System.Drawing.Point(12, 258);
            this.LabelUnknownSent.Name = "LabelUnknownSent";
            this.LabelUnknownSent.Size = new System.Drawing.Size(97, 17);
            this.LabelUnknownSent.TabIndex = 36;
            this.LabelUnknownSent.Text = "Unknown sent";
            // 
            // GroupBoxSchedule
            // 
            this.GroupBoxSchedule.Controls.Add(this.CheckBoxSetSchedule);
            this.GroupBoxSchedule.Controls.Add(this.DateTimePickerStartTime);
            this.GroupBoxSchedule.Controls.Add(this.LabelStartTime);
            this.GroupBoxSchedule.Controls.Add(this.DateTimePickerEndTime);
            this.GroupBoxSchedule.Controls.Add(this.LabelEndTime);
            this.GroupBoxSchedule.Location = new System.Drawing.Point(16, 90);
            this.GroupBoxSchedule.Name = "GroupBoxSchedule";
            this.GroupBoxSchedule.Size = new System.Drawing.Size(308, 152);
            this.GroupBoxSchedule.TabIndex = 37;
            this.GroupBoxSchedule.TabStop = false;
            this.GroupBoxSchedule.Text = "Schedule";
            // 
            // TextBoxUnknownSent
            // 
            this.TextBoxUnknownSent.Location = new System.Drawing.Point(203, 257);
            this.TextBoxUnknownSent.Name = "TextBoxUnknownSent";
            this.TextBoxUnknownSent.Size = new System.Drawing.Size(121, 22);
            this.TextBoxUnknownSent.TabIndex = 38;
            // 
            // LabelUnknownSentTip
            // 
            this.LabelUnknownSentTip.AutoSize = true;
            this.LabelUnknownSentTip.Location = new System.Drawing.Point(91, 293);
            this.LabelUnknownSentTip.Name = "LabelUnknownSentTip";
            this.LabelUnknownSentTip.Size = new System.Drawing.Size(234, 17);
            this.LabelUnknownSentTip.TabIndex = 39;
            this.LabelUnknownSentTip.Text = "Maximum unknown sent per number";
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 378);
            this.Controls.Add(this.LabelUnknownSentTip);
            this.Controls.Add(this.TextBoxUnknownSent);
            this.Controls.Add(this.GroupBoxSchedule);
            this.Controls.Add(this.LabelUnknownSent);
            this.Controls.Add(this.ButtonUpdate);
            this.Controls.Add(this.CheckBoxSetAsUnread);
            this.Controls.Add(this.LabelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingForm";
            this.Text = "Setting";
            this.GroupBoxSchedule.ResumeLayout(false);
            this.GroupBoxSchedule.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelHeader;
        private System.Windows.Forms.DateTimePicker DateTimePickerStartTime;
        private System.Windows.Forms.CheckBox CheckBoxSetAsUnread;
        private System.Windows.Forms.CheckBox CheckBoxSetSchedule;
        private System.Windows.Forms.Label LabelStartTime;
        private System.Windows.Forms.Label LabelEndTime;
        private System.Windows.Forms.DateTimePicker DateTimePickerEndTime;
        private System.Windows.Forms.Button ButtonUpdate;
        private System.Windows.Forms.Label LabelUnknownSent;
        private System.Windows.Forms.GroupBox GroupBoxSchedule;
        private System.Windows.Forms.TextBox TextBoxUnknownSent;
        private System.Windows.Forms.Label LabelUnknownSentTip;
    }
}
