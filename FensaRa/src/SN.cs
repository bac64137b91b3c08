/*
 * The machine code is the MD5 of the UTF-8 machine name, written as 32 uppercase hex digits, so
 * machines with the same name share it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FensaRa
{
    public class SN
    {
        //本机的机器码：由机器名得出，同一台机器上每次相同
        public static string GenMCode()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
