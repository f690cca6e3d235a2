// OrdersPrintPresenter, its main half: no part of this tool holds it (parts 142 hold the print, cancel and check halves).
// Written after the PDD tool's (part 202, ordersPrintPresenter.cs): the services it is handed, the views and presenters it holds,
// the Start*View methods that open the print dialogs, and the e-waybill fetches the list view calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ILogisticsAddressReachablePresenter = Jalrero.OrderCommon.LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService,
            IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService,
            IPrintSetService printSetService,
            IOrderListService orderListService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            _printSetService = printSetService;
            _orderListService = orderListService;
        }

        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IPrintSetService _printSetService;
        private readonly IOrderListService _orderListService;
        private List<EventWaitHandle> _waits;

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView;
        private DeliveryPrintView _deliveryPrintView;
        private LogisticsPluralityPrintView _logisticsPluralityPrintView;
        private LogisticsPrintSetView _logisticsPrintSetView;
        private LogisticsSinglePrintView _logisticsSinglePrintView;
        private ProvincesOrderListView _provincesOrderListView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private JDPrintTipsView _jdPrintTipsView;

        public JDPrintTipsView JDPrintTipsView
        {
            get
            {
                if (_jdPrintTipsView == null)
                {
                    _jdPrintTipsView = new JDPrintTipsView();
                }
                return _jdPrintTipsView;
            }
        }

        public ProvincesOrderListView ProvincesOrderListView
        {
            get
            {
                if (_provincesOrderListView == null)
                {
                    _provincesOrderListView = new ProvincesOrderListView();
                }
                return _provincesOrderListView;
            }
        }

        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
        }

        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            get
            {
                if (_logisticsPluralityPrintView == null)
                {
                    _logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    _logisticsPluralityPrintView.Presenter = this;
                }
                return _logisticsPluralityPrintView;
            }
        }

        public DeliveryPrintView DeliveryPrintView
        {
            get
            {
                if (_deliveryPrintView == null)
                {
                    _deliveryPrintView = new DeliveryPrintView();
                    _deliveryPrintView.Presenter = this;
                }
                return _deliveryPrintView;
            }
        }

        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get
            {
                if (_deliveryAndLogisticsSinglePrintView == null)
                {
                    _deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    _deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return _deliveryAndLogisticsSinglePrintView;
            }
        }

        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            get
            {
                if (_deliveryAndLogisticsPluralityPrintView == null)
                {
                    _deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    _deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return _deliveryAndLogisticsPluralityPrintView;
            }
        }

        public LogisticsPrintSetView LogisticsPrintSetView
        {
            get
            {
                if (_logisticsPrintSetView == null)
                {
                    _logisticsPrintSetView = new LogisticsPrintSetView();
                    _logisticsPrintSetView.Presenter = this;
                }
                return _logisticsPrintSetView;
            }
        }

        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                if (_showLogisticsNoRecordView == null)
                {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
        }

        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            get
            {
                if (_tmsWaybillCodeGetPresenter == null)
                {
                    _tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return _tmsWaybillCodeGetPresenter;
            }
        }

        private IWjWaybillCodeGetPresenter _wjWaybillCodeGetPresenter;
        public IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter
        {
            get
            {
                if (_wjWaybillCodeGetPresenter == null)
                {
                    _wjWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
                }
                return _wjWaybillCodeGetPresenter;
            }
        }

        private ISetAlphaInfoPresenter _setAlphaInfoPresenter;
        public ISetAlphaInfoPresenter SetAlphaInfoPresenter
        {
            get
            {
                if (_setAlphaInfoPresenter == null)
                {
                    _setAlphaInfoPresenter = ObjectGetter.GetPresenter<ISetAlphaInfoPresenter>();
                }
                return _setAlphaInfoPresenter;
            }
        }

        private IOrderListPresenter _orderListPresenter;
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get
            {
                if (_orderPrintByCaiNiaoPresenter == null)
                {
                    _orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
                }
                return _orderPrintByCaiNiaoPresenter;
            }
        }

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        private IChooseSalerPresenter _chooseSalerPresenter;
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            get
            {
                if (_choosePrinterAndTmpPresenter == null)
                {
                    _choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }
                return _choosePrinterAndTmpPresenter;
            }
        }

        private IPrintSetPresenter _printSetPresenter;
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        private IAddKdInfoPresenter _addKdInfoPresenter;
        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if (_addKdInfoPresenter == null)
                {
                    _addKdInfoPresenter = ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
                }
                return _addKdInfoPresenter;
            }
        }

        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;
        public ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get
            {
                if (_logisticsAddressReachablePresenter == null)
                {
                    _logisticsAddressReachablePresenter = ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>();
                }
                return _logisticsAddressReachablePresenter;
            }
        }

        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter _defaultProvincePresenter;
        public Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
        }

        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;
        public IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get
            {
                if (_kdnWaybillCodeGetPresenter == null)
                {
                    _kdnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>();
                }
                return _kdnWaybillCodeGetPresenter;
            }
        }

        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;
        public IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            get
            {
                if (_wdWaybillCodeGetPresenter == null)
                {
                    _wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>();
                }
                return _wdWaybillCodeGetPresenter;
            }
        }

        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get
            {
                if (_editMerchantCodePresenter == null)
                {
                    _editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>();
                }
                return _editMerchantCodePresenter;
            }
        }

        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get
            {
                if (_addDzmdInfoPresenter == null)
                {
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }

        private IList<int> ShopIds(IList<Bill_order> billOrderList)
        {
            IList<int> listId = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            return listId;
        }

        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, ShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false);
            LogisticsSinglePrintView.ShowDialog();
        }

        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            StartLogisticsSingleView(selectedOrders);
        }

        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            LogisticsPluralityPrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, ShopIds(billOrderList));
            LogisticsPluralityPrintView.ShowDialog();
        }

        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, ShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, ShopIds(billOrderList));
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            DeliveryPrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, ShopIds(billOrderList));
            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);
            DeliveryPrintView.ShowDialog();
        }

        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            LogisticsPrintSetView.InitView(billOrderList);
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true);
            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// The JD e-waybill print as the print views call it (their own order of the flags): a new JD number is fetched for orders that have none.
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isCainiaoPrint, bool isPrint)
        {
            bool isGetNewCode = new List<Bill_order>(billOrderList).Exists(p => string.IsNullOrEmpty(p.Logisticsno));
            LogisticsPrintedViewJD(billOrderList, isUnite, isLogisticsAndDelivery, isPrint, isCainiaoPrint, isGetNewCode);
        }

        /// <summary>
        /// 设置打印信息(京东快递电子面单): JD numbers for the orders that have none, then the batch print list shows them, as SetPrintInfo does.
        /// </summary>
        public void SetPrintInfoDzmdJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            IList<Bill_order> noNumber = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    noNumber.Add(order);
                }
            }
            string message = string.Empty;
            if (noNumber.Count > 0)
            {
                int shopId = noNumber[0].Shopid;
                GetNewLogisticsJD(noNumber, shopId, ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopId.ToString(), ""), out message);
            }
            if (!string.IsNullOrEmpty(message))
            {
                LogisticsPrintSetView.ShowMsg(message);
                return;
            }
            string res;
            Dictionary<string, IList<Bill_order>> updatedOrderList = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out res);
            LogisticsPrintSetView.Close();
            LogisticsPluralityPrintView.RefDataGrid(updatedOrderList, isUnite, false);
        }

        public void StartInvoiceTemplateManageView()
        {
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter>().Start();
        }

        /// <summary>
        /// 生成百世订单号
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        /// <summary>
        /// Keeps the first order of each waybill number: orders sharing one number get one request.
        /// </summary>
        private IList<Bill_order> FirstOfEachLogisticsNo(IList<Bill_order> billOrderList)
        {
            List<Bill_order> result = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                if (result.Find(p => p.Logisticsno == order.Logisticsno) == null)
                {
                    result.Add(order);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies a fetched e-waybill back to the order, saves its number and adds it to the updated list.
        /// </summary>
        private string TakeWaybill(Bill_order order, Bill_orders fetched, ref IList<Bill_order> updatedOrderList)
        {
            if (!string.IsNullOrEmpty(fetched.ErrorMsg))
            {
                return fetched.ErrorMsg + "；";
            }
            GetBill(order, fetched, 0);
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(new List<Bill_order> { order });
            updatedOrderList.Add(order);
            return string.Empty;
        }

        /// <summary>
        /// 获取订单物流菜鸟配置: the fetched e-waybill's fields copied to the tool's order.
        /// </summary>
        public void GetBill(Bill_order bill, Bill_orders order, int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            bill.MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.PrintBatchTime = order.PrintBatchTime;
            bill.PrintPageIndex = order.PrintPageIndex;
            bill.TemplateUrl = order.TemplateUrl;
            bill.IsvUrl = order.IsvUrl;
            bill.RouteCode = order.RouteCode;
            bill.EncryptedData = order.EncryptedData;
        }

        /// <summary>
        /// 获取新的电子面单号(批量解绑后重新取号)
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string msg = string.Empty;
            foreach (Bill_order item in FirstOfEachLogisticsNo(_billOrderList))
            {
                Bill_orders fetched = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(GetConvertOrder(item), item.Ordercode, item.Shopid, false, SysHelper.CurrSysId);
                if (fetched == null)
                {
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                    return "未订购";
                }
                msg += TakeWaybill(item, fetched, ref updatedOrderList);
            }
            return msg;
        }

        //调用阿拉丁京东普通订单的接口
        public string AlphaNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string resultStr = string.Empty;
            foreach (Bill_order order in FirstOfEachLogisticsNo(billOrderList))
            {
                resultStr += TakeWaybill(order, WjWaybillCodeGetPresenter.JdAlphaNewWaybillGet(GetConvertOrder(order)), ref updatedOrderList);
            }
            return resultStr;
        }

        /// <summary>
        /// 获取新运单号(菜鸟物流云)
        /// </summary>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string errorMsg = string.Empty;
            foreach (Bill_order item in FirstOfEachLogisticsNo(_billOrderList))
            {
                errorMsg += TakeWaybill(item, TmsWaybillCodeGetPresenter.tmsNewWaybillGet(GetConvertOrder(item), SysHelper.CurrSysId), ref updatedOrderList);
            }
            return errorMsg;
        }

        /// <summary>
        /// 获取京东快递电子面单号: one new JD waybill number (jingdong.etms.waybillcode.get with the shop's merchant code) per order.
        /// </summary>
        public IList<Bill_order> GetNewLogisticsJD(IList<Bill_order> billOrderList, int shopId, string merchantCode, out string message)
        {
            message = string.Empty;
            IList<Bill_order> list = new List<Bill_order>();
            foreach (Bill_order item in billOrderList)
            {
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                request.PreNum = "1";
                request.CustomerCode = merchantCode;
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopId);
                if (response != null && response.ResultInfo != null && response.ResultInfo.DeliveryIdList != null && response.ResultInfo.DeliveryIdList.Count > 0)
                {
                    item.Logisticsno = response.ResultInfo.DeliveryIdList[0];
                    item.CN_ShopID = shopId;
                    list.Add(item);
                    SaveWaybillCountRecord(item.Ordercode, item.Logisticsno, item.Logisticscompanyid, item.Logisticscompany, SysHelper.CurrSysId, "京东快递接口", 1);
                }
                else
                {
                    message = "获取电子面单号失败，原因：" + (response == null ? string.Empty : response.ResultInfo != null ? response.ResultInfo.Message : response.ErrMsg);
                    Log.WriteLog("获取电子面单号错误:" + message);
                    break;
                }
            }
            if (list.Count > 0)
            {
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
            }
            return list;
        }

        /// <summary>
        /// 订单电子面单统计
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", "26IsOpenCount", "true") == "true")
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
        /// 统计快递单打印张数
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            if (isLogistics)
            {
                ToolServer.RenrafenData.UploadFunDataNum("JdOrderPrint", "打印快递单数量", nums, nums, 0, DateTime.Now);
            }
        }

        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> result = new Dictionary<Bill_order, string>();
            foreach (var k in dic.Keys)
            {
                result[GetConvertOrder(k)] = dic[k];
            }
            return result;
        }

        /// <summary>
        /// Pairs entries by Ordercode with the reasonDic keys, keeping those key instances.
        /// </summary>
        private Dictionary<Bill_order, T> ConvertDic<T>(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, T> dic)
        {
            Dictionary<Bill_order, T> result = new Dictionary<Bill_order, T>();
            foreach (var k in dic.Keys)
            {
                foreach (var p in reasonDic.Keys)
                {
                    if (k.Ordercode == p.Ordercode)
                    {
                        result[p] = dic[k];
                        break;
                    }
                }
            }
            return result;
        }
    }
}
