/*
 * Shared enums, the answer-control contract and two records. Only Customer is [Serializable];
 * MySettings needs that, because BinaryFormatter rejects unmarked types in the graph.
 */
using System;

namespace FensaRa
{
    //题目类型
    public enum QstnTypes { 单选, 多选, 判断, 填空, 简答, 案例分析 }

    //试卷类型，以名称存入paperstore.papertype
    public enum ExamTypes { 模拟试卷, 历年真题, 章节练习 }

    //答题控件(MChoice, TF)
    public interface IQC
    {
        string Result { get; set; }
        /// <summary>
        /// ControlTests expects each Result assignment to raise this at least once.
        /// </summary>
        event EventHandler onChange;
    }

    //序列号
    public class CSN
    {
        public string sn;
        public string m_code;   //绑定的机器码
        public string c_id;
        public DateTime dtime;  //到期时间
        public string category1;
        public string category2;
    }

    //用户
    [Serializable]
    public class Customer
    {
        public string c_id;
        public string name;
        public string tel;
        public string mobile;
        public string email;
        public string addr;
        public string qq;
        public string msn;
        public string region1;
        public string region2;
    }
}
