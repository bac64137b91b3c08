/*
 * Holds one part's question type and its scores for a fully correct, partly correct and wrong
 * answer, and formats them as a single line of text.
 */
using System;

namespace FensaRa
{
    [Serializable]
    public class PrtStruct 
    {
        public QstnTypes type { get; set; }
        public double ttl_crrct { get; set; }  //正确得分
        public double prt_crrct { get; set; }  //部分正确得分
        public double err { get; set; }   //错误得分

        public override string ToString()
        {
            string txt = "";
            txt += type.ToString();
            txt += " 正确得分:";
            txt += ttl_crrct.ToString();
            txt += ", 部分正确得分:";
            txt += prt_crrct.ToString();
            txt += ", 错误得分";
            txt += err.ToString();
            return txt;
        }
    }
}
