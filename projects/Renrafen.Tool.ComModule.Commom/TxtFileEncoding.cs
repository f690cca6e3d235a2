// Renrafen.Tool.ComModule.Commom.TxtFileEncoding: the encoding of a text file (data packages come as UTF-16, UTF-8 or the system's ANSI code page), written from its callers.
using System.IO;
using System.Text;

namespace Renrafen.Tool.ComModule.Commom
{
    public class TxtFileEncoding
    {
        /// <summary>
        /// 按BOM判断，没有BOM时是合法UTF-8则为UTF-8，否则为系统默认编码
        /// </summary>
        public Encoding GetEncoding(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
            {
                return Encoding.Unicode;
            }
            if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }
            if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
            {
                return Encoding.UTF8;
            }
            try
            {
                new UTF8Encoding(false, true).GetString(bytes);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return Encoding.Default;
            }
        }
    }
}
