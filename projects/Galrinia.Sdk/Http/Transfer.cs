using System;
using System.IO;

namespace Galrinia.Sdk.Http
{
    /// <summary>
    /// Transfer
    /// </summary>
    internal class Transfer
    {
        /// <summary>
        /// The buffer size
        /// </summary>
        private static int bufferSize = 32768;

        /// <summary>
        /// File To Stream
        /// </summary>
        /// <param name="paramString">param String</param>
        /// <param name="paramOutputStream">param OutputStream</param>
        /// <returns>int</returns>
        public static int FileToStream(string paramString, Stream paramOutputStream)
        {
            // FileMode.Open requires the file to already exist; otherwise the constructor throws
            // before anything is written to the output.
            FileStream localFileInputStream = new FileStream(paramString, FileMode.Open);
            int total = 0;
            byte[] arrayOfByte = new byte[bufferSize];

            if (localFileInputStream.CanSeek)
            {
                localFileInputStream.Seek(0, SeekOrigin.Current);
            }
            int i;
            // Read returns 0 only at end of file; shorter nonzero counts are normal, so only i
            // bytes are written. A 40000-byte file reads as 32768 then 7232, total 40000.
            while ((i = localFileInputStream.Read(arrayOfByte, 0, bufferSize)) != 0)
            {
                paramOutputStream.Write(arrayOfByte, 0, i);
                total += i;
            }
            // Flushing pushes any buffered bytes through before the count is returned.
            paramOutputStream.Flush();
            localFileInputStream.Close();
            return total;
        }

        /// <summary>
        /// StreamToFile
        /// </summary>
        /// <param name="paramInputStream">param InputStream</param>
        /// <param name="paramString">param String</param>
        /// <returns>int</returns>
        public static int StreamToFile(Stream paramInputStream, string paramString)
        {
            // FileMode.Create creates the target file, or truncates it if it already exists.
            FileStream localFileOutputStream = new FileStream(paramString, FileMode.Create);
            int total = 0;
            byte[] arrayOfByte = new byte[bufferSize];
            int i;
            // Copying continues until the input stream reports end of data with a read of 0.
            while ((i = paramInputStream.Read(arrayOfByte, 0, bufferSize)) != 0)
            {
                localFileOutputStream.Write(arrayOfByte, 0, i);
                total += i;
            }
            localFileOutputStream.Flush();
            localFileOutputStream.Close();
            return total;
        }
    }
}
