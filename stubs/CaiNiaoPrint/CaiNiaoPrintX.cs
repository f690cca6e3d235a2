// Stand-in for the cainiao e-waybill print component (CaiNiaoPrintX of Interop.CaiNiaoPrint): no rendering; PRINT and PREVIEW write the job's pages as text to <program folder>/Print/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using grproLib;

namespace CaiNiaoPrint
{
    /// <summary>
    /// One print job: PRINT_INITA starts it, the SET_PRINT_* and ADD_PRINT_DATA calls fill the current page, NewPageA closes that page,
    /// PRINT (to the printer chosen by SET_PRINTER_INDEX) or PREVIEW hands the job over, here as a text file.
    /// </summary>
    public class CaiNiaoPrintX
    {
        private readonly List<List<string>> pages = new List<List<string>>();
        private List<string> page = new List<string>();
        private readonly List<string> settings = new List<string>();
        private string printer = string.Empty;

        public void SET_PRINT_IDENTITY(string identity)
        {
            settings.Add("Identity: " + identity);
        }

        public void PRINT_INITA(object top, object left, object width, object height, string taskName)
        {
            pages.Clear();
            page = new List<string>();
            settings.RemoveAll(s => !s.StartsWith("Identity: ", StringComparison.Ordinal));
            settings.Add(string.Format(CultureInfo.InvariantCulture, "Task: {0}, offset {1},{2}, size {3}x{4}", taskName, top, left, width, height));
        }

        public void SET_PRINT_PAGESIZE(int orient, object width, object height, string pageName)
        {
            settings.Add(string.Format(CultureInfo.InvariantCulture, "Page: {0} {1}x{2} {3}", orient, width, height, pageName));
        }

        public void SET_PRINT_MODE(string mode, object value)
        {
            page.Add("Mode " + mode + " = " + value);
        }

        public void SET_PRINT_STYLEA(object item, string style, object value)
        {
            page.Add("Style " + item + "." + style + " = " + value);
        }

        public void SET_PRINT_CONTENT(object item, string content)
        {
            page.Add(item + " = " + content);
        }

        public void ADD_PRINT_DATA(string dataName, string data)
        {
            page.Add("Data " + dataName + " = " + data);
        }

        public void NewPageA()
        {
            pages.Add(page);
            page = new List<string>();
        }

        public void SET_PRINTER_INDEX(object printerIndexOrName)
        {
            printer = Convert.ToString(printerIndexOrName, CultureInfo.InvariantCulture);
        }

        public void PRINT()
        {
            Write("Print");
        }

        public void PREVIEW()
        {
            Write("Preview");
        }

        /// <summary>Writes the job (its settings, then each page's lines) to a new file in Print/; the pages are handed over and leave the job.</summary>
        private void Write(string job)
        {
            if (page.Count > 0)
            {
                NewPageA();
            }
            StringBuilder text = new StringBuilder();
            text.AppendLine(job + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            text.AppendLine("Printer: " + printer);
            settings.ForEach(s => text.AppendLine(s));
            for (int i = 0; i < pages.Count; i++)
            {
                text.AppendLine("Page " + (i + 1));
                pages[i].ForEach(line => text.AppendLine("  " + line));
            }
            PrintFolder.Write(text.ToString());
            pages.Clear();
        }
    }

    /// <summary>The component's creatable class.</summary>
    public class CaiNiaoPrintXClass : CaiNiaoPrintX
    {
    }
}
