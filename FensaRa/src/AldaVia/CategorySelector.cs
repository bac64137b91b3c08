/*
 * A drop-down that lists category names and maps between names, ids and the selected row. The
 * constructor fills Items with each category's second name and fills the ids array with the
 * matching id, so ids[i] belongs to row i. The name and id lookups search the loaded list, and the
 * first match wins.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FensaRa;

namespace AldaVia
{
    //科目下拉列表
    public class CategorySelector : ComboBox
    {
        public int[] ids;
        List<Category> lst;

        //从数据库加载科目
        public CategorySelector()
        {
            Items.Clear();
            Db db = new Db();
            lst = db.SelectCategory();
            // A null list throws, but an empty list is accepted and leaves both arrays empty and
            // nothing selected.
            if (lst == null)
            {
                throw new Exception("数据库访问失败或试卷科目列表为空！");
            }
            ids = new int[lst.Count];
            int ind = 0;
            foreach (Category l in lst)
            {
                Items.Add(l.category2);
                ids[ind++] = l.category_id;
            }
            if (Items.Count > 0)
                SelectedIndex = 0;
        }
 
        public string GetNameById(int id)
        {
            foreach (Category c in lst)
            {
                if (c.category_id == id)
                    return c.category2;
            }
            return null;
        }

        public int GetIdByName(string name)
        {
            foreach (Category c in lst)
            {
                if (c.category2 == name)
                    return c.category_id;
            }
            return (-1);
        }

        public int GetCurrentId()
        {
            // Returns -1 when no row is selected; otherwise it reads the id that sits at the same
            // index as the row.
            return SelectedIndex < 0 ? (-1) : ids[SelectedIndex];
        }

        public void SelectById(int id)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                // The loop has no break, so if an id repeats, the last matching row ends up
                // selected; an unknown id leaves the selection unchanged.
                if (ids[i] == id)
                    SelectedIndex = i;
            }
        }
    }
}
