/*
 * Reads and saves the print settings through the injected print-set DAO and lists the printers on
 * this machine. The list puts the system default printer first, then adds each installed printer
 * not already present, skipping fax devices. Any exception during enumeration is logged, and
 * whatever was collected before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.MLSOrderPrint.IService;
using jalrero.MLSOrderPrint.IDao;
using jalrero.MLSOrderPrint.DbEntity;

namespace jalrero.MLSOrderPrint.Service
{
    public class PrintSetService : jalrero.MLSOrderPrint.IService.IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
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
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// 获取打印机清单
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> result = new List<string>();
            try
            {
                //获取默认打印机
                System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
                string str = p.PrinterSettings.PrinterName;
                // A default printer name containing the not-set marker text is dropped, so no
                // placeholder entry reaches the list.
                if (!string.IsNullOrEmpty(str) && str.IndexOf("未设置默认打印机") <= -1)
                {
                    result.Add(str);
                }

                //获取本机打印机列表
                foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // The fax filter matches only the casings fax, Fax, FAX and the Chinese term,
                    // so other casings pass through.
                    if (result.IndexOf(fPrinterName) <= -1 && !fPrinterName.Contains("fax") && !fPrinterName.Contains("Fax") && !fPrinterName.Contains("传真机") && !fPrinterName.Contains("FAX"))
                    {
                        result.Add(fPrinterName);
                    }

                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return result;
        }
    }
}
