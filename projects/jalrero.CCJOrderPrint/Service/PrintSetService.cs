/*
 * Reads and saves the print settings through the DAO and builds the list of printers to choose
 * from. GetCurrentPrinters puts the system default printer first, then adds each installed printer
 * not already in the list whose name has no fax marker; on any exception it logs the error and
 * returns the printers gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {

        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="shipTemplateDao"></param>
        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 获取打印设置
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        /// <summary>
        /// 保存打印驱动设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurrentPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                // A new PrintDocument's settings name the system default printer.
                PrintDocument pd = new PrintDocument();
                string DefaultPrinter = pd.PrinterSettings.PrinterName;
                // The default is left out when its name is empty or contains the Chinese text
                // meaning no default printer has been set.
                if (!string.IsNullOrEmpty(DefaultPrinter) && DefaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(DefaultPrinter);
                }
                foreach (string fPrinterName in PrinterSettings.InstalledPrinters)
                {
                    // The IndexOf check keeps the default from being listed twice; names
                    // containing "fax", "Fax", "FAX" or the Chinese word for fax machine are
                    // dropped.
                    if (printers.IndexOf(fPrinterName) <= -1 && !fPrinterName.Contains("fax") && !fPrinterName.Contains("Fax") && !fPrinterName.Contains("传真机") && !fPrinterName.Contains("FAX"))
                    {
                        printers.Add(fPrinterName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Printers found before the failure are still returned rather than an empty list.
                Log.WriteLog(ex);
            }
            return printers;
        }
    }
}
