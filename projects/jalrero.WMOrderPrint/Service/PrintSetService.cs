// PrintSetService: the tool's print setting over its PrintSetDao (part 087) and the machine's printers; no part of this tool holds it,
// written after the Meilishuo and Kuaishou tools' (parts 057, 109), which take a ship-template dao this tool has not.
using System;
using System.Collections.Generic;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.WMOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        private IPrintSetDao _dao;

        public PrintSetService(IPrintSetDao dao)
        {
            _dao = dao;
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
        /// 获取打印机清单：默认打印机在前，不含传真机
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> result = new List<string>();
            try
            {
                System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
                string str = p.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(str) && str.IndexOf("未设置默认打印机") <= -1)
                {
                    result.Add(str);
                }
                foreach (string fPrinterName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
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
