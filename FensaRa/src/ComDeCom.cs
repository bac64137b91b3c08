/*
 * Compresses and decompresses byte arrays with GZip through in-memory streams. Compress pushes the
 * whole input through a GZipStream into a MemoryStream. Decompress reads the compressed bytes back
 * in fixed-size chunks until the stream ends, so Compress output is valid Decompress input.
 */
using System.IO.Compression;
using System.IO;

namespace FensaRa
{
    public class ComDeCom
    {
        /// <summary>
        /// 将传入的二进制字符串资料以GZip算法压缩并返回压缩后的二进制字符串
        /// </summary>
        /// <param name="raw">原始二进制字符串资料</param>
        /// <returns>以GZip算法压缩后的二进制字符串</returns>
        public static byte[] Compress(byte[] raw)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // The last argument keeps memory open after gzip is disposed, and disposing gzip
                // flushes the final GZip block, so ToArray must run after this inner using ends.
                using (GZipStream gzip = new GZipStream(memory,
                CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return memory.ToArray();
            }
        }

        /// <summary>
        /// 将传入的二进制字符串资料以GZip算法解压缩
        /// </summary>
        /// <param name="gzip">经GZip压缩后的二进制字符串</param>
        /// <returns>原始未压缩的二进制字符串</returns>
        public static byte[] Decompress(byte[] gzip)
        {
            using (GZipStream stream = new GZipStream(new MemoryStream(gzip), CompressionMode.Decompress))
            {
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        // Read returns 0 only at the end of the decompressed data; each pass
                        // copies at most 4096 bytes, so a 10000-byte result takes three reads plus
                        // a final zero.
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }
    }
}
