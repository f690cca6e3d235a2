/*
 * Passes reading and saving of the print setting to IPrintSetDao, and lists the printers installed
 * on the machine with the default one first.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Drawing.Printing;

namespace jalrero.AmazonOrderPrint.Service
{
    public class PrintSetService : IPrintSetService
    {
        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;
        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            _dao = dao;
            _shipTemplateDao = shipTemplateDao;
        }

        #region IPrintSetService 成员
        // 写多一层方便日志层、事务层插入
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }
        #endregion

        /// <summary>获取计算机上可用打印机，返回打印机名称</summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> sPrinters = new List<string>();
            try
            {
                PrintDocument oDoc = new PrintDocument();

                string sDefaultPrinter = oDoc.PrinterSettings.PrinterName;
                // The default printer is added first unless its name is empty or contains the text
                // 未设置默认打印机.
                if (!string.IsNullOrEmpty(sDefaultPrinter) && sDefaultPrinter.IndexOf("未设置默认打印机") <= -1) 
                    sPrinters.Add(sDefaultPrinter);

                //获取可用打印机列表
                foreach (string sPrintName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // Names already listed are skipped, as are any containing fax, Fax, FAX or
                    // 传真机; the check is case-sensitive, so other spellings such as fAx pass.
                    if (sPrinters.IndexOf(sPrintName) <= -1 && !sPrintName.Contains("fax") && !sPrintName.Contains("Fax") && !sPrintName.Contains("传真机") && !sPrintName.Contains("FAX"))
                        sPrinters.Add(sPrintName);
                }
            }
            catch (Exception oEx)
            {
                // Any exception is logged and the printers gathered before it are still returned,
                // which may be an empty list.
                Log.WriteLog(oEx);
            }
            return sPrinters;
        }
    }
}
