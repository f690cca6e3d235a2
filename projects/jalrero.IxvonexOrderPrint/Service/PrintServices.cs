// UserConfigService, ShipTemplateService, PrintSetService: this tool's user settings, express-slip templates and print settings over its daos
// (UserConfigDao, ShipTemplateDao, PrintSetDao); no part of this tool holds them, written after the Kuaishou tool's (part 109).
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class UserConfigService : IUserConfigService, IServiceBase
    {
        private readonly IUserConfigDao _dao;

        public UserConfigService(IUserConfigDao dao)
        {
            _dao = dao;
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _dao.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _dao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }

    public class ShipTemplateService : IShipTemplateService, IServiceBase
    {
        private readonly IShipTemplateDao _dao;

        public ShipTemplateService(IShipTemplateDao dao)
        {
            _dao = dao;
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _dao.GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetPrinterToTem()
        {
            return _dao.GetPrinterToTem();
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmps()
        {
            return _dao.GetAllPrinterToTmps();
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _dao.SavePrinterToTmp(listPrinterToTmp);
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                return;
            }
            foreach (Sys_shipTemplate t in listShipTemplate)
            {
                _dao.SaveShipTemplate(t);
            }
        }

        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _dao.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _dao.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNo(listOrder);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _dao.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _dao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _dao.IsDzmd(shipCompanyname);
        }
    }

    public class PrintSetService : IPrintSetService, IServiceBase
    {
        private readonly IPrintSetDao _dao;

        public PrintSetService(IPrintSetDao dao)
        {
            _dao = dao;
        }

        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _dao.SavePrintSet(entity);
        }

        /// <summary>
        /// 本机的打印机（默认打印机在前，传真机除外）
        /// </summary>
        public List<string> GetCurrentPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                System.Drawing.Printing.PrintDocument d = new System.Drawing.Printing.PrintDocument();
                string defaultName = d.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultName) && defaultName.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(defaultName);
                }
                foreach (string p in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (printers.IndexOf(p) <= -1)
                    {
                        if (p.Contains("fax") || p.Contains("Fax") || p.Contains("传真机") || p.Contains("FAX"))
                        {
                            continue;
                        }
                        printers.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return printers;
        }
    }
}

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 发货人选择：默认发货人，按编号取发货人，保存订单的发货人
    /// </summary>
    public class ChooseSalerService : IChooseSalerService, IServiceBase
    {
        private readonly IChooseSalerDao _dao;

        public ChooseSalerService(IChooseSalerDao dao)
        {
            _dao = dao;
        }

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _dao.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _dao.GetDeliveryAddress(id);
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            _dao.SaveOrder(orders);
        }
    }

    /// <summary>
    /// 发货单模板与打印状态
    /// </summary>
    public class ChoosePrinterAndTmpService : IChoosePrinterAndTmpService, IServiceBase
    {
        private readonly IChoosePrinterAndTmpDao _dao;

        public ChoosePrinterAndTmpService(IChoosePrinterAndTmpDao dao)
        {
            _dao = dao;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _dao.GetAllSysInvoiceTmp();
        }

        public void UpdateOrders(IList<Bill_order> billOrders)
        {
            _dao.UpdateOrders(billOrders);
        }
    }
}
