/*
 * Reads and saves the print-settings record through IPrintSetDao. It also builds the list of
 * printers installed on this machine, with the default printer first and fax devices left out.
 */
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using System.Drawing.Printing;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
         private IPrintSetDao _dao;

         private IShipTemplateDao _shipTemplateDao;

         public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }

         public Bill_printSet GetPrintSet()
         {
              return this._dao.GetPrintSet();
         }

         public void SavePrintSet(Bill_printSet entity)
         {
             _dao.SavePrintSet(entity);
         }

         /// <summary>
         /// 返回当前机器获取到的打印机列表
         /// </summary>
         public List<string> GetCurrentPrinters()
         {
             // An exception during the printer scan is logged, and the printers collected so far
             // are returned, so callers get a list rather than an exception.
             List<string> list = new List<string>();
             try
             {
                 //获取默认打印机
                 PrintDocument pd = new PrintDocument();
                 string defaultPrinter = pd.PrinterSettings.PrinterName;
                 // The default printer is added first unless its name is empty or contains the
                 // text shown when no default printer is set, so it heads the list.
                 if (!string.IsNullOrEmpty(defaultPrinter) 
                     && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                 {
                     list.Add(defaultPrinter);
                 }

                 string strItemPrint;
                 for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                 {
                     strItemPrint = PrinterSettings.InstalledPrinters[i];
                     // Skips the default printer that is already in the list, so it appears only
                     // once.
                     if (list.IndexOf(strItemPrint) > -1)
                     {
                         continue;
                     }

                     // Names containing fax, Fax, FAX or the Chinese term for fax machine are
                     // excluded; a mixed spelling such as fAx would still be listed.
                     if (strItemPrint.Contains("fax")
                         || strItemPrint.Contains("Fax")
                         || strItemPrint.Contains("传真机")
                         || strItemPrint.Contains("FAX")
                         )
                     {
                         continue;
                     }
                     list.Add(strItemPrint);
                 }

                 
             }
             catch (Exception err)
             {
                 Log.WriteLog(err);
             }
             return list;
         }

    }
}
