/*
 * Reads and saves print settings through IPrintSetDao, and lists the local printers that can be
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Drawing.Printing;
using Renrafen.CommonUtil;


namespace jalrero.DDDDOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        #region 属性
        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;
        #endregion

        #region 构造
        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            _dao = dao;
            _shipTemplateDao = shipTemplateDao;
        }
        #endregion

        #region 打印设置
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
        #endregion

        /// <summary>
        /// 获取本地打印机名称
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurrentPrinters()
        {
            List<string> printerNames = new List<string>();
            try
            {
                // The default printer goes first in the list. It is left out when its name is
                // empty or contains the text 未设置默认打印机.
                string defaultPrinter = new PrintDocument().PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    printerNames.Add(defaultPrinter);
                }

                foreach (string strPter in PrinterSettings.InstalledPrinters)
                {
                    // Adds each installed printer once, skipping the default already added and any
                    // name containing fax in lower, title or upper case, or 传真机. A default P1 with
                    // installed P1, Fax1 and P2 gives P1, P2.
                    if (printerNames.IndexOf(strPter) <= -1 && !strPter.Contains("fax") && !strPter.Contains("Fax") && !strPter.Contains("传真机") && !strPter.Contains("FAX"))
                    {
                        printerNames.Add(strPter);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, and the printers gathered before the failure are still
                // returned.
                Log.WriteLog(ex);
            }
            return printerNames;
        }
    }
}
