// PrintSetService: the print settings service that OrderListPresenter is built with (GetPrintSet before printing); no part of this tool holds it: the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/PrintSetService.cs), on this tool's classes.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.Service
{
    public class PrintSetService : IService.IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IPrintSetDao _dao;
        public PrintSetService(IPrintSetDao dao)
        {
            this._dao = dao;
        }
        public jalrero.YZOrderPrint.DbEntity.Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(jalrero.YZOrderPrint.DbEntity.Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// Lists printer names with the system default first, so index 0 is the default when one
        /// exists. On any exception the names gathered so far are returned.
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                System.Drawing.Printing.PrintDocument d = new System.Drawing.Printing.PrintDocument();
                string defaultName = d.PrinterSettings.PrinterName;
                // The default is skipped when it is empty or carries the "no default printer"
                // text, since that is a message rather than a usable printer name.
                if (!string.IsNullOrEmpty(defaultName) && defaultName.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(defaultName);
                }
                foreach (string p in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // The default printer also appears among the installed printers, so this check
                    // keeps it from being listed twice.
                    if (printers.IndexOf(p) <= -1)
                    {
                        // 排除传真机
                        if (p.Contains("fax") || p.Contains("Fax") || p.Contains("传真机") || p.Contains("FAX"))
                        {
                            continue;
                        }
                        printers.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return printers;
        }
    }
}
