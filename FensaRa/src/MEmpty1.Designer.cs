using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FensaRa
{
    public partial class MEmpty1 : System.Windows.Forms.UserControl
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
            // MEmpty1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MEmpty1";
            this.Size = new System.Drawing.Size(70, 150);
            this.ResumeLayout(false);

        }

        #endregion
    }




    partial class MEmpty1
    {
        public string[] Result
        {
            get
            {
                List<string> list_text = new List<string>();

                int t = 1;
                while (t < this.Controls.Count)
                {
                    if (this.Controls[t].Text == null) this.Controls[t].Text = "";
                    list_text.Add(this.Controls[t].Text.Trim(' '));
                    t++;
                    t++;
                }

                return list_text.ToArray();
            }
            set
            {
                Emp();

                if (value == null) value = new string[0];
                for (int i = 0; i < value.Length; i++)
                {
                    if (value[i] == null)   this.Controls[2 * (i + 1) - 1].Text = "";
                    else
                        this.Controls[2 * (i + 1) - 1].Text = value[i].Trim(' ');
                    
                }


            }
        }

        private void Emp()
        {
            for (int i = 1; i < this.Controls.Count; i++, i++)
            {
                this.Controls[i].Text = "";
            }
        }

    }




    partial class MEmpty1
    {
        private int CNumber = 4;
        private int LeftMargin = 30;
        public MEmpty1()
        {
            InitializeComponent();
            CreateCList();
        }
        public MEmpty1(int CNumber)
        {
            InitializeComponent();
            this.CNumber = CNumber;
            CreateCList();
        }


        private void CreateCList()
        {
            for (int i = 0; i < CNumber; i++)
            {

                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Text = "" + (i + 1);
                label.ForeColor = System.Drawing.Color.Black;
                label.Width = 10; label.Height = label.Font.Height;
                label.Location = new System.Drawing.Point(5, 3 + i * (21));
                this.Controls.Add(label);



                TextBox textBox = new TextBox();

                textBox.Width = 55;
                textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                textBox.Location = new System.Drawing.Point(15, 0 + i * (21));
                this.Controls.Add(textBox);
            }
        }

        public System.Windows.Forms.ScrollBars Vertical
        {
            get;
            set;
        }

    }
}
