/*
 * Reads and saves print settings through the dao and lists the printers installed on this machine.
 * GetCurrentPrinters puts the default printer first when one is set, then adds the other installed
 * printers, skipping duplicates and names containing a fax marker. Errors while querying printers
 * are logged, and whatever was gathered so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using System.Drawing.Printing;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary> 
    /// 打印设置Service
    /// </summary> 
    public class PrintSetService :IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// 打印设置数据接口处理
        /// </summary>
        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;

        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 得到打印设置信息
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        /// <summary>
        /// 保存打印设置信息
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// 得到本机当前打印机信息
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurrentPrinters()
        {
            List<string> listPrinter = new List<string>();
            try
            {
                // A new PrintDocument's PrinterSettings start on the system default printer, so
                // its name is read as the default.
                PrintDocument doc = new PrintDocument();
                string printName = doc.PrinterSettings.PrinterName;
                // A name containing 未设置默认打印机 is skipped, so that text never appears as a printer.
                if (!string.IsNullOrEmpty(printName) && printName.IndexOf("未设置默认打印机") <= -1)
                {
                    listPrinter.Add(printName);
                }
                //得到本机所有的打印机
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    // The fax check is case-sensitive, which is why "fax", "Fax" and "FAX" are
                    // tested separately along with 传真机; a mixed-case name such as "fAx" still
                    // passes. IndexOf keeps the default printer from being listed twice.
                    if (listPrinter.IndexOf(printer) <= -1 && !printer.Contains("fax") && !printer.Contains("Fax") && !printer.Contains("传真机") && !printer.Contains("FAX"))
                    {
                        listPrinter.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return listPrinter;
        }
    }
}
