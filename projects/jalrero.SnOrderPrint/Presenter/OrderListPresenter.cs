/*
 * Drives the order list screen. It builds the OrderListAndDetailView, fills its filter combo
 * boxes, runs order searches through IOrderListService, and passes batch edits, printing, waybill
 * and settings work to child presenters. Each child presenter is fetched from ObjectGetter the
 * first time its property is read and then cached. Start must run first, because the View getter
 * is the only code that sets _orderListView, and almost every later method uses that field to
 * refresh the grid. Long jobs (deleting orders of removed shops, the data backup, searches and
 * state checks) run through ExcuteUseProgessBar.Excute with a params object[] callback, whose
 * argument positions must match what the caller passes. Most dialog handlers start a child
 * presenter, then reload either only the returned orders or the whole grid through SearchData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using IPrintSetPresenter = jalrero.SnOrderPrint.IPresenter.IPrintSetPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.SnOrderPrint.Presenter
{
    /// <summary>
    /// Implements IOrderListPresenter. The three services come in through the constructor, while
    /// views and child presenters are created lazily when first needed.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter
    {
        #region Private Metohd

        /// <summary>
        /// Source of the order, shop, region, express and history data used by the search, edit,
        /// download and print methods below.
        /// </summary>
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Read by the print methods to learn whether print settings exist yet and whether they use
        /// several printers.
        /// </summary>
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// Used only by UpdateBillColumn; column visibility changes go here rather than through the
        /// order service.
        /// </summary>
        private readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// Outer view, built on the first View read and released by Dispose, which sets it back to
        /// null.
        /// </summary>
        private OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Inner list view, taken from the outer view on every View read. It stays null until Start
        /// or another View read runs, so the grid-refreshing methods depend on Start having been
        /// called.
        /// </summary>
        private OrderListView _orderListView;

        /// <summary>
        /// Region id stored by SettingLocationCity and read by the city and district lookups. It
        /// holds the default 0 until that dialog has been opened once.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// Backing fields for the child presenters. Each is filled on the first read of its
        /// property and then kept for the life of this presenter.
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
        private ISplitSinglePrintPresenter _splitSinglePrintPresenter;
        private IBatchUpdateLogisticsInfoPresenter _batchUpdateLogisticsInfoPresenter;
        private IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        private IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        private IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        private IKdnServiceSetPresenter _KdnServiceSetPresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IShipSortingPresenter _shipSortingPresenter;
        private IWaybillCountPresenter _waybillCountPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IExpressTransferSetPresenter _expressTransferSetPresenter;
        private PrintBottomSheetView _printBottomSheetView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private IModifyKdInfoPresenter _modifyKdInfoPresenter;
        private ITooltipTextPresenter _tooltipTextPresenter;
        private IPrintInfoPresenter _printInfoPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        private IManageShortTitlePresenter _ManageShortTitlePresenter;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IBatchDeleteOrderListPresenter _batchDeleteOrdersListPresenter;
       /// <summary>
       /// Only stores the services. No view is built here, so nothing shows until Start reads the
       /// View property.
       /// </summary>
       public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService,IColumnShowsSetService columnShowsSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
        }
       /// <summary>
       /// Fetched from ObjectGetter on the first read and cached, so every later read returns the
       /// same instance. The other presenter properties in this class follow the same pattern.
       /// </summary>
       public IWayBillCodeSharePresenter WayBillCodeSharePresenter
        {
            get
            {
                if (_wayBillCodeSharePresenter == null)
                {
                    _wayBillCodeSharePresenter = ObjectGetter.GetPresenter<IWayBillCodeSharePresenter>();
                }
                return _wayBillCodeSharePresenter;
            }
        }
       /// <summary>
       /// Used twice: for the backup run at startup through BackUpData, and for the backup history
       /// window.
       /// </summary>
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
        /// Lazily fetched and cached; ShowKdnServiceView starts it.
        /// </summary>
        public IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get
            {
                if (this._KdnServiceSetPresenter == null)
                {
                    this._KdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>();
                }
                return _KdnServiceSetPresenter;
            }
        }

        /// <summary>
        /// Lazily fetched and cached; ShowJDCodeView starts it.
        /// </summary>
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
       /// <summary>
       /// Private, with a setter so the cached instance can be replaced. Assigning null makes the
       /// next read fetch a fresh one from ObjectGetter.
       /// </summary>
       private IShipSortingPresenter shipSortingPresenter
       {
           get
           {
               if (_shipSortingPresenter == null)
               {
                   _shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
               }
               return _shipSortingPresenter;
           }
           set
           {
               _shipSortingPresenter = value;
           }
       }
       /// <summary>
       /// Same lazy pattern with a setter; ShowWaybillCount is its only caller in this class.
       /// </summary>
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
           set
           {
               _waybillCountPresenter = value;
           }
       }

       /// <summary>
       /// Lazily fetched; ShowSFSet starts it.
       /// </summary>
       public IAddDzmdInfoPresenter AddDzmdInfoPresenter
       {
           get
           {
               if (this._addDzmdInfoPresenter == null)
               {
                   this._addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
               }
               return _addDzmdInfoPresenter;
           }
       }
       /// <summary>
       /// Lazily fetched; ShowExperessTransferSet starts it.
       /// </summary>
       public IExpressTransferSetPresenter ExpressTransferSetPresenter
       {
           get
           {
               if (_expressTransferSetPresenter == null)
               {
                   _expressTransferSetPresenter = ObjectGetter.GetPresenter<IExpressTransferSetPresenter>();
               }
               return _expressTransferSetPresenter;
           }
       }
       /// <summary>
       /// Unlike the presenter properties, this creates the dialog with new rather than through
       /// ObjectGetter. It also sets Presenter back to this on every read, so even an instance
       /// assigned through the setter points here before ShowPrintBottomSheetView uses it.
       /// </summary>
       public PrintBottomSheetView PrintBottomSheetView
       {
           get
           {
               if (this._printBottomSheetView == null)
               {
                   this._printBottomSheetView = new PrintBottomSheetView();
               }
               this._printBottomSheetView.Presenter = this;
               return _printBottomSheetView;
           }
           set
           {
               _printBottomSheetView = value;
           }
       }

       /// <summary>
       /// Created on the first read and then reused, so GetNewDzmdCode starts and shows the same
       /// dialog instance on each error.
       /// </summary>
       public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
       {
           get
           {
               if (this._showLogisticsNoRecordView == null)
               {
                   this._showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
               }
               return _showLogisticsNoRecordView;
           }
           set
           {
               _showLogisticsNoRecordView = value;
           }
       }

       /// <summary>
       /// Builds the outer view once and binds this presenter to it. On every read it also fetches
       /// the inner list view and binds it, and this is the only place _orderListView is assigned.
       /// Start reads this property before touching the list view, and so must any new entry point
       /// that runs before Start.
       /// </summary>
       private OrderListAndDetailView View
       {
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
       /// Private lazy property with a setter; ShowLogisticsNoCount starts it with a
       /// caller-supplied id.
       /// </summary>
       private ILogisticsNoCountPresenter LogisticsNoCountPresenter
       {
           get
           {
               if (this._logisticsNoCountPresenter == null)
               {
                   this._logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>();
               }
               return _logisticsNoCountPresenter;
           }
           set
           {
               _logisticsNoCountPresenter = value;
           }
       }
       /// <summary>
       /// Lazily fetched. OnBatchEditPrintInfo starts it and disposes it, but the field keeps the
       /// reference.
       /// </summary>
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

       /// <summary>
       /// Opens the buyer message window through the lazily fetched presenter.
       /// </summary>
       public void showBuyerMessage()
       {
           BuyerMessagePresenter.Start();
       }
       /// <summary>
       /// Lazily fetched; used by OnBatchEditSalerInfo.
       /// </summary>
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

       /// <summary>
       /// Lazily fetched. Used both by the batch remark dialog and by SaveOrderDetail, which
       /// uploads single remarks through it.
       /// </summary>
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

       /// <summary>
       /// Lazily fetched; OnBatchDeleteOrder starts it with the selected ids.
       /// </summary>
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

       /// <summary>
       /// Lazily fetched. ShowExportView sets its id list and then starts it.
       /// </summary>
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

       /// <summary>
       /// Lazily fetched. Also used by SendSmsMessage for the text-message sending.
       /// </summary>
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

       /// <summary>
       /// Lazily fetched. The print methods open it when no print settings are stored yet.
       /// </summary>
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
            get
            {
                if (_billOfLoadingPresenter == null)
                {
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                }
                return _billOfLoadingPresenter;
            }
        }

        public ISplitSinglePrintPresenter SplitSinglePrintPresenter
        {
            get
            {
                if (_splitSinglePrintPresenter == null)
                {
                    _splitSinglePrintPresenter = ObjectGetter.GetPresenter<ISplitSinglePrintPresenter>();
                }
                return _splitSinglePrintPresenter;
            }
        }

       /// <summary>
       /// Public lazy property with a setter; a null assignment forces a fresh fetch on the next
       /// read.
       /// </summary>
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
           set
           {
               _shipTemplateManagePresenter = value;
           }

       }
       /// <summary>
       /// Lazily fetched; ShowDefaultProvince shows its view.
       /// </summary>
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
           set
           {
               _defaultProvincePresenter = value;
           }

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

       /// <summary>
       /// Lazily fetched with a setter; CanDzmdManage starts it with argument 0.
       /// </summary>
       public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
       {
           get
           {
               if (this._dzmdShipTemplatePresenter == null)
               {
                   this._dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
               }
               return _dzmdShipTemplatePresenter;
           }
           set
           {
               _dzmdShipTemplatePresenter = value;
           }
       }
        /// <summary>
        /// Lazily fetched. DownloadOrder relies on its Start result and its out download count.
        /// </summary>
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

       /// <summary>
       /// Lazily fetched; ModifyKdInfo starts it without arguments.
       /// </summary>
       public IModifyKdInfoPresenter ModifyKdInfoPresenter
       {
           get
           {
               if (this._modifyKdInfoPresenter == null)
               {
                   this._modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
               }
               return _modifyKdInfoPresenter;
           }
       }

       /// <summary>
       /// Lazily fetched; UpdateLogisticsInfo passes the selected orders to it.
       /// </summary>
       public IBatchUpdateLogisticsInfoPresenter BatchUpdateLogidticsInfoPresenter
       {
           get
           {
               if (this._batchUpdateLogisticsInfoPresenter == null)
               {
                   this._batchUpdateLogisticsInfoPresenter = ObjectGetter.GetPresenter<IBatchUpdateLogisticsInfoPresenter>();
               }
               return _batchUpdateLogisticsInfoPresenter;
           }
       }


       /// <summary>
       /// Lazily fetched. TooltipViewShow and CloseTooltipView both act on this one cached
       /// instance.
       /// </summary>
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

        /// <summary>
        /// Lazily fetched; SetBillOrderSort starts it and disposes it.
        /// </summary>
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
        
        /// <summary>
        /// Private lazy property with a setter; ShowPrintInfo starts it with a system id.
        /// </summary>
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
            set
            {
                _printInfoPresenter = value;
            }
        }

        /// <summary>
        /// Lazily fetched. It handles every print view, waybill number request, cancellation and
        /// repeat print made from this screen.
        /// </summary>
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

        #region Public Method

        /// <summary>
        /// Runs in a fixed order. Orders of deleted shops are removed and the backup check runs
        /// before the view shows, so the first search already sees the trimmed data. View.ShowView
        /// must come before any _orderListView call, since that getter assigns the field. The combo
        /// boxes are filled before SearchData so that the first search runs with their lists in
        /// place. Errors in the backup step are logged inside BackUpOrderData and do not stop
        /// startup, because its returned text is ignored here.
        /// </summary>
        public void Start()
        {
            DeleteOrder();// 删除已删除的店铺订单
            BackUpOrderData();
            View.ShowView();
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbEvolateImage();
            // First search, run with fixed starting filter values that the list view interprets.
            _orderListView.SearchData(0,0,-1,"",-1,0,0,-1,-1);
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OrderListPresenter = this;
        }
        /// <summary>
        /// 删除已删除的店铺订单
        /// </summary>
        private void DeleteOrder()
        {
            // Runs the service deletion under a progress bar, passing the params overload below as
            // the callback.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder);
        }
        /// <summary>
        /// Has the callback shape that ExcuteUseProgessBar.Excute requires. The params array is
        /// ignored, and the constant true is the value the runner receives.
        /// </summary>
        private object DeleteOrder(params object[] parms)
        {
           _orderListService.DelOrder();
            return true;
        }
        /// <summary>
        /// Detaches the outer view from its parent before disposing it, then clears the field so
        /// that a later View read builds a new view and assigns a new inner list view. Calling it
        /// twice is harmless because of the null check.
        /// </summary>
        public void Dispose()
        {
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
        }
        // 载入订单明细 
        /// <summary>
        /// 载入订单明细
        /// </summary>
        /// <param name="orderId"></param>
        public void LoadOrderDetails(int orderId)
        {
            // Fetches the order together with its products, then passes the combined entity
            // straight to the list view's detail panel.
            OrderAndProductDetailEntity orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndProductDetailEntity);
        }

        /// <summary>
        /// Saves the order first and continues with the entity the service returns. The remark is
        /// uploaded only when the view holds no previous order entity, or when that entity's remark
        /// differs from the saved one. An unchanged remark returns true with no upload, so a false
        /// result can only come from UploadRemark.
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark !=
                    billOrder.Orderremark)
                {
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
                else
                    return true;
            }
            else
                return BatchEditSellerNotePresenter.UploadRemark(billOrder);
        }

        /// <summary>
        /// 获得所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            // The same service call that Start and DownloadOrder use to fill the shop combo box.
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 由于在导出选项要选取所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            // Returns shop entities rather than image beans, for the places that need every shop
            // record.
            return _orderListService.GetAllShop();
        }

        /// <summary>
        /// 保存商品小标题
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            // Direct pass-through; the service's result is returned unchanged.
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 更新订单商品信息
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Direct pass-through with no grid refresh; the caller updates the view itself.
            _orderListService.SaveProductDetail(product);

        }
        /// <summary>
        /// 备份订单数据
        /// </summary>
        /// <returns></returns>
        private string BackUpOrderData()
        {
            // Empty means no error. It also stays empty when backup is switched off or not yet
            // due.
            string strErrorInfo = string.Empty;

            try
            {
                // The flag decides whether any backup work happens at all. Each config read names
                // a section, a key and a second key.
                bool isDataBackUp =
                    DataConvert.ToBoolean(
                        ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "PDDIsDataBackUp", ""));
                if (isDataBackUp)
                {
                    // Number of days that must pass between two backup runs.
                    int backUpDate =
                        DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpDate", ""));

                    DateTime dataBackUp =
                        DataConvert.ToDateTime(ConfigData.GetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", ""));

                    // A stored date whose string form contains 0001, as DateTime.MinValue's does,
                    // means no backup has been recorded. Moving it back backUpDate days makes the
                    // check below pass at once. With backUpDate 7, dataBackUp becomes now minus 7
                    // days, the gap is at least 7, and the backup runs.
                    if (DataConvert.ToString(dataBackUp).Contains("0001"))
                    {
                        dataBackUp = DateTime.Now.AddDays(-backUpDate);
                    }
                    DateTime currentDate = DateTime.Now;
                    if ((currentDate - dataBackUp).TotalDays >= backUpDate)
                    {
                        // BackUpData runs under a progress bar, and its result becomes the error
                        // text. Only an empty result saves currentDate as the new last-backup
                        // time, so a failed run is tried again on the next start.
                        strErrorInfo =
                            DataConvert.ToString(ExcuteUseProgessBar.Excute("迁移数据", BackUpData));

                        if (!string.IsNullOrEmpty(strErrorInfo))
                        {
                            Log.WriteLog(strErrorInfo);
                        }
                        else
                        {
                            ConfigData.SetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", currentDate.ToString());
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception is logged and turned into the returned message, and the
                // last-backup time is then left unchanged.
                Log.WriteLog(e);
                strErrorInfo = "数据迁移出错," + e.Message;
            }
            return strErrorInfo;
        }
        /// <summary>
        /// Progress-bar callback. The params array is unused, and the child presenter's result
        /// becomes the backup error text.
        /// </summary>
        private object BackUpData(params object[] parms)
        {
            return BackUpOrderDataPresenter.BackUpOrderData();
        }
        /// <summary>
        /// 查询明细列和主数据
        /// </summary>
        /// <param name="shopId">店铺（默认为所有店铺）</param>
        /// <param name="orderState">订单状态（默认为所有订单）</param>
        /// <param name="printState">打印状态（默认为所有订单）</param>
        /// <param name="keyWord">订单编号或买家昵称或收货人姓名或收货人手机或产品名称关键字一个或者多个关键字使用;分开</param>
        /// <param name="orderTimeValue">下单时间非一天下单则付款时间</param>
        /// <param name="sortingStyle">排序方式（原始订单顺序、货品名称和SKU排序）</param>
        ///  <param name="unitState">查询合并订单和未合并订单（0：为所有订单，1：未合并订单，2：合并订单）</param>
        /// <param name="pageNum">页数</param>
        public void SearchColumnsAndData(int shopId, int orderState, int printState,
                                         string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, string message, int unite, int shipCompnayId)
        {
            // Chooses between showing mergeable orders and running a normal search. dicUnite stays
            // empty unless two or more merge candidates are found.
            Dictionary<string, string> dicUnite = new Dictionary<string, string>();
            var orderGridColumnAndData = new OrderGridColumnAndDataEntity();
            var snUnite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "SnUnite", "SnIsUnite", ""));
            // The merge query runs when unite is 1, or when unite is -1 or 0 and the SnUnite
            // setting is off. For example, unite 0 with SnUnite on skips straight to the normal
            // search, and unite 2 always does.
            if (unite == 1 || ((unite == -1 || unite == 0) && !snUnite))
            {
                // The merge query receives only the shop id. Order state, keyword and the other
                // filters apply only to the normal search further down.
                orderGridColumnAndData = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, shopId) as OrderGridColumnAndDataEntity;
                var orderList = orderGridColumnAndData.billOrderList;
                // A single order has nothing to merge with, so the grouping and the merge view are
                // set up only for two or more candidates.
                if (orderList != null && orderList.Count > 1)
                {
                    // Only unite -1 prompts, and only while the SnUniteShow setting is off.
                    // Choosing OK marks the result as a merge view, which skips the normal search
                    // below.
                    if (unite == -1)
                    {
                        var isShow = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "SnUniteShow", "SnUniteShow", ""));
                        if (!isShow)
                        {
                            if (ShowUniteMessage(DataConvert.ToString("待发货订单中存在可合并订单，是否优先处理？"), true) == DialogResult.OK)
                            {
                                orderGridColumnAndData.Unite = true;
                            }
                        }
                    }

                    // Groups the candidates by receiver, then passes the groups and the current
                    // Unite flag to the view.
                    dicUnite = GetUniteBillorderList(orderList);
                    orderGridColumnAndData.dicUnite = dicUnite;
                    _orderListView.SetUniteView(orderGridColumnAndData.dicUnite, orderGridColumnAndData.Unite);
                }
            }
            // An explicit merge request always shows the merge result, whatever Unite flag the
            // service returned.
            if (unite == 1)
            {
                orderGridColumnAndData.Unite = true;
            }
            // Runs the normal search when the merge view was not chosen. For example, with unite
            // -1, SnUnite off and three candidates, if the user cancels and the service left Unite
            // false, this search replaces the merge result. For unite 1 it never runs. The
            // argument order here must match the positions the private overload reads.
            if (!orderGridColumnAndData.Unite && unite != 1)
            {
                orderGridColumnAndData = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData,
                                                                   shopId, orderState, printState,
                                                                   keyWord, orderTimeValue, sortingStyle, unitState, pageNum, message, shipCompnayId, unite) as OrderGridColumnAndDataEntity;

            }
            // Whichever entity is left supplies both the grid columns and the rows.
            _orderListView.LoadOrderListGridColumns(orderGridColumnAndData.billGridColumnList, orderGridColumnAndData.billColumnList);
            _orderListView.LoadOrderListGridData(orderGridColumnAndData.billOrderList);
        }

        /// <summary>
        /// Reads the array built by the public overload by position: 0 shop, 1 order state, 2 print
        /// state, 3 keyword, 4 order time, 5 sorting, 6 unit state, 7 page, 9 ship company, 10
        /// unite. Position 8, the message, is not passed to the service. Any reordering in the
        /// caller must be repeated here.
        /// </summary>
        private object SearchColumnsAndData(params object[] parms)
        {
            var orderGridColumnAndData = _orderListService.GetOrderListColumnAndData(DataConvert.ToInt(parms[0]),
                                                                                     DataConvert.ToInt(parms[1]),
                                                                                     DataConvert.ToInt(parms[2]),
                                                                                     DataConvert.ToString(parms[3]),
                                                                                     DataConvert.ToInt(parms[4]),
                                                                                     DataConvert.ToInt(parms[5]),
                                                                                     DataConvert.ToInt(parms[6]),
                                                                                     DataConvert.ToInt(parms[7]),
                                                                                     DataConvert.ToInt(parms[9]),
                                                                                     DataConvert.ToInt(parms[10]));
            return orderGridColumnAndData;
        }

        /// <summary>
        /// Merge-candidate query for one shop; position 0 of the array is the shop id.
        /// </summary>
        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        /// <summary>
        /// 设置收货地区
        /// </summary>
        /// <param name="sysId"></param>
        public void SettingLocationCity(int sysId)
        {
            // The argument is overwritten with 1 before use. Every call therefore loads provinces
            // for id 1 and stores 1 in _sysId, which the city and district lookups read
            // afterwards.
            sysId = 1;
            _sysId = sysId;
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            // The dialog receives this presenter before the provinces load, so it can reach the
            // presenter's lookup methods while open.
            distinctSettingView.OrderListPresenter = this;
            distinctSettingView.LoadProvince(_orderListService.GetProvince(sysId));
            // Only OK copies the chosen location text and district id into the list view. On
            // cancel nothing changes and Close is not called here.
            DialogResult dialogResult = distinctSettingView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingView._locationCity, distinctSettingView._distinctId);
                distinctSettingView.Close();
            }
        }

        /// <summary>
        /// Uses the stored _sysId rather than a parameter, so results depend on whether
        /// SettingLocationCity has already run.
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }

        /// <summary>
        /// Same stored id as the city lookup, paired with the selected city.
        /// </summary>
        public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }

        /// <summary>
        /// 物流跟踪
        /// </summary>
        public void FollowLogistisc()
        {
            // The link is read from system config. With no value configured, nothing opens.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 高级检索窗口
        /// </summary>
        public void ShowHighSearchView()
        {
            // Each combo is filled from the local list builders before ShowDialog. The express,
            // delivery and bill-of-loading print-state combos share GetPrintState, and order time
            // and shipping time share GetAllDayList.
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbPayType(GetAllPayType());
            highSearchView.InitcmbEvaluateState(GetAllEvaluateState());
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();
            DialogResult dialogResult = highSearchView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity condition = highSearchView.GetAllCondition();
                // When provinces were chosen, they are moved to the end of the remembered
                // SNDefaultProvince setting. Each selected name is cut out of the stored text,
                // leftover separator pairs are collapsed, and the comma-separated selection is
                // appended after a semicolon. Replace removes every occurrence of the name,
                // wherever it appears in the stored text.
                if (!string.IsNullOrEmpty(condition.Province))
                {
                    string province = ConfigData.GetUserConfig("AppConfig", "SNDefaultProvince", "SNDefaultProvince", "");
                    string[] array = condition.Province.Split(',');
                    foreach (string str in array)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            province = province.Replace(str, "");
                            province = province.Replace(",,", ",");
                            province = province.Replace(";,", ";");
                            province = province.Replace(";;", ";");
                        }
                    }
                    province = province + ";" + condition.Province;
                    ConfigData.SetUserConfig("AppConfig", "SNDefaultProvince", "SNDefaultProvince", province);
                }
                // The advanced search replaces only the grid rows. The columns and the normal
                // filter combos are left as they were.
                var billOrderList = _orderListService.GetOrderListColumnAndDataByHighCondition(condition);
                _orderListView.LoadOrderListGridData(billOrderList);
                highSearchView.Close();
            }
        }

        //按批次打印查询订单
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Pass-through used by callers outside the batch dialog below.
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// Builds one option for each order that has a print batch time, labelled with the time and
        /// a printed suffix and valued by the bare time. Orders that share a batch time each add
        /// their own entry, because no grouping happens here. Orders with no time are skipped, and
        /// a null or empty result from the service gives an empty list.
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            var missedPrintTimes = new List<Bean>();

            IList<Bill_order> orderList = _orderListService.GetOrdersByState();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (!string.IsNullOrEmpty(order.PrintBatchTime))
                    {
                        var batchTime = new Bean();
                        batchTime.Name = order.PrintBatchTime + " 已打印";
                        batchTime.Value = order.PrintBatchTime;
                        missedPrintTimes.Add(batchTime);
                    }
                }
            }
            return missedPrintTimes;
        }

        /// <summary>
        /// 批次打印查询窗口
        /// </summary>
        public void MissedOrderSearchView()
        {
            // Offers the batch times from GetPrintBatchTimes and, on OK, loads the matching orders
            // into the grid.
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            DialogResult dialogResult = missedOrderView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                string printTime = string.Empty;
                string printIndex = string.Empty;
                OrderMissedViewEntity missed = missedOrderView.GetAllCondition();
                // If the dialog returns no condition, both filters stay empty and are still passed
                // to the service.
                if (missed != null)
                {
                    // An index containing both a comma and a dash returns at once. The grid keeps
                    // its rows and the dialog is not closed here.
                    if (missed.printIndex.Contains(",") && missed.printIndex.Contains("-")) return;
                    printTime = missed.printTime;
                    printIndex = missed.printIndex;
                }
                IList<Bill_order> orderList = _orderListService.GetOrdersByPageCondition(printTime, printIndex);
                _orderListView.LoadOrderListGridData(orderList);
                missedOrderView.Close();
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="exportOrderIdList">订单ID数组</param>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            // The id list must be set before Start, because the export presenter is started
            // without arguments.
            ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            ExportOrderPresenter.Start();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// 高级搜索订单状态下拉框数据绑定
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetHighSearchOrderStates()
        {
            // The first entry uses -1 for every state. The rest take their labels from
            // OrderStateGetter and their values from the enum integers, in the order they are
            // added here.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "全部订单状态";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Delivery);
            orderState2.Value = ((int) OrderStateEnum.Delivery).ToString();
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitSendGoods);
            orderState3.Value = ((int) OrderStateEnum.WaitSendGoods).ToString();
            lstOrderState.Add(orderState3);

            var orderState6 = new Bean();
            orderState6.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.HasSendAll);
            orderState6.Value = ((int)OrderStateEnum.HasSendAll).ToString();
            lstOrderState.Add(orderState6);

            var orderState4 = new Bean();
            orderState4.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.HasSendPortion);
            orderState4.Value = ((int) OrderStateEnum.HasSendPortion).ToString();
            lstOrderState.Add(orderState4);

            var orderState5 = new Bean();
            orderState5.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Success);
            orderState5.Value = ((int) OrderStateEnum.Success).ToString();
            lstOrderState.Add(orderState5);

            var orderState7 = new Bean();
            orderState7.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Refunding);
            orderState7.Value = ((int)OrderStateEnum.Refunding).ToString();
            lstOrderState.Add(orderState7);
            return lstOrderState;
        }

        /// <summary>
        /// 订单状态下拉框数据绑定
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetOrderStates()
        {
            // Uses hand-written values: -1 for all, then 0, 1, 5, 2, 6, 3, 4, 7. Display order
            // differs from numeric order, so code reading the selection must use Value and not the
            // index. For example, the fourth entry carries 5, not 3.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "所有订单";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = "待付款订单";
            orderState2.Value = "0";
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = "待发货订单";
            orderState3.Value = "1";
            lstOrderState.Add(orderState3);

            var orderState7 = new Bean();
            orderState7.Name = "退款中";
            orderState7.Value = "5";
            lstOrderState.Add(orderState7);

            var orderState4 = new Bean();
            orderState4.Name = "已发货订单";
            orderState4.Value = "2";
            lstOrderState.Add(orderState4);

            var orderState5 = new Bean();
            orderState5.Name = "部分发货订单";
            orderState5.Value = "6";
            lstOrderState.Add(orderState5);

            var orderState6 = new Bean();
            orderState6.Name = "交易成功订单";
            orderState6.Value = "3";
            lstOrderState.Add(orderState6);

            var orderState8 = new Bean();
            orderState8.Name = "交易关闭订单";
            orderState8.Value = "4";
            lstOrderState.Add(orderState8);

            var orderState9 = new Bean();
            orderState9.Name = "已作废订单";
            orderState9.Value = "7";
            lstOrderState.Add(orderState9);

            return lstOrderState;
        }

        /// <summary>
        /// 从配置文档里面读取需要显示哪些快递公司
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetShipCompany()
        {
            // Start and ShowShipSorting both load the ship-company combo from this list.
            return _orderListService.GetCompanyIds();
        }

        /// <summary>
        /// 打印状态下拉框数据绑定（快递单，发货单批量选择时使用）
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetPrintState()
        {
            // Three entries from PrintStateEnum in the order All, IsPrint, NotPrint. Names come
            // from PrintStateGetter, and values are the enum integers written as strings.
            IList<Bean> lstOrderState = new List<Bean>();
            var printState1 = new Bean();
            printState1.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            printState1.Value = ((int)PrintStateEnum.All).ToString();
            lstOrderState.Add(printState1);
            var printState2 = new Bean();
            printState2.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.IsPrint);
            printState2.Value = ((int)PrintStateEnum.IsPrint).ToString();
            lstOrderState.Add(printState2);
            var printState3 = new Bean();
            printState3.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.NotPrint);
            printState3.Value = ((int)PrintStateEnum.NotPrint).ToString();
            lstOrderState.Add(printState3);
            return lstOrderState;
        }


        /// <summary>
        /// 所有打印状态下拉框数据绑定
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPrintState()
        {
            // Values 0 to 3 follow the labels: neither printed, express only, delivery only, both.
            // 3 is the sum of the two single-print values 1 and 2, and -1 selects every state.
            IList<Bean> lstOrderState = new List<Bean>();

            var printState1 = new Bean();
            printState1.Name = "全部打印状态";
            printState1.Value = "-1";
            lstOrderState.Add(printState1);

            var printState2 = new Bean();
            printState2.Name = "快递/发货单都未打印";
            printState2.Value = "0";
            lstOrderState.Add(printState2);

            var printState3 = new Bean();
            printState3.Name = "仅快递单已打印";
            printState3.Value = "1";
            lstOrderState.Add(printState3);

            var printState4 = new Bean();
            printState4.Name = "仅发货单已打印";
            printState4.Value = "2";
            lstOrderState.Add(printState4);

            var printState5 = new Bean();
            printState5.Name = "都已打印";
            printState5.Value = "3";
            lstOrderState.Add(printState5);
            return lstOrderState;
        }

        /// <summary>
        /// 付款类型下拉框数据绑定
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllPayType()
        {
            // The -1 entry means every pay type. The others take names from PayTypeGetter and
            // values from PayTypeEnum, listed as Wap, AuthorizedPay, COD, In_Advance.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "全部交易类型";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Wap);
            orderState2.Value = ((int)PayTypeEnum.Wap).ToString();
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.AuthorizedPay);
            orderState3.Value = ((int)PayTypeEnum.AuthorizedPay).ToString();
            lstOrderState.Add(orderState3);

            var orderState6 = new Bean();
            orderState6.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.COD);
            orderState6.Value = ((int)PayTypeEnum.COD).ToString();
            lstOrderState.Add(orderState6);

            var orderState4 = new Bean();
            orderState4.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.In_Advance);
            orderState4.Value = ((int)PayTypeEnum.In_Advance).ToString();
            lstOrderState.Add(orderState4);
            return lstOrderState;
        }


        /// <summary>
        /// The catch-all entry uses -2. The entries after it, RefundStateEnum.All among them, take
        /// RefundStateGetter labels and enum integers as values.
        /// </summary>
        private IList<Bean> GetAllRefundSate()
        {

            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "全部状态";
            orderState1.Value = "-2";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.All);
            orderState2.Value = ((int)RefundStateEnum.All).ToString();
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerAgree);
            orderState3.Value = ((int)RefundStateEnum.WaitSellerAgree).ToString();
            lstOrderState.Add(orderState3);

            var orderState4 = new Bean();
            orderState4.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerConfirmGoods);
            orderState4.Value = ((int)RefundStateEnum.WaitSellerConfirmGoods).ToString();
            lstOrderState.Add(orderState4);

            var orderState6 = new Bean();
            orderState6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.SellerRefuseBuyer);
            orderState6.Value = ((int)RefundStateEnum.SellerRefuseBuyer).ToString();
            lstOrderState.Add(orderState6);

            var orderState7 = new Bean();
            orderState7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Closed);
            orderState7.Value = ((int)RefundStateEnum.Closed).ToString();
            lstOrderState.Add(orderState7);

            var orderState8 = new Bean();
            orderState8.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Success);
            orderState8.Value = ((int)RefundStateEnum.Success).ToString();
            lstOrderState.Add(orderState8);

            var orderState9 = new Bean();
            orderState9.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.NoRefund);
            orderState9.Value = ((int)RefundStateEnum.NoRefund).ToString();
            lstOrderState.Add(orderState9);
            return lstOrderState;
        }

        /// <summary>
        /// 是否评价下拉框数据绑定
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllEvaluateState()
        {
            // -1 means all, 1 means yes, 0 means no. The yes entry comes before no in the list.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "全部状态";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = "是";
            orderState2.Value = "1";
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = "否";
            orderState3.Value = "0";
            lstOrderState.Add(orderState3);

            return lstOrderState;
        }


        /// <summary>
        /// 高级搜索日期下拉框数据绑定（付款时间、发货时间）
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllDayList()
        {
            // Values are day counts, with one month counted as 30 and three months as 90. -1 means
            // no time filter.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "未选择";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = "近1天";
            orderState2.Value = "1";
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = "近3天";
            orderState3.Value = "3";
            lstOrderState.Add(orderState3);

            var orderState4 = new Bean();
            orderState4.Name = "近7天";
            orderState4.Value = "7";
            lstOrderState.Add(orderState4);

            var orderState5 = new Bean();
            orderState5.Name = "近15天";
            orderState5.Value = "15";
            lstOrderState.Add(orderState5);

            var orderState7 = new Bean();
            orderState7.Name = "近1月";
            orderState7.Value = "30";
            lstOrderState.Add(orderState7);

            var orderState8 = new Bean();
            orderState8.Name = "近3月";
            orderState8.Value = "90";
            lstOrderState.Add(orderState8);

            return lstOrderState;
        }

        /// <summary>
        /// 订单高级搜索日期下拉框数据绑定(搜索订单的下单时间与付款时间一块绑定)] 
        /// </summary>
        /// <returns></returns>
        private IList<Bean> GetAllOrderDayList()
        {
            // Order-time and payment-time options share one combo, and all their values are
            // distinct. Order-time entries carry the day count (1, 3, 7, 15), with -1 for all.
            // Payment-time entries carry twice the day count (2, 6, 14, 30), with -2 for all. For
            // example, the 3-day payment option is 6. Leading spaces in the labels indent the
            // options under their group header.
            IList<Bean> lstOrderState = new List<Bean>();

            var orderState1 = new Bean();
            orderState1.Name = "所有下单时间";
            orderState1.Value = "-1";
            lstOrderState.Add(orderState1);

            var orderState2 = new Bean();
            orderState2.Name = "   近1天下单";
            orderState2.Value = "1";
            lstOrderState.Add(orderState2);

            var orderState3 = new Bean();
            orderState3.Name = "   近3天下单";
            orderState3.Value = "3";
            lstOrderState.Add(orderState3);

            var orderState4 = new Bean();
            orderState4.Name = "   近7天下单";
            orderState4.Value = "7";
            lstOrderState.Add(orderState4);

            var orderState5 = new Bean();
            orderState5.Name = "   近15天下单";
            orderState5.Value = "15";
            lstOrderState.Add(orderState5);

            var orderState7 = new Bean();
            orderState7.Name = "所有付款时间";
            orderState7.Value = "-2";
            lstOrderState.Add(orderState7);

            var orderState8 = new Bean();
            orderState8.Name = "   近1天付款";
            orderState8.Value = "2";
            lstOrderState.Add(orderState8);

            var orderState9 = new Bean();
            orderState9.Name = "   近3天付款";
            orderState9.Value = "6";
            lstOrderState.Add(orderState9);

            var orderState10 = new Bean();
            orderState10.Name = "   近7天付款";
            orderState10.Value = "14";
            lstOrderState.Add(orderState10);

            var orderState11 = new Bean();
            orderState11.Name = "   近15天付款";
            orderState11.Value = "30";
            lstOrderState.Add(orderState11);

            return lstOrderState;
        }

        #endregion

        /// <summary>
        /// Lazily fetched. OnManageShortTitle starts it and disposes it.
        /// </summary>
        public IManageShortTitlePresenter ManageShortTitlePresenter
        {
            get
            {
                if (_ManageShortTitlePresenter == null)
                {
                    _ManageShortTitlePresenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
                }
                return _ManageShortTitlePresenter;
            }
        }

        /// <summary>
        /// Lazily fetched. OnColumnShowSetting uses its DialogResult to decide whether to reload.
        /// </summary>
        public IColumnShowsSetPresenter ColumnShowSetPresenter
        {
            get
            {
                if (_ColumnShowsSetPresenter == null)
                {
                    _ColumnShowsSetPresenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
                }
                return _ColumnShowsSetPresenter;
            }
        }

        /// <summary>
        /// Lazily fetched; OnManageDelevery starts it and disposes it.
        /// </summary>
        public IManageDeleveryPresenter ManageDeleveryPresenter
        {
            get
            {
                if (_manageDeleveryPresenter == null)
                {
                    _manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                }
                return _manageDeleveryPresenter;
            }
        }

        /// <summary>
        /// Lazily fetched; OnBatchDeleteOrderList starts it for one shop.
        /// </summary>
        public IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter
        {
            get
            {
                if (_batchDeleteOrdersListPresenter == null)
                {
                    _batchDeleteOrdersListPresenter = ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>();
                }
                return _batchDeleteOrdersListPresenter;
            }
        }

        /// <summary>
        /// The child dialog reports the changed orders through out. Only OK with at least one order
        /// refreshes those rows. Dispose runs on every path, but the cached field keeps the
        /// reference, so the next call goes through the same presenter object.
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> orders;
            if (BatchEditPrintInfoPresenter.Start(codeList, out orders) == DialogResult.OK)
            {
                if (orders != null && orders.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orders);
                }
            }
            BatchEditPrintInfoPresenter.Dispose();
        }

        /// <summary>
        /// Same flow as OnBatchEditPrintInfo, for the seller note dialog.
        /// </summary>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> orders;
            if (BatchEditSellerNotePresenter.Start(codeList, out orders) == DialogResult.OK)
            {
                if (orders != null && orders.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orders);
                }
            }
            BatchEditSellerNotePresenter.Dispose();
        }


        /// <summary>
        /// Same flow again, for the seller info dialog.
        /// </summary>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> orders;
            if (BatchEditSalerInfoPresenter.Start(codeList, out orders) == DialogResult.OK)
            {
                if (orders != null && orders.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orders);
                }
            }
            BatchEditSalerInfoPresenter.Dispose();
        }

        /// <summary>
        /// On OK the view removes the given ids from the grid. The id list passed in decides which
        /// rows go; the dialog returns only its result.
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            if (BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                _orderListView.BatchDeleteRefresh(codeList);
            }
            BatchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// The service marks the orders abandoned, then the view moves them out of the usable list.
        /// The service returns nothing here to check.
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
            _orderListView.RefreshUserfulOrderList(codeList);
        }

        /// <summary>
        /// The reverse of AbandonOrder: the service restores the orders, then the view removes them
        /// from the abandoned list.
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// The grid print marks are set to the requested state even when the service returns false.
        /// The caller still receives the service result.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted,bool isLogistisc)
        {
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        /// <summary>
        /// After the send dialog, a full SearchData reloads the grid instead of refreshing only the
        /// given orders.
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            BatchSendItemPresenter.Start(cannotSendCount, orderList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// Same pattern: start the rating dialog, then reload with the view's current filters.
        /// </summary>
        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }

        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        /// <summary>
        /// 物流模板管理
        /// </summary>
        public void OnShipTemplateManage()
        {
            ShipTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 物流额外信息添加
        /// </summary>
        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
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


        /// <summary>
        /// The columns are reloaded through a full search only when the dialog returns OK. Dispose
        /// runs on both paths.
        /// </summary>
        public void OnColumnShowSetting()
        {
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }

        public void OnManageDelevery()
        {
            ManageDeleveryPresenter.Start();
            ManageDeleveryPresenter.Dispose();
        }

        /// <summary>
        /// Calls the list view's SearchData with no arguments, so it reloads using the view's own
        /// current filters.
        /// </summary>
        private void RefreshBatchEdit()
        {
            _orderListView.SearchData();
        }

        /// <summary>
        /// Runs the shop-wide delete dialog, then reloads whatever the outcome.
        /// </summary>
        public void OnBatchDeleteOrderList(int shopid)
        {
            BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderCodes">订单编号集,可以单个订单下载</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="onlyRefreshSelectedOrders">下载的订单是否只需要（网络）刷新已选订单</param>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // realDownloadCount receives the number of orders actually fetched. Nothing is
            // reloaded when it is zero or the download fails.
            int realDownloadCount = 0;   //实际下载订单的数量
            bool result;
            // Refreshing only the selected orders needs codes; with none given, it falls back to a
            // full reload.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
                onlyRefreshSelectedOrders = false;

            result = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, onlyRefreshSelectedOrders, out realDownloadCount);
            // The shop combo is rebuilt after every download attempt, successful or not.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (result && realDownloadCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {
                    IList<string> selectedOrderIdList = new List<string>();
                    IList<Bill_order> _billOrderList = new List<Bill_order>();
                    // Codes are separated by semicolons and empty pieces are skipped, so a
                    // trailing separator does no harm: A;B; becomes A and B.
                    string[] orderIdArray = orderCodes.Split(';');
                    for (int j = 0; j < orderIdArray.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(orderIdArray[j]))
                        {
                            selectedOrderIdList.Add(orderIdArray[j]);
                        }
                    }
                    // Only the downloaded rows are fetched again and replaced in the grid; the
                    // rest of the page is left as it was.
                    _billOrderList = _orderListService.GetOrderListByOrderCodes(selectedOrderIdList);

                    _orderListView.BatchEditRefresh(_billOrderList);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }

        /// <summary>
        /// 根据订单Id获取订单实体
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrder(string orderId)
        {
            // Looks up one order by code through the list query. Returns null when nothing matches
            // and the first match otherwise, so any extra matches are ignored.
            IList<string> orderIds = new List<string>();
            IList<Bill_order> _billOrderList = new List<Bill_order>();
            orderIds.Add(orderId);
            _billOrderList = _orderListService.GetOrderListByOrderCodes(orderIds);
            if (_billOrderList.Count == 0)
                return null;
            return _billOrderList[0];
        }



        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            // Goes to the column settings service rather than the order service.
            _columnShowsSetService.UpdateBillColumn(column);
        }

        public void CanDzmdManage()
        {
            // Opens DzmdShipTemplatePresenter with argument 0.
            DzmdShipTemplatePresenter.Start(0);
        }

        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            // Hands the caller's selection straight to the bill-of-loading presenter, with no
            // refresh afterwards.
            BillOfLoadingPresenter.Start(selectedOrders);
        }

        public void Cancel(IList<Bill_order> _billOrderList)
        {
            // The print presenter returns the error text and the updated orders through out. The
            // grid rows are refreshed whether or not an error came back, and an empty error text
            // produces the success message.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            string errorContext = OrdersPrintPresenter.Cancel(_billOrderList, out billOrderList);
            _orderListView.BatchEditRefresh(billOrderList);
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            else
                _orderListView.ShowErrorMsg(errorContext);
        }

        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // An empty error text means success. The literal 未订购 is ignored with no message. Any
            // other error is passed to the record dialog through Start and then shown modally.
            string errorContext = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, out billOrderList);
            _orderListView.BatchEditRefresh(billOrderList);
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            else if (errorContext != "未订购")
            {
                ShowLogisticsNoRecordView.Start(errorContext);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            // Same flow as Cancel, with the print presenter's CancelMailNo.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            string errorContext = OrdersPrintPresenter.CancelMailNo(_billOrderList, out billOrderList);
            _orderListView.BatchEditRefresh(billOrderList);
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            else
                _orderListView.ShowErrorMsg(errorContext);
        }

        public void SplitSinglePrint(string orderCode)
        {
            // Loads the order's product lines by code and passes them to the split print dialog.
            IList<Bill_orderProduct> billOrders = _orderListService.GetOrderProductListByOrderCode(orderCode);
            SplitSinglePrintPresenter.Start(billOrders);
        }

        public void UpdateLogisticsInfo(IList<Bill_order> orderList)
        {
            BatchUpdateLogidticsInfoPresenter.Start(orderList);
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            // Passes the caller's sysId through, unlike SettingLocationCity, which fixes its own
            // id.
            LogisticsNoCountPresenter.Start(sysId);
        }

        /// <summary>
        /// 发送消息--- templateType=2为发货提醒，templateType=3为好评提红
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        public void SendSmsMessage(IList<Bill_order> orderList, int templateType)
        {
            // Passes null as the first argument to the send presenter. An empty result shows a
            // success message only for template 2 or 3, so other types succeed silently. A result
            // containing the text 未开通短信营销 is not shown; any other error is.
            string result = BatchSendItemPresenter.SendSmsMessage(null, orderList, templateType);
            if (string.IsNullOrEmpty(result))
            {
                if (templateType == 2)
                    _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
                else if (templateType == 3)
                    _orderListView.ShowErrorMsg("批量发送好评提醒短信成功!");
            }
            else if (!result.Contains("未开通短信营销"))
            {
                _orderListView.ShowErrorMsg(result);
            }
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// Builds a new dialog on each call and returns its DialogResult. SearchColumnsAndData
        /// treats OK as accepting the merge view.
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            SearchMessageShow searchMessageShow = new SearchMessageShow();
            searchMessageShow.InitView(message, unite);
            return searchMessageShow.ShowDialog();
        }
        //找出可以合并订单
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            // Groups orders by receiver name, mobile and address joined with semicolons. Each
            // group's value lists order codes in input order, separated by semicolons. Two orders
            // A1 and A2 to the same receiver give one key with value A1;A2, and an order to
            // another address adds its own key. A null or empty list gives an empty dictionary.
            // Keys must match exactly, so any difference in spacing makes separate groups.
            Dictionary<string, string> dicOrders = new Dictionary<string, string>();
            if (orderList != null)
            {
                if (orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        var address = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                        if (dicOrders.ContainsKey(address))
                            dicOrders[address] += ";" + order.Ordercode;
                        else
                            dicOrders.Add(address, order.Ordercode);
                    }
                }
            }
            return dicOrders;
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts are filled by the service through ref. The caller's values are
            // overwritten only as far as the service writes them.
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 显示历史提示
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="point"></param>
        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // Shows the warning when the total is above 50000 or the month count is above zero.
            // 50000 itself does not trigger it, while 50001 does. Closing is left to
            // CloseTooltipView.
            if (totalCount > 50000 || monthCount > 0)
            {
                string text = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, text);
            }
        }

        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        public void SetBillOrderSort()
        {
            // Start and then Dispose on the cached instance, which stays in its field.
            BillOrderSortSettingPresenter.Start();
            BillOrderSortSettingPresenter.Dispose();
        }

        public void SetBillOrderUnite()
        {
            // A new view each call. Its DialogResult is not read, so the list is not reloaded
            // here.
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }

        /// <summary>
        /// 打印发货单页
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
           // Goes straight to the delivery view, without the print-settings check the logistics
           // methods make.
           OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// 打印物流单页
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            //添加，判断打印机是否已设置
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // Missing print settings open the settings dialog first. The settings are then read
            // again, and if they are still missing nothing is printed.
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // Usemultiprinter chooses between the multi-printer and single-printer views.
                if (printSet.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                }
            }
        }

        /// <summary>
        /// 打印物流单、发货单页
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check and printer choice as PrintLogistics, for combined delivery and
            // logistics printing.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsPluralityView(selectedOrders);
                }
                else
                {
                    OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                }
            }
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // Pass-through. Any text the service writes comes back through the ref message.
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }

        /// <summary>
        /// 到网点搜索
        /// </summary>
        /// <param name="address"></param>
        /// <param name="companyId"></param>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // The address is URL-encoded and added as searchText. The company parameter is
            // appended only when the id matches a ship company, using that company's
            // Kd100CompanyId.
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            url = url + "?searchText=" + System.Web.HttpUtility.UrlEncode(address);
            Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompany = BaseData.GetShipCompanyById(companyId);
            if (shipCompany != null)
            {
                url = url + "&company=" + shipCompany.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// 打印拆分后物流单
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            //添加，判断打印机是否已设置
            Bill_printSet printSet = _printSetService.GetPrintSet();
            // Opens the settings dialog when none are stored. Unlike PrintLogistics, it does not
            // read the settings again and always uses the single split view.
            if (printSet == null)
            {
                PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }

        public void ShowSFSet()
        {
            AddDzmdInfoPresenter.Start();
        }

        public void ShowWaybillCount()
        {
            // Starts the waybill count presenter with the fixed argument 12.
            WaybillCountPresenter.Start(12);
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        public void ShowShipSorting(int sysId)
        {
            // After the sorting dialog, the ship-company combo is reloaded from GetShipCompany.
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _orderListService.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            return _orderListService.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _orderListService.UpdateOrderCompanyId(companyId, orderCode);
        }

        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }

        public Bill_order GetOrder(int id)
        {
            return _orderListService.GetOrder(id);
        }

        public void ShowPrintBottomSheetView(Bill_order order)
        {
            // The property getter rebinds its presenter before InitialView, then the dialog shows
            // modally.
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

        public void ShowJDCodeView()
        {
            EditMerchantCodePresenter.Start();
        }

        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // Refreshes the returned orders. Errors appear in a MessageBox rather than in the
            // view's message area.
            string errorContext = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, out billOrderList);
            _orderListView.BatchEditRefresh(billOrderList);
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            else
                MessageBox.Show(errorContext);
        }

        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // Same flow as Cancel, with the print presenter's TMSDisCard.
            string errorContext = OrdersPrintPresenter.TMSDisCard(_billOrderList, out billOrderList);
            _orderListView.BatchEditRefresh(billOrderList);
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            else
                _orderListView.ShowErrorMsg(errorContext);
        }

        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList);
        }

        public void ShowBackUpHistorySearchView()
        {
            // Start, then Dispose on the cached instance shared with the startup backup.
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }

        public void PddWaybillNewGet(IList<Bill_order> _billOrderList,bool isPddNot)
        {
            string errorContext = string.Empty;
            IList<Bill_order> billOrderList = new List<Bill_order>();
            // Both branches make the same call and differ only in the third argument, which is
            // isPddNot passed through.
            if (isPddNot)
            {
                errorContext = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, out billOrderList,true);
            }
            else
            {
                errorContext = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, out billOrderList, false);
            }
            _orderListView.BatchEditRefresh(billOrderList);
            // Success goes to the view's message area and errors to a MessageBox, as in
            // TMSNewWaybillGet.
            if (string.IsNullOrEmpty(errorContext))
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            else
                MessageBox.Show(errorContext);
            
        }

        public int ShowShareView()
        {
            // State is read after Show returns, so it reflects what the share dialog left behind.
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

        public DialogResult OnStartPageSizeView()
        {
            // A new view each call; its DialogResult goes back to the caller.
            BatchPageSizeSetView batchPageSizeSetView = new BatchPageSizeSetView();
            batchPageSizeSetView.InitView();
            return batchPageSizeSetView.ShowDialog();
        }

        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int shipCompnayId, int unite)
        {
            // Pass-through. orderCount comes back from the service through out.
            return _orderListService.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out orderCount, shipCompnayId, unite);
        }

        public IList<string> CheckState(Dictionary<int, IList<string>> Orders)
        {
            // Runs under a progress bar. The dictionary is passed as element 0 of the params
            // array, and the result is cast back with as, so any result that is not an
            // IList<string> comes back as null.
            var result =
                ExcuteUseProgessBar.Excute("检测订单状态", CheckOrderState, Orders) as IList<string>;
            return result;
        }

        private IList<string> CheckOrderState(params object[] obj)
        {
            // Reads the dictionary from position 0. Any other type there throws
            // InvalidCastException.
            var orders = (Dictionary<int, IList<string>>)obj[0];
            return _orderListService.CheckOrderState(orders);
        }

        public void ShowPrintInfo(int sysId)
        {
            // Uses the private, lazily fetched print info presenter with the caller's system id.
            printInfoPresenter.Start(sysId);
        }
    }
}
