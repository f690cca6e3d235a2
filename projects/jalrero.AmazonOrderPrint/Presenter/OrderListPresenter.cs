/*
 * Backs the order list screen. It builds the order list view on first use, fills the filter combo
 * boxes, and runs the order searches, including grouping orders that share receiver name, mobile
 * and address. It then loads the columns and rows into the grid. Requests from the view go either
 * to IOrderListService, IPrintSetService and IColumnShowsSetService, or to secondary presenters
 * that are fetched from ObjectGetter on first access and cached in fields. After a dialog-driven
 * operation the grid is refreshed either by reloading only the returned rows or by asking the view
 * to search again. Start must run before any method that touches _orderListView, because that
 * field is assigned only when the View property is read.
 */
using IPrintSetPresenter = jalrero.AmazonOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.View.CustomView;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IPresenter.ICustomPresenter;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil.ImageExpand;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.YTOSDK.WbServer.DbEntity;
using jalrero.YTOSDK;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.DAO;
using System.Drawing;
using RenrafenCommonUtil;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Web;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// Dispose here releases only the outer order view; the cached secondary presenters stay
    /// referenced by their fields.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Handles order, shop, express company and region data. Every search, local save and row
        /// reload in this class goes through it.
        /// </summary>
        private IOrderListService _orderListService;
        /// <summary>
        /// Read by the print methods to learn whether a print setting exists and whether it uses
        /// several printers.
        /// </summary>
        private IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn to store a changed grid column.
        /// </summary>
        private IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Outer view holding the list and detail panes. It is null until the View property is
        /// first read, and null again after Dispose.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list view taken from the outer view on every read of View. Most methods call it
        /// directly, so it is null until Start has read View.
        /// </summary>
        private OrderListView _orderListView;
        /// <summary>
        /// Region system id passed to the city and district lookups. It stays 0 until
        /// SettingLocationCity stores a value.
        /// </summary>
        private int _sysId;

        /// <summary>
        /// Each presenter field from here down starts as null and is filled by its property the
        /// first time that property is read.
        /// </summary>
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
        /// <summary>
        /// Created with new by its property rather than fetched from ObjectGetter.
        /// </summary>
        private PrintBottomSheetView _printBottomSheetView;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        /// <summary>
        /// Like _printBottomSheetView, this is created with new by its property and then reused.
        /// </summary>
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        /// <summary>
        /// Only the three services are injected. No view or secondary presenter is built here, so
        /// constructing the presenter opens no window.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }

        public PrintBottomSheetView PrintBottomSheetView
        {
            // Presenter is set on every read, not only on creation. A view assigned through the
            // setter is therefore also linked back to this presenter before
            // ShowPrintBottomSheetView uses it.
            get
            {
                if (_printBottomSheetView == null)
                    _printBottomSheetView = new PrintBottomSheetView();
                _printBottomSheetView.Presenter = this;
                return _printBottomSheetView;
            }
            set { _printBottomSheetView = value; }
        }

        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            // Asks ObjectGetter once and caches the result; later reads return the same instance.
            // Most presenter properties below repeat this lazy pattern.
            get
            {
                if (_editMerchantCodePresenter == null)
                    _editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>();
                return _editMerchantCodePresenter;
            }
        }
        /// <summary>
        /// 电子面单计数菜单
        /// </summary>
        private IWaybillCountPresenter WaybillCountPresenter
        {
            // Private, so only ShowWaybillCount reaches it. The setter can replace the cached
            // instance, and a null assigned there makes the next read fetch a new one.
            get
            {
                if (_waybillCountPresenter == null)
                    _waybillCountPresenter = ObjectGetter.GetPresenter<IWaybillCountPresenter>();
                return _waybillCountPresenter;
            }
            set { _waybillCountPresenter = value; }
        }
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get
            {
                if (_addDzmdInfoPresenter == null)
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                return _addDzmdInfoPresenter;
            }
        }
        public IExpressTransferSetPresenter ExpressTransferSetPresenter
        {
            get
            {
                if (_expressTransferSetPresenter == null)
                    _expressTransferSetPresenter = ObjectGetter.GetPresenter<IExpressTransferSetPresenter>();
                return _expressTransferSetPresenter;
            }
        }
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            // The first read creates the form; later reads reuse it, so GetNewDzmdCode shows the
            // same form instance on every failure it reports.
            get
            {
                if (_showLogisticsNoRecordView == null)
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                return _showLogisticsNoRecordView;
            }
            set { _showLogisticsNoRecordView = value; }
        }
        private ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            // Private, reached only through ShowLogisticsNoCount.
            get
            {
                if (_logisticsNoCountPresenter == null)
                    _logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>();
                return _logisticsNoCountPresenter;
            }
            set { _logisticsNoCountPresenter = value; }
        }

        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            // Read by ShowDefaultProvince. The setter allows swapping the cached instance.
            get
            {
                if (_defaultProvincePresenter == null)
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                return _defaultProvincePresenter;
            }
            set { _defaultProvincePresenter = value; }
        }

        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get
            {
                if (_modifyKdInfoPresenter == null)
                    _modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
                return _modifyKdInfoPresenter;
            }
        }


        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            // Cached like the others; showBuyerMessage starts it.
            get
            {
                if (_buyerMessagePresenter == null)
                    _buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                return _buyerMessagePresenter;
            }
        }

        /// <summary>
        /// Starts the buyer message presenter with no arguments; this method passes nothing from
        /// the current selection.
        /// </summary>
        public void showBuyerMessage()
        {
            this.BuyerMessagePresenter.Start();
        }

        OrderListAndDetailView View
        {
            // Reading View has side effects. The outer view is created once, but every read
            // fetches the inner list view again into _orderListView and links it back to this
            // presenter. Start reads View before its other steps, which is what gives the rest of
            // the class a non-null _orderListView.
            get
            {
                if (_orderListAndDetailView == null)
                {
                    _orderListAndDetailView = new OrderListAndDetailView();
                    _orderListAndDetailView.OrderListPresenter = this;
                }
                // Re-fetched on each read, so _orderListView always follows whatever list view the
                // current outer view holds, including a new one built after Dispose.
                _orderListView = _orderListAndDetailView.GetOrderListView();
                _orderListView.OrderListPresenter = this;

                return _orderListAndDetailView;
            }
        }

        public IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter
        {
            get
            {
                if (_batchEditPrintInfoPresenter == null)
                    _batchEditPrintInfoPresenter = ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>();
                return _batchEditPrintInfoPresenter;
            }
        }

        public IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter
        {
            get
            {
                if (_batchEditSalerInfoPresenter == null)
                    _batchEditSalerInfoPresenter = ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>();
                return _batchEditSalerInfoPresenter;
            }
        }

        public IBatchEditSellerNotePresenter BatchEditSellerNotePresenter
        {
            get
            {
                if (_batchEditSellerNotePresenter == null)
                    _batchEditSellerNotePresenter = ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>();
                return _batchEditSellerNotePresenter;
            }
        }

        public IBatchDeleteOrderPresenter BatchDeleteOrderPresenter
        {
            get
            {
                if (_batchDeleteOrderPresenter == null)
                    _batchDeleteOrderPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderPresenter>();
                return _batchDeleteOrderPresenter;
            }
        }

        public IExportOrderPresenter ExportOrderPresenter
        {
            get
            {
                if (_exportOrderPresenter == null)
                    _exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
                return _exportOrderPresenter;
            }
        }

        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                return _batchSendItemPresenter;
            }
        }

        public IBatchTradeRatePresenter BatchTradeRatePresenter
        {
            get
            {
                if (_batchTradeRatePresenter == null)
                    _batchTradeRatePresenter = ObjectGetter.GetPresenter<IBatchTradeRatePresenter>();
                return _batchTradeRatePresenter;
            }
        }

        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                return _printSetPresenter;
            }
        }

        public IBillOfLoadingPresenter BillOfLoadingPresenter
        {
            get
            {
                if (_billOfLoadingPresenter == null)
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                return _billOfLoadingPresenter;
            }
        }

        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            // The setter lets a caller replace the cached template presenter; the next read
            // returns that instance.
            get
            {
                if (_shipTemplateManagePresenter == null)
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                return _shipTemplateManagePresenter;
            }
            set { _shipTemplateManagePresenter = value; }
        }

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                return _invoiceTemplateManagePresenter;
            }
        }

        /// <summary>
        /// 电子联盟面单表头设置presenter
        /// </summary>
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                return _dzmdShipTemplatePresenter;
            }
            set { _dzmdShipTemplatePresenter = value; }
        }

        public ITooltipTextPresenter TooltipTextPresenter
        {
            get
            {
                if (_tooltipTextPresenter == null)
                    _tooltipTextPresenter = ObjectGetter.GetPresenter<ITooltipTextPresenter>();
                return _tooltipTextPresenter;
            }
        }

        public IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter
        {
            // Used by DownloadOrder, which relies on its Start reporting whether anything was
            // refreshed and how many orders.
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
            // Started and then disposed by SetBillOrderSort.
            get
            {
                if (_billOrderSortSettingPresenter == null)
                {
                    _billOrderSortSettingPresenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
                }
                return _billOrderSortSettingPresenter;
            }
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            // Shared by every print, cancel, reprint and waybill method below, so all of them act
            // on one cached instance.
            get
            {
                if (this._ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return this._ordersPrintPresenter;
            }
        }

        /// <summary>
        /// Opens the screen. First the stored orders are touched by DelOrder, then the view is
        /// shown, every filter combo is filled, and an initial search loads the grid. Grid sorting
        /// by shop and the tooltip come last.
        /// </summary>
        public void Start()
        {
            // Runs before the view exists, so the initial search below reads the data as DelOrder
            // left it.
            _orderListService.DelOrder();
            // The first read of View in this method; it also assigns _orderListView, which every
            // following line depends on.
            View.ShowView();
            // The shop list comes from the service with images. DownloadOrder later calls the same
            // fill again to refresh it.
            _orderListView.InitcmbShop(this._orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            // Initial arguments: shopId 0, orderState 0, printState -1, keyword "", orderTimeValue
            // -1, sortingStyle 0, unitState 0 and unite -1. With unite -1, the merged-order search
            // runs only when the AmazonIsUnite setting is false, and the prompt to handle merged
            // orders may appear.
            SearchColumnsAndData(0, 0, -1, "", -1, 0, 0, -1);
            // Applied after the grid has its first rows.
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();

            _orderListView.OrderListPresenter = this;
        }

        public void Dispose()
        {
            // Only the outer view is released; nothing happens when it was never built.
            if (_orderListAndDetailView != null)
            {
                // Detaching the view from its parent removes it from its container before
                // disposal. Clearing the field afterwards makes the next read of View build a
                // fresh view.
                _orderListAndDetailView.Parent = null;
                ((IDisposable)_orderListAndDetailView).Dispose();
                _orderListAndDetailView = null;
            }
        }

        /// <summary>
        /// 加载订单详细信息
        /// </summary>
        /// <param name="orderId">订单ID编号</param>
        public void LoadOrderDetails(int orderId)
        {
            // One service call returns the order and its products together, and the result goes
            // straight to the detail pane.
            OrderAndProductDetailEntity orderAndProductDetails = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndProductDetails);
        }
        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="billOrder">订单对象</param>
        /// <returns>成功返回True，失败返回False</returns>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // The service saves the order locally and returns its copy, which replaces the
            // argument for the remark comparison below.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            // The view's previously shown entity provides the remark that was there before
            // editing.
            if (_orderListView.getPreOrderEntity() != null)
            {
                // An unchanged remark returns true without calling the remark uploader. A changed
                // remark, or no previous entity, returns whatever UploadRemark reports, so false
                // can follow a local save that already happened.
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark == billOrder.Orderremark)
                    return true;
                else
                    return this.BatchEditSellerNotePresenter.UploadRemark(billOrder);
            }
            else
                return this.BatchEditSellerNotePresenter.UploadRemark(billOrder);
        }

        /// <summary>
        /// Same call that fills the shop combo in Start and in HighSearchView.
        /// </summary>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }
        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }
        /// <summary>
        /// Loads the grid. The unite argument selects the grouping behaviour: 1 forces the
        /// merged-order result; -1 and 0 query merged orders only when the AmazonIsUnite setting is
        /// false, and only -1 may prompt the user. Otherwise, or when the merged result is not
        /// taken, a normal filtered search runs. The columns and rows loaded at the end come from
        /// whichever entity was kept.
        /// </summary>
        public void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite)
        {
            // Filled by GetUniteBillorderList with grouping key to joined order codes. It stays
            // empty when no grouping happens.
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            OrderGridColumnAndDataEntity uniteEntity = new OrderGridColumnAndDataEntity();
            // User setting that turns off the merged-order query for unite values -1 and 0.
            bool isUnite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "AmazonUnite", "AmazonIsUnite"));
            // Cases: unite 1 always queries merged orders. With unite -1 or 0 and AmazonIsUnite
            // true, the query is skipped. With unite -1 or 0 and AmazonIsUnite false, it runs. Any
            // other unite value skips it.
            if (unite == 1 || ((unite == -1 || unite == 0) && !isUnite))// 是否按地址合并
            {
                // Runs the merged-order query for the shop behind a progress bar; the result
                // replaces the empty entity created above.
                uniteEntity = ExcuteUseProgessBar.Excute("分拣合并订单", new ExcuteDelegate(SearchUniteBillOrderList), new object[] { shopId }) as OrderGridColumnAndDataEntity;
                IList<Bill_order> billOrderList = uniteEntity.billOrderList;
                // With none or one merged order there is nothing to group, so the grouping view is
                // not updated and Unite keeps the service's value.
                if (billOrderList != null && billOrderList.Count > 1)
                {
                    // Only the -1 path, used by Start, can show the prompt. A call with 0 builds
                    // the groups without asking.
                    if (unite == -1) // 判断是否继续弹出合并订单弹出框
                    {
                        // A true AmazonUniteShow setting suppresses the prompt. Otherwise,
                        // choosing OK in the dialog marks the merged result to be shown instead of
                        // the normal search.
                        bool showMessage = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "AmazonUniteShow", "AmazonUniteShow"));
                        if (!showMessage && DialogResult.OK == this.ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true))
                        {
                            uniteEntity.Unite = true;
                        }
                    }
                    // Groups are rebuilt here from the merged list and passed to the view with the
                    // current Unite flag.
                    dicUnite = GetUniteBillorderList(billOrderList);
                    uniteEntity.dicUnite = dicUnite;
                    _orderListView.SetUniteView(uniteEntity.dicUnite, uniteEntity.Unite);
                }
            }
            // A forced call keeps the merged result even when the service left Unite false or the
            // list had fewer than two orders.
            if (unite == 1)
            {
                uniteEntity.Unite = true;
            }
            // Without Unite the entity is replaced by the normal search. Its unite argument is not
            // passed on, and the grouping dictionary set above is not part of the replacement.
            if (!uniteEntity.Unite)
            {
                uniteEntity = ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(SearchColumnsAndData), new object[] { shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState }) as OrderGridColumnAndDataEntity;
            }
            // Columns and rows are loaded from the same entity, so both reflect the same branch.
            _orderListView.LoadOrderListGridColumns(uniteEntity.billGridColumnList, uniteEntity.billColumnList);
            _orderListView.LoadOrderListGridData(uniteEntity.billOrderList);
        }
        /// <summary>
        /// Adapter for the progress bar delegate. Positions 0 to 6 are shop, order state, print
        /// state, keyword, order time, sorting and unit state, converted with DataConvert in that
        /// order.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            return _orderListService.GetOrderListColumnAndData(DataConvert.ToInt(parms[0]), DataConvert.ToInt(parms[1]), DataConvert.ToInt(parms[2]), DataConvert.ToString(parms[3]), DataConvert.ToInt(parms[4]), DataConvert.ToInt(parms[5]), DataConvert.ToInt(parms[6]));
        }
        /// <summary>
        /// Adapter for the merged-order query; only position 0, the shop id, is read.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }
        //读取省市区设置
        public void SettingLocationCity(int sysId)
        {
            // The argument is replaced by 1 before it is stored, so this dialog and the later city
            // and district lookups all use system id 1.
            sysId = 1;
            _sysId = sysId;
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            // The dialog calls back into this presenter through GetAllCityByProvinceId and
            // GetAllDistrictByCityId, which read _sysId set just above.
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            DialogResult result = distinctSettingView.ShowDialog();
            // Only an OK result passes the chosen location and district id to the list view; any
            // other result leaves the list view unchanged.
            if (result == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }

        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            // Depends on _sysId, which is 0 unless SettingLocationCity ran earlier.
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// 查询所有地区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            // Shares the _sysId rule of GetAllCityByProvinceId.
            return _orderListService.GetAllDistrictByCityId(_sysId,cityId);
        }

        public void FollowLogistisc()
        {
            // The address comes from system configuration; when it is missing or empty, nothing is
            // opened.
            string urlLogisticsFollowing = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing");
            if (!string.IsNullOrEmpty(urlLogisticsFollowing))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(urlLogisticsFollowing);
            }
        }

        /// <summary>
        /// Shows the advanced search dialog filled from the builder methods. On OK it records any
        /// chosen provinces in user configuration, runs the service search with the dialog's
        /// conditions, and loads only the rows; the grid columns are left as they were.
        /// </summary>
        public void ShowHighSearchView()
        {
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(this.GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighOrderStates());
            // The express, delivery and bill-of-loading combos each get their own list from
            // GetPrintState, because every call builds new Bean objects.
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbPayType(GetAllPayType());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitcmbDistributionChannels(GetAllDistributionChannels());
            highSearchView.InitcmbDistributionService(GetAllDistributionService());
            highSearchView.InitCmbPrintTime();
            DialogResult result = highSearchView.ShowDialog();
            if (result == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity condition = highSearchView.GetAllCondition();
                // Province memory is updated only when the condition names at least one province.
                if (!string.IsNullOrEmpty(condition.Province))
                {
                    string defaultProvince = ConfigData.GetUserConfig("AppConfig", "AmazonDefaultProvince", "AmazonDefaultProvince");
                    // Each chosen province is removed from the stored text and the leftover
                    // separators are collapsed. With stored "A;B,C" and chosen "B", removing gives
                    // "A;,C", and ";," becomes ";", leaving "A;C".
                    string[] arrProvince = condition.Province.Split(',');
                    foreach (string item in arrProvince)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            defaultProvince = defaultProvince.Replace(item, "");
                            defaultProvince = defaultProvince.Replace(",,", ",");
                            defaultProvince = defaultProvince.Replace(";,", ";");
                            defaultProvince = defaultProvince.Replace(";;", ";");
                        }
                    }
                    // The chosen provinces are appended as a new ";"-separated part, so the
                    // example above is saved as "A;C;B", the latest choice last.
                    defaultProvince = defaultProvince + ";" + condition.Province;
                    ConfigData.SetUserConfig("AppConfig", "AmazonDefaultProvince", "AmazonDefaultProvince", defaultProvince);
                }
                // Rows only; the search here does not go through the grouping logic of
                // SearchColumnsAndData.
                IList<Bill_order> billOrderList = _orderListService.GetOrderListColumnAndDataByHighCondition(condition);
                _orderListView.LoadOrderListGridData(billOrderList);
                highSearchView.Close();
            }
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime,string printIndex)
        {
            // Pass-through used by callers outside this class; MissedOrderSearchView calls the
            // service directly with the same arguments.
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        public IList<Bean> GetPrintBatchTimes()
        {
            // Builds the batch-time choices for MissedOrderView: one entry per order that has a
            // non-empty PrintBatchTime, labelled with the time plus " 已打印" and valued with the
            // bare time. Orders sharing a time each add their own entry, and no orders give an
            // empty list.
            IList<Bean> batchTimeList = new List<Bean>();

            IList<Bill_order> orderList = _orderListService.GetOrdersByState();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order item in orderList)
                {
                    if (!string.IsNullOrEmpty(item.PrintBatchTime))
                    {
                        Bean time = new Bean();
                        time.Name = item.PrintBatchTime + " 已打印";
                        time.Value = item.PrintBatchTime;

                        batchTimeList.Add(time);
                    }
                }
            }
            return batchTimeList;
        }

        /// <summary>
        /// Shows the missed-order dialog with the print batch times, then loads the orders for the
        /// chosen time and index into the grid.
        /// </summary>
        public void MissedOrderSearchView()
        {
            MissedOrderView missedOrder = new MissedOrderView();
            missedOrder.InitalView(GetPrintBatchTimes());
            DialogResult result = missedOrder.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Empty strings stay as the search values when the dialog returns no condition.
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity oreder = missedOrder.GetAllCondition();
                if (oreder != null)
                {
                    // An index string containing both "," and "-" ends the method here, without a
                    // search and before Close is called.
                    if (oreder.printIndex.Contains(",") && oreder.printIndex.Contains("-"))
                    {
                        return;
                    }
                    printTime = oreder.printTime;
                    printIndex = oreder.printIndex;
                }
                // Rows only, like the advanced search.
                IList<Bill_order> billOrderList = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(billOrderList);
                missedOrder.Close();
            }
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            // The id list must be assigned before Start, which runs the export with it.
            this.ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            this.ExportOrderPresenter.Start();
        }

        /// <summary>
        /// Order-state choices built from OrderStateEnum with names from OrderStateGetter: an "all"
        /// entry valued -1, then unprinted, unpaid, printed, invoice confirmation, Venchet and
        /// cancelled. Each value is the enum's integer as text.
        /// </summary>
        private IList<Bean> GetHighSearchOrderStates()
        {
            IList<Bean> orderSateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "全部订单状态";
            allStates.Value = "-1";
            orderSateList.Add(allStates);
            Bean orderState_UnPrint = new Bean();
            orderState_UnPrint.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.UnPrint);
            orderState_UnPrint.Value = ((int)OrderStateEnum.UnPrint).ToString();
            orderSateList.Add(orderState_UnPrint);
            Bean orderState_UnPay = new Bean();
            orderState_UnPay.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.UnPay);
            orderState_UnPay.Value = ((int)OrderStateEnum.UnPay).ToString();
            orderSateList.Add(orderState_UnPay);
            Bean orderState_Printed = new Bean();
            orderState_Printed.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Printed);
            orderState_Printed.Value = ((int)OrderStateEnum.Printed).ToString();
            orderSateList.Add(orderState_Printed);
            Bean orderState_Abandon = new Bean();
            orderState_Abandon.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.UnConfirmInvoice);
            orderState_Abandon.Value = ((int)OrderStateEnum.UnConfirmInvoice).ToString();
            orderSateList.Add(orderState_Abandon);
            Bean orderState_Venchet = new Bean();
            orderState_Venchet.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Venchet);
            orderState_Venchet.Value = ((int)OrderStateEnum.Venchet).ToString();
            orderSateList.Add(orderState_Venchet);

            Bean orderState_Cancel = new Bean();
            orderState_Cancel.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Cancel);
            orderState_Cancel.Value = ((int)OrderStateEnum.Cancel).ToString();
            orderSateList.Add(orderState_Cancel);

            return orderSateList;
        }
        /// <summary>
        /// Filter codes for the advanced search order state. Awaiting shipment is 1 and awaiting
        /// payment is 0 here, the reverse of GetOrderStates, so values from the two lists cannot be
        /// swapped.
        /// </summary>
        private IList<Bean> GetHighOrderStates()
        {
            IList<Bean> orderSateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "所有订单";
            allStates.Value = "-1";
            orderSateList.Add(allStates);
            Bean orderState_UnPrint = new Bean();
            orderState_UnPrint.Name = "待发货订单";
            orderState_UnPrint.Value = "1";
            orderSateList.Add(orderState_UnPrint);
            Bean orderState_UnPay = new Bean();
            orderState_UnPay.Name = "待付款订单";
            orderState_UnPay.Value = "0";
            orderSateList.Add(orderState_UnPay);
            Bean orderState_Printed = new Bean();
            orderState_Printed.Name = "已发货订单";
            orderState_Printed.Value = "2";
            orderSateList.Add(orderState_Printed);
            Bean orderState_Abandon = new Bean();
            orderState_Abandon.Name = "需确认发票订单";
            orderState_Abandon.Value = "3";
            orderSateList.Add(orderState_Abandon);
            return orderSateList;
        }
        /// <summary>
        /// Filter codes for the main order-state combo: -1 all, 0 awaiting shipment, 1 awaiting
        /// payment, 2 shipped, 4 cancelled, 5 invoice to confirm. These are the orderState values
        /// that reach SearchColumnsAndData.
        /// </summary>
        private IList<Bean> GetOrderStates()
        {
            IList<Bean> orderSateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "所有订单";
            allStates.Value = "-1";
            orderSateList.Add(allStates);
            Bean orderState_UnPrint = new Bean();
            orderState_UnPrint.Name = "待发货订单";
            orderState_UnPrint.Value = "0";
            orderSateList.Add(orderState_UnPrint);
            Bean orderState_UnPay = new Bean();
            orderState_UnPay.Name = "待付款订单";
            orderState_UnPay.Value = "1";
            orderSateList.Add(orderState_UnPay);
            Bean orderState_Printed = new Bean();
            orderState_Printed.Name = "已发货订单";
            orderState_Printed.Value = "2";
            orderSateList.Add(orderState_Printed);
            Bean orderState_Cancel = new Bean();
            orderState_Cancel.Name = "已取消订单";
            orderState_Cancel.Value = "4";
            orderSateList.Add(orderState_Cancel);
            Bean orderState_Abandon = new Bean();
            orderState_Abandon.Name = "需确认发票订单";
            orderState_Abandon.Value = "5";
            orderSateList.Add(orderState_Abandon);
            return orderSateList;
        }
        /// <summary>
        /// Three-way print filter for the advanced search, valued with PrintStateEnum integers:
        /// all, not printed and printed.
        /// </summary>
        private IList<Bean> GetPrintState()
        {
            IList<Bean> printSateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            allStates.Value = ((int)PrintStateEnum.All).ToString();
            printSateList.Add(allStates);
            Bean noPrint = new Bean();
            noPrint.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.NoPrint);
            noPrint.Value = ((int)PrintStateEnum.NoPrint).ToString();
            printSateList.Add(noPrint);
            Bean printed = new Bean();
            printed.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed);
            printed.Value = ((int)PrintStateEnum.Printed).ToString();
            printSateList.Add(printed);
            return printSateList;
        }
        /// <summary>
        /// Four-way print filter for the main screen: -1 all, 0 neither printed, 1 only express
        /// slip printed, 2 only delivery note printed, 3 both printed.
        /// </summary>
        private IList<Bean> GetAllPrintState()
        {
            IList<Bean> printSateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "全部打印状态";
            allStates.Value = "-1";
            printSateList.Add(allStates);
            Bean noPrint = new Bean();
            noPrint.Name = "快递/发货单都未打印";
            noPrint.Value = "0";
            printSateList.Add(noPrint);
            Bean printed = new Bean();
            printed.Name = "仅快递单已打印";
            printed.Value = "1";
            printSateList.Add(printed);
            Bean printed1 = new Bean();
            printed1.Name = "仅发货单已打印";
            printed1.Value = "2";
            printSateList.Add(printed1);
            Bean printed2 = new Bean();
            printed2.Name = "都已打印";
            printed2.Value = "3";
            printSateList.Add(printed2);
            return printSateList;
        }
        /// <summary>
        /// Remark colour choices from RemarkColorEnum, with the "all" entry first and names from
        /// RemarkColorGetter.
        /// </summary>
        private IList<Bean> GetAllRemarkColors()
        {
            IList<Bean> remarkColorList = new List<Bean>();
            Bean remarkColor_All = new Bean();
            remarkColor_All.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All);
            remarkColor_All.Value = ((int)RemarkColorEnum.All).ToString();
            remarkColorList.Add(remarkColor_All);
            Bean remarkColor_Purple = new Bean();
            remarkColor_Purple.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Purple);
            remarkColor_Purple.Value = ((int)RemarkColorEnum.Purple).ToString();
            remarkColorList.Add(remarkColor_Purple);
            Bean remarkColor_Red = new Bean();
            remarkColor_Red.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red);
            remarkColor_Red.Value = ((int)RemarkColorEnum.Red).ToString();
            remarkColorList.Add(remarkColor_Red);
            Bean remarkColor_Orange = new Bean();
            remarkColor_Orange.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Orange);
            remarkColor_Orange.Value = ((int)RemarkColorEnum.Orange).ToString();
            remarkColorList.Add(remarkColor_Orange);
            Bean remarkColor_Yellow = new Bean();
            remarkColor_Yellow.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow);
            remarkColor_Yellow.Value = ((int)RemarkColorEnum.Yellow).ToString();
            remarkColorList.Add(remarkColor_Yellow);
            Bean remarkColor_Green = new Bean();
            remarkColor_Green.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green);
            remarkColor_Green.Value = ((int)RemarkColorEnum.Green).ToString();
            remarkColorList.Add(remarkColor_Green);
            Bean remarkColor_Blue = new Bean();
            remarkColor_Blue.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue);
            remarkColor_Blue.Value = ((int)RemarkColorEnum.Blue).ToString();
            remarkColorList.Add(remarkColor_Blue);
            return remarkColorList;
        }

        /// <summary>
        /// Payment type choices: a fixed -1 "all" entry, then cash on delivery, online payment and
        /// other, each valued with its PayTypeEnum integer.
        /// </summary>
        private IList<Bean> GetAllPayType()
        {
            IList<Bean> remarkColorList = new List<Bean>();
            Bean remarkColor_All = new Bean();
            remarkColor_All.Name = "全部付款方式";
            remarkColor_All.Value = "-1";
            remarkColorList.Add(remarkColor_All);
            Bean remarkColor_Purple = new Bean();
            remarkColor_Purple.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.CashOnDelivery);
            remarkColor_Purple.Value = ((int)PayTypeEnum.CashOnDelivery).ToString();
            remarkColorList.Add(remarkColor_Purple);
            Bean remarkColor_Red = new Bean();
            remarkColor_Red.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OnlinePayment);
            remarkColor_Red.Value = ((int)PayTypeEnum.OnlinePayment).ToString();
            remarkColorList.Add(remarkColor_Red);
            Bean remarkColor_Orange = new Bean();
            remarkColor_Orange.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.OtherType);
            remarkColor_Orange.Value = ((int)PayTypeEnum.OtherType).ToString();
            remarkColorList.Add(remarkColor_Orange);
            return remarkColorList;
        }

        /// <summary>
        /// Refund state choices. A fixed "all states" entry valued -2 comes first so it stays
        /// distinct from RefundStateEnum.All, which is listed next with the other enum states.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {
            IList<Bean> refundStateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "全部状态";
            allStates.Value = (-2).ToString();
            refundStateList.Add(allStates);
            Bean refundState_All = new Bean();
            refundState_All.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.All);
            refundState_All.Value = ((int)RefundStateEnum.All).ToString();
            refundStateList.Add(refundState_All);
            Bean refundState_NoRefund = new Bean();
            refundState_NoRefund.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.NoRefund);
            refundState_NoRefund.Value = ((int)RefundStateEnum.NoRefund).ToString();
            refundStateList.Add(refundState_NoRefund);
            Bean refundState_Refunding = new Bean();
            refundState_Refunding.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refunding);
            refundState_Refunding.Value = ((int)RefundStateEnum.Refunding).ToString();
            refundStateList.Add(refundState_Refunding);
            Bean refundState_RefundAgree = new Bean();
            refundState_RefundAgree.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundAgree);
            refundState_RefundAgree.Value = ((int)RefundStateEnum.RefundAgree).ToString();
            refundStateList.Add(refundState_RefundAgree);
            Bean refundState_RefundRefuse = new Bean();
            refundState_RefundRefuse.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundRefuse);
            refundState_RefundRefuse.Value = ((int)RefundStateEnum.RefundRefuse).ToString();
            refundStateList.Add(refundState_RefundRefuse);
            Bean refundState_RefundSuccessful = new Bean();
            refundState_RefundSuccessful.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundSuccessful);
            refundState_RefundSuccessful.Value = ((int)RefundStateEnum.RefundSuccessful).ToString();
            refundStateList.Add(refundState_RefundSuccessful);
            Bean refundState_RefundClosed = new Bean();
            refundState_RefundClosed.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.RefundClosed);
            refundState_RefundClosed.Value = ((int)RefundStateEnum.RefundClosed).ToString();
            refundStateList.Add(refundState_RefundClosed);
            return refundStateList;
        }
        /// <summary>
        /// Review filter: -1 all, 1 reviewed, 0 not reviewed.
        /// </summary>
        private IList<Bean> GetAllEvaluateState()
        {
            IList<Bean> refundStateList = new List<Bean>();
            Bean allStates = new Bean();
            allStates.Name = "全部状态";
            allStates.Value = "-1";
            refundStateList.Add(allStates);
            Bean refundState_All = new Bean();
            refundState_All.Name = "已评价";
            refundState_All.Value = "1";
            refundStateList.Add(refundState_All);
            Bean refundState_NoRefund = new Bean();
            refundState_NoRefund.Name = "未评价";
            refundState_NoRefund.Value = "0";
            refundStateList.Add(refundState_NoRefund);
            return refundStateList;
        }

        /// <summary>
        /// Day ranges for the advanced search time combos: -1 not chosen, otherwise the number of
        /// recent days (1, 3, 7, 15, 30, 90).
        /// </summary>
        private IList<Bean> GetAllDayList()
        {
            IList<Bean> orderDayList = new List<Bean>();
            Bean allDay = new Bean();
            allDay.Name = "未选择";
            allDay.Value = "-1";
            orderDayList.Add(allDay);
            Bean oneDay = new Bean();
            oneDay.Name = "近1天";
            oneDay.Value = "1";
            orderDayList.Add(oneDay);
            Bean threeDay = new Bean();
            threeDay.Name = "近3天";
            threeDay.Value = "3";
            orderDayList.Add(threeDay);
            Bean sevenDay = new Bean();
            sevenDay.Name = "近7天";
            sevenDay.Value = "7";
            orderDayList.Add(sevenDay);
            Bean fifteenDay = new Bean();
            fifteenDay.Name = "近15天";
            fifteenDay.Value = "15";
            orderDayList.Add(fifteenDay);
            Bean oneMonth = new Bean();
            oneMonth.Name = "近1月";
            oneMonth.Value = "30";
            orderDayList.Add(oneMonth);
            Bean threeMonth = new Bean();
            threeMonth.Name = "近3月";
            threeMonth.Value = "90";
            orderDayList.Add(threeMonth);
            return orderDayList;
        }

        /// <summary>
        /// One combo covering both order time and payment time. Order-time entries use -1 and 1, 3,
        /// 7, 15. Payment-time entries use -2 and 2, 6, 14, 30 for 1, 3, 7 and 15 days, so every
        /// entry has a distinct value. The leading spaces in names indent sub-entries under their
        /// group heading.
        /// </summary>
        private IList<Bean> GetAllOrderDayList()
        {
            IList<Bean> orderDayList = new List<Bean>();
            Bean allDay = new Bean();
            allDay.Name = "所有下单时间";
            allDay.Value = "-1";
            orderDayList.Add(allDay);
            Bean oneDay = new Bean();
            oneDay.Name = "   近1天下单";
            oneDay.Value = "1";
            orderDayList.Add(oneDay);
            Bean threeDay = new Bean();
            threeDay.Name = "   近3天下单";
            threeDay.Value = "3";
            orderDayList.Add(threeDay);
            Bean sevenDay = new Bean();
            sevenDay.Name = "   近7天下单";
            sevenDay.Value = "7";
            orderDayList.Add(sevenDay);
            Bean fifteenDay = new Bean();
            fifteenDay.Name = "   近15天下单";
            fifteenDay.Value = "15";
            orderDayList.Add(fifteenDay);
            Bean payAll = new Bean();
            payAll.Name = "所有付款时间"; payAll.Value = "-2";
            orderDayList.Add(payAll);
            Bean oneDayPay = new Bean();
            oneDayPay.Name = "   近1天付款";
            oneDayPay.Value = "2";
            orderDayList.Add(oneDayPay);
            Bean threeDayPay = new Bean();
            threeDayPay.Name = "   近3天付款";
            threeDayPay.Value = "6";
            orderDayList.Add(threeDayPay);
            Bean sevenDayPay = new Bean();
            sevenDayPay.Name = "   近7天付款";
            sevenDayPay.Value = "14";
            orderDayList.Add(sevenDayPay);
            Bean fifteenDayPay = new Bean();
            fifteenDayPay.Name = "   近15天付款";
            fifteenDayPay.Value = "30";
            orderDayList.Add(fifteenDayPay);
            return orderDayList;
        }
        /// <summary>
        /// 得到配置方式
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDistributionChannels()
        {
            // Delivery channel filter: -1 all, 0 seller delivery, 1 Amazon delivery.
            IList<Bean> orderDistributionChannelsList = new List<Bean>();
            Bean AllChannels = new Bean();
            AllChannels.Name = "全部配送方式"; AllChannels.Value = "-1";
            orderDistributionChannelsList.Add(AllChannels);
            Bean merchantChannels = new Bean();
            merchantChannels.Name = "卖家配送";
            merchantChannels.Value = "0";
            orderDistributionChannelsList.Add(merchantChannels);
            Bean amazonChannels = new Bean();
            amazonChannels.Name = "亚马逊配送";
            amazonChannels.Value = "1";
            orderDistributionChannelsList.Add(amazonChannels);
            return orderDistributionChannelsList;
        }

        /// <summary>
        /// 得到配置服务
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDistributionService()
        {
            // Delivery service filter. Unlike the other lists, each value is the same text as its
            // name, so the filter receives the service name itself.
            IList<Bean> orderDistributionServiceList = new List<Bean>();
            Bean AllService = new Bean();
            AllService.Name = "全部配送服务"; AllService.Value = "-1";
            orderDistributionServiceList.Add(AllService);
            Bean ordinaryChannels = new Bean();
            ordinaryChannels.Name = "平邮";
            ordinaryChannels.Value = "平邮";
            orderDistributionServiceList.Add(ordinaryChannels);

            Bean expressChannels = new Bean();
            expressChannels.Name = "快递";

            expressChannels.Value = "快递";
            orderDistributionServiceList.Add(expressChannels);

            Bean emsChannels = new Bean();
            emsChannels.Name = "EMS";

            emsChannels.Value = "EMS";
            orderDistributionServiceList.Add(emsChannels);

            return orderDistributionServiceList;
        }
        /// <summary>
        /// 管理商品简称
        /// </summary>
        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            // Started and disposed by OnManageShortTitle.
            get
            {
                if (_ManageShortTitlePresenter == null)
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                return _ManageShortTitlePresenter;
            }
        }

        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            // Start returns a DialogResult here, which OnColumnShowSetting checks before
            // refreshing.
            get
            {
                if (_ColumnShowsSetPresenter == null)
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                return _ColumnShowsSetPresenter;
            }
        }

        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            // Started and disposed by OnManageDelevery.
            get
            {
                if (_manageDeleveryPresenter == null)
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                return _manageDeleveryPresenter;
            }
        }

        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            // Started with a shop id by OnBatchDeleteOrderList.
            get
            {
                if (_batchDeleteOrderListPresenter == null)
                    _batchDeleteOrderListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                return _batchDeleteOrderListPresenter;
            }
        }

        /// <summary>
        /// 批量编辑打印信息
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            // Filled by Start with the orders that the dialog changed.
            IList<Bill_order> ok_billOrderList;
            DialogResult result = this.BatchEditPrintInfoPresenter.Start(codeList, out ok_billOrderList);
            // Only an OK result with a non-empty list reloads rows, and only those rows; a
            // cancelled dialog leaves the grid as it was.
            if (result == DialogResult.OK)
            {
                if (ok_billOrderList != null && ok_billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(ok_billOrderList);
                }
            }
            // Disposed whether or not the dialog was accepted, while the cached field still refers
            // to the instance.
            this.BatchEditPrintInfoPresenter.Dispose();
        }
        /// <summary>
        /// 批量编辑备注
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> ok_billOrderList;
            // Same flow as OnBatchEditPrintInfo: accepted changes reload only the changed rows,
            // then the presenter is disposed.
            DialogResult result = this.BatchEditSellerNotePresenter.Start(codeList, out ok_billOrderList);
            if (result == DialogResult.OK)
            {
                if (ok_billOrderList != null && ok_billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(ok_billOrderList);
                }
            }
            this.BatchEditSellerNotePresenter.Dispose();
        }
        /// <summary>
        /// 批量编辑卖家信息
        /// </summary>
        /// <param name="codeList"></param>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> ok_billOrderList;
            // Same flow as OnBatchEditPrintInfo, using the seller information dialog.
            DialogResult result = this.BatchEditSalerInfoPresenter.Start(codeList, out ok_billOrderList);
            if (result == DialogResult.OK)
            {
                if (ok_billOrderList != null && ok_billOrderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(ok_billOrderList);
                }
            }
            this.BatchEditSalerInfoPresenter.Dispose();
        }

        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // On OK the listed ids are dropped from the grid without a new search; the presenter
            // is disposed in either case.
            DialogResult result = this.BatchDeleteOrderPresenter.Start(codeList);
            if (result == DialogResult.OK)
            {
                _orderListView.BatchDeleteRefresh(codeList);
            }
            this.BatchDeleteOrderPresenter.Dispose();
        }

        public void OnBatchDeleteOrderList(int shopid)
        {
            // Start's outcome is not checked, so the grid is searched again even when nothing was
            // deleted.
            this.BatchDeleteOrderListPresenter.Start(shopid);
            this.RefreshBatchEdit();
        }

        public void AbandonOrder(IList<int> codeList)
        {
            // Changes stored state first, then moves the same ids in the view.
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            // Reverse of AbandonOrder, refreshing the abandoned-order list for the given ids.
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 设置快递单和发货单的打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The view is updated with the requested state even when the service returns false;
            // the service result is only passed back to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The count of orders that cannot be sent goes to the dialog with the order list;
            // afterwards the grid is searched again.
            this.BatchSendItemPresenter.Start(cannotSendCount, orderList);
            this.RefreshBatchEdit();
        }

        public void OnConfirmReceipt(int cannotSendCount, IList<int> orderIdList)
        {
            // Uses the presenter's Start1 with order ids instead of orders, then searches again.
            this.BatchSendItemPresenter.Start1(cannotSendCount, orderIdList);
            this.RefreshBatchEdit();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            // Same pattern as OnBatchSendItem for trade rating.
            this.BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            this.RefreshBatchEdit();
        }
        /// <summary>
        /// 快递打印设置
        /// </summary>
        public void OnPrintSet()
        {
            // Also opened by the print methods when no print setting exists yet.
            this.PrintSetPresenter.Start();
        }

        /// <summary>
        /// 快递单模板设置
        /// </summary>
        public void OnShipTemplateManage()
        {
            this.ShipTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 发货单模板设置
        /// </summary>
        public void OnInvoiceTmpManage()
        {
            this.InvoiceTemplateManagePresenter.Start();
        }

        public void OnManageShortTitle()
        {
            this.ManageShortTitlePresenter.Start();
            this.ManageShortTitlePresenter.Dispose();
        }

        public void OnColumnShowSetting()
        {
            // Column changes trigger a new search only when the dialog returns OK; the presenter
            // is disposed either way.
            if (DialogResult.OK == ColumnShowSetPresenter.Start())
            {
                this.RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        /// <summary>
        /// 18:快递公司管理
        /// </summary>
        public void OnManageDelevery()
        {
            // Started and disposed immediately afterwards.
            this.ManageDeleveryPresenter.Start();
            this.ManageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void RefreshBatchEdit()
        {
            // Asks the view to run its own search with its current filters instead of passing
            // values from here.
            _orderListView.SearchData();
        }
        /// <summary>
        /// 19:下载订单
        /// </summary>
        /// <param name="onlyRefreshSelectedOrders"></param>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // Downloads or refreshes orders. A selective refresh with no order codes is turned
            // into a full refresh. After the download the shop combo is refilled, and the grid
            // changes only when the download reports a refresh with a count above zero.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))//没有订单编号，说明是新订单，全部刷新
                onlyRefreshSelectedOrders = false;
            int refreshCount = 0;
            // Passed to the download presenter as its owner flag, after the empty-codes rule
            // above.
            bool owner = onlyRefreshSelectedOrders;
            bool refresh = this.DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, owner, out refreshCount);
            // Refilled on every call, even when nothing was downloaded, so shops added by the
            // download appear.
            _orderListView.InitcmbShop(this._orderListService.GetShop());
            if (refresh && refreshCount > 0)
            {
                // Selective mode reloads only the named rows; otherwise the view searches again.
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> orderList = new List<string>();
                    IList<Bill_order> updateOrderList = new List<Bill_order>();
                    // Codes are ";"-separated and empty parts are skipped; "A1;;A2;" yields A1 and
                    // A2.
                    string[] sArray = orderCodes.Split(';');
                    for (int i = 0; i < sArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(sArray[i]))
                            orderList.Add(sArray[i]);
                    }
                    updateOrderList = _orderListService.GetOrderListByOrderCodes(orderList);
                    _orderListView.BatchEditRefresh(updateOrderList);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }
        /// <summary>
        /// 20:获取订单主表信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            // Looks up one order code through the list query and returns its first match, or null
            // when the list is empty.
            IList<string> orderCodes = new List<string>();
            IList<Bill_order> orders = new List<Bill_order>();
            orderCodes.Add(orderId);
            orders = _orderListService.GetOrderListByOrderCodes(orderCodes);
            if (orders.Count == 0) { return null; }
            return orders[0];
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            // Stores the column through the column settings service; the grid is not refreshed
            // here.
            _columnShowsSetService.UpdateBillColumn(column);
        }

        /// <summary>
        /// 电子联盟管理模面单表头
        /// </summary>
        public void CanDzmdManage()
        {
            // Opens the template header dialog with the argument 0.
            this.DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            // Hands the selected orders to the bill of loading presenter.
            this.BillOfLoadingPresenter.Start(selectedOrders);
        }

        /// <summary>
        /// Cancels the waybill numbers of the given orders through the print presenter.
        /// </summary>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> List_Array_Bill = new List<Bill_order>();
            // The print presenter fills the ref list with the orders to reload, and an empty
            // returned message means success.
            string msg = this.OrdersPrintPresenter.Cancel(_billOrderList, ref List_Array_Bill);

            // Rows are reloaded before the message, so updated rows show even when an error is
            // reported.
            _orderListView.BatchEditRefresh(List_Array_Bill);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }

        /// <summary>
        /// Requests another waybill number for the given orders and reloads the rows returned
        /// through the ref list.
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
           IList<Bill_order> List_Array_Bill = new List<Bill_order>();
            string msg = this.OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref List_Array_Bill);

            _orderListView.BatchEditRefresh(List_Array_Bill);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                // The "未订购" (not subscribed) message is swallowed; any other error opens the
                // logistics record form with that text.
                if (msg != "未订购")
                {
                    this.ShowLogisticsNoRecordView.Start(msg);
                    this.ShowLogisticsNoRecordView.ShowDialog();
                }
            }
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        /// <summary>
        /// Same flow as Cancel, through the print presenter's CancelMailNo.
        /// </summary>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> List_Array_Bill = new List<Bill_order>();
            string msg = this.OrdersPrintPresenter.CancelMailNo(_billOrderList, ref List_Array_Bill);

            _orderListView.BatchEditRefresh(List_Array_Bill);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            // Passes the system id straight to the count presenter.
            LogisticsNoCountPresenter.Start(sysId);
        }
        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }


        /// <summary>
        /// Sends reminder SMS for the orders with the given template type. An empty message means
        /// success, which is announced only for the SendItem and TradeRate types; other types
        /// succeed silently.
        /// </summary>
        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            string msg = this.BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(msg))
            {
                if (templateType == (int)SendMsgType.SendItem)
                {
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                }
                else if (templateType == (int)SendMsgType.TradeRate)
                {
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
                }
            }
            else if (!msg.Contains("未开通短信营销"))
            {
                // Errors are shown unless they contain "未开通短信营销" (SMS marketing not activated),
                // which is suppressed.
                _orderListView.ShowErrorMsg(msg);
            }
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // When no print setting exists, the setting dialog opens first. The split print view
            // starts afterwards without checking the setting again.
            Bill_printSet printSetEntity = _printSetService.GetPrintSet();
            if (printSetEntity == null) this.PrintSetPresenter.Start();

            this.OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }

        /// <summary>
        /// 获取后台订单数量
        /// </summary>
        /// <param name="totalCount">后台订单总数</param>
        /// <param name="monthCount">大于三个月订单数</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts are written back through the ref arguments by the service.
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            string tooltipText = string.Format(@"当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。");
            // Shown only when there are more than 50000 orders or any order older than three
            // months. With 40000 total and 0 old orders nothing appears; with 40000 total and 3
            // old orders the tooltip is shown at the given point.
            if (totalCount > 50000 || monthCount > 0)
            {
                TooltipTextPresenter.SetViewShow(point, tooltipText);
            }
        }

        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        public void SetBillOrderSort()
        {
            // Started and disposed immediately afterwards.
            this.BillOrderSortSettingPresenter.Start();
            this.BillOrderSortSettingPresenter.Dispose();
        }

        public void SetBillOrderUnite()
        {
            // A new dialog is built on each call and its result is not read.
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }
        public void ShowExperessTransferSet()
        {
            // Opens the express transfer settings.
            this.ExpressTransferSetPresenter.Start();
        }
        /// <summary>
        /// 面单设置
        /// </summary>
        public void ShowSFSet()
        {
            this.AddDzmdInfoPresenter.Start();
        }
        public void ShowWaybillCount()
        {
            // The count presenter is started with the value 5.
            this.WaybillCountPresenter.Start(5);
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Returns the message produced by the print presenter for the given order ids.
            return this.OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            // Same flow as Cancel, using the print presenter's TMSDisCard.
            IList<Bill_order> List_Array_Bill = new List<Bill_order>();
            string msg = this.OrdersPrintPresenter.TMSDisCard(_billOrderList, ref List_Array_Bill);

            _orderListView.BatchEditRefresh(List_Array_Bill);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(msg);
            }
        }
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> List_Array_Bill = new List<Bill_order>();
            // Like GetNewDzmdCode, but every error, including a not-subscribed one, is shown in a
            // message box.
            string msg = this.OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref List_Array_Bill);

            _orderListView.BatchEditRefresh(List_Array_Bill);

            if (string.IsNullOrEmpty(msg))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                MessageBox.Show(msg);
            }
        }

        #region -----------TMS 返回结果-------------
        /// <summary>
        /// TMS 订购记录
        /// </summary>
        public void ShowTMSSetView()
        {
            // Delegates to the print presenter.
            this.OrdersPrintPresenter.ShowTMSSetView();
        }
        #endregion

        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }

        public void ShowPrintBottomSheetView(Bill_order order)
        {
            // The view is initialised with the order before it is shown modally, and its Presenter
            // link is refreshed by the property.
            this.PrintBottomSheetView.InitialView(order);
            this.PrintBottomSheetView.ShowDialog();
        }

        public void RepeatPrint(Bill_order order)
        {
            // Reprints one order through the print presenter.
            this.OrdersPrintPresenter.RepeatPrint(order);
        }
        public void RepeatView(Bill_order order)
        {
            this.OrdersPrintPresenter.RepeatView(order);
        }

        public void ShowJDCodeView()
        {
            this.EditMerchantCodePresenter.Start();
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            this.OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // When no print setting exists, the setting dialog opens and the setting is read
            // again.
            Bill_printSet printSetEntity = _printSetService.GetPrintSet();
            if (printSetEntity == null)
            {
                this.PrintSetPresenter.Start();
            }

            printSetEntity = _printSetService.GetPrintSet();
            // If there is still no setting, nothing is printed. Otherwise Usemultiprinter chooses
            // the several-printer view over the single-printer view.
            if (printSetEntity != null)
            {
                if (printSetEntity.Usemultiprinter) this.OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                else this.OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
            }
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same setting check and printer choice as PrintLogistics, starting the combined
            // delivery and express views.
            Bill_printSet printSetEntity = _printSetService.GetPrintSet();
            if (printSetEntity == null)
            {
                this.PrintSetPresenter.Start();
            }
            printSetEntity = _printSetService.GetPrintSet();
            if (printSetEntity != null)
            {
                if (printSetEntity.Usemultiprinter) this.OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                else this.OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
            }
        }

        /// <summary>
        /// 获取快递信息转换为统一格式的信息
        /// </summary>
        /// <param name="logistisctNo"></param>
        /// <param name="shipCompanyId"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // Error text from the service comes back through the ref message.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // The address comes from system configuration, with a default passed for when the
            // setting is absent.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch"
                , "http://www.kuaidi100.com/network.jsp");
            // The address is URL-encoded as the searchText query value. The company parameter is
            // added only when the company id resolves to a company.
            url = url + "?searchText=" + HttpUtility.UrlEncode(address);
            Sys_shipCompany sysShipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(companyId);
            if (sysShipCompany != null)
            {
                url = url + "&company=" + sysShipCompany.Kd100CompanyId;
            }

            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            // A new modal dialog is built for each call; SearchColumnsAndData compares its result
            // with OK.
            SearchMessageShow uniteMessage = new SearchMessageShow();
            uniteMessage.InitView(message, unite);
            return uniteMessage.ShowDialog();
        }

        /// <summary>
        /// Groups orders by the text "name;mobile;address" of the receiver. The value joins the
        /// order codes of each group with ";", so two orders A1 and A2 to the same receiver give
        /// one key valued "A1;A2". Null or empty input returns an empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> addressList = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                string addressCode;
                foreach (Bill_order item in orderList)
                {
                    // The fields are joined as written, without trimming or case folding, so any
                    // difference in spacing puts orders in separate groups.
                    addressCode = item.Receivername + ";" + item.Receivermobile + ";" + item.Buyeraddress;
                    if (addressList.ContainsKey(addressCode))
                    {
                        addressList[addressCode] = addressList[addressCode] + ";" + item.Ordercode;
                    }
                    else
                    {
                        addressList.Add(addressCode, item.Ordercode);
                    }
                }
            }
            return addressList;
        }

    }
}
