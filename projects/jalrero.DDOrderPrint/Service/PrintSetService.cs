/*
 * Reads and saves the print settings through the DAO, and lists the printers available on this
 * machine. The printer list puts the default printer first when one is set, then adds installed
 * printers, skipping duplicates and names that mark fax devices.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;

        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            _dao = dao;
            _shipTemplateDao = shipTemplateDao;
        }
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        public List<string> GetCurrentPrinters()
        {
            List<string> listPrinters = new List<string>();
            try
            {
                // A new PrintDocument starts on the system default printer, so its name gives the
                // default.
                PrintDocument printdoc = new System.Drawing.Printing.PrintDocument();
                string str = printdoc.PrinterSettings.PrinterName;
                // Skipped when empty or when it contains the text shown for an unset default
                // printer.
                if (!string.IsNullOrEmpty(str) && str.IndexOf("未设置默认打印机") <= -1)
                {
                    listPrinters.Add(str);
                }
                foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // Checking the list first keeps the default printer from appearing twice; fax
                    // names are matched in the listed spellings only.
                    if (listPrinters.IndexOf(sPrint) <= -1 &&
                        !sPrint.Contains("fax") &&
                        !sPrint.Contains("Fax") &&
                        !sPrint.Contains("传真机") &&
                        !sPrint.Contains("FAX"))
                    {
                        listPrinters.Add(sPrint);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged, and any printers gathered before the failure are still
                // returned.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return listPrinters;
        }
    }
}
