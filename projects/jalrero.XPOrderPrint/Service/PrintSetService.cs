// PrintSetService: the printer setting and the installed printers of the tool's single print dialog, this tool's copy of the Pinduoduo tool's
// service of the same name (part 146); no part of this tool holds it.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IPrintSetDao _dao = null;

        public PrintSetService(IPrintSetDao dao)
        {
            this._dao = dao;
        }

        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// Returns the default printer first, then other installed printers, skipping duplicates
        /// and names containing a fax marker; on any error the list gathered so far is returned and
        /// the error logged.
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> listPrinters = new List<string>();
            try
            {
                PrintDocument doc = new PrintDocument();
                string defaultPrinter = doc.PrinterSettings.PrinterName;
                if (!String.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    listPrinters.Add(defaultPrinter);
                }
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    if (listPrinters.IndexOf(printer) <= -1)
                    {
                        if (printer.Contains("fax") || printer.Contains("Fax") || printer.Contains("传真机") || printer.Contains("FAX"))
                        {
                            continue;
                        }
                        listPrinters.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return listPrinters;
        }
    }
}
