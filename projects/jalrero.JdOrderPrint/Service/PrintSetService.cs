/*
 * Wraps the print-setting DAO for loading and saving the print-setting record. It also builds the
 * list of printer names the local machine offers, with the default printer first and fax devices
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;

namespace jalrero.JdOrderPrint.Service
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

        /// <summary>
        /// 获取打印设置
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// 获取当前计算机的打印机
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurrentPrinters()
        {
            List<string> result = new List<string>();
            try
            {

                // A new PrintDocument starts out bound to the system default printer, so
                // PrinterName gives the default. The name is skipped when it is empty or contains
                // the no-default-printer marker text.
                PrintDocument pd = new PrintDocument();
                string printerName = pd.PrinterSettings.PrinterName;

                if (!string.IsNullOrEmpty(printerName) && printerName.IndexOf("未设置默认打印机") <= -1)
                {
                    result.Add(printerName);
                }

                // The result.IndexOf check stops the default printer from being added a second
                // time. Names containing fax in one of three exact spellings, or the Chinese word
                // for fax machine, are dropped.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (result.IndexOf(printer) <= -1 
                        && !printer.Contains("fax") && !printer.Contains("Fax") && !printer.Contains("传真机") && !printer.Contains("FAX"))
                    {
                        result.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and whatever was collected so far is returned, so callers
                // get a list that may be empty rather than an exception.
                Log.WriteLog(ex);
            }
            return result;
        }
    }
}
