// OrdersPrintPresenter (main half): the constructor, fields, presenters and print dialogs of the print presenter whose other halves are part 215
// (OrdersPrintPresenter.cs, .2.cs), and the members the order list calls on it that no part of this tool holds. Written after the order query
// tool's halves (069_jalreroOrderSaleQueryPresenter: OrdersPrintPresenter.cs, .6, .7, .9) and the Taobao tool's (164: .3 GetOrderFilterResult,
// .7 RepeatPrint); the e-waybill calls of the list (取号, 取消, 重新取号) hand each order to the order module DzmdInfo's presenter of its source
// (cainiao, 集团版 TMS, 京东无界, 拼多多, 抖音), as the other order tools do.
using System;
using System.Collections.Generic;
using System.Threading;
using DevExpress.XtraEditors;
using FQSDK;
using FQSDK.Request;
using FQSDK.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;

namespace jalrero.WeldeNo.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrderListService _orderListService;

        /// <summary>
        /// 拼多多网关解密：线程、等待句柄、结果（part 215 的 StartDecryptData/GetDecryptData 共用）
        /// </summary>
        private readonly List<EventWaitHandle> _Gatewaywaits = new List<EventWaitHandle>();
        private readonly IList<OBLALIA.Response.PddGatewayDecryptResponse> _DecryptResult = new List<OBLALIA.Response.PddGatewayDecryptResponse>();
        private readonly Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private readonly Semaphore semaphore = new Semaphore(5, 5);
        private readonly object _lock = new object();

        /// <summary>
        /// 虚拟号（$手机号$#分机号#）
        /// </summary>
        private static string regexStr = @"\$(1[0-9]{10})\$#([0-9]{4})#|\$(95[0-9]{5})\$#([0-9]{8})#";
        private static string regexStrNew = @"\$(1[0-9]{10})|\$#([0-9]{4})#|\$(95[0-9]{5})|\$#([0-9]{8})#";

        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrderListService orderListService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _orderListService = orderListService;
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

        private IOrderListPresenter OrderListPresenter
        {
            get { return ObjectGetter.GetPresenter<IOrderListPresenter>(); }
        }

        private ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get { return ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>(); }
        }

        private ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            get { return ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>(); }
        }

        private IDefaultProvincePresenter DefaultProvincePresenter
        {
            get { return ObjectGetter.GetPresenter<IDefaultProvincePresenter>(); }
        }

        private IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>(); }
        }

        private IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>(); }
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
            LogisticsPrintSetView.InitView(billOrderList);
            ChooseSalerPresenter.Start(LogisticsPrintSetView.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);
            LogisticsPrintSetView.ShowDialog();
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
        /// 打印发货单（isView：预览）：订单记下发货人，按打印单号分组（isUnite 合并收货人相同的），交给发货单打印服务；打印时订单记为发货单已打印
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                orders.Add(_orderListService.GetOrder(order.Id));
            }
            orders = _ChooseSalerPresenter.SaveOrder(orders, !isView);
            Dictionary<string, IList<Bill_order>> printAndUnitedOrders = ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(orders, !isView, isUnite);
            if (isView)
            {
                _ordersPrintDeliveryService.DeliveryPrintedView(printAndUnitedOrders, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
                return;
            }
            _ordersPrintDeliveryService.DeliveryPrinted(printAndUnitedOrders, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
            UploadPrintedNums(orders.Count, false);
        }

        /// <summary>
        /// 发货单（提货单）模板管理
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start(shipTemplateName);
        }

        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            ToolServer.RenrafenData.UploadFunDataNum("WeldeNo", isLogistics ? "打印快递单数量" : "打印发货单数量", nums, nums, 0, DateTime.Now);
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
        /// 单个订单转为订单模块的 Bill_orders（同 part 215 的列表转换）
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            return GetConvertOrder(new List<Bill_order> { bill_order })[0];
        }

        private string GetShipCompanyCode(int id)
        {
            var result = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return result.Value;
        }

        private int GetDistrictidByCityAndDistrict(string City, string District)
        {
            var result = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (result != null && result.Count > 0)
            {
                foreach (Sys_sysDistrict district in result)
                {
                    if (district.District == District)
                    {
                        return district.Id;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 淘宝物流合作伙伴：发货地到收货地之间在线的、与模板快递公司编码相同的那家，无则 null
        /// </summary>
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            Top.Api.Request.LogisticsPartnersGetRequest req = new Top.Api.Request.LogisticsPartnersGetRequest();
            req.ServiceType = "online";
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress deliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                int districtId = GetDistrictidByCityAndDistrict(deliveryAddress.City, deliveryAddress.District);
                req.SourceId = DataConvert.ToString(districtId);
            }
            string districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            if (!string.IsNullOrEmpty(districtcode))
            {
                req.TargetId = districtcode;
            }
            Top.Api.Response.LogisticsPartnersGetResponse rsp = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);
            string CurrMarkSendCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            foreach (LogisticsPartner logistics in rsp.LogisticsPartners)
            {
                if (logistics.Partner.CompanyCode == CurrMarkSendCompanyCode)
                {
                    return logistics;
                }
            }
            return null;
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

        /// <summary>
        /// 去掉地址中不能上传的字符
        /// </summary>
        private static string GetConvertStr(string strContent)
        {
            return strContent.Replace("\"", "").Replace("\\", "").Replace("\n", "\r").Replace("🙄", "").Replace("\t", "").Replace("%", "");
        }

        /// <summary>
        /// 丰桥筛选订单：顺丰可收派的进 rightList，需人工识别的进 wrongList（ErrorMsg 为原因）
        /// </summary>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            string clientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", "SFKDNClientCodeValue", "");
            string checkWord = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", "SFKDNCheckWordValue", "");
            foreach (Bill_order order in _billOrderList)
            {
                string strAddress = order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress;
                string strXml = FQClient.OrderFilter(new OrderFilterRequest() { FilterType = 1, Orderid = order.Ordercode, DAddress = GetConvertStr(strAddress) }, clientCode, checkWord);
                OrderFilterResponseHead head = FQClient.Xml2Object(typeof(OrderFilterResponseHead), strXml) as OrderFilterResponseHead;
                if (head != null && head.Head == "OK")
                {
                    OrderFilterResponseBody body = FQClient.Xml2Object(typeof(OrderFilterResponseBody), strXml) as OrderFilterResponseBody;
                    if (body != null && body.Body != null)
                    {
                        OrderFilter rectOrder = body.Body.OrderFilter;
                        if (rectOrder.FilterResult == "2")
                        {
                            rightList.Add(order);
                        }
                        else
                        {
                            order.ErrorMsg = rectOrder.Remark;
                            wrongList.Add(order);
                        }
                    }
                }
                else
                {
                    OrderFilterResponseError error = FQClient.Xml2Object(typeof(OrderFilterResponseError), strXml) as OrderFilterResponseError;
                    if (error != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + error.Error);
                        order.ErrorMsg = error.Error;
                    }
                }
            }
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
        /// 每个有快递公司的订单向电子面单来源重新取号，取得的运单号存入订单（needRefresh）；返回失败的订单（a source that stops on its own
        /// message hands the order back with its old number: no number got）
        /// </summary>
        private string NewWaybillGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, Func<Bill_orders, Bill_orders> get)
        {
            string errMsg = string.Empty;
            foreach (Bill_order order in orders)
            {
                Bill_orders asked = GetConvertOrder(_orderListService.GetOrder(order.Id));
                string oldNo = asked.Logisticsno;
                Bill_orders result = get(asked);
                if (result == null || string.IsNullOrEmpty(result.Logisticsno) || result.Logisticsno == oldNo || !string.IsNullOrEmpty(result.ErrorMsg))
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

        public string AlphaNewWaybillCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            IWjWaybillCodeGetPresenter alpha = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
            return NewWaybillGet(orders, ref needRefresh, o => alpha.JdAlphaNewWaybillGet(o));
        }

        public string CancelDYWaybill(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            IDYXDWaybillCodeGetPresenter dy = ObjectGetter.GetPresenter<IDYXDWaybillCodeGetPresenter>();
            return WaybillDiscard(orders, ref needRefresh, o => dy.CancelDYWaybill(o.Logisticsno, o.Logisticscompanyid, o.Shopid, o.PrintedShopId));
        }

        public void MELLEDORNewWaybillGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh)
        {
            IDYXDWaybillCodeGetPresenter dy = ObjectGetter.GetPresenter<IDYXDWaybillCodeGetPresenter>();
            string errMsg = NewWaybillGet(orders, ref needRefresh, o => dy.MELLEDORNewWaybillGet(o, 0));
            if (!string.IsNullOrEmpty(errMsg))
            {
                XtraMessageBox.Show(errMsg, "提示");
            }
        }

        /// <summary>
        /// 拼多多电子面单重新取号 / 取消（isPddNot：非拼多多账号，否则拼多多账号；as the other order tools' print presenters）
        /// </summary>
        public string PddWaybillNewCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, bool isPddNot)
        {
            IPddWaybillCodeGetPresenter pdd = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            return NewWaybillGet(orders, ref needRefresh, o => isPddNot ? pdd.NotPddNewWaybillGet(o, 0) : pdd.PddNewWaybillGet(o, 0));
        }

        public string PddWaybillDisCard(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, bool isPddNot)
        {
            IPddWaybillCodeGetPresenter pdd = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
            return WaybillDiscard(orders, ref needRefresh, o => isPddNot ? pdd.NotPddWaybillDiscard(o.Logisticsno, o.Logisticscompanyid) : pdd.PddWaybillDiscard(o.Logisticsno, o.PrintedShopId, o.Logisticscompanyid, o.Shopid));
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

        public void ShowAlphaSetView()
        {
            ObjectGetter.GetPresenter<ISetAlphaInfoPresenter>().Start(1);
        }

        public void ShowNotPddSetView()
        {
            OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }
        #endregion
    }

    /// <summary>
    /// 到达地检查线程的参数：一组订单与三个共用的结果表（part 215 的 SmartCheck）
    /// </summary>
    public class SmartCheckEntity
    {
        public IList<Bill_order> billOrderList { get; set; }
        public Dictionary<Bill_order, bool> DicList { get; set; }
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
        public Dictionary<Bill_order, string> DicReason { get; set; }
    }
}
