/*
 * Checks grading, paper packages, compression and Excel export; Paper is also reused by DbTests.
 * Parallel runs are turned off for the whole assembly, because ExportText swaps the process-wide
 * Console.Out and Setting rewrites the shared connection setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using FensaRa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PaperTests
{
    /// <summary>
    /// The content text is built from the answer; empty_ans gives the expected text for each blank.
    /// </summary>
    static Qstn Q(QstnTypes type, string ans, params string[] empty_ans)
    {
        return new Qstn { type = type, ans = ans, empty_ans = empty_ans, cntnt = "题目" + ans };
    }

    /// <summary>
    /// ttl is the mark for a correct question (per blank for 填空), and part is the mark per correct
    /// letter of a partial answer, as the scores below show.
    /// </summary>
    static Prt P(QstnTypes type, double ttl, double part, params Qstn[] qs)
    {
        return new Prt { type = type, ttl_crrct = ttl, prt_crrct = part, lst_qstn = new List<Qstn>(qs) };
    }

    // One paper with every question type, answered in the order GetScore walks it.
    internal static Ppr Paper(string name)
    {
        Ppr ppr = new Ppr { name = name, dscrptn = "说明", type = ExamTypes.历年真题 };
        ppr.lst_prt.Add(P(QstnTypes.单选, 2, 0, Q(QstnTypes.单选, "A"), Q(QstnTypes.单选, "B")));
        ppr.lst_prt.Add(P(QstnTypes.判断, 1, 0, Q(QstnTypes.判断, "T"), Q(QstnTypes.判断, "F")));
        ppr.lst_prt.Add(P(QstnTypes.多选, 4, 1, Q(QstnTypes.多选, "ABC"), Q(QstnTypes.多选, "ABCD")));
        ppr.lst_prt.Add(P(QstnTypes.填空, 1, 0, Q(QstnTypes.填空, "x&y&z", "x", "y", "z")));
        ppr.lst_prt.Add(P(QstnTypes.简答, 5, 0, Q(QstnTypes.简答, "答案")));
        Prt analysis = P(QstnTypes.案例分析, 3, 1);
        analysis.lst_analysis_prt.Add(P(QstnTypes.多选, 0, 0, Q(QstnTypes.多选, "AB"), Q(QstnTypes.多选, "CD")));
        ppr.lst_prt.Add(analysis);
        return ppr;
    }

    [Fact]
    public void GetScoreGradesEveryQuestionType()
    {
        // Slots follow the walk order: 0-1 单选, 2-3 判断, 4-5 多选, 6 填空, 7 简答, 8-9 the 案例分析 sub-part.
        // Slots 1 and 3 are wrong.
        string[] answers = { "A", "C", "T", "T", "ABC", "AB", "x&q&z", "答案", "AB", "C" };
        DoQstn dq = new DoQstn(answers.Length);
        for (int i = 0; i < answers.Length; i++) dq.SetAns(i, answers[i]);
        Assert.Equal("ABC", dq.GetAns(4));
        // 单选 2+0, 判断 1+0, 多选 4 + partial 2*1, 填空 2 of 3 blanks, 简答 0, 案例分析 3 + partial 1
        Assert.Equal(15, dq.GetScore(Paper("p")));
        // Unanswered questions score nothing and don't throw.
        Assert.Equal(0, new DoQstn(answers.Length).GetScore(Paper("p")));
        // A correct subset earns part marks wherever its letters stand: 多选 BD of ABCD, 案例分析 BD of BCD.
        Ppr p = Paper("p");
        p.lst_prt[5].lst_analysis_prt[0].lst_qstn[1].ans = "BCD";
        dq.SetAns(5, "BD");
        dq.SetAns(9, "BD");
        // Slot 5 still earns 2 and slot 9 now earns 2 instead of 1, so 15 becomes 16.
        Assert.Equal(16, dq.GetScore(p));
    }

    [Fact]
    public void PprPkgSavesAndReadsBackPapers()
    {
        string path = Path.GetTempFileName();
        PprPkg pkg = new PprPkg();
        pkg.papers.Add(Paper("一"));
        // Save writes over the empty file that GetTempFileName created.
        PprPkg.Save(path, pkg);
        Ppr back = PprPkg.From(path).papers[0];
        Assert.Equal("一", back.name);
        Assert.Equal(ExamTypes.历年真题, back.type);
        Assert.Equal(6, back.lst_prt.Count);
        Assert.Equal(new[] { "x", "y", "z" }, back.lst_prt[3].lst_qstn[0].empty_ans);
        Assert.Equal("CD", back.lst_prt[5].lst_analysis_prt[0].lst_qstn[1].ans);
        File.Delete(path);
        // A missing file gives null rather than an exception, while saving into a directory that
        // does not exist throws.
        Assert.Null(PprPkg.From(path));
        Assert.Throws<DirectoryNotFoundException>(() => PprPkg.Save(Path.Combine(path, "pkg.dat"), pkg));
    }

    [Fact]
    public void CompressWritesGzipThatDecompressesBack()
    {
        // 5000 copies of one character compress well, and 0x1f 0x8b are the gzip header bytes.
        byte[] raw = Encoding.UTF8.GetBytes(new string('题', 5000));
        byte[] gz = ComDeCom.Compress(raw);
        Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { gz[0], gz[1] });
        Assert.True(gz.Length < raw.Length);
        Assert.Equal(raw, ComDeCom.Decompress(gz));
        Assert.Equal("说明", Ppr.FromBytesC(Ppr.GetBytesC(Paper("p"))).dscrptn);
    }

    [Fact]
    public void ExcelExportWritesHeaderAndRows()
    {
        DataTable t = new DataTable();
        t.Columns.Add("用户号");
        t.Columns.Add("姓名");
        t.Rows.Add("c1", "张三");
        t.Rows.Add("c2", "李四");
        DataSet ds = new DataSet();
        ds.Tables.Add(t);
        Assert.Equal("用户号\t姓名\nc1\t张三\nc2\t李四\n", ExportText(ds));
        // ApplicationClass's SaveAs writes the same tab-separated text to the file.
        Assert.Equal("用户号\t姓名\nc1\t张三\nc2\t李四\n", File.ReadAllText(ExportPath));
    }

    /// <summary>
    /// One fixed file in the temp folder, deleted before each export so that output from an earlier
    /// run cannot pass the check.
    /// </summary>
    static readonly string ExportPath = Path.Combine(Path.GetTempPath(), "customers.xls");

    internal static string ExportText(DataSet ds)
    {
        TextWriter old = Console.Out;
        StringWriter w = new StringWriter { NewLine = "\n" };
        Console.SetOut(w);
        File.Delete(ExportPath);
        try { ExcelExporter.DoExcelExport(ds, ExportPath); }
        finally { Console.SetOut(old); }
        // The captured text is what ApplicationClass printed when the workbook was made visible.
        return w.ToString();
    }
}
