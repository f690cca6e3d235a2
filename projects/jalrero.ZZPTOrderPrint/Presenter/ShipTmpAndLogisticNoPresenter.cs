// ShipTmpAndLogisticNoPresenter: the express-slip template, printer and waybill numbers of the print dialogs (选择快递单模板和运单号) that
// OrdersPrintPresenter (part 162) asks; no part of this tool holds it: the Kuaishou tool's (part 222) with the members this tool's print calls.
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter
    {
        private readonly IUserConfigService _userConfigservice;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IPrintSetService _printSetService;

        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 当前选择的快递单模板
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            get { return LogisticNoView == null ? null : LogisticNoView.CurrentShipTemplate; }
        }

        /// <summary>
        /// 当前选择的打印机
        /// </summary>
        public string Printer
        {
            get { return LogisticNoView == null ? string.Empty : LogisticNoView.Printer; }
        }

        public void Start(UserControl logisticNoView)
        {
            LogisticNoView = logisticNoView as ShipTmpAndLogisticNoView;
            if (LogisticNoView != null)
            {
                LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                LogisticNoView.InitalView();
            }
        }

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        /// <summary>
        /// 合并订单：同一网店、同一收货人（手机，没有时电话）、同一地址的订单合为一组
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dictLogisticOrders = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                string key;
                if (string.IsNullOrEmpty(order.IndexReceiverName) && string.IsNullOrEmpty(order.IndexReceiverPhone) && string.IsNullOrEmpty(order.IndexReceiverAddress))
                {
                    string phone = string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile;
                    key = order.Shopid + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                }
                else
                {
                    key = order.Shopid + "_" + order.IndexReceiverName + "_" + order.IndexReceiverPhone + "_" + order.Receiverdistrict + "_" + order.IndexReceiverAddress;
                }
                if (dictLogisticOrders.ContainsKey(key))
                {
                    dictLogisticOrders[key].Add(order);
                }
                else
                {
                    dictLogisticOrders[key] = new List<Bill_order> { order };
                }
            }
            return dictLogisticOrders;
        }

        /// <summary>
        /// 按发货单号分组（快递单、发货单共用）：已打印发货单的订单保留其发货单号，其余的（合并时同一收货人的一组）取下一个九位的发货单号（用户的流水号 AppConfig/Basic/DeliverPrintNo）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> GroupByPrintNo(IList<Bill_order> listOrder, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    Add(result, order.Deliveryprintno, order);
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    newOrders.Add(order);
                }
            }
            IEnumerable<List<Bill_order>> newGroups = isUnite ? UniteOrder(newOrders).Values : newOrders.Select(o => new List<Bill_order> { o });
            long deliverPrintNo = DataConvert.ToLong(GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (List<Bill_order> orders in newGroups)
            {
                deliverPrintNo++;
                foreach (Bill_order order in orders)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                    Add(result, order.Deliveryprintno, order);
                }
            }
            SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", string.Format("{0:d9}", deliverPrintNo));
            return result;
        }

        private static void Add(Dictionary<string, IList<Bill_order>> groups, string key, Bill_order order)
        {
            if (!groups.ContainsKey(key))
            {
                groups[key] = new List<Bill_order>();
            }
            groups[key].Add(order);
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
