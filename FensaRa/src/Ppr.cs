/*
 * A paper with its header fields and ordered parts. GetBytesC serializes it with BinaryFormatter
 * and compresses the bytes; FromBytesC decompresses and then deserializes, so it expects bytes
 * produced by GetBytesC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace FensaRa
{
    //试卷
    [Serializable]
    public class Ppr
    {
        public string name;
        public string dscrptn;     //试卷说明
        public int category_id;    //试卷科目
        public ExamTypes type;     //试卷类型
        /// <summary>
        /// GetScore walks these parts in list order, which fixes the answer index of every
        /// question.
        /// </summary>
        public List<Prt> lst_prt = new List<Prt>();

        //试卷序列化后以GZip压缩，存入paperstore.paperfile
        public static byte[] GetBytesC(Ppr ppr)
        {
            using (MemoryStream mem = new MemoryStream())
            {
                new BinaryFormatter().Serialize(mem, ppr);
                return ComDeCom.Compress(mem.ToArray());
            }
        }

        public static Ppr FromBytesC(byte[] bytes)
        {
            using (MemoryStream mem = new MemoryStream(ComDeCom.Decompress(bytes)))
            {
                return (Ppr)new BinaryFormatter().Deserialize(mem);
            }
        }
    }
}
