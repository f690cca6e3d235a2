// OrdersPrintPresenter (main half): the constructor, fields, presenters and print dialogs of the print presenter whose Pinduoduo e-waybill half is
// part 193 (OrdersPrintPresenter.cs), and the members the order list and that half call which no part of this tool holds. This tool's copy of the
// free-order tool's main half (projects/jalrero.WeldeNo/Presenter, after the order query tool's halves, part 069, and the Taobao tool's, part 164),
// with the express-slip print of the free-order tool's half (part 215, LogisticsPrinted/LogisticsPrintedView), the e-waybill print handed to the
// Pinduoduo half (PddWaybillPrint: 拼多多 or 非拼多多 account by the 提示设置 choice), the waybill records and the local reach check (Taobao, part 164).
using System;
using System.Collections.Generic;
using System.Threading;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;

namespace jalrero.YZOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrderListService _orderListService;
        private readonly IManageDeleveryService _manageDeleveryService;


        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrderListService orderListService,
            IManageDeleveryService manageDeleveryService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _orderListService = orderListService;
            _manageDeleveryService = manageDeleveryService;
        }

        #region 呈现器
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()); }
        }

        private IChooseSalerPresenter _chooseSalerPresenter;
        public IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        private IChooseSalerPresenter _ChooseSalerPresenter
        {
            get { return ChooseSalerPresenter; }
        }

        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        public IChoosePrinterAndTmpPresenter ChoosePrinterAndTmpPresenter
        {
            get { return _choosePrinterAndTmpPresenter ?? (_choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>()); }
        }

        private ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get { return ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>(); }
        }

        private IDefaultProvincePresenter DefaultProvincePresenter
        {
            get { return ObjectGetter.GetPresenter<IDefaultProvincePresenter>(); }
        }

        private IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>(); }
        }

        private IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get { return ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>(); }
        }
        #endregion

        #region 打印界面
        private LogisticsSinglePrintView _logisticsSinglePrintView;
        private LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get { return _logisticsSinglePrintView ?? (_logisticsSinglePrintView = new LogisticsSinglePrintView { Presenter = this }); }
        }

        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get { return _deliveryAndLogisticsSinglePrintView ?? (_deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView { Presenter = this }); }
        }

        private LogisticsPrintSetView _logisticsPrintSetView;
        private LogisticsPrintSetView LogisticsPrintSetView
        {
            get { return _logisticsPrintSetView ?? (_logisticsPrintSetView = new LogisticsPrintSetView { Presenter = this }); }
        }

        private ProvincesOrderListView _provincesOrderListView;
        private ProvincesOrderListView ProvincesOrderListView
        {
            get { return _provincesOrderListView ?? (_provincesOrderListView = new ProvincesOrderListView()); }
        }

        private LogisticsPluralityPrintView _logisticsPluralityPrintView;
        private LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            get { return _logisticsPluralityPrintView ?? (_logisticsPluralityPrintView = new LogisticsPluralityPrintView { Presenter = this }); }
        }

        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get { return _showLogisticsNoRecordView ?? (_showLogisticsNoRecordView = new ShowLogisticsNoRecordView()); }
        }

        private static IList<int> GetShopIds(IList<Bill_order> billOrderList)
        {
            IList<int> shopIds = new List<int>();
            foreach (Bill_order order in billOrderList)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            return shopIds;
        }

        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList);
            ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 多台打印机打印：模板的打印机按打印机与模板的对应（ShipTmpAndLogisticNoView 的多打印机方式）
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            LogisticsPluralityPrintView.InitView(billOrderList);
            ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPluralityPrintView.ShipTmpAndLogisticNoView, true, true, false);
            LogisticsPluralityPrintView.ShowDialog();
        }

        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            StartDeliveryAndLogisticsSingleView(billOrderList);
        }

        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            using (DeliveryPrintView view = new DeliveryPrintView { Presenter = this })
            {
                view.InitView(billOrderList);
                ChooseSalerPresenter.Start(view.ChooseSalerView1, GetShopIds(billOrderList));
                ChoosePrinterAndTmpPresenter.Start(view.ChoosePrinterAndTmpView1);
                view.ShowDialog();
            }
        }
        #endregion

        #region 发货单
        /// <summary>
        /// 打印发货单（isView：预览）：订单记下发货人，按打印单号分组（isUnite 合并收货人相同的），交给发货单打印服务；打印时订单（列表所持的，
        /// 如订单查询工具的）记为发货单已打印
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            IList<Bill_order> orders = _ChooseSalerPresenter.SaveOrder(billOrderList, !isView);
            Dictionary<string, IList<Bill_order>> printAndUnitedOrders = ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(orders, !isView, isUnite);
            if (isView)
            {
                _ordersPrintDeliveryService.DeliveryPrintedView(printAndUnitedOrders, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
                return;
            }
            _ordersPrintDeliveryService.DeliveryPrinted(printAndUnitedOrders, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
            UploadPrintedNums(orders.Count, false);
        }

        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            ToolServer.RenrafenData.UploadFunDataNum("YZOrderPrint", isLogistics ? "打印快递单数量" : "打印发货单数量", nums, nums, 0, DateTime.Now);
        }
        #endregion

        #region 到达地检查
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (var order in dic.Keys)
            {
                newDic[GetConvertOrder(order)] = dic[order];
            }
            return newDic;
        }

        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, LogisticsPartner> newDic = new Dictionary<Bill_order, LogisticsPartner>();
            foreach (var order in dic.Keys)
            {
                foreach (var reasonOrder in reasonDic.Keys)
                {
                    if (order.Ordercode == reasonOrder.Ordercode)
                    {
                        newDic[reasonOrder] = dic[order];
                        break;
                    }
                }
            }
            return newDic;
        }

        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, bool> dic)
        {
            Dictionary<Bill_order, bool> newDic = new Dictionary<Bill_order, bool>();
            foreach (var order in dic.Keys)
            {
                foreach (var reasonOrder in reasonDic.Keys)
                {
                    if (order.Ordercode == reasonOrder.Ordercode)
                    {
                        newDic[reasonOrder] = dic[order];
                        break;
                    }
                }
            }
            return newDic;
        }

        /// <summary>
        /// 订单转为订单模块的 Bill_orders（电子面单取号、到达地检查用）
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> list = new List<Bill_orders>();
            foreach (Bill_order order in bill_orderlist)
            {
                list.Add(GetConvertOrder(order));
            }
            return list;
        }

        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders o = new Bill_orders();
            o.Id = bill_order.Id;
            o.Shopid = bill_order.Shopid;
            o.Receiverdistrictid = bill_order.Receiverdistrictid;
            o.Deliveryaddressid = bill_order.Deliveryaddressid;
            o.Receivermobile = bill_order.Receivermobile;
            o.Receiverphone = bill_order.Receiverphone;
            o.Logisticscompanyid = bill_order.Logisticscompanyid;
            o.Logisticsno = bill_order.Logisticsno;
            o.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            o.Receivername = bill_order.Receivername;
            o.Buyernick = bill_order.Buyernick;
            o.Logisticscompany = bill_order.Logisticscompany;
            o.Ordercode = bill_order.Ordercode;
            o.Islogisticsprinted = bill_order.Islogisticsprinted;
            o.Productname = bill_order.Productname;
            o.Logisticsprinter = bill_order.Logisticsprinter;
            o.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            o.Nums = bill_order.Nums;
            o.Buyermessage = bill_order.Buyermessage;
            o.Orderremark = bill_order.Orderremark;
            o.Receiverdistrict = bill_order.Receiverdistrict;
            o.IsPackage = bill_order.IsPackage;
            o.PrintedShopId = bill_order.PrintedShopId;
            o.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            o.Payment = bill_order.Payment;
            return o;
        }

        /// <summary>
        /// 到达地接口的结果（键为 Bill_orders）换回此工具的订单
        /// </summary>
        private Bill_order GetConvertOrder(Bill_orders bill_orders)
        {
            Bill_order o = _orderListService.GetOrder(bill_orders.Id) ?? new Bill_order { Id = bill_orders.Id };
            o.Ordercode = bill_orders.Ordercode;
            return o;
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
        /// 电子面单号的使用记录（取号 1、取消 2），开启电子面单统计时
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

        /// <summary>
        /// 本地到达地检查（全峰等不走到达地接口的快递）：备注、留言里标出的快递与模板设置的省份；结果同到达地接口：
        /// {原因, 网点信息, 是否可达, 订单, 不可达数}
        /// </summary>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> billOrderList)
        {
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            Dictionary<Bill_order, bool> dic = new Dictionary<Bill_order, bool>();
            string company = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            int wrong = 0;
            foreach (Bill_order order in billOrderList)
            {
                string reason = string.Empty;
                IList<string> remarked = CheckRemark(order.Orderremark ?? string.Empty);
                if (remarked.Count > 0 && !remarked.Contains(company))
                {
                    reason = "来自卖家备注";
                }
                IList<string> messaged = CheckRemark(order.Buyermessage ?? string.Empty);
                if (messaged.Count > 0 && !messaged.Contains(company))
                {
                    reason += (reason.Length > 0 ? ", " : "") + "来自买家留言";
                }
                if (!CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, order.Receiverdistrict))
                {
                    reason += (reason.Length > 0 ? ", " : "") + "来自省份默认快递";
                }
                dic[order] = reason.Length == 0;
                dicReason[order] = reason;
                if (reason.Length > 0)
                {
                    wrong++;
                }
            }
            return new object[] { dicReason, new Dictionary<Bill_order, LogisticsPartner>(), dic, billOrderList, wrong };
        }

        private string GetShipCompanyCode(int id)
        {
            var result = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return result.Value;
        }

        /// <summary>
        /// 检查订单地址是否符合模板设置的省份（未设置则都符合）
        /// </summary>
        private bool CheckProvinces(int tempId, string Address)
        {
            var provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(provinces))
                return true;
            foreach (var arr in provinces.Split(';'))
            {
                if (Address.IndexOf(arr) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 备注里标出的快递公司（名称前两字）
        /// </summary>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> tmplist = new List<string>();
            foreach (var shipCompany in ToolServer.BaseData.GetShipCompanyList())
            {
                var companyName = shipCompany.Name.Length > 2 ? shipCompany.Name.Substring(0, 2) : shipCompany.Name;
                if (remark.IndexOf(companyName) >= 0)
                {
                    var sys = ToolServer.BaseData.ConvertShipCompanyBySysId(shipCompany.Id, 1);
                    if (sys != null)
                    {
                        tmplist.Add(sys.Value);
                    }
                }
            }
            return tmplist;
        }

        #endregion

        #region 快递单
        public void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            PrintLogistics(billOrderList, isUnite, false, false);
        }

        public void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            PrintLogistics(billOrderList, isUnite, true, isLogisticsAndDelivery);
        }

        /// <summary>
        /// 快递单（普通模板）：订单记下发货人，面板按起始运单号给订单编号（打印时存入订单），交给快递单打印服务，订单记为快递单已打印；
        /// 预览不存运单号。as the free-order tool's half (part 215, LogisticsPrinted)
        /// </summary>
        private void PrintLogistics(IList<Bill_order> billOrderList, bool isUnite, bool isView, bool isLogisticsAndDelivery)
        {
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, !isView);
            string message;
            Dictionary<string, IList<Bill_order>> dir = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, !isView, out message);
            OrdersPrintDialog view = isLogisticsAndDelivery ? (OrdersPrintDialog)DeliveryAndLogisticsSinglePrintView : LogisticsSinglePrintView;
            if (!string.IsNullOrEmpty(message))
            {
                view.ShowMsg(message);
                return;
            }
            string notPrintOrderMsg = string.Empty;
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref notPrintOrderMsg);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(dir, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref notPrintOrderMsg);
                IList<int> ids = new List<int>();
                foreach (Bill_order order in billOrderList)
                {
                    ids.Add(order.Id);
                }
                _orderListService.SetLogistiscOrDeliveryPrintState(ids, true, true);
                UploadPrintedNums(billOrderList.Count, true);
            }
            view.RefDataGrid(dir);
            if (!string.IsNullOrEmpty(notPrintOrderMsg))
            {
                view.ShowMsg(notPrintOrderMsg);
            }
        }

        /// <summary>
        /// 电子面单模板：向拼多多电子面单取号后打印（电子面单类型 CaiNiaoPrintType：ByNotPDD 为非拼多多账号，其余为拼多多账号，as the Pinduoduo
        /// tool's print dialog, part 236）
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            bool isPddNot = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByNotPDD";
            PddWaybillPrint(billOrderList, isUnite, false, false, isView, isSingle, isLogisticsAndDelivery, 22, isPddNot);
        }

        /// <summary>
        /// 拆分打印：订单交给订单模块的拆单打印
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>().InitView(GetConvertOrder(selectedOrders));
        }
        #endregion

        #region 补打
        /// <summary>
        /// 补打（预览）快递单：按订单存下的模板与运单号再打一次
        /// </summary>
        public void RepeatPrint(Bill_order order)
        {
            Repeat(order, false);
        }

        public void RepeatView(Bill_order order)
        {
            Repeat(order, true);
        }

        private void Repeat(Bill_order order, bool isView)
        {
            string message = string.Empty;
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            Dictionary<string, IList<Bill_orders>> dicBill_orders = new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { GetConvertOrder(order) } } };
            Sys_shipTemplate template = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(order.Logisticsprinttmpid);
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, template, order.IsCaiNiaoPrint, dicBill_orders, ref message);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, template, order.IsCaiNiaoPrint, dicBill_orders, ref message);
            }
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示");
            }
        }
        #endregion

        #region 电子面单（列表的取号、取消）
        /// <summary>
        /// 每个有快递公司的订单向电子面单来源重新取号，取得的运单号存入订单（needRefresh）；返回失败的订单
        /// </summary>
        private string NewWaybillGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, Func<Bill_orders, Bill_orders> get)
        {
            string errMsg = string.Empty;
            foreach (Bill_order order in orders)
            {
                Bill_orders result = get(GetConvertOrder(_orderListService.GetOrder(order.Id)));
                if (result == null || string.IsNullOrEmpty(result.Logisticsno) || !string.IsNullOrEmpty(result.ErrorMsg))
                {
                    errMsg += "订单" + order.Ordercode + "获取电子面单号失败" + (result != null && !string.IsNullOrEmpty(result.ErrorMsg) ? "：" + result.ErrorMsg : string.Empty) + "；";
                    continue;
                }
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                newOrder.Logisticsno = result.Logisticsno;
                newOrder.ShortAddress = result.ShortAddress;
                newOrder.PackageCenterCode = result.PackageCenterCode;
                newOrder.PackageCenterName = result.PackageCenterName;
                _orderListService.SaveOrderDetail(newOrder);
                needRefresh.Add(newOrder);
            }
            return errMsg;
        }

        /// <summary>
        /// 每个有运单号的订单向电子面单来源取消（回收）运单号，成功的清空订单运单号（needRefresh）；返回失败的订单
        /// </summary>
        private string WaybillDiscard(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, Func<Bill_order, string> discard)
        {
            string errMsg = string.Empty;
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    errMsg += "订单" + order.Ordercode + "没有运单号；";
                    continue;
                }
                string error = discard(order);
                if (!string.IsNullOrEmpty(error))
                {
                    errMsg += "订单" + order.Ordercode + "取消电子面单失败：" + error + "；";
                    continue;
                }
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                newOrder.Logisticsno = string.Empty;
                newOrder.Islogisticsprinted = 0;
                _orderListService.SaveOrderDetail(newOrder);
                needRefresh.Add(newOrder);
            }
            return errMsg;
        }

        public string Cancel(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            return WaybillDiscard(orders, ref needRefresh, o => OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(o.IsPackage, o.Ordercode, o.Logisticsno, o.Logisticscompanyid, o.Ordercode, o.PrintedShopId));
        }

        public string CancelMailNo(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            return Cancel(orders, ref needRefresh);
        }

        public string GetNewDzmdCodeLogic(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            return NewWaybillGet(orders, ref needRefresh, o => OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(o, o.Ordercode, o.PrintedShopId, false, 0));
        }

        public string TMSDisCard(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            ITmsWaybillCodeGetPresenter tms = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
            return WaybillDiscard(orders, ref needRefresh, o => tms.tmsWaybillDiscard(GetShipCompanyCode(o.Logisticscompanyid), o.Logisticsno));
        }

        public string TMSNewWaybillCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            ITmsWaybillCodeGetPresenter tms = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
            return NewWaybillGet(orders, ref needRefresh, o => tms.tmsNewWaybillGet(o, 0));
        }

        /// <summary>
        /// 百世快递下单（as the Taobao tool's, part 164: nothing to do, no error)
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        public void ShowTMSSetView()
        {
            OrderPrintByCaiNiaoPresenter.showSetView();
        }
        #endregion
    }
}
