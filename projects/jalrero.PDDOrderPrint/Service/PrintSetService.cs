/*
 * Reads and saves the single print settings record through the print-set data access object, and
 * builds the list of printers offered for selection. Default-printer handling and fax filtering
 * are the only logic added here; the rest passes straight through to the dao.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.DbEntity;
using System.Drawing.Printing;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.IService;

namespace jalrero.PDDOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IPrintSetDao _dao = null;
        private IShipTemplateDao _shipTemplateDao = null;

        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }
        #region IPrintSetService 成员

        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }


        /// <summary>
        /// Puts the default printer first, unless its name is empty or contains the not-set marker.
        /// It then adds installed printers that are not already listed, matching by exact name, and
        /// skips names containing "fax" in lower, title or upper case or the Chinese word for fax.
        /// For example, default P1 with installed P1, Fax1 and P2 gives [P1, P2]. An exception is
        /// logged, and whatever was collected so far is returned, possibly an empty list.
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
                        if (!printer.Contains("fax") && !printer.Contains("Fax") && !printer.Contains("传真机") && !printer.Contains("FAX"))
                        {
                            listPrinters.Add(printer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return listPrinters;
        }
        #endregion
    }
}
