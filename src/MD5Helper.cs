using System.IO;
using System.Security.Cryptography;
using System.Text;

public class MD5Helper
{
    /// <summary>
    /// MD5 of the file's bytes as 32 lowercase hex digits, without dashes.
    /// </summary>
    public static string FileMD5(string filePath)
    {
        using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(file);
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
