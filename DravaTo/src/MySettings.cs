/*
 * Holds the serial, machine code, subject pair and customer record; Save writes the whole object
 * with BinaryFormatter to MySettings.dat beside the program.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DravaTo
{
    //注册信息，保存在程序目录下
    [Serializable]
    public class MySettings
    {
        public string sn;
        public string m_code;
        public string category1;
        public string category2;
        public FensaRa.Customer customer = new FensaRa.Customer();

        public static void Save(MySettings obj)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MySettings.dat");
            // FileMode.Create replaces an existing file, and FileShare.None keeps other opens out
            // until the stream closes.
            using (Stream fptr = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new BinaryFormatter().Serialize(fptr, obj);
            }
        }
    }
}
