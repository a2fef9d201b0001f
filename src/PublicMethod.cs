/*
 * Computes a file's MD5 digest as lowercase hex, reading through a stream that lets other readers
 * share the file.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace UpdateServerXml
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class PublicMethod
    {
        /// <summary>
        /// 计算文件的MD5值
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns>32位小写十六进制的MD5值</returns>
        public static string MD5File(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives pairs like "0A-1B"; dropping dashes and lowercasing yields
                // "0a1b".
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "").ToLower();
            }
        }
    }
}
