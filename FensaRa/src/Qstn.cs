/*
 * Describes one serializable question: its code, category, type, body, answer, blank answers and
 * explanation. The option and blank counts default to four. Upld does nothing and Dwnld always
 * returns null.
 */
using System;

namespace FensaRa
{
    [Serializable]
    public class Qstn
    {
        public int c_num;    //选项数目,供单选多选项目使用
        public int empty_num;//填空数目,供填空题使用
        public Qstn()
        {
            c_num = 4;
            empty_num = 4;
        }

        public static void Upld(Qstn q)
        {

        }

        public static Qstn Dwnld(int id)
        {
            return null;
        }

        //属性
        public int id { get; set; }            //题目代码
        public int category { get; set; }      //题目科目
        public QstnTypes type { get; set; }    //题目类型
        public string cntnt { get; set; }      //题目正文
        public string ans { get; set; }        //题目答案：填空题题目答案以'&'隔开
        /// <summary>
        /// Grading compares the typed blanks against this array position by position.
        /// </summary>
        public string[] empty_ans { get; set; }//填空题题目填充
        public string analysis { get; set; }   //题目解析

    }
}
