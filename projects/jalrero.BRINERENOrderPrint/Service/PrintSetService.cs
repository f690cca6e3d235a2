/*
 * Loads and saves the single print-settings record through the print-set DAO, and lists the
 * printers on this machine for selection. GetCurrentPrinters puts the default printer first, then
 * adds the installed printers without repeats and without fax devices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class PrintSetService : IService.IPrintSetService, Renrafen.ToolBox.Common.IServiceBase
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
            this._dao.SavePrintSet(entity);
        }

        //得到当前有哪些打印机
        public List<string> GetCurrentPrinters()
        {
            List<string> Printers = new List<string>();
            try
            {
                PrintDocument fPrintDocument = new PrintDocument();
                // The PrinterName of a fresh PrintDocument is the system default printer; a name
                // carrying the fixed "no default printer" marker is treated as having no default.
                string DefaultPrinter = fPrintDocument.PrinterSettings.PrinterName;
                //未设置打印机状态下，excel打印单例不显示下拉菜单
                if (!string.IsNullOrEmpty(DefaultPrinter) && DefaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    Printers.Add(DefaultPrinter);
                }
                foreach (string fPrinter in PrinterSettings.InstalledPrinters)
                {
                    // The IndexOf check keeps the default printer from appearing twice; Contains
                    // is case-sensitive, so the fax filter tests several spellings.
                    if (Printers.IndexOf(fPrinter) <= -1
                        && !fPrinter.Contains("fax") 
                        && !fPrinter.Contains("Fax")
                        && !fPrinter.Contains("传真机")
                        && !fPrinter.Contains("FAX"))
                    {
                        Printers.Add(fPrinter);
                    }

                }
                
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
            }
            return Printers;
        }
    }
}
