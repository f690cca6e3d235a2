// OrderListPresenter: the tool's main presenter, which no part holds; written after the Taobao order tool's OrderListPresenter
// (projects/jalrero.OrderPrint/Presenter/OrderListPresenter.cs), in this tool's namespace, with the members this tool's list calls that the
// Taobao one lacks after the Pinduoduo (202), JD (142) and Douyin (186) tools' (region at the end).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using IPrintSetPresenter = jalrero.AliC2MOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = jalrero.AliC2MOrderPrint.IPresenter.IInvoiceTemplateManagePresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.AliC2MOrderPrint.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using System.Data;
using DevExpress.XtraEditors;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// Presenter behind the order list screen. It creates the list view on first use, lazily
    /// resolves each sub-dialog presenter through ObjectGetter, and routes grid actions to the
    /// order service or to those presenters.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        #region 字段属性定义
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private OrderListAndDetailView _orderListAndDetailView;
        private OrderListView _orderListView;
        private int _sysId;
        private IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        private IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        private IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IBatchTradeRatePresenter _batchTradeRatePresenter;
        private IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        private IExportOrderPresenter _exportOrderPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBillOfLoadingPresenter _billOfLoadingPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IDistrictScreeningPresenter _districtScreeningPresenter;

        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IShipSortingPresenter _shipSortingPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private PrintBottomSheetView _printBottomSheetView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;

        //定义一个接口对象，这个对象用以初始化并调用发件人省份选项框（即是“发货人省份”、“运费类型”等等的信息）
        private IDefaultProvincePresenter _defaultProvincePresenter;
        //定义一个接口对象，这个对象用以初始化并调用运费模板管理界面
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;

        private ITooltipTextPresenter _tooltipTextPresenter;
        private IPrintInfoPresenter _printInfoPresenter;

        private IPreferentialPresenter _preferentialPresenter;

        private IOrdersPrintPresenter _ordersPrintPresenter;

        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        #endregion

        #region 构造方法

        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 运费模板和运单号逻辑
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            // Each lazy getter resolves its presenter once and caches it. After a Dispose call the
            // same cached instance is reused on the next Start.
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        public IDistrictScreeningPresenter DistrictScreeningPresenter
        {
            get
            {
                if (_districtScreeningPresenter == null)
                {
                    _districtScreeningPresenter = ObjectGetter.GetPresenter<IDistrictScreeningPresenter>();
                }
                return _districtScreeningPresenter;
            }
        }



        public IWayBillCodeSharePresenter WayBillCodeSharePresenter
        {
            get {
                if (_wayBillCodeSharePresenter==null)
                {
                    _wayBillCodeSharePresenter = ObjectGetter.GetPresenter<IWayBillCodeSharePresenter>();
                }
                return _wayBillCodeSharePresenter;
            }
        }

        public IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get {
                if (_KdnServiceSetPresenter==null)
                {
                    _KdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>();
                }
                return _KdnServiceSetPresenter;
            }
        }

        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get {
                if (_editMerchantCodePresenter==null)
                {
                    _editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>();
                }
                return _editMerchantCodePresenter;
            }

        }

        private IShipSortingPresenter shipSortingPresenter { 
            get {
                if (_shipSortingPresenter == null) {
                    _shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
                }
                return _shipSortingPresenter;
            }
            set { _shipSortingPresenter = value; }
        }
         
        private IWaybillCountPresenter WaybillCountPresenter
        {
            get
            {
                if (_waybillCountPresenter == null)
                {
                    _waybillCountPresenter = ObjectGetter.GetPresenter<IWaybillCountPresenter>();
                }
                return _waybillCountPresenter;
            }
            set { 
                _waybillCountPresenter = value; 
            }
        }

        public IExpressTransferSetPresenter ExpressTransferSetPresenter
        {
            get {
                if (_expressTransferSetPresenter == null) {
                    _expressTransferSetPresenter = ObjectGetter.GetPresenter<IExpressTransferSetPresenter>();
                }
                return _expressTransferSetPresenter;
            }
        }

        public PrintBottomSheetView PrintBottomSheetView
        {
            // The view is created once, but this presenter is reattached on every read, so the
            // dialog always calls back into this instance.
            get
            {
                if (_printBottomSheetView == null)
                {
                    _printBottomSheetView = new PrintBottomSheetView();
                }
                _printBottomSheetView.Presenter = this;
                return _printBottomSheetView;
            }
            set { _printBottomSheetView = value; }
        }

        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get {
                if (_showLogisticsNoRecordView == null) {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
            set { _showLogisticsNoRecordView = value; }
        }

        private OrderListAndDetailView View
        {
            // The inner list view is fetched again and rewired on every access. _orderListView is
            // only assigned here, so methods that use it directly need View to have been read at
            // least once, as Start does.
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;
                return _orderListAndDetailView;
            }
        }

        /// <summary>
        /// 顺丰电子面单设置接口
        /// </summary>
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter {
            get {
                if (_addDzmdInfoPresenter==null)
                {
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }



        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get
            {
                if (_batchEditPrintInfoPresenter == null)
                {
                    _batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                }
                return _batchEditPrintInfoPresenter;
            }
        }

        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get
            {
                if (_buyerMessagePresenter == null)
                {
                    _buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }
                return _buyerMessagePresenter;
            }
        }
        public void showBuyerMessage() {
            BuyerMessagePresenter.Start();
        }

        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            get
            {
                if (_batchEditSalerInfoPresenter == null)
                {
                    _batchEditSalerInfoPresenter = ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>();
                }
                return _batchEditSalerInfoPresenter;
            }
        }

        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get
            {
                if (_batchEditSellerNotePresenter == null)
                {
                    _batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                }
                return _batchEditSellerNotePresenter;
            }
        }

        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get
            {
                if (_batchDeleteOrderPresenter == null)
                {
                    _batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>();
                }
                return _batchDeleteOrderPresenter;
            }
        }

        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                if (_exportOrderPresenter == null)
                {
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                }
                return _exportOrderPresenter;
            }
        }

        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }

        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get
            {
                if (_batchTradeRatePresenter == null)
                {
                    _batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
                }
                return _batchTradeRatePresenter;
            }
        }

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


        public IBillOfLoadingPresenter BillOfLoadingPresenter
        {
            get {
                if (_billOfLoadingPresenter==null)
                {
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                }
                return _billOfLoadingPresenter;
            }
        }

        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
            set { _defaultProvincePresenter = value; }
        }

        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (_shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
            set { _shipTemplateManagePresenter = value; }
        }

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return _invoiceTemplateManagePresenter;
            }
        }

        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get {
                if (_modifyKdInfoPresenter==null)
                {
                    _modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
                }
                return _modifyKdInfoPresenter;
            }
        }

        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set { _dzmdShipTemplatePresenter = value; }
        }

        public ITooltipTextPresenter TooltipTextPresenter
        {
            get
            {
                if (_tooltipTextPresenter == null)
                {
                    _tooltipTextPresenter = ObjectGetter.GetPresenter<ITooltipTextPresenter>();
                }
                return _tooltipTextPresenter;
            }
        }

        public IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter
        {
            get
            {
                if (_downloadOfOrderDetailPresenter == null)
                {
                    _downloadOfOrderDetailPresenter = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>();
                }
                return _downloadOfOrderDetailPresenter;
            }
        }


        public IBillOrderSortSettingPresenter BillOrderSortSettingPresenter
        {
            get
            {
                if (_billOrderSortSettingPresenter == null)
                {
                    _billOrderSortSettingPresenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
                }
                return _billOrderSortSettingPresenter;
            }
        }
        private IPrintInfoPresenter printInfoPresenter
        {
            get
            {
                if (_printInfoPresenter == null)
                {
                    _printInfoPresenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
                }
                return _printInfoPresenter;
            }
            set { _printInfoPresenter = value; }
        }

        public IPreferentialPresenter PreferentialPresenter
        {
            get {
                if (_preferentialPresenter==null)
                {
                    _preferentialPresenter = ObjectGetter.GetPresenter<IPreferentialPresenter>();
                }
                return _preferentialPresenter;
            }
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }
        #endregion

        #region 公共方法

        public void Start()
        {
            // Orders of removed shops are deleted before the combos are filled and the first
            // search runs, so they never appear in the initial list.
            DeleteOrder();
            View.ShowView();
            _orderListView.InitcmbDistrictScreening(this.DistrictScreeningPresenter.GetAllDistrictScreening());
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbUnite();

            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            // Initial search: -1 and 0 select every value of a filter, so every order of every
            // shop is listed with the default sort.
            var searchSearchEntity = new OrderListSearchConditionEntity
            {

                shopId = 0,
                orderState = 0,
                printState = -1,
                keyWord = "",

                orderTimeValue = -1,
                sortingStyle = 0,
                unite = -1,
                combinationSort = "0",
                shipCompanyId = -1
            };
            _orderListView.SearchData(searchSearchEntity);
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            // The order matters: the initial search and shop sort must be done before the tooltip
            // and preferential views are shown over the grid.
            _orderListView.OnStartPreferetialView(20);
            _orderListView.OrderListPresenter = this;

        }

        private void DeleteOrder() {
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder);
        }

        /// <summary>
        /// Progress-bar callback signature. The parameters are ignored and the result is always
        /// true.
        /// </summary>
        object DeleteOrder(params object[] parms) {
            _orderListService.DelOrder();
            return true;
        }

        //释放内存
        public void Dispose()
        {
            // The view is detached from its parent before it is disposed, so the host control no
            // longer holds it, and the field is cleared so the View getter builds a new one next
            // time.
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }

        //装载订单详情：OrderAndProductDetailEntity，这个类包含两个成员，一个是订单的详细信息：OrderDetailEntity类；另外一个是商品的详细信息IList<ProductDetailEntity>
        public void LoadOrderDetails(int orderId)
        {
            OrderAndProductDetailEntity orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndProductDetailEntity);
        }

        /// <summary>
        /// Saves locally first, then uploads the seller remark to the marketplace. Comparing with
        /// the previously loaded entity skips the upload when neither the remark nor its flag
        /// changed. Without a previous entity the remark is always uploaded.
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark ||
                    _orderListView.getPreOrderEntity().billOrder.Orderremarkflag != billOrder.Orderremarkflag)
                {
                    // The uploaded remark is cut at the "[满就送]" marker, so "note[满就送]gift" is sent
                    // as "note". This runs after the local save, so only the returned object is
                    // trimmed.
                    if (billOrder.Orderremark.IndexOf("[满就送]") >= 0)
                    {
                        billOrder.Orderremark = billOrder.Orderremark.Substring(0, billOrder.Orderremark.IndexOf("[满就送]"));
                    }
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
                return true;

            }
            if (billOrder.Orderremark.IndexOf("[满就送]") >= 0)
            {
                billOrder.Orderremark = billOrder.Orderremark.Substring(0, billOrder.Orderremark.IndexOf("[满就送]"));
            }
            return BatchEditSellerNotePresenter.UploadRemark(billOrder);
        }


        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }


        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            // Merge rule: unite == 1 forces merged mode. With -1 or 0 the candidates are still
            // looked up, but only when the TaoBaoIsUnite config is off.
            Dictionary<string, string> dirUnite = new Dictionary<string, string>();
            var result = new OrderGridColumnAndDataEntity();
            var taoBaoIsUniteConfig = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "TaoBaoUnite", "TaoBaoIsUnite", ""));
            if (searchEntity.unite == 1 || (searchEntity.unite == -1 || searchEntity.unite == 0) && !taoBaoIsUniteConfig)
            {
                result = (ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchEntity.shopId)) as OrderGridColumnAndDataEntity;
                IList<Bill_order> listOrder = result.billOrderList;
                // Grouping is only offered when more than one candidate order came back.
                if (listOrder != null && listOrder.Count > 1)
                {
                    // The prompt appears only in the default "-1" mode and only while the
                    // TaoBaoUniteShow config is off. Accepting it switches the result to merged
                    // mode.
                    if (searchEntity.unite == -1 && !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "TaoBaoUniteShow", "TaoBaoUniteShow", "")))
                    {
                        if (ShowUniteMessage("待发货订单中存在可合并订单，是否优先处理？", true) == DialogResult.OK)
                        {
                            result.Unite = true;
                        }
                    }
                    dirUnite = GetUniteBillorderList(listOrder);
                    result.dicUnite = dirUnite;
                    _orderListView.SetUniteView(result.dicUnite, result.Unite);
                }
            }
            if (searchEntity.unite == 1)
            {
                result.Unite = true;
            }
            // In any mode other than merged, the candidate result is discarded and replaced by a
            // normal full search, so dicUnite is not carried over.
            if (!result.Unite)
            {
                result = (ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity)) as OrderGridColumnAndDataEntity;
            }
            _orderListView.LoadOrderListGridColumns(result.billGridColumnList, result.billColumnList);
            _orderListView.LoadOrderListGridData(result.billOrderList);
        }

        /// <summary>
        /// Progress-bar callback. parms[0] must be the OrderListSearchConditionEntity.
        /// </summary>
        object SearchColumnsAndData(params object[] parms)
        {
            var searchSearchEntity = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(searchSearchEntity);
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount);
        }

        /// <summary>
        /// Progress-bar callback. parms[0] is the shop id, converted with DataConvert.ToInt.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }
        //设置发件地市
        public void SettingLocationCity(int sysId)
        {
            // The sys id is stored so the later city and district lookups from the dialog use the
            // same data set.
            _sysId = sysId;
            var distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct((distinctSettingView._locationCity), distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }



        public void FollowLogistisc()
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void ShowHighSearchView()
        {
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbPayType(GetAllPayType());
            highSearchView.InitcmbRefundState(GetAllRefundSate());
            highSearchView.InitcmbEvaluateState(GetAllEvaluateState());
            highSearchView.InitcmbOrderType(GetAllOrderType());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitcmbRemarkColor(GetAllRemarkColors());
            highSearchView.InitCmbPrintTime();
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                var conditionEntity = highSearchView.GetAllCondition();
                // The chosen provinces are kept as the TBDefaultProvince default. Each chosen name
                // is first removed from the saved string and the separators are tidied, then the
                // selection is appended after ";". For example, saved "X" with selection "Y,Z"
                // becomes "X;Y,Z".
                if (!string.IsNullOrEmpty(conditionEntity.Province))
                {
                    var province = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBDefaultProvince", "TBDefaultProvince", "");
                    string[] arr = conditionEntity.Province.Split(',');
                    foreach (var pro in arr)
                    {
                        if (!string.IsNullOrEmpty(pro))
                        {
                            province = province.Replace(pro, "");
                            province = province.Replace(",,", ",");
                            province = province.Replace(";,", ";");
                            province = province.Replace(";;", ";");
                        }
                    }
                    province = province + ";" + conditionEntity.Province;

                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TBDefaultProvince", "TBDefaultProvince", province);
                }
                IList<Bill_order> list = _orderListService.GetOrderListColumnAndDataByHighCondition(conditionEntity);
                _orderListView.LoadOrderListGridData(list);

                highSearchView.Close();
            }
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }


        //错过的单搜索
        public void MissedOrderSearchView()
        {
            // The print index is built before the dialog opens. A failure is only logged (see
            // CreatePrintIndex), and the dialog still opens.
            ExcuteUseProgessBar.Excute("创建索引", CreatePrintIndex);
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                var getMissedOrderEntity = missedOrderView.GetAllCondition();
                if (getMissedOrderEntity != null)
                {
                    // An index containing both "," and "-" is rejected: the method returns without
                    // querying and without closing the dialog.
                    if (getMissedOrderEntity.printIndex.Contains(",") && getMissedOrderEntity.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = getMissedOrderEntity.printTime;
                    printIndex = getMissedOrderEntity.printIndex;
                }

                IList<Bill_order> list = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(list);
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// Exceptions are logged and reported as false instead of being thrown, so a failed index
        /// never stops the search that follows.
        /// </summary>
        public object CreatePrintIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreatePrintIndex();
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("创建打印索引失败，原因：" + e);
                return false;
            }
        }

        public void ShowExportView(IList<int> exportOrderIdList, bool isDelete)
        {
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start(isDelete);
            // 删除并导出: the list is queried again, without the orders the dialog deleted.
            if (isDelete)
            {
                _orderListView.SearchData();
            }
        }

        /// <summary>
        /// 高级搜索的订单状态：本工具的订单状态（bill_order.state，高级搜索原样按值查询）
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            List<Bean> list = new List<Bean>();
            list.Add(new Bean("全部订单状态", "-1"));
            foreach (OrderStateEnum state in new[] { OrderStateEnum.waitbuyerpay, OrderStateEnum.Init, OrderStateEnum.Send, OrderStateEnum.success, OrderStateEnum.cancel, OrderStateEnum.InventoryLock })
            {
                list.Add(new Bean(OrderStateGetter.GetGetOrderStateByEnum(state), ((int)state).ToString()));
            }
            return list;
        }

        private IList<Bean> GetOrderStates()
        {
            List<Bean> list = new List<Bean>();
            var bean1 = new Bean();
            bean1.Name = "所有订单";
            bean1.Value = "-1";
            list.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "待发货订单";
            bean2.Value = "0";
            list.Add(bean2);

            var bean3 = new Bean();
            bean3.Name = "待付款订单";
            bean3.Value = "1";
            list.Add(bean3);

            var bean4 = new Bean();
            bean4.Name = "已发货订单";
            bean4.Value = "2";
            list.Add(bean4);

            var bean5 = new Bean();
            bean5.Name = "退款中订单";
            bean5.Value = "3";
            list.Add(bean5);

            var bean6 = new Bean();
            bean6.Name = "待评价订单";
            bean6.Value = "4";
            list.Add(bean6);

            var bean7 = new Bean();
            bean7.Name = "已作废订单";
            bean7.Value = "5";
            list.Add(bean7);

            return list;
        }

        public List<Bean> GetShipCompany()
        {
            return _orderListService.GetCompanyIds();
        }

        private IList<Bean> GetPrintState()
        {
            List<Bean> list = new List<Bean>();
            foreach (PrintStateEnum state in new[] { PrintStateEnum.全部, PrintStateEnum.未打印, PrintStateEnum.已打印 })
            {
                list.Add(new Bean(state.ToString(), ((int)state).ToString()));
            }
            return list;
        }

        private IList<Bean> GetAllPrintState()
        {
            List<Bean> list = new List<Bean>();

            var bean1 = new Bean();
            bean1.Name = "全部打印状态";
            bean1.Value = "-1";
            list.Add(bean1);

            Bean bean2 = new Bean();
            bean2.Name = "快递/发货单都未打印";
            bean2.Value = "0";
            list.Add(bean2);

            Bean bean3 = new Bean();
            bean3.Name = "仅快递单已打印";
            bean3.Value = "1";
            list.Add(bean3);

            Bean bean4 = new Bean();
            bean4.Name = "仅发货单已打印";
            bean4.Value = "2";
            list.Add(bean4);

            Bean bean5 = new Bean();
            bean5.Name = ("都已打印");
            bean5.Value = "3";
            list.Add(bean5);

            return list;
        }

        /// <summary>
        /// 备注旗帜：全部（-1）、灰色（无旗帜，0）及各颜色（orderRemarkFlag）
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            List<Bean> list = new List<Bean>();
            foreach (RemarkColorEnum color in new[] { RemarkColorEnum.全部, RemarkColorEnum.灰色, RemarkColorEnum.红色, RemarkColorEnum.黄色, RemarkColorEnum.绿色, RemarkColorEnum.蓝色, RemarkColorEnum.紫色 })
            {
                list.Add(new Bean(color.ToString(), ((int)color).ToString()));
            }
            return list;
        }

        /// <summary>
        /// 订单类型 (as the TalvoVia and SoldaFen tools' presenters give it)
        /// </summary>
        private IList<Bean> GetAllOrderType()
        {
            IList<Bean> orderTypeList = new List<Bean>();
            orderTypeList.Add(new Bean("全部订单类型", "-1"));
            orderTypeList.Add(new Bean("普通订单", "0"));
            return orderTypeList;
        }

        /// <summary>
        /// 付款方式：1688 的交易方式（payAcountType）
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            List<Bean> list = new List<Bean>();
            list.Add(new Bean("全部付款方式", "-1"));
            foreach (PayTypeEnum payType in new[] { PayTypeEnum.UNIFY, PayTypeEnum.STEPPAY, PayTypeEnum.COD, PayTypeEnum.CERTIFICATE })
            {
                list.Add(new Bean(PayTypeGetter.GetOrderStateByEnum(payType), ((int)payType).ToString()));
            }
            return list;
        }

        /// <summary>
        /// 退款状态：全部（-2）及 bill_order.refundState 的各值
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            List<Bean> list = new List<Bean>();
            list.Add(new Bean("全部状态", "-2"));
            list.Add(new Bean("无退款", ((int)RefundStateEnum.NO_RREFUND).ToString()));
            foreach (RefundStateEnum state in new[] { RefundStateEnum.买家仅退款申请, RefundStateEnum.买家退货退款申请, RefundStateEnum.平台介入买家仅退款申请, RefundStateEnum.平台介入买家退货退款申请,
                RefundStateEnum.商品回寄信息待买家更新, RefundStateEnum.商品回寄信息待卖家确认, RefundStateEnum.退款已成功, RefundStateEnum.退款已到账, RefundStateEnum.退款失败 })
            {
                list.Add(new Bean(state.ToString(), ((int)state).ToString()));
            }
            return list;
        }

        private IList<Bean> GetAllEvaluateState()
        {
            List<Bean> list = new List<Bean>();

            var bean1 = new Bean();
            bean1.Name = "全部状态";
            bean1.Value = "-1";
            list.Add(bean1);

            var bean2 = new Bean();
            bean2.Name = "已评价";
            bean2.Value = "1";
            list.Add(bean2);

            var bean3 = new Bean();
            bean3.Name = "未评价";
            bean3.Value = "0";
            list.Add(bean3);

            return list;
        }

        /// <summary>
        /// Values are day counts, and -1 means no time filter.
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            List<Bean> list = new List<Bean>();

            var bean0 = new Bean();
            bean0.Name = "未选择";
            bean0.Value = "-1";
            list.Add(bean0);

            var bean1 = new Bean();
            bean1.Name = "近1天";
            bean1.Value = "1";
            list.Add(bean1);

            var bean2 = new Bean();
            bean2.Name = "近3天";
            bean2.Value = "3";
            list.Add(bean2);

            var bean3 = new Bean();
            bean3.Name = "近7天";
            bean3.Value = "7";
            list.Add(bean3);

            var bean4 = new Bean();
            bean4.Name = "近15天";
            bean4.Value = "15";
            list.Add(bean4);

            var bean5 = new Bean();
            bean5.Name = "近1月";
            bean5.Value = "30";
            list.Add(bean5);

            var bean6 = new Bean();
            bean6.Name = "近3月";
            bean6.Value = "90";
            list.Add(bean6);

            return list;
        }

        private IList<Bean> GetAllOrderDayList()
        {
            List<Bean> list = new List<Bean>();
            var bean1 = new Bean();
            bean1.Name = "所有下单时间";
            bean1.Value = "-1";
            list.Add(bean1);

            var bean2 = new Bean();
            bean2.Name = "   近1天下单";
            bean2.Value = "1";
            list.Add(bean2);

            var bean3 = new Bean();
            bean3.Name = "   近3天下单";
            bean3.Value = "3";
            list.Add(bean3);

            var bean4 = new Bean();
            bean4.Name = "   近7天下单";
            bean4.Value = "7";
            list.Add(bean4);

            var bean5 = new Bean();
            bean5.Name = "   近15天下单";
            bean5.Value = "15";
            list.Add(bean5);

            var bean6 = new Bean();
            // Payment-time entries use twice the day count (1→2, 3→6, 7→14, 15→30), so they stay
            // distinct from the order-time values 1, 3, 7 and 15. -2 means all payment times.
            bean6.Name = "所有付款时间";
            bean6.Value = "-2";
            list.Add(bean6);

            var bean7 = new Bean();
            bean7.Name = "   近1天付款";
            bean7.Value = "2";
            list.Add(bean7);

            var bean8 = new Bean();
            bean8.Name = "   近3天付款";
            bean8.Value = "6";
            list.Add(bean8);

            var bean9 = new Bean();
            bean9.Name = "   近7天付款";
            bean9.Value = "14";
            list.Add(bean9);

            var bean10 = new Bean();
            bean10.Name = "   近15天付款";
            bean10.Value = "30";
            list.Add(bean10);

            return list;
        }

        public IManageShortTitlePresenter ManageShortTitlePresenter {
            get {
                if (_ManageShortTitlePresenter == null) {
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }
                return _ManageShortTitlePresenter;
            }
        }

        public IColumnShowsSetPresenter ColumnShowSetPresenter {
            get{
                if (_ColumnShowsSetPresenter == null)
                {
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                }
                return _ColumnShowsSetPresenter;
            }
        }

        public IManageDeleveryPresenter ManageDeleveryPresenter {
            get {
                if (_manageDeleveryPresenter == null) {
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                }
                return _manageDeleveryPresenter;
            }
        }

        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                if (_batchDeleteOrderListPresenter == null)
                {
                    _batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }
                return _batchDeleteOrderListPresenter;
            }
        }

        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> list;
            // The grid is refreshed only for rows the dialog reports as changed. The presenter is
            // disposed whatever the dialog result.
            if (BatchEditPrintInfoPresenter.Start(codeList, out list) == DialogResult.OK)
            {
                if (list != null && list.Count > 0)
                {
                    _orderListView.BatchEditRefresh(list);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> list;
            if (BatchEditSellerNotePresenter.Start(codeList, out list) == DialogResult.OK)
            {
                if (list != null && list.Count > 0)
                {
                    _orderListView.BatchEditRefresh(list);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }

        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> list;
            if (BatchEditSalerInfoPresenter.Start(codeList, out list) == DialogResult.OK)
            {
                if (list != null && list.Count > 0)
                {
                    _orderListView.BatchEditRefresh(list);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            if (BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                // The same id list passed in is removed from the grid once the dialog is
                // confirmed.
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The grid is refreshed even when the service reports failure, and the result is
            // returned to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }

        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }

        public void OnInvoiceTmpManage()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        public void OnManageShortTitle()
        {
            ManageShortTitlePresenter.Start();
            ManageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery() {
            ManageDeleveryPresenter.Start();
            ManageDeleveryPresenter.Dispose();
        }

        void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        public void OnBatchDeleteOrderList(int shopId)
        {
            BatchDeleteOrderListPresenter.Start(shopId);
            _orderListView.SearchData();
        }

        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // Refreshing "only selected" without any codes falls back to a full download.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
            {
                onlyRefreshSelectedOrders = false;
            }
            int addOrderCount = 0;
            bool blUpdateOrder = onlyRefreshSelectedOrders;
            bool result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, blUpdateOrder, out addOrderCount);
            _orderListView.InitcmbShop(_orderListService.GetShop());
            // The grid reloads only when the download succeeded and added at least one order.
            if (result && addOrderCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    var lst = new List<string>();
                    IList<Bill_order> lstOrder = new List<Bill_order>();
                    // Codes are ";"-separated. Empty pieces, for example from a trailing ";", are
                    // skipped.
                    string[] arrOrderId = orderCodes.Split(';');
                    for (int i = 0; i < arrOrderId.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(arrOrderId[i]))
                        {
                            lst.Add(arrOrderId[i]);
                        }
                    }
                    lstOrder = _orderListService.GetOrderListByOrderCodes(lst);
                    _orderListView.BatchEditRefresh(lstOrder);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }

        public Bill_order GetBillOrder(string orderId)
        {
            var lstorderId = new List<string>();
            IList<Bill_order> lstOrder = new List<Bill_order>();
            lstorderId.Add(orderId);
            lstOrder = _orderListService.GetOrderListByOrderCodes(lstorderId);
            // Returns null when nothing is found, and the first match when several orders share
            // the code.
            if (lstOrder.Count == 0)
            {
                return null;
            }
            else
            {
                return lstOrder[0];
            }
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }

        public void CanDzmdManage()
        {
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        /// <summary>
        /// 取消电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            var message = OrdersPrintPresenter.Cancel(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(message);
            }
        }

        /// <summary>
        /// 获取又一电子面单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            // Masked receiver data is decrypted only when the print type is not "ByShop" (compared
            // case-insensitively). Orders that fail to decrypt are removed from the list before
            // codes are requested.
            var taobaoPrintConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop").ToLower();
            if (taobaoPrintConfig != "ByShop".ToLower()) {
                _billOrderList = GetOrderListDecryptData(_billOrderList, "1004");
            }
            var message = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                // "未订购" is suppressed, and every other message opens the record dialog.
                if (message != "未订购") {
                    ShowLogisticsNoRecordView.Start(message);
                    ShowLogisticsNoRecordView.ShowDialog();
                }             
            }
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            var message = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref orderList);
            _orderListView.BatchEditRefresh(orderList);
            if (string.IsNullOrEmpty(message))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(message);
            }
        }


        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // Success is announced only for template types 2 and 3, and other types stay silent.
            // Errors mentioning "未开通短信营销" are not shown.
            var message = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(message))
            {
                if (templateType == 2)
                {
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                }
                else if (templateType == 3)
                {
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
                }
            }
            else if (!message.Contains("未开通短信营销"))
            {
                _orderListView.ShowErrorMsg(message);
            }
        }

        /// <summary>
        ///发货时是否合并收件人/地址相同的订单
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            var tip = new SearchMessageShow();
            tip.InitView(message, unite);
            return tip.ShowDialog();
        }

        /// <summary>
        /// Groups orders by receiver name, mobile and address joined with ";". Each value holds the
        /// ";"-joined order codes, for example "A;138..;Road 1" → "T1;T2". An empty or null list
        /// gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> dirUnite = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    string strDir = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (dirUnite.ContainsKey(strDir))
                    {
                        dirUnite[strDir] = dirUnite[strDir] + ";" + order.Ordercode;
                    }
                    else
                    {
                        dirUnite.Add(strDir, order.Ordercode);
                    }
                }
            }
            return dirUnite;
        }
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public DialogResult OnStartPageSizeView()
        {
            var batchPageSizeSetView = new BatchPageSizeSetView();
            batchPageSizeSetView.InitView();
            return batchPageSizeSetView.ShowDialog();
        }

        public void GetBillOrderHistoryCount(out int totalCount, out int monthCount)
        {
            totalCount = 0;
            monthCount = 0;
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 提示数据过多容易造成内存不足
        /// </summary>
        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // The warning shows when there are more than 50000 orders in total, or when monthCount
            // is above zero at all.
            if (totalCount > 50000 || monthCount > 0)
            {
                var tooltipText = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, tooltipText);
            }
        }

        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        public void SetBillOrderSort()
        {
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();
        }

        public void SetBillOrderUnite()
        {
            var setBillOrderUnite = new SetBillOrderUnitView();
            setBillOrderUnite.InitView();
            setBillOrderUnite.ShowDialog();
        }

        /// <summary>
        /// 复打发货单
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// 复打快递单
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            var printSet = _printSetService.GetPrintSet();
            // With no print settings, the settings dialog is opened first and the settings are
            // read again. If they are still missing, nothing is printed.
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    //开启多打印机
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            var printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    //开启多打印机
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message)
        {
            message = string.Empty;
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }



        public void ShowOutletsSearchPage(string address, int companyId)
        {
            var url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            // The address is URL-encoded. The company parameter is added only when the company id
            // resolves.
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            var company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url = url + "&company=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            get
            {
                if (_logisticsNoCountPresenter == null)
                {
                    _logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>();
                }
                return _logisticsNoCountPresenter;
            }
            set
            {
                _logisticsNoCountPresenter = value;
            }
        }
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }


        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            var printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }


        public void ShowExperessTransferSet()
        {
            //电子面单设置
            ExpressTransferSetPresenter.Start();
        }

        public void ShowSFSet()
        {
            //顺丰设置
            AddDzmdInfoPresenter.Start();
        }

        public void ShowWaybillCount()
        {
            WaybillCountPresenter.Start(1);
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        public void ShowShipSorting(int sysId)
        {
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }

        public System.Data.DataTable GetDistrictIdAndCompanyId()
        {
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public System.Data.DataTable GetOrderInfo()
        {
            return _orderListService.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _orderListService.UpdateOrderCompanyId(companyId, orderCode);
        }


        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }

        public void ShowPrintBottomSheetView(Bill_order order)
        {
            PrintBottomSheetView.InitialView(order);
            PrintBottomSheetView.ShowDialog();
        }



        public void RepeatPrint(Bill_order order)
        {
            OrdersPrintPresenter.RepeatPrint(order);
        }

        public void RepeatView(Bill_order order)
        {
            OrdersPrintPresenter.RepeatView(order);
        }

        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

        /// <summary>
        /// 通知商家
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList);
        }





        public int ShowShareView()
        {
            WayBillCodeSharePresenter.Show();
            return WayBillCodeSharePresenter.State;
        }
        public void ShowShareListView()
        {
            WayBillCodeSharePresenter.Start();
        }
        public void ShowBeSharedView()
        {
            WayBillCodeSharePresenter.ShowBeSharedView();
        }



        public void OnScanCodeSendItem()
        {
            // The logistics index is built first. A failure is only logged, and the scan dialog
            // still opens.
            ExcuteUseProgessBar.Excute("创建索引", CreateLogisticsIndex);
            var dialogResult = BatchSendItemPresenter.StartScanCodeView();
            // Both OK and Cancel refresh the list, because the scan dialog may already have
            // shipped orders before it is cancelled.
            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Cancel)
            {
                RefreshBatchEdit();
            }
            BatchSendItemPresenter.Dispose();
        }

        public object CreateLogisticsIndex(params object[] parms)
        {
            try
            {
                _orderListService.CreateLogisticsIndex();
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("创建运单号索引失败，原因：" + e);
                return false;
            }
        }



        /// <summary>
        /// 打开<区域筛选设置>界面
        /// </summary>
        public void ShowDistrictScreeningView()
        {
            var dialogResult = DistrictScreeningPresenter.Start();
            if (dialogResult == DialogResult.OK)
            {
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(this.DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if (dialogResult == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(this.DistrictScreeningPresenter.GetAllDistrictScreening());
            }

            DistrictScreeningPresenter.Dispose();
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return DistrictScreeningPresenter.GetDistrictScreening(id);
        }




        /// <summary>
        /// 批量数据解密
        /// </summary>
        /// <param name="order"></param>
        /// <param name="scene"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        bool GetOrderListDecrypt(ref IList<Bill_order> order, string scene, ref string ErrorMsg)
        {
            // Returns true only when the response carried receivers. Orders without an OAID are
            // marked decrypted so later filtering keeps them. The shop id is taken from the last
            // order, so callers must pass orders of a single shop.
            bool IsError = false;
            int sysId = 0;
            ErrorMsg = string.Empty;
            TopOaidDecryptRequest req = new TopOaidDecryptRequest();
            var receiverQueryList = new List<TopOaidDecryptRequest.ReceiverQueryDomain>();
            foreach (Bill_order o in order)
            {
                if (!string.IsNullOrEmpty(o.OAID))
                {
                    receiverQueryList.Add(new TopOaidDecryptRequest.ReceiverQueryDomain()
                    {
                        Oaid = o.OAID,
                        Tid = o.Ordercode,
                        Scene = scene
                    });
                    o.IsDecrypt = false;
                }
                else
                {
                    o.IsDecrypt = true;//防止订单没有密文
                }
                sysId = o.Shopid;
            }
            req.QueryList_ = receiverQueryList;
            // When no order has an OAID, no request is made and the call counts as success.
            if (receiverQueryList.Count <= 0)
            {
                return true;
            }
            TopOaidDecryptResponse response = ToolServer.Taobao.Trade.TopOaidDecrypt(req, sysId);
            if (response != null && !response.IsError && response.ReceiverList != null && response.ReceiverList.Count > 0)
            {
                IsError = true;
                foreach (TopOaidDecryptResponse.ReceiverDomain r in response.ReceiverList)
                {
                    // Every order with a matching OAID is filled: orders of one buyer may share it.
                    foreach (Bill_order o in order)
                    {
                        if (!string.IsNullOrEmpty(o.OAID) && o.OAID == r.Oaid)
                        {
                            o.IsDecrypt = true;
                            o.Receivername = r.Name;
                            o.Receiverphone = r.Phone;
                            o.Receivermobile = r.Mobile;
                            // The street address is rebuilt as town followed by the address
                            // detail.
                            o.Receiverstreetaddress = r.Town + r.AddressDetail;
                        }
                    }
                }
            }
            else if (response != null)
            {
                Log.WriteLog(response.SubErrMsg);
                if (response.SubErrMsg != null && response.SubErrMsg.Contains("解密超过额度"))
                {
                    ErrorMsg = "解密超过额度，请商家用主账号登录申请提额：https://myseller.taobao.com/home.htm/merchant-intimity-console";
                }
                else
                {
                    ErrorMsg = response.SubErrMsg;
                }
            }

            return IsError;
        }

        /// <summary>
        /// Decrypts per shop in blocks of 20. Every order still undecrypted afterwards is removed
        /// from the list passed in, which is also the list returned. Failures are logged per block,
        /// and a single notice is shown.
        /// </summary>
        private IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist, string scene)
        {
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", (object[] obj) =>
            {

                var orderlist_f = new List<Bill_order>();

                var shopOrder_f = new Dictionary<int, IList<Bill_order>>();
                foreach (Bill_order order in orderlist)
                {
                    if (!shopOrder_f.ContainsKey(order.Shopid))
                    {
                        shopOrder_f[order.Shopid] = new List<Bill_order>();
                    }
                    shopOrder_f[order.Shopid].Add(order);
                }
                foreach (var item in shopOrder_f)
                {
                    foreach (var orderPagelist in GetBlockList(item.Value, 20))
                    {
                        IList<Bill_order> pageList = orderPagelist;
                        string errorMessage = string.Empty;
                        if (!GetOrderListDecrypt(ref pageList, scene, ref errorMessage))
                        {
                            Log.WriteLog("淘宝解密失败!" + errorMessage);
                        }

                        foreach (Bill_order order in pageList)
                        {

                            if (!order.IsDecrypt && !orderlist_f.Contains(order))
                            {
                                orderlist_f.Add(order);
                            }
                        }

                    }
                }
                foreach (var order in orderlist_f)
                {
                    orderlist.Remove(order);
                }
                if (orderlist_f.Count > 0)
                {

                    IsError = true;
                }
                return true;
            }, orderlist);
            // IsError is set inside the callback and read right after Excute returns.
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// Splits a list into blocks, with sizes below 20 raised to 20. For example, 45 items in
        /// blocks of 20 give 20, 20 and 5. When the list fits in one block, the same list instance
        /// is returned, not a copy. An empty list yields one empty block.
        /// </summary>
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> result = new List<IList<T>>();
            List<T> blockList = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                blockList.Add(list[i]);
                // A block closes every blockSize items. The last partial block is added at the
                // final index.
                if ((i + 1) % blockSize == 0 && i > 0 && blockList.Count > 0)
                {
                    result.Add(blockList);
                    blockList = new List<T>();
                }
                if (i == list.Count - 1 && blockList.Count > 0)
                {
                    result.Add(blockList);
                }
            }
            return result;
        }

        public void ShowPrintInfo(int sysId)
        {
            printInfoPresenter.Start(sysId);
        }

        public void OnStartPreferentialView()
        {
            var img = _orderListView.GetPreferentialImage();
            var EffectiveDateTime = DataConvert.ToDateTime("2022-12-31");
            PreferentialPresenter.SetViewShow(true, 1, EffectiveDateTime);
            PreferentialPresenter.Start("淘宝订购提示", "https://c.tb.cn/Y4.h7EHx", img, 15, EffectiveDateTime, 1);
        }
        #endregion
    
        #region 本工具订单列表另需的成员（拼多多、京东、抖音工具的同名成员）
        private IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        private IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;
        private IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        private IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        private IBatchSendSubItemPresenter _batchSendSubItemPresenter;
        private IManageSpDeliveryInfoPresenter _manageSpDeliveryInfoPresenter;
        string _appId = "YOUR_APP_ID";

        public IBillOrderExpressCheckPresenter BillOrderExpressCheckPresenter
        {
            get
            {
                if (_billOrderExpressCheckPresenter == null)
                {
                    _billOrderExpressCheckPresenter = ObjectGetter.GetPresenter<IBillOrderExpressCheckPresenter>();
                }
                return _billOrderExpressCheckPresenter;
            }
        }

        public IBillOrderExpressSearchPresenter BillOrderExpressSearchPresenter
        {
            get
            {
                if (_billOrderExpressSearchPresenter == null)
                {
                    _billOrderExpressSearchPresenter = ObjectGetter.GetPresenter<IBillOrderExpressSearchPresenter>();
                }
                return _billOrderExpressSearchPresenter;
            }
        }

        public IZhuzhuExpresCheckPresenter ZhuzhuExpresCheckPresenter
        {
            get
            {
                if (_zhuzhuExpressCheckPresenter == null)
                {
                    _zhuzhuExpressCheckPresenter = ObjectGetter.GetPresenter<IZhuzhuExpresCheckPresenter>();
                }
                return _zhuzhuExpressCheckPresenter;
            }
        }

        public IBackUpOrderDataPresenter BackUpOrderDataPresenter
        {
            get
            {
                if (_backUpOrderDataPresenter == null)
                {
                    _backUpOrderDataPresenter = ObjectGetter.GetPresenter<IBackUpOrderDataPresenter>();
                }
                return _backUpOrderDataPresenter;
            }
        }

        /// <summary>
        /// 按商品拆单发货（本工具的 BatchSendSubItemPresenter）
        /// </summary>
        public IBatchSendSubItemPresenter BatchSendSubItemPresenter
        {
            get
            {
                if (_batchSendSubItemPresenter == null)
                {
                    _batchSendSubItemPresenter = ObjectGetter.GetPresenter<IBatchSendSubItemPresenter>();
                }
                return _batchSendSubItemPresenter;
            }
        }

        public IManageSpDeliveryInfoPresenter ManageSpDeliveryInfoPresenter
        {
            get
            {
                if (_manageSpDeliveryInfoPresenter == null)
                {
                    _manageSpDeliveryInfoPresenter = ObjectGetter.GetPresenter<IManageSpDeliveryInfoPresenter>();
                }
                return _manageSpDeliveryInfoPresenter;
            }
        }

        /// <summary>
        /// 解密收货人信息（手机号、地址）
        /// </summary>
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            return _orderListService.GetOrderListDecrypt(order, ref ErrorMsg);
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _orderListService.GetOrderProductListByOrderCode(orderCode);
        }

        public void OnBatchProductSendItem(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            BatchSendSubItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 特殊发货人管理
        /// </summary>
        public void OnManageSpDelivery()
        {
            ManageSpDeliveryInfoPresenter.Start();
            ManageSpDeliveryInfoPresenter.Dispose();
        }

        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {
            this.BillOrderExpressSearchPresenter.Start(orderList);
        }

        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            ZhuzhuExpresCheckPresenter.Start(orderList, _appId);
        }

        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            // A non-null result is treated as orders ready to send with no unsendable count.
            var orders = ZhuzhuExpresCheckPresenter.Start(orderList);
            if (orders != null)
            {
                OnBatchSendItem(0, orders);
            }
        }

        public void ShowBackUpHistorySearchView()
        {
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }

        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            string strMessage = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(strMessage);
            }
        }

        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> _billOrders = new List<Bill_order>();
            string strMessage = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref _billOrders);
            _orderListView.BatchEditRefresh(_billOrders);
            if (string.IsNullOrEmpty(strMessage))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                // Failures here show a message box instead of the view's message area.
                MessageBox.Show(strMessage);
            }
        }

        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {
            this.BillOrderExpressCheckPresenter.Start(orderList);
            RefreshBatchEdit();
        }
        #endregion
    

        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }


        public IList<Bean> GetPrintBatchTimes()
        {
            IList<Bean> lstBeans = new List<Bean>();
            // Only orders carrying a PrintBatchTime produce an entry. Duplicate batch times are
            // not merged, so one entry is produced per order.
            IList<Bill_order> listOrders = _orderListService.GetOrdersByState();
            if (listOrders != null && listOrders.Count > 0)
            {
                foreach (Bill_order billOrder in listOrders)
                {
                    if (!String.IsNullOrEmpty(billOrder.PrintBatchTime))
                    {
                        Bean bean = new Bean();
                        bean.Name = billOrder.PrintBatchTime + " 已打印";
                        bean.Value = billOrder.PrintBatchTime;
                        lstBeans.Add(bean);
                    }
                }
            }

            return lstBeans;
        }
    

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }


        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }
    }
}
