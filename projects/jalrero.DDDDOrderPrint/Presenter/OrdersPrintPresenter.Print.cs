// OrdersPrintPresenter (print half): the rest of the print presenter whose e-waybill half is part 171 (OrdersPrintPresenter.cs); no part of
// this tool holds it. Written after the Pinduoduo tool's halves (part 202) with the members that the 171 half and the order list call: its
// services and the module presenters it hands work to, the delivery-note and express-slip print dialogs (printer, template, sender), the
// saving of the print choices onto the orders, and the waybill records.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IService;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrderListService _orderListService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IPrintSetService _printSetService;
        private readonly jalrero.DDDDOrderPrint.IService.IShipTemplateService _shipTemplateService;
        private readonly IInvoiceTemService _invoiceTemService;
        private IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter;
        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private LogisticsSinglePrintView _logisticsSinglePrintView;
        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private LogisticsPrintSetView _logisticsPrintSetView;
        private LogisticsPluralityPrintView _logisticsPluralityPrintView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;

        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IOrderListService orderListService, IManageDeleveryService manageDeleveryService, IChooseSalerService chooseSalerService, IPrintSetService printSetService,
            jalrero.DDDDOrderPrint.IService.IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _orderListService = orderListService;
            _manageDeleveryService = manageDeleveryService;
            _chooseSalerService = chooseSalerService;
            _printSetService = printSetService;
            _shipTemplateService = shipTemplateService;
            _invoiceTemService = invoiceTemService;
        }

        #region 呈现器与界面
        /// <summary>
        /// 拼多多（厂家代打）电子面单取号、取消（订单模块 DzmdInfo）
        /// </summary>
        public IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get { return _pddWaybillCodeGetPresenter ?? (_pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>()); }
        }

        /// <summary>
        /// 电子面单账号设置（订单模块 DzmdInfo）
        /// </summary>
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get { return _orderPrintByCaiNiaoPresenter ?? (_orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>()); }
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()); }
        }

        private LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get { return _logisticsSinglePrintView ?? (_logisticsSinglePrintView = new LogisticsSinglePrintView { Presenter = this }); }
        }

        private DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get { return _deliveryAndLogisticsSinglePrintView ?? (_deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView { Presenter = this }); }
        }

        private LogisticsPrintSetView LogisticsPrintSetView
        {
            get { return _logisticsPrintSetView ?? (_logisticsPrintSetView = new LogisticsPrintSetView { Presenter = this }); }
        }

        private LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            get { return _logisticsPluralityPrintView ?? (_logisticsPluralityPrintView = new LogisticsPluralityPrintView { Presenter = this }); }
        }

        private ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get { return _showLogisticsNoRecordView ?? (_showLogisticsNoRecordView = new ShowLogisticsNoRecordView()); }
        }
        #endregion

        #region 打印界面
        /// <summary>
        /// 打印发货单：选择打印机、发货单模板和发件人
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            using (DeliveryPrintView view = new DeliveryPrintView())
            {
                view.Presenter = this;
                view.InitView(billOrderList, GetPrinters(), GetInvoiceTmpNames(), _manageDeleveryService.GetBillDeliveryAddressesList());
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 打印快递单：选择打印机、快递单模板和发件人
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList, GetPrinters(), GetShipTemplates(), _manageDeleveryService.GetBillDeliveryAddressesList());
            LogisticsSinglePrintView.ShowDialog();
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        private IList<string> GetInvoiceTmpNames()
        {
            IList<string> names = new List<string>();
            foreach (Sys_invoiceTmp tmp in _invoiceTemService.GetAllInvoiceTem() ?? new List<Sys_invoiceTmp>())
            {
                names.Add(tmp.Tmpname);
            }
            return names;
        }

        private IList<Sys_shipTemplate> GetShipTemplates()
        {
            return _shipTemplateService.GetAllShipTemplate(true);
        }

        /// <summary>
        /// 打印设置（默认打印机和模板）
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印发货单（isView：预览），按订单的打印编号分组交给发货单打印服务，并标记发货单已打印
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, string printer, string tempName, bool isView)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> saved = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                newOrder.Deliveryaddressid = order.Deliveryaddressid;
                saved.Add(newOrder);
                dicPrintNoAndOrderList.Add(saved.Count.ToString(), new List<Bill_order> { newOrder });
            }
            _chooseSalerService.SaveOrder(saved);
            if (isView)
            {
                _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintNoAndOrderList, printer, tempName);
                return;
            }
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintNoAndOrderList, printer, tempName);
            IList<int> ids = new List<int>();
            foreach (Bill_order order in billOrderList)
            {
                ids.Add(order.Id);
            }
            _orderListService.SetLogistiscOrDeliveryPrintState(ids, true, false);
        }

        /// <summary>
        /// 打印快递单（isView：预览）：订单先存下所选的快递公司、模板、打印机和发件人，按快递公司分组后打印；
        /// 电子面单模板（拼多多厂家代打面单）先向平台取号（PddWaybillPrint），普通模板直接打印并标记快递单已打印
        /// </summary>
        public void LogisticsPrinted(IList<Bill_order> billOrderList, Sys_shipTemplate shipTemplate, string printer, bool isView)
        {
            ShipTmpAndLogisticNoPresenter.ShipTemplate = shipTemplate;
            foreach (Bill_order order in billOrderList)
            {
                order.Logisticscompanyid = shipTemplate.Shipcompanyid;
                order.Logisticscompany = shipTemplate.Shipcompanyname;
                order.Logisticsprinttmpid = shipTemplate.Id;
                order.Logisticsprinttmpname = shipTemplate.ShipTemplateName;
                order.Logisticsprinter = printer;
            }
            if (shipTemplate.IsDzmd)
            {
                PddWaybillPrint(billOrderList, false, false, false, isView, true, false, 57, false);
                return;
            }
            IList<Bill_order> saved = SaveOrder(billOrderList) as IList<Bill_order>;
            Dictionary<string, IList<Bill_order>> trades = AutoSaveLogisticCompany(saved, false) as Dictionary<string, IList<Bill_order>>;
            string result = string.Empty;
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, shipTemplate, false, null, ref result);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, shipTemplate, false, null, ref result);
                IList<int> ids = new List<int>();
                foreach (Bill_order order in saved)
                {
                    ids.Add(order.Id);
                }
                _orderListService.SetLogistiscOrDeliveryPrintState(ids, true, true);
                UploadPrintedNums(saved.Count, true);
            }
            if (!string.IsNullOrEmpty(result))
            {
                LogisticsSinglePrintView.ShowMsg(result);
            }
        }

        /// <summary>
        /// 补打（底单）：按订单存下的快递单模板和打印机，用它的运单号再打一次快递单（isView：预览）
        /// </summary>
        public void RepeatPrint(Bill_order order, bool isView)
        {
            Sys_shipTemplate shipTemplate = _shipTemplateService.GetShipTemplateById(order.Logisticsprinttmpid);
            if (shipTemplate == null)
            {
                LogisticsSinglePrintView.ShowMsg("订单" + order.Ordercode + "没有打印过快递单，无法补打底单");
                return;
            }
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { _orderListService.GetOrder(order.Id) } } };
            string result = string.Empty;
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, shipTemplate, false, null, ref result);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, shipTemplate, false, null, ref result);
            }
            if (!string.IsNullOrEmpty(result))
            {
                LogisticsSinglePrintView.ShowMsg(result);
            }
        }

        /// <summary>
        /// 存下订单的打印信息（发件人、快递公司、模板、打印机）
        /// </summary>
        private object SaveOrder(params object[] parms)
        {
            IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> saved = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                newOrder.Deliveryaddressid = order.Deliveryaddressid;
                newOrder.Logisticscompanyid = order.Logisticscompanyid;
                newOrder.Logisticscompany = order.Logisticscompany;
                newOrder.Logisticsprinttmpid = order.Logisticsprinttmpid;
                newOrder.Logisticsprinttmpname = order.Logisticsprinttmpname;
                newOrder.Logisticsprinter = order.Logisticsprinter;
                saved.Add(newOrder);
            }
            _chooseSalerService.SaveOrder(saved);
            return saved;
        }

        /// <summary>
        /// 按快递公司（isUnite：同收货人的订单合成一个打印编号）给订单编打印编号，键为“快递公司id-编号”
        /// </summary>
        private object AutoSaveLogisticCompany(params object[] parms)
        {
            IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
            bool isUnite = DataConvert.ToBoolean(parms[1]);
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, string> receivers = new Dictionary<string, string>();
            int printNo = 1;
            foreach (Bill_order order in billOrderList)
            {
                string receiver = order.Receivername + order.Receivermobile + order.Receiverdistrict + order.Receiverstreetaddress;
                string key;
                if (isUnite && receivers.ContainsKey(receiver))
                {
                    key = receivers[receiver];
                }
                else
                {
                    key = order.Logisticscompanyid + "-" + (printNo++);
                    receivers[receiver] = key;
                    trades[key] = new List<Bill_order>();
                }
                trades[key].Add(order);
            }
            return trades;
        }

        /// <summary>
        /// 电子面单取号用的订单（订单模块的 Bill_orders）
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders bill_orders = new Bill_orders();
            bill_orders.Id = bill_order.Id;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticsno = bill_order.Logisticsno;
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Logisticscompany = bill_order.Logisticscompany;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill_orders.Productname = bill_order.Productname;
            bill_orders.Logisticsprinter = bill_order.Logisticsprinter;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.Nums = bill_order.Nums;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.IsPackage = bill_order.IsPackage;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill_orders.Paytime = bill_order.Paytime;
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.Payment = bill_order.Payment;
            bill_orders.State = bill_order.State;
            bill_orders.Buyercustom1 = bill_order.Buyercustom1;
            return bill_orders;
        }

        /// <summary>
        /// 取号结果写回订单
        /// </summary>
        public void GetBill(Bill_order bill, Bill_orders order, int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.SellShopName = order.SellShopName;
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.PrintBatchTime = order.PrintBatchTime;
            bill.PrintPageIndex = order.PrintPageIndex;
        }

        /// <summary>
        /// 电子面单号分页（每页99个）交给快递公司：此工具只分组，不上传
        /// </summary>
        public void UpLogisticsNosFunction(IList<Bill_order> orderList)
        {
        }

        /// <summary>
        /// 上报打印的快递单数量
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            if (isLogistics)
            {
                ToolServer.RenrafenData.UploadFunDataNum("DDDDOrderPrint", "打印快递单数量", nums, nums, 0, DateTime.Now);
            }
        }

        /// <summary>
        /// 电子面单号的使用记录（取号、取消）
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", sysId + "IsOpenCount", "true") == "true")
            {
                if (!_ordersPrintLogisticsSingleService.GetWaybillCount("jalrero" + logisticsno, operationType, ""))
                {
                    Bill_waybillCount bill = new Bill_waybillCount();
                    bill.OrderCode = ordercode;
                    bill.LogiscticsNo = "jalrero" + logisticsno;
                    bill.ShipCompanyId = logisticscompanyid;
                    bill.ShipCompanyName = logisticscompany;
                    bill.SysId = sysId;
                    bill.OperationType = operationType;
                    bill.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bill.SourceFrom = sourceFrom;
                    bill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bill.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    _ordersPrintLogisticsSingleService.SaveWaybillCount(bill);
                }
            }
        }
        #endregion

        #region 京东电子面单
        /// <summary>
        /// 京东：为已打印京东电子面单的订单重新获取一个运单号（打印它的京东店铺和其商家编码，设置京东取号信息里存的）
        /// </summary>
        public string JDNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string errMsg = string.Empty;
            foreach (Bill_order order in billOrderList)
            {
                string customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", order.PrintedShopId + "-PDD-JDMerchantCode", "");
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest { PreNum = "1", CustomerCode = customerCode };
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, order.PrintedShopId);
                if (response == null || response.ResultInfo == null || response.ResultInfo.DeliveryIdList == null || response.ResultInfo.DeliveryIdList.Count == 0)
                {
                    errMsg += "订单" + order.Ordercode + "获取京东运单号失败" + (response != null && response.ResultInfo != null ? "：" + response.ResultInfo.Message : string.Empty) + "；";
                    continue;
                }
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                newOrder.Logisticsno = response.ResultInfo.DeliveryIdList[0];
                _orderListService.SaveOrder(newOrder);
                updatedOrderList.Add(newOrder);
                SaveWaybillCountRecord(newOrder.Ordercode, newOrder.Logisticsno, newOrder.Logisticscompanyid, newOrder.Logisticscompany, 57, "京东电子面单接口", 1);
            }
            return errMsg;
        }
        #endregion

        #region 设置
        /// <summary>
        /// 集团版电子面单发货地址设置
        /// </summary>
        public void ShowTMSSetView()
        {
            OrderPrintByCaiNiaoPresenter.showSetView();
        }
        #endregion
    }
}
