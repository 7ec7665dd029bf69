namespace TordeTec.Forms
{
    partial class FollowUpForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FollowUpForm));
            this.ButtonNext = new System.Windows.Forms.Button();
            this.ButtonPrev = new System.Windows.Forms.Button();
            this.DataGridViewFollowUpList = new System.Windows.Forms.DataGridView();
            this.GroupBoxSearch = new System.Windows.Forms.GroupBox();
            this.ButtonSearch = new System.Windows.Forms.Button();
            this.LabelPhone = new System.Windows.Forms.Label();
            this.TextBoxPhone = new System.Windows.Forms.TextBox();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.ButtonDeleteSelected = new System.Windows.Forms.Button();
            this.ButtonClear = new System.Windows.Forms.Button();
            this.ButtonExport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewFollowUpList)).BeginInit();
            this.GroupBoxSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonNext
            // 
            this.ButtonNext.Location = new System.Drawing.Point(471, 672);
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new System.Drawing.Size(60, 29);
            this.ButtonNext.TabIndex = 54;
            this.ButtonNext.Text = ">";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // ButtonPrev
            // 
            this.ButtonPrev.Location = new System.Drawing.Point(405, 672);
            this.ButtonPrev.Name = "ButtonPrev";
            this.ButtonPrev.Size = new System.Drawing.Size(60, 29);
            this.ButtonPrev.TabIndex = 53;
            this.ButtonPrev.Text = "<";
            this.ButtonPrev.UseVisualStyleBackColor = true;
            this.ButtonPrev.Click += new System.EventHandler(this.ButtonPrev_Click);
            // 
            // DataGridViewFollowUpList
            // 
            this.DataGridViewFollowUpList.AllowUserToAddRows = false;
            this.DataGridViewFollowUpList.AllowUserToDeleteRows = false;
            this.DataGridViewFollowUpList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewFollowUpList.Location = new System.Drawing.Point(22, 140);
            this.DataGridViewFollowUpList.Name = "DataGridViewFollowUpList";
            this.DataGridViewFollowUpList.ReadOnly = true;
            this.DataGridViewFollowUpList.RowTemplate.Height = 24;
            this.DataGridViewFollowUpList.Size = new System.Drawing.Size(509, 515);
            this.DataGridViewFollowUpList.TabIndex = 52;
            // 
            // GroupBoxSearch
            // 
            this.GroupBoxSearch.Controls.Add(this.ButtonSearch);
            this.GroupBoxSearch.Controls.Add(this.LabelPhone);
            this.GroupBoxSearch.Controls.Add(this.TextBoxPhone);
            this.GroupBoxSearch.Location = new System.Drawing.Point(22, 51);
            this.GroupBoxSearch.Name = "GroupBoxSearch";
            this.GroupBoxSearch.Size = new System.Drawing.Size(509, 79);
            this.GroupBoxSearch.TabIndex = 51;
            this.GroupBoxSearch.TabStop = false;
            this.GroupBoxSearch.Text = "Search";
            // 
            // ButtonSearch
            // 
            this.ButtonSearch.Location = new System.Drawing.Point(421, 38);
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.Size = new System.Drawing.Size(82, 29);
            this.ButtonSearch.TabIndex = 14;
            this.ButtonSearch.Text = "Search";
            this.ButtonSearch.UseVisualStyleBackColor = true;
            this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // LabelPhone
            // 
            this.LabelPhone.AutoSize = true;
            this.LabelPhone.Location = new System.Drawing.Point(12, 25);
            this.LabelPhone.Name = "LabelPhone";
            this.LabelPhone.Size = new System.Drawing.Size(49, 17);
            this.LabelPhone.TabIndex = 7;
            this.LabelPhone.Text = "Phone";
            // 
            // TextBoxPhone
            // 
            this.TextBoxPhone.Location = new System.Drawing.Point(15, 45);
            this.TextBoxPhone.MaxLength = 150;
            this.TextBoxPhone.Name = "TextBoxPhone";
            this.TextBoxPhone.Size = new System.Drawing.Size(153, 22);
            this.TextBoxPhone.TabIndex = 6;
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(18, 18);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(121, 20);
            this.LabelHeader.TabIndex = 50;
            this.LabelHeader.Text = "Follow up list";
            // 
            // ButtonDeleteSelected
            // 
            this.ButtonDeleteSelected.Location = new System.Drawing.Point(22, 674);
            this.ButtonDeleteSelected.Name = "ButtonDeleteSelected";
            this.ButtonDeleteSelected.Size = new System.Drawing.Size(136, 26);
            this.ButtonDeleteSelected.TabIndex = 55;
            this.ButtonDeleteSelected.Text = "Delete selected";
            this.ButtonDeleteSelected.UseVisualStyleBackColor = true;
            this.ButtonDeleteSelected.Click += new System.EventHandler(this.ButtonDeleteSelected_Click);
            // 
            // ButtonClear
            // 
            this.ButtonClear.Location = new System.Drawing.Point(169, 675);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(82, 26);
            this.ButtonClear.TabIndex = 56;
            this.ButtonClear.Text = "Clear";
            this.ButtonClear.UseVisualStyleBackColor = true;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // ButtonExport
            // 
            this.ButtonExport.Location = new System.Drawing.Point(261, 674);
            this.ButtonExport.Name = "ButtonExport";
            this.ButtonExport.Size = new System.Drawing.Size(82, 26);
            this.ButtonExport.TabIndex = 57;
            this.ButtonExport.Text = "Export";
            this.ButtonExport.UseVisualStyleBackColor = true;
            this.ButtonExport.Click += new System.EventHandler(this.ButtonExport_Click);
            // 
            // FollowUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 718);
            this.Controls.Add(this.ButtonExport);
            this.Controls.Add(this.ButtonClear);
            this.Controls.Add(this.ButtonDeleteSelected);
            this.Controls.Add(this.ButtonNext);
            this.Controls.Add(this.ButtonPrev);
            this.Controls.Add(this.DataGridViewFollowUpList);
            this.Controls.Add(this.GroupBoxSearch);
            this.Controls.Add(this.LabelHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FollowUpForm";
            this.Text = "Follow up";
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewFollowUpList)).EndInit();
            this.GroupBoxSearch.ResumeLayout(false);
            this.GroupBoxSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button ButtonNext;
        private System.Windows.Forms.Button ButtonPrev;
        private System.Windows.Forms.DataGridView DataGridViewFollowUpList;
        private System.Windows.Forms.GroupBox GroupBoxSearch;
        private System.Windows.Forms.Button ButtonSearch;
        private System.Windows.Forms.Label LabelPhone;
        private System.Windows.Forms.TextBox TextBoxPhone;
        private System.Windows.Forms.Label LabelHeader;
        private System.Windows.Forms.Button ButtonDeleteSelected;
        private System.Windows.Forms.Button ButtonClear;
        private System.Windows.Forms.Button ButtonExport;
    }
}
