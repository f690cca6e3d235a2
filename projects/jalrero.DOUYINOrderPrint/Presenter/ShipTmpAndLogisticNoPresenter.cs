// ShipTmpAndLogisticNoPresenter: the express template, printer and waybill records of the express-slip print; no part of this tool holds it,
// written after the PDD and HSQORDER tools' copies with the members OrdersPrintPresenter calls: the template is the print settings' default
// (默认快递单模板), the print settings and user configuration are read and kept, orders of one receiver are merged (UniteOrder, as the PDD
// tool's), the orders' waybill fields and the template's number record are saved through the tool's ShipTemplateService.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using DevExpress.XtraEditors;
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
        /// 打印界面中的模板、打印机视图（Start 传入）
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 当前快递单模板（视图中所选的；没有视图时为打印设置中的默认快递单模板）
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                if (LogisticNoView != null && !LogisticNoView.IsDisposed)
                {
                    return LogisticNoView.CurrentShipTemplate;
                }
                Bill_printSet printSet = _printSetService.GetPrintSet();
                return printSet == null || printSet.Defaultlogisticsid <= 0 ? null : _shipTemplateService.GetShipTemplateById(printSet.Defaultlogisticsid);
            }
        }

        /// <summary>
        /// 当前快递单打印机（视图中所选的）
        /// </summary>
        public string Printer
        {
            get { return LogisticNoView == null ? string.Empty : LogisticNoView.Printer; }
        }

        /// <summary>
        /// 打印界面中的模板、打印机视图：模板为全部快递单模板，打印机以打印设置中的快递单打印机在前
        /// </summary>
        public void Start(XtraUserControl logisticNoView, bool isShowPrinter, bool isMultiPrinter, bool isShowCount)
        {
            LogisticNoView = (ShipTmpAndLogisticNoView)logisticNoView;
            LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
            Bill_printSet printSet = _printSetService.GetPrintSet();
            LogisticNoView.InitalView(_shipTemplateService.GetAllShipTemplate(), printSet == null || string.IsNullOrEmpty(printSet.Logisticsprinters) ? string.Empty : printSet.Logisticsprinters.Split(';')[0]);
        }

        /// <summary>
        /// 选择了快递单模板和打印机
        /// </summary>
        public string Check()
        {
            if (ShipTemplate == null)
            {
                return "请选择快递单模板！";
            }
            return string.IsNullOrEmpty(Printer) ? "请选择快递单打印机！" : string.Empty;
        }

        /// <summary>
        /// 订单取所选模板的快递公司并按打印编号分组保存（订单上的运单号不变），由 OrdersPrintPresenter.AutoSaveLogisticCompany 完成
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return ObjectGetter.GetPresenter<IOrdersPrintPresenter>().AutoSaveLogisticCompany(listOrder, true, isUnite, LogisticNoView.GetPrintSettings(), ref errors);
        }

        /// <summary>
        /// 打印张数：合并时为收货人组数，否则为订单数
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            if (listOrder == null)
            {
                return 0;
            }
            return isUnite ? UniteOrder(new List<Bill_order>(listOrder)).Count : listOrder.Count;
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

        // 模板框的快递单模板管理、设置商品信息、切换网点（订单模块），打印机对应的模板
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter>().Start(templateName, isCaiNiaoPrint);
        }

        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter>().Start(template, isCaiNiao);
        }

        public void SendGoodsAddressManage(int templateId)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter>().Start(templateId);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmp();
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate();
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }
    }
}
