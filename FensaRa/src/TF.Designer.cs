using System;

namespace FensaRa
{
    partial class TF : IQC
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
            this.SuspendLayout();
            // 
            // TF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TF";
            this.Size = new System.Drawing.Size(264, 61);
            this.Load += new System.EventHandler(this.TF_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }


    partial class TF
    {
        public string Result
        {
            get
            {
                if (((System.Windows.Forms.RadioButton)(this.Controls[0])).Checked) return "T";
                else if (((System.Windows.Forms.RadioButton)(this.Controls[1])).Checked) return "F";
                else return "";
            }
            set
            {
                if (value == "T") ((System.Windows.Forms.RadioButton)(this.Controls[0])).Checked = true;
                else if (value == "F") ((System.Windows.Forms.RadioButton)(this.Controls[1])).Checked = true;
                else
                {
                    ((System.Windows.Forms.RadioButton)(this.Controls[0])).Checked = false;
                    ((System.Windows.Forms.RadioButton)(this.Controls[1])).Checked = false;
                }
            }
        }
    }

    partial class TF
    {
        string letters = "TF";
        private int LeftMargin = 30;
        public TF()
        {
            InitializeComponent();
            CreateCList();
        }

        private void CreateCList()
        {
            for (int i = 0; i < 2; i++)
            {
                System.Windows.Forms.RadioButton radioButton = new System.Windows.Forms.RadioButton();
                radioButton.AutoSize = true;
                radioButton.Location = new System.Drawing.Point(LeftMargin + i * ((int)(radioButton.Font.SizeInPoints) * 5), 20);
                this.Controls.Add(radioButton);
                radioButton.Text = letters[i] + "";
                radioButton.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            }
        }
    }
}
