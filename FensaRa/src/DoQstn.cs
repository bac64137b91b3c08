/*
 * Records a candidate's answers by question index and grades them against a paper. Answers sit in
 * an array sized by the constructor's question count, and an index outside that range throws.
 * GetScore walks the paper's parts, then their questions, in order. It pairs each visited question
 * with the next stored answer, so answers must be stored in that same order.
 */
using System;
using System.Linq;

namespace FensaRa
{
    public class DoQstn
    {
        int QstnNum;
        string[] ArrAns;
        string[] ArrCorrectAns;
        public DoQstn(int qnum)
        {
            QstnNum = qnum;
            // Unanswered slots stay null until SetAns fills them.
            ArrAns = new string[qnum];
        }

        //在索引qindex项记录题目的答案ans
        public void SetAns(int qindex, string ans)
        {
            ArrAns[qindex] = ans;
        }

        //获取索引qindex项用户作答的答案
        public string GetAns(int qindex)
        {
            return ArrAns[qindex];
        }

        //对作答的试卷进行批改，返回分数
        //ppr 为处理的试卷对象
        public double GetScore(Ppr ppr)
        {
            double score = 0;
            // count is the running answer index shared across all parts; each graded or skipped
            // question advances it by one.
            int count = 0;
            //修改分数
            foreach (Prt prt in ppr.lst_prt)
            {
                //对非案例分析部分进行批改
                if (prt.type != QstnTypes.案例分析)
                {
                    foreach (Qstn qstn in prt.lst_qstn)
                    {
                        switch (qstn.type)
                        {
                            case QstnTypes.填空:
                                // A missing answer becomes an empty string so Split still works.
                                // For example, with blanks {"x","y"} and answer "x&z", only the
                                // first blank matches and adds one ttl_crrct.
                                string str = ArrAns[count] ?? "";
                                string[] blanks = str.Split('&');
                                int j = 0;
                                foreach (string s in qstn.empty_ans)
                                {
                                    // j only advances while typed blanks remain, so blanks the
                                    // candidate did not fill score nothing.
                                    if (j < blanks.Length && blanks[j++] == s)
                                    {
                                        score += prt.ttl_crrct;
                                    }
                                }
                                count++;
                                break;
                            case QstnTypes.单选:
                                // A null answer never equals a non-null key, so an unanswered
                                // question adds nothing.
                                if (ArrAns[count] == qstn.ans)
                                {
                                    score += prt.ttl_crrct;
                                }
                                count++;
                                break;
                            case QstnTypes.判断:
                                if (ArrAns[count] == qstn.ans)
                                {
                                    score += prt.ttl_crrct;
                                }
                                count++;
                                break;
                            // Short answers are not scored here but still use up one answer slot.
                            case QstnTypes.简答:
                                count++;
                                break;
                            case QstnTypes.多选:
                                if (qstn.ans == ArrAns[count])
                                {
                                    score += prt.ttl_crrct;
                                }
                                else if (ArrAns[count] != null &&ArrAns[count].All(c => qstn.ans.IndexOf(c) >= 0) && ArrAns[count].Trim() != "")
                                {
                                    score += ArrAns[count].Length * prt.prt_crrct;
                                }
                                count++;
                                break;
                        }
                    }
                }
                // Case-analysis questions sit in nested sub-parts and are graded like multiple
                // choice, but with the outer part's scores.
                if (prt.type == QstnTypes.案例分析)
                {
                    foreach (Prt analysis_prt in prt.lst_analysis_prt)
                    {
                        foreach (Qstn qstn in analysis_prt.lst_qstn)
                        {
                            if (qstn.ans == ArrAns[count])
                            {
                                score += prt.ttl_crrct;
                            }
                            else if (ArrAns[count] != null &&ArrAns[count].All(c => qstn.ans.IndexOf(c) >= 0) && ArrAns[count].Trim() != "")
                            {
                                score += ArrAns[count].Length * prt.prt_crrct;
                            }
                            count++;
                        }
                    }
                }
            }
            return score;
        }
    }
}
