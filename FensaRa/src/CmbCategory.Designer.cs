namespace FensaRa
{
    partial class CmbCategory
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_category1 = new System.Windows.Forms.ComboBox();
            this.cmb_category2 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "考试分类：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.Location = new System.Drawing.Point(195, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "科目：";
            // 
            // cmb_category1
            // 
            this.cmb_category1.Font = new System.Drawing.Font("宋体", 9F);
            this.cmb_category1.FormattingEnabled = true;
            this.cmb_category1.Location = new System.Drawing.Point(71, 4);
            this.cmb_category1.Name = "cmb_category1";
            this.cmb_category1.Size = new System.Drawing.Size(121, 20);
            this.cmb_category1.TabIndex = 2;
            // 
            // cmb_category2
            // 
            this.cmb_category2.Font = new System.Drawing.Font("宋体", 9F);
            this.cmb_category2.FormattingEnabled = true;
            this.cmb_category2.Location = new System.Drawing.Point(229, 4);
            this.cmb_category2.Name = "cmb_category2";
            this.cmb_category2.Size = new System.Drawing.Size(121, 20);
            this.cmb_category2.TabIndex = 3;
            // 
            // CmbCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmb_category2);
            this.Controls.Add(this.cmb_category1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "CmbCategory";
            this.Size = new System.Drawing.Size(405, 26);
            this.Load += new System.EventHandler(this.CmbCategory_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_category1;
        private System.Windows.Forms.ComboBox cmb_category2;
    }
}
