/*
 * Lets the user pick an exam category and then a subject with two linked drop-downs. On load, the
 * first list is filled with the category1 names from Db. Picking a category refills the second
 * list with that category's category2 values, and picking a subject raises onSelectiongChanged.
 * SelectByCategoryId works the other way, setting both texts from a stored category. Category_Id
 * reads the two texts back into an id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FensaRa
{
    public partial class CmbCategory : UserControl
    {
        public event EventHandler onSelectiongChanged;

        public CmbCategory()
        {
            InitializeComponent();
        }

        private void CmbCategory_Load(object sender, EventArgs e)
        {
            cmb_category1.SelectedIndexChanged += new EventHandler(cmb_category1_SelectedIndexChanged);
            cmb_category2.SelectedIndexChanged += new EventHandler(cmb_category2_SelectedIndexChanged);
            Init();
        }

        private void Init()
        {
            cmb_category1.Items.Clear();
            cmb_category2.Items.Clear();
            Db db = new Db();
            List<string> names = db.SelectCategory1Names();
            // A null list ends loading with an exception, but an empty list just leaves the first
            // box empty.
            if (names == null) throw new Exception("数据库访问失败或试卷科目列表为空！");
            foreach (string n in names)
                cmb_category1.Items.Add(n);
        }

        private void ClearCategory2()
        {
            cmb_category2.Items.Clear();
        }

        private void LoadCategory2()
        {
            // With no category selected, the subject list keeps whatever items it already holds.
            if (cmb_category1.SelectedItem != null)
            {
                string category1 = cmb_category1.SelectedItem.ToString();
                Db db = new Db();
                List<Category> list = db.SelectCategory(category1);
                cmb_category2.Items.Clear();
                foreach (Category c in list)
                {
                    cmb_category2.Items.Add(c.category2);
                }
            }
        }

        private void cmb_category2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.onSelectiongChanged != null) this.onSelectiongChanged(this, e);
        }

        private void cmb_category1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadCategory2();
        }

        public void SelectByCategoryId(int category_id)
        {
            Db db = new Db();
            Category c = db.SelectCategory(category_id);
            if (c != null)
            {
                cmb_category1.Text = c.category1;
                // Reloads the subject items for the category just set, so that the subject text
                // set on the next line has matching entries.
                LoadCategory2();
                cmb_category2.Text = c.category2;
            }

        }

        public string Category1 { get { if (cmb_category1.Text != null) return cmb_category1.Text; else return null; } }
        public string Category2 { get { if (cmb_category2.Text != null) return cmb_category2.Text; else return null; } }
        public int Category_Id
        {
            get
            {
                // Returns -1 when either box is blank, without querying; otherwise it asks Db
                // again on every read.
                if (string.IsNullOrEmpty(Category1) || string.IsNullOrEmpty(Category2)) return -1;
                Db db = new Db();
                return db.SelectCategoryId(Category1, Category2);
            }
        }


    }
}
