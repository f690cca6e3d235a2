/*
 * Serves print settings and the machine's printer names. Settings are read and saved by passing
 * straight through to the injected print-set data-access object, while the printer list is built
 * from the system's installed printers.
 */
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.Tool;
using Interop.CaiNiaoPrint;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace jalrero.OrderSaleQuery.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        IPrintSetDao _dao;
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

        /// <summary>
        /// Returns printer names with the default printer first when one is set, then each other
        /// installed printer once. On any error the exception is logged and whatever was collected
        /// so far is returned.
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> printerList = new List<string>();
            try
            {
                PrintDocument pd = new PrintDocument();
                string sdefPrinter = pd.PrinterSettings.PrinterName; //默认打印机名称
                if (!string.IsNullOrEmpty(sdefPrinter) && sdefPrinter.IndexOf("未设置默认打印机") <= -1) //默认打印机已设置，则先添加到列表
                {
                    printerList.Add(sdefPrinter);
                }
                foreach (string strPrinters in PrinterSettings.InstalledPrinters)
                {
                    // This membership check keeps the default printer from appearing twice, since
                    // InstalledPrinters also lists it.
                    if (printerList.IndexOf(strPrinters) <= -1)
                    {
                        printerList.Add(strPrinters);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return printerList;
        }
    }
}
