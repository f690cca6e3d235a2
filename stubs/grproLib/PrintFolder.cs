// Stand-in helper of the print stand-ins (grproLib, CaiNiaoPrint): where a print job's text goes, a new file in <program folder>/Print/.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace grproLib
{
    public static class PrintFolder
    {
        private static int jobCount;

        /// <summary>Writes one print job's text to a new file in the program folder's Print/ folder and returns the file's path.</summary>
        public static string Write(string text)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref jobCount) + ".txt");
            File.WriteAllText(file, text, Encoding.UTF8);
            return file;
        }
    }
}
