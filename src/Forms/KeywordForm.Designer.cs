namespace TordeTec.Forms
{
    partial class KeywordForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordForm));
            this.ButtonAddMessage = new System.Windows.Forms.Button();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.DataGridViewMessage = new System.Windows.Forms.DataGridView();
            this.ButtonNext = new System.Windows.Forms.Button();
            this.ButtonPrev = new System.Windows.Forms.Button();
            this.DataGridViewKeywordList = new System.Windows.Forms.DataGridView();
            this.GroupBoxSearch = new System.Windows.Forms.GroupBox();
            this.ButtonSearch = new System.Windows.Forms.Button();
            this.LabelName = new System.Windows.Forms.Label();
            this.TextBoxName = new System.Windows.Forms.TextBox();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.ButtonAddKeyword = new System.Windows.Forms.Button();
            this.LabelMessageKeyword = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewKeywordList)).BeginInit();
            this.GroupBoxSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonAddMessage
            // 
            this.ButtonAddMessage.Location = new System.Drawing.Point(1043, 662);
            this.ButtonAddMessage.Name = "ButtonAddMessage";
            this.ButtonAddMessage.Size = new System.Drawing.Size(131, 41);
            this.ButtonAddMessage.TabIndex = 48;
            this.ButtonAddMessage.Text = "Add Message";
            this.ButtonAddMessage.UseVisualStyleBackColor = true;
            this.ButtonAddMessage.Click += new System.EventHandler(this.ButtonAddMessage_Click);
            // 
            // LabelMessage
            // 
            this.LabelMessage.AutoSize = true;
            this.LabelMessage.Location = new System.Drawing.Point(418, 47);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(146, 17);
            this.LabelMessage.TabIndex = 45;
            this.LabelMessage.Text = "Messages of Keyword";
            // 
            // DataGridViewMessage
            // 
            this.DataGridViewMessage.AllowUserToAddRows = false;
            this.DataGridViewMessage.AllowUserToDeleteRows = false;
            this.DataGridViewMessage.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridViewMessage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewMessage.Location = new System.Drawing.Point(421, 72);
            this.DataGridViewMessage.Name = "DataGridViewMessage";
            this.DataGridViewMessage.ReadOnly = true;
            this.DataGridViewMessage.RowTemplate.Height = 24;
            this.DataGridViewMessage.Size = new System.Drawing.Size(753, 579);
            this.DataGridViewMessage.TabIndex = 44;
            // 
            // ButtonNext
            // 
            this.ButtonNext.Location = new System.Drawing.Point(336, 667);
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new System.Drawing.Size(60, 29);
            this.ButtonNext.TabIndex = 43;
            this.ButtonNext.Text = ">";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // ButtonPrev
            // 
            this.ButtonPrev.Location = new System.Drawing.Point(270, 667);
            this.ButtonPrev.Name = "ButtonPrev";
            this.ButtonPrev.Size = new System.Drawing.Size(60, 29);
            this.ButtonPrev.TabIndex = 42;
            this.ButtonPrev.Text = "<";
            this.ButtonPrev.UseVisualStyleBackColor = true;
            this.ButtonPrev.Click += new System.EventHandler(this.ButtonPrev_Click);
            // 
            // DataGridViewKeywordList
            // 
            this.DataGridViewKeywordList.AllowUserToAddRows = false;
            this.DataGridViewKeywordList.AllowUserToDeleteRows = false;
            this.DataGridViewKeywordList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewKeywordList.Location = new System.Drawing.Point(21, 136);
            this.DataGridViewKeywordList.Name = "DataGridViewKeywordList";
            this.DataGridViewKeywordList.ReadOnly = true;
            this.DataGridViewKeywordList.RowTemplate.Height = 24;
            this.DataGridViewKeywordList.Size = new System.Drawing.Size(375, 515);
            this.DataGridViewKeywordList.TabIndex = 41;
            // 
            // GroupBoxSearch
            // 
            this.GroupBoxSearch.Controls.Add(this.ButtonSearch);
            this.GroupBoxSearch.Controls.Add(this.LabelName);
            this.GroupBoxSearch.Controls.Add(this.TextBoxName);
            this.GroupBoxSearch.Location = new System.Drawing.Point(21, 47);
            this.GroupBoxSearch.Name = "GroupBoxSearch";
            this.GroupBoxSearch.Size = new System.Drawing.Size(375, 79);
            this.GroupBoxSearch.TabIndex = 40;
            this.GroupBoxSearch.TabStop = false;
            this.GroupBoxSearch.Text = "Search";
            // 
            // ButtonSearch
            // 
            this.ButtonSearch.Location = new System.Drawing.Point(279, 38);
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.Size = new System.Drawing.Size(82, 29);
            this.ButtonSearch.TabIndex = 14;
            this.ButtonSearch.Text = "Search";
            this.ButtonSearch.UseVisualStyleBackColor = true;
            this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // LabelName
            // 
            this.LabelName.AutoSize = true;
            this.LabelName.Location = new System.Drawing.Point(12, 25);
            this.LabelName.Name = "LabelName";
            this.LabelName.Size = new System.Drawing.Size(45, 17);
            this.LabelName.TabIndex = 7;
            this.LabelName.Text = "Name";
            // 
            // TextBoxName
            // 
            this.TextBoxName.Location = new System.Drawing.Point(15, 45);
            this.TextBoxName.MaxLength = 150;
            this.TextBoxName.Name = "TextBoxName";
            this.TextBoxName.Size = new System.Drawing.Size(153, 22);
            this.TextBoxName.TabIndex = 6;
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(17, 14);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(90, 20);
            this.LabelHeader.TabIndex = 39;
            this.LabelHeader.Text = "Keywords";
            // 
            // ButtonAddKeyword
            // 
            this.ButtonAddKeyword.Location = new System.Drawing.Point(21, 662);
            this.ButtonAddKeyword.Name = "ButtonAddKeyword";
            this.ButtonAddKeyword.Size = new System.Drawing.Size(143, 41);
            this.ButtonAddKeyword.TabIndex = 49;
            this.ButtonAddKeyword.Text = "Add Keyword";
            this.ButtonAddKeyword.UseVisualStyleBackColor = true;
            this.ButtonAddKeyword.Click += new System.EventHandler(this.ButtonAddKeyword_Click);
            // 
            // LabelMessageKeyword
            // 
            this.LabelMessageKeyword.AutoSize = true;
            this.LabelMessageKeyword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelMessageKeyword.ForeColor = System.Drawing.Color.Red;
            this.LabelMessageKeyword.Location = new System.Drawing.Point(561, 43);
            this.LabelMessageKeyword.Name = "LabelMessageKeyword";
            this.LabelMessageKeyword.Size = new System.Drawing.Size(161, 20);
            this.LabelMessageKeyword.TabIndex = 50;
            this.LabelMessageKeyword.Text = "Message Keyword";
            // 
            // KeywordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1195, 712);
            this.Controls.Add(this.LabelMessageKeyword);
            this.Controls.Add(this.ButtonAddKeyword);
            this.Controls.Add(this.ButtonAddMessage);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.DataGridViewMessage);
            this.Controls.Add(this.ButtonNext);
            this.Controls.Add(this.ButtonPrev);
            this.Controls.Add(this.DataGridViewKeywordList);
            this.Controls.Add(this.GroupBoxSearch);
            this.Controls.Add(this.LabelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KeywordForm";
            this.Text = "Keywords";
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewKeywordList)).EndInit();
            this.GroupBoxSearch.ResumeLayout(false);
            this.GroupBoxSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button ButtonAddMessage;
        private System.Windows.Forms.Label LabelMessage;
        private System.Windows.Forms.DataGridView DataGridViewMessage;
        private System.Windows.Forms.Button ButtonNext;
        private System.Windows.Forms.Button ButtonPrev;
        private System.Windows.Forms.DataGridView DataGridViewKeywordList;
        private System.Windows.Forms.GroupBox GroupBoxSearch;
        private System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.Label LabelName;
        private System.Windows.Forms.TextBox TextBoxName;
        private System.Windows.Forms.Label LabelHeader;
        private System.Windows.Forms.Button ButtonAddKeyword;
        private System.Windows.Forms.Label LabelMessageKeyword;
    }
}
