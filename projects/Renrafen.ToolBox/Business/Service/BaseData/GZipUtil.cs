/*
 * Converts strings to and from gzip-compressed Base64 text. Compression takes the UTF-8 bytes,
 * gzips them in memory and Base64-encodes the result. Decompression runs the same steps in reverse
 * order. Null or empty input returns an empty string in both directions.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Compression;
using System.IO;

namespace Renrafen.ToolBox.Business.Service.BaseData
{    
    /// GZip工具
    public class GZipUtil
    {
        /// <summary>
        /// GZip压缩
        /// </summary>
        /// <param name="rawString"></param>
        /// <returns></returns>
        public static string GZipCompressString(string rawString)
        {
            if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
            {
                return "";
            }
            else
            {
                byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString.ToString());
                byte[] zippedData = Compress(rawData);
                if (zippedData != null)
                {
                    return (string)(Convert.ToBase64String(zippedData));
                }
                else
                {
                    return "";
                }
            }
        }

        private static byte[] Compress(byte[] rawData)
        {
            if (rawData == null)
            {
                return null;
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                // leaveOpen is true so the MemoryStream stays usable after the GZipStream closes.
                // Closing is what writes the final compressed block and the gzip trailer, so
                // ToArray must come after it.
                GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
                compressedzipStream.Write(rawData, 0, rawData.Length);
                compressedzipStream.Close();
                return ms.ToArray();
            }
        }        

        /// <summary>
        /// GZip解压
        /// </summary>
        /// <param name="zippedString"></param>
        /// <returns></returns>
        public static string GZipDecompressString(string zippedString)
        {
            if (String.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
            {
                return "";
            }
            else
            {
                // Convert.FromBase64String throws FormatException for text that is not valid
                // Base64, and that exception goes to the caller.
                byte[] zippedData = Convert.FromBase64String((string)(zippedString.ToString()));
                if (zippedData != null)
                {
                    // The output bytes are read as UTF-8, the encoding GZipCompressString uses, so
                    // a round trip returns the original string.
                    return (String)(System.Text.Encoding.UTF8.GetString(Decompress(zippedData)));
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>  
        /// GZip解压
        /// </summary>  
        /// <param name="zippedData"></param>  
        /// <returns></returns>  
        private static byte[] Decompress(byte[] zippedData)
        {
            if (zippedData == null)
            {
                return null;
            }
            else
            {
                MemoryStream ms = new MemoryStream(zippedData);
                GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
                MemoryStream outBuffer = new MemoryStream();
                // Read may return fewer bytes than asked for, so each pass writes only bytesRead
                // bytes. The loop ends when Read returns 0 at the end of the decompressed data.
                byte[] block = new byte[1024];
                while (true)
                {
                    int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                    if (bytesRead <= 0)
                        break;
                    else
                        outBuffer.Write(block, 0, bytesRead);
                }
                compressedzipStream.Close();
                return outBuffer.ToArray();
            }
        }
    }
}
