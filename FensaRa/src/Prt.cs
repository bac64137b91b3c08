/*
 * A part's questions; 案例分析 parts nest sub-parts, which PaperTests grades with the parent's marks.
 */
using System;
using System.Collections.Generic;

namespace FensaRa
{
    //试卷的一个部分：题型与分数见PrtStruct
    [Serializable]
    public class Prt : PrtStruct
    {
        public List<Qstn> lst_qstn = new List<Qstn>();
        public List<Prt> lst_analysis_prt = new List<Prt>();   //案例分析部分的小题
    }
}
