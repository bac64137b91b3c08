using System;

namespace FensaRa
{
    partial class MChoice : IQC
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
            // MChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MChoice";
            this.Size = new System.Drawing.Size(362, 65);
            this.Load += new System.EventHandler(this.MChoice_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }


    partial class MChoice
    {
        public string Result
        {
            get
            {
                int i = 0;
                string str = "";
                foreach (System.Windows.Forms.CheckBox c in this.Controls)
                {
                    if (c.Checked)
                    {
                        str = str + letters[i];
                    }
                    i++;
                }
                return str;
            }
            set
            {
                Emp();
                if (value == null) value = "";
                string s = value.ToUpper();
                foreach (char ch in s)
                {

                    int a = ch - 'A';
                    ((System.Windows.Forms.CheckBox)(this.Controls[a])).Checked = true;
                }
            }
        }
    }

    partial class MChoice
    {
        string letters = "ABCDEFGHIJK";
        private int CNumber = 4;
        private int LeftMargin = 30;
        public MChoice()
        {
            InitializeComponent();
            CreateCList();
        }
        public MChoice(int CNumber)
        {
            InitializeComponent();
            this.CNumber = CNumber;
            CreateCList();
        }

        private void Emp()
        {
            foreach (System.Windows.Forms.CheckBox c in this.Controls)
            {
                c.Checked = false;
            }
        }


        private void CreateCList()
        {


            for (int i = 0; i < CNumber; i++)
            {
                System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
                checkBox.AutoSize = true;
                checkBox.Location = new System.Drawing.Point(LeftMargin + i * ((int)(checkBox.Font.SizeInPoints) * 5), 20);
                this.Controls.Add(checkBox);
                checkBox.Text = letters[i] + "";
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

            }





        }
    }
}
