// PrintSetService: no part of this tool holds it; written after the Taobao order tool's PrintSetService (projects/jalrero.OrderPrint/Service/PrintSetService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 打印机设置业务逻辑
    /// </summary>
    public class PrintSetService:IPrintSetService, IServiceBase
    {
        /// <summary>
        /// 数据访问层
        /// </summary>
        private IPrintSetDao _dao;

        /// <summary>
        /// 模版数据访问层
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// 构建函数
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="shipTemplateDao"></param>
        public PrintSetService(IPrintSetDao dao, IShipTemplateDao shipTemplateDao)
        {
            // Both data access objects are stored as given, with no null check, so a null argument
            // only fails when a method first uses it.
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
        }
        /// <summary>
        /// 获取打印机设置
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }
        /// <summary>
        /// 保存打印机设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            this._dao.SavePrintSet(entity);
        }
        /// <summary>
        /// 获取电脑本机上安装的所有打印机。
        /// </summary>
        /// <returns></returns>
        public List<string> GetCurrentPrinters()
        {
            // The default printer is added first, so it always heads the list when it is set.
            List<string> list = new List<string>();
            try
            {

                // A new PrintDocument points at the system default printer, so its PrinterName is
                // the current default.
                PrintDocument doc = new PrintDocument();
                string value = doc.PrinterSettings.PrinterName;
                // A name that contains the "未设置默认打印机" text is treated as no default printer and is
                // left out.
                if (!string.IsNullOrEmpty(value) && value.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(value);
                }
                // The IndexOf check skips the default printer already added, so no name appears
                // twice.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    //排除传真机
                    if (list.IndexOf(printer) <= -1 && !printer.Contains("fax") && !printer.Contains("Fax") && !printer.Contains("传真机") && !printer.Contains("FAX"))
                    {
                        list.Add(printer);
                    }
                }
            }
            catch (Exception ex) {
                 // On any failure the error is logged and the printers gathered so far are
                 // returned, which may be an empty list.
                 Log.WriteLog(ex);
            }

            return list;
        }
    }
}
