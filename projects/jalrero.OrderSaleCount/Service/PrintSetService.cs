/*
 * Reads and saves the print settings through the print-set DAO, and lists the printers available
 * on this machine through System.Drawing.Printing. The ship-template DAO is received in the
 * constructor and kept in a field.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ´òÓ¡ÉèÖÃ×é¼þµÄ·þÎñ²ã
    /// </summary>
    public class PrintSetService : IPrintSetService
    {
        private IPrintSetDao _dao;
        private IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// ´òÓ¡ÉèÖÃ×é¼þµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="dao">´òÓ¡ÉèÖÃ×é¼þµÄ·ÃÎÊ²ã</param>
        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// »ñÈ¡´òÓ¡ÉèÖÃ
        /// </summary>
        /// <returns>´òÓ¡ÉèÖÃ</returns>
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }
        /// <summary>
        /// ±£´æ´òÓ¡ÉèÖÃ
        /// </summary>
        /// <param name="entity">´òÓ¡ÉèÖÃ</param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// Builds a list of printer names with the default printer first, followed by every other
        /// installed printer exactly once.
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> orderPrinters = new List<string>();
            try
            {
                // A new PrintDocument's PrinterSettings point at the system default printer, which
                // supplies the default name.
                PrintDocument docPrintter = new PrintDocument();
                string defaultPrter = docPrintter.PrinterSettings.PrinterName;
                // The default is skipped if its name is empty or contains the marker string
                // checked here, so only a named default is put first.
                if (!string.IsNullOrEmpty(defaultPrter) && defaultPrter.IndexOf("未设置默认打印机") <= -1)
                {
                    orderPrinters.Add(defaultPrter);
                }
                foreach (string allPrter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // IndexOf returning -1 means the name is not in the list yet, which keeps the
                    // default from appearing twice.
                    if (orderPrinters.IndexOf(allPrter) <= -1)
                    {
                        orderPrinters.Add(allPrter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and the names gathered so far are still returned, possibly
                // as an empty list.
                Log.WriteLog(ex);
            }
            return orderPrinters;
        }

    }
}
