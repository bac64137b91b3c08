/*
 * Exercises the category, paper, package, user, customer and serial calls, checking each change
 * with a fresh read. xUnit builds a new instance, and so a new db, for every test. The server
 * named by the connection setting must be reachable; Setting.ClosedPort swaps in a closed port for
 * the failure cases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FensaRa;
using Xunit;

public class DbTests
{
    Db db = new Db();

    /// <summary>
    /// Fails the test at once if the insert is refused, rather than going on with the -1 that a
    /// lookup of an absent pair gives.
    /// </summary>
    int NewCategory(string category1, string category2)
    {
        Assert.True(db.InsertCategory(category1, category2));
        return db.SelectCategoryId(category1, category2);
    }

    [Fact]
    public void CategoriesAreAddedFoundRenamedAndDeleted()
    {
        int math = NewCategory("分类甲", "数学");
        int art = NewCategory("分类甲", "美术");
        // Ids are expected to be positive and consecutive: the second subject gets the first id
        // plus one.
        Assert.True(math > 0 && art == math + 1);
        Assert.Equal(-1, db.SelectCategoryId("分类甲", "没有"));
        Assert.Contains(db.SelectCategory(), c => c.category_id == art && c.category2 == "美术");
        Assert.Equal(new[] { "数学", "美术" }, db.SelectCategory("分类甲").Select(c => c.category2));
        Assert.Equal(new[] { math, art }, db.SelectCategoryIds("分类甲"));
        Assert.Contains("分类甲", db.SelectCategory1Names());
        Category c1 = db.SelectCategory(math);
        Assert.Equal("分类甲", c1.category1);
        Assert.Equal("数学", c1.ToString());
        // An unknown id gives null, while an unknown name pair gives -1.
        Assert.Null(db.SelectCategory(-5));

        // Three overloads: by id sets both names, by name pair renames one subject, and the
        // two-name form moves every subject to the new category name.
        Assert.True(db.UpdateCategory(math, "分类甲", "代数"));
        Assert.True(db.UpdateCategory("分类甲", "美术", "素描"));
        Assert.True(db.UpdateCategory("分类甲", "分类乙"));
        Assert.Equal(new[] { "代数", "素描" }, db.SelectCategory("分类乙").Select(c => c.category2));
        Assert.Empty(db.SelectCategory("分类甲"));

        int music = NewCategory("分类乙", "音乐");
        // Deletes by id and by name pair; the one-name overload below removes the category along
        // with every subject left under it.
        Assert.True(db.DeleteCategory(math));
        Assert.True(db.DeleteCategory("分类乙", "素描"));
        Assert.Equal(new[] { music }, db.SelectCategoryIds("分类乙"));
        Assert.True(db.DeleteCategory("分类乙"));
        Assert.DoesNotContain("分类乙", db.SelectCategory1Names());
    }

    [Fact]
    public void PapersAreStoredReadBackUpdatedAndDeletedWithTheirPackages()
    {
        int id = NewCategory("试卷分类", "科目一");
        Ppr ppr = PaperTests.Paper("卷一");
        ppr.category_id = id;
        Assert.True(db.InsertPpr(ppr));
        // Paper names are unique: inserting the same name again gives false.
        Assert.False(db.InsertPpr(ppr));

        Ppr back = db.SelectPpr("卷一");
        Assert.Equal(6, back.lst_prt.Count);
        Assert.Equal("AB", back.lst_prt[5].lst_analysis_prt[0].lst_qstn[0].ans);
        Assert.Null(db.SelectPpr("没有"));

        Ppr info = db.SelectPprInfo("卷一");
        Assert.Equal(new object[] { "卷一", "说明", id, ExamTypes.历年真题 }, new object[] { info.name, info.dscrptn, info.category_id, info.type });
        // SelectPprInfo reads only the header, so its part list stays empty.
        Assert.Empty(info.lst_prt);
        Assert.Contains("卷一", db.SelectPprNames());
        Assert.Equal(new[] { "卷一" }, db.SelectPprNames(id, "历年真题"));
        Assert.Empty(db.SelectPprNames(id, "模拟试卷"));

        ppr.dscrptn = "新说明";
        ppr.type = ExamTypes.模拟试卷;
        ppr.lst_prt.RemoveAt(0);
        // UpdatePpr replaces the stored header and parts of the paper with this name, so the part
        // count drops from six to five.
        Assert.True(db.UpdatePpr(ppr));
        Assert.Equal(5, db.SelectPpr("卷一").lst_prt.Count);
        Assert.Equal("新说明", db.SelectPprInfo("卷一").dscrptn);
        Assert.Equal(new[] { "卷一" }, db.SelectPprNames(id, "模拟试卷"));

        Assert.True(db.InsertPkg("卷一", id, "套餐"));
        // Deleting a paper is expected to drop its package entries too.
        Assert.True(db.DeletePpr("卷一"));
        Assert.Null(db.SelectPprInfo("卷一"));
        Assert.Empty(db.SelectPkgNames(id, "套餐"));
    }

    [Fact]
    public void PackagesAreAddedListedAndDeleted()
    {
        int id = NewCategory("套餐分类", "科目二");
        Assert.True(db.InsertPkg("卷二", id, "套餐"));
        Assert.True(db.InsertPkg("卷三", id, "套餐"));
        Assert.True(db.InsertPkg("卷四", id, "其他"));
        // Listing filters on both subject id and package name, in insertion order.
        Assert.Equal(new[] { "卷二", "卷三" }, db.SelectPkgNames(id, "套餐"));
        Assert.True(db.DeletePkg("卷二"));
        Assert.Equal(new[] { "卷三" }, db.SelectPkgNames(id, "套餐"));
    }

    [Fact]
    public void UsersLogInWithTheirPasswordUntilDeleted()
    {
        Assert.True(db.InsertUser("老师", "pw", 2));
        // A second insert under an existing user name gives false and keeps the first password.
        Assert.False(db.InsertUser("老师", "other", 1));
        Assert.Contains("老师", db.SelectUserNames());
        // SelectUser gives name, password and privilege as an object array.
        Assert.Equal(new object[] { "老师", "pw", 2 }, db.SelectUser("老师"));
        Assert.Equal(2, db.SelectPriv("老师", "pw"));
        Assert.Equal(-1, db.SelectPriv("老师", "wrong"));
        Assert.True(db.UpdateUser("老师", "new", 3));
        Assert.Equal(3, db.SelectPriv("老师", "new"));
        Assert.True(db.DeleteUser("老师"));
        Assert.Equal(-1, db.SelectPriv("老师", "new"));
        Assert.DoesNotContain("老师", db.SelectUserNames());
    }

    [Fact]
    public void CustomersAndSerialsAreBoundCheckedAndPostponed()
    {
        int id = NewCategory("会计", "初级");
        Assert.True(db.InsertCustomer("c1", "张三", "010-1", "13800000000", "a@b.cn", "北京", "123", "m@s.n", "北京市", "北京"));
        Assert.False(db.InsertCustomer("c1"));
        // null arguments keep the stored values: only the mobile and the two regions change.
        Assert.True(db.UpdateCustomer("c1", null, null, "13900000000", null, null, null, null, "河北省", "石家庄"));
        Customer c = db.SelectCustomer("c1");
        Assert.Equal(new[] { "张三", "010-1", "13900000000", "a@b.cn", "河北省", "石家庄" }, new[] { c.name, c.tel, c.mobile, c.email, c.region1, c.region2 });
        Assert.Null(db.SelectCustomer("没有"));

        // The arguments are serial, customer id, machine code, months until expiry and subject id;
        // a null machine code reads back as empty, and 12 months puts the expiry a year from now.
        Assert.True(db.InsertCsn("SN-1", "c1", null, 12, id));
        // -1 months sets an expiry that has already passed.
        Assert.True(db.InsertCsn("SN-2", "c2", "MC2", -1, id));
        Assert.False(db.InsertCsn("SN-1", "c1", null, 12, id));
        CSN csn = db.SelectCsn("SN-1");
        Assert.Equal(new[] { "c1", "", "会计", "初级" }, new[] { csn.c_id, csn.m_code, csn.category1, csn.category2 });
        Assert.InRange(csn.dtime, DateTime.Now.AddMonths(12).AddMinutes(-1), DateTime.Now.AddMonths(12).AddMinutes(1));
        Assert.Null(db.SelectCsn("没有"));
        // Both existence checks ignore expiry, so they find the expired SN-2 too.
        Assert.True(db.SelectCheckCsnExist("SN-1") && db.SelectExistCsn("SN-2"));
        Assert.False(db.SelectCheckCsnExist("没有") || db.SelectExistCsn("没有"));

        Assert.True(db.SelectCheckCsn("c1", id));
        // This holds only for the subject id the serial was issued for.
        Assert.False(db.SelectCheckCsn("c1", id + 1));
        Assert.True(db.SelectCheckCsn("c1", "会计", "初级", "SN-1"));
        // The serial must belong to the customer, and SN-2 is issued to c2.
        Assert.False(db.SelectCheckCsn("c1", "会计", "初级", "SN-2"));
        // An unbound serial gives an empty machine code; UpdateCsnMCode then binds it through the
        // customer id.
        Assert.Equal("", db.SelectCsnMcode("c1", "会计", "初级", "SN-1"));
        Assert.True(db.UpdateCsnMCode("c1", "MC1"));
        Assert.Equal("MC1", db.SelectCsnMcode("c1", "会计", "初级", "SN-1"));
        Assert.True(db.SelectCheckCsn("c1", "MC1", "会计", "初级", "SN-1"));
        Assert.False(db.SelectCheckCsn("c1", "MC9", "会计", "初级", "SN-1"));

        // SN-2 ran out a month ago: only the postpone check finds it, until it is moved on.
        Assert.False(db.SelectCheckCsn("c2", "会计", "初级", "SN-2"));
        // An expired serial gives null rather than its stored code.
        Assert.Null(db.SelectCsnMcode("c2", "会计", "初级", "SN-2"));
        Assert.True(db.SelectCheckCsnPostpone("c2", id));
        Assert.False(db.SelectCheckCsnPostpone("c1", id));
        // A six-month postponement moves the expiry into the future; after that the postpone check
        // no longer finds it and the full check passes.
        Assert.True(db.UpdateCsnPostPone(6, "c2", id));
        Assert.False(db.SelectCheckCsnPostpone("c2", id));
        Assert.True(db.SelectCheckCsn("c2", "MC2", "会计", "初级", "SN-2"));

        DataTable t = db.SelectCustomer().Tables[0];
        // The joined customer-and-serial table has one row per serial under these column names.
        Assert.Equal("用户号 姓名 电话 手机 email 地址 qq msn 省 市 sn m_code 到期时间 学科 科目", string.Join(" ", t.Columns.Cast<DataColumn>().Select(col => col.ColumnName)));
        DataRow row = t.Select("sn = 'SN-1'").Single();
        Assert.Equal(new object[] { "c1", "张三", "MC1", "会计" }, new[] { row["用户号"], row["姓名"], row["m_code"], row["学科"] });
        // ExportText runs the DataSet through ExcelExporter; the first line is the tab-separated
        // header.
        string[] lines = PaperTests.ExportText(db.SelectCustomer()).Split('\n');
        Assert.StartsWith("用户号\t姓名\t电话", lines[0]);
        Assert.Contains(lines, l => l.StartsWith("c1\t张三\t010-1\t13900000000\t"));

        // The overload with a date stores that date, for the subject whose id it is given.
        Assert.True(db.InsertCsn("SN-3", "MC3", "c3", new DateTime(2030, 1, 2), id.ToString()));
        csn = db.SelectCsn("SN-3");
        Assert.Equal(new object[] { "MC3", new DateTime(2030, 1, 2), "初级" }, new object[] { csn.m_code, csn.dtime, csn.category2 });
    }

    [Fact]
    public void SelectDateNowGivesTheServersTimeOrMinValueWhenUnreachable()
    {
        Assert.InRange(db.SelectDateNow(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        using (Setting.ClosedPort())
        {
            // With the port closed, the calls are expected to return MinValue and null instead of
            // throwing, and Connect Timeout=3 keeps the wait short.
            Assert.Equal(DateTime.MinValue, db.SelectDateNow());
            Assert.Null(db.SelectCategory());
        }
    }

    [Fact]
    public void CmbCategoryListsCategoriesThenTheirSubjects()
    {
        int chinese = NewCategory("学科甲", "语文");
        int english = NewCategory("学科甲", "英语");
        NewCategory("学科乙", "物理");
        CmbCategory cmb = new CmbCategory();
        ComboBox category1 = (ComboBox)cmb.Controls["cmb_category1"], category2 = (ComboBox)cmb.Controls["cmb_category2"];
        using (Form form = new Form())
        {
            form.Controls.Add(cmb);
            form.Show();
            Assert.Contains("学科甲", category1.Items.Cast<string>());
            Assert.Empty(category2.Items);
            int changes = 0;
            // The handler is attached after the initial fill, so only the two selections below can
            // count.
            cmb.onSelectiongChanged += (s, e) => changes++;
            category1.SelectedItem = "学科甲";
            Assert.Equal(new[] { "语文", "英语" }, category2.Items.Cast<string>());
            category2.SelectedIndex = 1;
            // Picking a category and then a subject is expected to raise the event once in all.
            Assert.Equal(1, changes);
            Assert.Equal(english, cmb.Category_Id);
            cmb.SelectByCategoryId(chinese);
            Assert.Equal(new[] { "学科甲", "语文" }, new[] { cmb.Category1, cmb.Category2 });
            Assert.Equal(chinese, cmb.Category_Id);
            category1.SelectedItem = "学科乙";
            Assert.Equal(new[] { "物理" }, category2.Items.Cast<string>());
        }
    }

    [Fact]
    public void CategorySelectorListsSubjectsWithTheirIds()
    {
        int id = NewCategory("学科丙", "化学");
        AldaVia.CategorySelector selector = new AldaVia.CategorySelector();
        Assert.Equal(0, selector.SelectedIndex);
        Assert.Contains("化学", selector.Items.Cast<string>());
        Assert.Equal("化学", selector.GetNameById(id));
        Assert.Null(selector.GetNameById(-1));
        Assert.Equal(id, selector.GetIdByName("化学"));
        Assert.Equal(-1, selector.GetIdByName("没有"));
        selector.SelectById(id);
        Assert.Equal("化学", selector.Text);
        Assert.Equal(id, selector.GetCurrentId());
        selector.SelectedIndex = -1;
        Assert.Equal(-1, selector.GetCurrentId());
        // With the port closed, the constructor throws a plain Exception carrying this message.
        using (Setting.ClosedPort())
            Assert.Equal("数据库访问失败或试卷科目列表为空！", Assert.Throws<Exception>(() => new AldaVia.CategorySelector()).Message);
    }
}
