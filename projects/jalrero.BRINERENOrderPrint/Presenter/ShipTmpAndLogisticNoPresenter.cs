// ShipTmpAndLogisticNoPresenter: the express template and printer of the print jobs and the couriers of the ship dialogs; no part of this tool
// holds it, written after the Kuaishou and Douyin factory tools' copies with the members this tool's callers use: the template and printer
// are those of the print settings (默认快递单模板, 快递单打印机), the orders to print take the template's courier, and are grouped for the print
// (merged: one group per receiver).
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Presenter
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

        /// <summary>
        /// 快递单打印机（打印设置）
        /// </summary>
        public string Printer
        {
            get
            {
                Bill_printSet printSet = _printSetService.GetPrintSet();
                return printSet == null ? string.Empty : printSet.Logisticsprinters;
            }
        }

        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 订单取当前模板的快递公司并保存，按打印分组（合并时同一收货人为一组）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool isContainEmpty, out string errors)
        {
            errors = string.Empty;
            Sys_shipTemplate template = ShipTemplate;
            Dictionary<string, IList<Bill_order>> groups = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                if (template != null)
                {
                    order.Logisticscompanyid = template.Shipcompanyid;
                    order.Logisticscompany = template.Shipcompanyname;
                }
                if (!isContainEmpty && string.IsNullOrEmpty(order.Logisticscompany))
                {
                    errors += order.Ordercode + "没有快递公司;";
                    continue;
                }
                string key = isUnite ? order.Shopid + "|" + order.Receivername + "|" + order.Receivermobile + "|" + order.Receiverdistrict + order.Receiverstreetaddress : order.Ordercode;
                IList<Bill_order> group;
                if (!groups.TryGetValue(key, out group))
                {
                    group = new List<Bill_order>();
                    groups.Add(key, group);
                }
                group.Add(order);
            }
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
            return groups;
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
