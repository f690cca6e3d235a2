// ShipTmpAndLogisticNoPresenter: the express template, printer and waybill records of the express-slip print; no part of this tool holds it,
// written after the PDD and HSQORDER tools' copies with the members OrdersPrintPresenter calls: the template is the print settings' default
// (默认快递单模板), the print settings and user configuration are read and kept, orders of one receiver are merged (UniteOrder, as the PDD
// tool's), the orders' waybill fields and the template's number record are saved through the tool's ShipTemplateService.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IPrintSetService _printSetService;

        public ShipTmpAndLogisticNoPresenter(IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 当前快递单模板（打印设置中的默认快递单模板）
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                Bill_printSet printSet = _printSetService.GetPrintSet();
                return printSet == null || printSet.Defaultlogisticsid <= 0 ? null : _shipTemplateService.GetShipTemplateById(printSet.Defaultlogisticsid);
            }
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        public string GetUserConfig(string configType, string configGroup, string configKey, string defaultValue)
        {
            return ToolServer.ConfigData.GetUserConfig(configType, configGroup, configKey, defaultValue);
        }

        public void SaveUserConfig(string configType, string configGroup, string configKey, string value)
        {
            ToolServer.ConfigData.SetUserConfig(configType, configGroup, configKey, value);
        }

        /// <summary>
        /// 合并订单：同一网店、收货人、电话（手机优先）和地址的订单为一组
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dictLogisticOrders = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                string phone = string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile;
                string key = order.Shopid + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                List<Bill_order> group;
                if (!dictLogisticOrders.TryGetValue(key, out group))
                {
                    group = new List<Bill_order>();
                    dictLogisticOrders[key] = group;
                }
                group.Add(order);
            }
            return dictLogisticOrders;
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo entity)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(entity);
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate> { template });
        }
    }
}
