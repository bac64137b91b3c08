/*
 * The category is inserted first because the paper carries its id, and SelectCategoryId gives -1
 * for a pair that is absent. Answers go into DoQstn by index, in part-then-question order.
 */
using System;
using FensaRa;

// Stores a small paper in the exam database, reads it back by name and grades a set of answers.
class Example
{
    static void Main()
    {
        Db db = new Db();
        db.InsertCategory("示例分类", "示例科目");

        Prt single = new Prt { type = QstnTypes.单选, ttl_crrct = 2 };
        single.lst_qstn.Add(new Qstn { type = QstnTypes.单选, cntnt = "1+1=? A.1 B.2 C.3 D.4", ans = "B" });
        single.lst_qstn.Add(new Qstn { type = QstnTypes.单选, cntnt = "2*3=? A.5 B.8 C.6 D.9", ans = "C" });
        Prt multi = new Prt { type = QstnTypes.多选, ttl_crrct = 4, prt_crrct = 1 };
        multi.lst_qstn.Add(new Qstn { type = QstnTypes.多选, cntnt = "偶数? A.2 B.4 C.5 D.7", ans = "AB" });
        multi.lst_qstn.Add(new Qstn { type = QstnTypes.多选, cntnt = "质数? A.2 B.4 C.5 D.7", ans = "ACD" });
        Ppr ppr = new Ppr { name = "示例试卷", dscrptn = "单选、多选各两题", type = ExamTypes.模拟试卷 };
        ppr.category_id = db.SelectCategoryId("示例分类", "示例科目");
        ppr.lst_prt.Add(single);
        ppr.lst_prt.Add(multi);
        // The result is not checked: the tests expect false for a name already stored, and
        // SelectPpr then reads back the earlier paper.
        db.InsertPpr(ppr);

        Ppr stored = db.SelectPpr("示例试卷");
        string[] answers = { "B", "A", "AB", "AC" };
        DoQstn dq = new DoQstn(answers.Length);
        for (int i = 0; i < answers.Length; i++)
            dq.SetAns(i, answers[i]);
        // Under the scoring PaperTests checks, B, A, AB and AC earn 2, 0, 4 and 2 (two correct
        // letters of ACD at 1 each), so this prints 8.
        Console.WriteLine("{0} ({1}): 答案 {2}, 得分 {3}", stored.name, stored.dscrptn, string.Join(" ", answers), dq.GetScore(stored));
    }
}
