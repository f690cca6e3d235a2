/*
 * Runs the PDD order list screen in a WinForms app. It builds the list view, fills its filter
 * combos, runs searches and passes most toolbar actions to a sub-presenter or to
 * IOrderListService. Start has to run first: reading the private View property is what sets
 * _orderListView, and most other methods use that field without a null check. Slow database or
 * network work goes through ExcuteUseProgessBar.Excute, which calls back into params object[]
 * overloads that unpack their arguments by position. Promise data is fetched in blocks from a web
 * handler and the platform API, then written back as SQL update statements.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using OBLALIA.Request;
using OBLALIA.Response;
using jalrero.Common;
using Renrafen.CommonUtil;
using Renrafen.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.Common;
using Jalrero.OrderCommon.SmsTmp.View;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.PDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Model;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using System.Data;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.PrintInfo.View;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IPrintSetPresenter = jalrero.PDDOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = jalrero.PDDOrderPrint.IPresenter.IInvoiceTemplateManagePresenter;
using Trace = System.Diagnostics.Trace;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// Every sub-presenter field below stays null until its property is first read. The property
    /// then gets an instance from ObjectGetter.GetPresenter and keeps reusing it for the life of
    /// this presenter. A few of these properties also have setters, so a caller can supply its own
    /// instance before first use.
    /// </summary>
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        /// <summary>
        /// Main data service for the screen. Searches, counts, downloads, order-state changes,
        /// promise SQL and address lookups all go through it.
        /// </summary>
        readonly IOrderListService _orderListService;
        readonly IPrintSetService _printSetService;
        readonly IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// In the code shown, this service is used only by StartCreaIndex, to update the order
        /// index SQL during Start.
        /// </summary>
        readonly IToolService _service;
        /// <summary>
        /// Outer container view. It is created once on the first read of View and set back to null
        /// by Dispose, so a later read of View builds a new one.
        /// </summary>
        OrderListAndDetailView _orderListAndDetailView;
        /// <summary>
        /// Assigned by the View getter every time View is read. It stays null until View has been
        /// read once, and Start does that before any method here uses it.
        /// </summary>
        OrderListView _orderListView;
        VerifyToolTipView _verifyToolTipView;
        OPLBTypeView _oplbTypeView;
        /// <summary>
        /// Region system id stored by SettingLocationCity. GetAllCityByProvinceId and
        /// GetAllDistrictByCityId pass it to the service, so they need that dialog to have run.
        /// Before that the field is 0.
        /// </summary>
        int _sysId;
        bool _isBackUpSearch;
        /// <summary>
        /// Set true when ShowVerifyToolTipView opens the tooltip window and false when that
        /// window's FormClosed handler runs.
        /// </summary>
        bool IsShowVerifyToolTipView;
        IBatchDeleteOrderPresenter _batchDeleteOrderPresenter;
        IBatchEditPrintInfoPresenter _batchEditPrintInfoPresenter;
        IBuyerMessagePresenter _buyerMessagePresenter;
        IBatchEditSalerInfoPresenter _batchEditSalerInfoPresenter;
        IBatchEditSellerNotePresenter _batchEditSellerNotePresenter;
        IBatchSendItemPresenter _batchSendItemPresenter;
        IBatchTradeRatePresenter _batchTradeRatePresenter;
        IDownloadOfOrderDetailPresenter _downloadOfOrderDetailPresenter;
        IExportOrderPresenter _exportOrderPresenter;
        IPrintSetPresenter _printSetPresenter;
        IBillOfLoadingPresenter _billOfLoadingPresenter;
        IBillOrderSortSettingPresenter _billOrderSortSettingPresenter;
        IBackUpOrderDataPresenter _backUpOrderDataPresenter;
        IBillOrderExpressCheckPresenter _billOrderExpressCheckPresenter;
        IBillOrderExpressSearchPresenter _billOrderExpressSearchPresenter;
        IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        IZhuzhuExpresCheckPresenter _zhuzhuExpressCheckPresenter;
        IColumnShowsSetPresenter _ColumnShowsSetPresenter;
        IManageShortTitlePresenter _ManageShortTitlePresenter;
        IManageDeleveryPresenter _manageDeleveryPresenter;
        IBatchDeleteOrderListPresenter _batchDeleteOrderListPresenter;
        IBatchMigrationOrderListPresenter _batchMigrationOrderListPresenter;
        IRemoteAreaSetPresenter _RemoteAreaSetPresenter;
        IDistrictScreeningPresenter _districtScreeningPresenter;
        IWayBillCodeSharePresenter _wayBillCodeSharePresenter;
        IKdnRegPresenter _KdnRegPresenter;
        IKdnServiceSetPresenter _KdnServiceSetPresenter;
        IJDSuperZoneSetPresenter _JDSuperZoneSetPresenter;
        /// <summary>
        /// Static copy of the list view, set at the end of Start and disposed in Dispose. Because
        /// it is static, every presenter instance shares it, and the last Start to run decides
        /// which view it holds.
        /// </summary>
        static OrderListView _view;

        #region 订单打印页面控制器相关
        PrintTipSetView _printTipSetView;
        /// <summary>
        /// Created on first read and reused afterwards. Unlike PrintBottomSheetView, no presenter
        /// reference is assigned to it.
        /// </summary>
        public PrintTipSetView PrintTipSetView
        {
            get
            {
                if (_printTipSetView == null)
                {
                    _printTipSetView = new PrintTipSetView();
                }
                return _printTipSetView;
            }
            set { _printTipSetView = value; }
        }

        SetNumsCountShowView _setNumsCountShowView;
        /// <summary>
        /// Same lazy pattern. ShowNumsCountTip calls InitView on this single instance before every
        /// ShowDialog, so each showing is reinitialised on the same form object.
        /// </summary>
        public SetNumsCountShowView SetNumsCountShowView
        {
            get
            {
                if (_setNumsCountShowView == null)
                {
                    _setNumsCountShowView = new SetNumsCountShowView();
                }
                return _setNumsCountShowView;
            }
            set { _setNumsCountShowView = value; }
        }
        #endregion

        PrintBottomSheetView _printBottomSheetView;
        /// <summary>
        /// The getter sets Presenter to this on every read, not only when it creates the view. A
        /// view supplied through the setter is therefore wired back to this presenter before use.
        /// </summary>
        public PrintBottomSheetView PrintBottomSheetView
        {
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

        ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        /// <summary>
        /// Reused for every GetNewDzmdCode result it shows. Each time, Start passes it the new
        /// result text before ShowDialog.
        /// </summary>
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
            set { _showLogisticsNoRecordView = value; }
        }

        /// <summary>
        /// Passed as the second argument to ZhuzhuExpresCheckPresenter.Start in
        /// OnStartZhuzhuExpressCheck and nowhere else in this class.
        /// </summary>
        string _appId = "YOUR_APP_ID";
        /// <summary>
        /// Only stores the injected services. No view is created here, so nothing is shown until
        /// Start runs.
        /// </summary>
        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService,
            IColumnShowsSetService columnShowsSetService, IToolService service)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _columnShowsSetService = columnShowsSetService;
            _service = service;
        }
        /// <summary>
        /// Read-only lazy property. The first read asks ObjectGetter for the presenter and caches
        /// it. There is no setter, so the cached instance cannot be swapped from outside.
        /// </summary>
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
        public IRemoteAreaSetPresenter RemoteAreaSetPresenter
        {
            get
            {
                if (_RemoteAreaSetPresenter == null)
                {
                    _RemoteAreaSetPresenter = ObjectGetter.GetPresenter<IRemoteAreaSetPresenter>();
                }
                return _RemoteAreaSetPresenter;
            }
        }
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
        public IBatchMigrationOrderListPresenter BatchMigrationOrderListPresenter
        {
            get
            {
                if (_batchMigrationOrderListPresenter == null)
                {
                    _batchMigrationOrderListPresenter = ObjectGetter.GetPresenter<IBatchMigrationOrderListPresenter>();
                }
                return _batchMigrationOrderListPresenter;
            }
        }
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
        public IKdnRegPresenter KdnRegPresenter
        {
            get
            {
                if (_KdnRegPresenter == null)
                {
                    _KdnRegPresenter = ObjectGetter.GetPresenter<IKdnRegPresenter>();
                }
                return _KdnRegPresenter;
            }
        }

        public IKdnServiceSetPresenter KdnServiceSetPresenter
        {
            get
            {
                if (_KdnServiceSetPresenter == null)
                {
                    _KdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>();
                }
                return _KdnServiceSetPresenter;
            }
        }

        public IJDSuperZoneSetPresenter JDSuperZoneSetPresenter
        {
            get
            {
                if (_JDSuperZoneSetPresenter == null)
                {
                    _JDSuperZoneSetPresenter = ObjectGetter.GetPresenter<IJDSuperZoneSetPresenter>();
                }
                return _JDSuperZoneSetPresenter;
            }
        }

        /// <summary>
        /// The container is built and wired to this presenter only once. The inner list view,
        /// however, is fetched again through GetOrderListView on every read and given this
        /// presenter. That refresh of _orderListView is the side effect Start relies on when it
        /// reads View before using the list view.
        /// </summary>
        OrderListAndDetailView View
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

        IEditMerchantCodePresenter _editMerchantCodePresenter;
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

        IShipSortingPresenter _shipSortingPresenter;
        /// <summary>
        /// Private lazy property with a setter. ShowShipSorting and the two GetShipSortings methods
        /// share the same cached instance.
        /// </summary>
        IShipSortingPresenter shipSortingPresenter
        {
            get
            {
                if (_shipSortingPresenter == null)
                {
                    _shipSortingPresenter = ObjectGetter.GetPresenter<IShipSortingPresenter>();
                }
                return _shipSortingPresenter;
            }
            set { _shipSortingPresenter = value; }
        }

        IBuyerMessageSetPresenter _buyerMessageSetPresenter;
        IBuyerMessageSetPresenter BuyerMessageSetPresenter
        {
            get
            {
                if (_buyerMessageSetPresenter == null)
                {
                    _buyerMessageSetPresenter = ObjectGetter.GetPresenter<IBuyerMessageSetPresenter>();
                }
                return _buyerMessageSetPresenter;
            }
            set { _buyerMessageSetPresenter = value; }
        }

        ILogisticsNoCountPresenter _logisticsNoCountPresenter;
        ILogisticsNoCountPresenter LogisticsNoCountPresenter
        {
            get
            {
                if (_logisticsNoCountPresenter == null)
                {
                    _logisticsNoCountPresenter = ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>();
                }
                return _logisticsNoCountPresenter;
            }
            set { _logisticsNoCountPresenter = value; }
        }

        IWaybillCountPresenter _waybillCountPresenter;
        IWaybillCountPresenter WaybillCountPresenter
        {
            get
            {
                if (_waybillCountPresenter == null)
                {
                    _waybillCountPresenter = ObjectGetter.GetPresenter<IWaybillCountPresenter>();
                }
                return _waybillCountPresenter;
            }
            set { _waybillCountPresenter = value; }
        }

        /// <summary>
        /// Lazy property that ShowSFSet uses. It has no setter, so its instance always comes from
        /// ObjectGetter.
        /// </summary>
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
        /// 打开买家留言界面
        /// </summary>
        public void showBuyerMessage()
        {
            // Opens the buyer message screen through the lazily created presenter. Nothing on the
            // list is refreshed afterwards.
            this.BuyerMessagePresenter.Start();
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
            get
            {
                if (_billOfLoadingPresenter == null)
                {
                    _billOfLoadingPresenter = ObjectGetter.GetPresenter<IBillOfLoadingPresenter>();
                }
                return _billOfLoadingPresenter;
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

        IShipTemplateManagePresenter _shipTemplateManagePresenter;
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

        IDefaultProvincePresenter _defaultProvincePresenter;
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

        IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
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

        IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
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
            set
            {
                _dzmdShipTemplatePresenter = value;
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

        IModifyKdInfoPresenter _modifyKdInfoPresenter;
        public IModifyKdInfoPresenter ModifyKdInfoPresenter
        {
            get
            {
                if (_modifyKdInfoPresenter == null)
                {
                    _modifyKdInfoPresenter = ObjectGetter.GetPresenter<IModifyKdInfoPresenter>();
                }
                return _modifyKdInfoPresenter;
            }
        }

        ICustomMessageShowPresenter _customMessageShowPresenter;
        public ICustomMessageShowPresenter CustomMessageShowPresenter
        {
            get
            {
                if (_customMessageShowPresenter == null)
                {
                    _customMessageShowPresenter = ObjectGetter.GetPresenter<ICustomMessageShowPresenter>();
                }
                return _customMessageShowPresenter;
            }
        }

        ITooltipTextPresenter _tooltipTextPresenter;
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

        IPreferentialPresenter _preferentialPresenter;
        public IPreferentialPresenter PreferentialPresenter
        {
            get
            {
                if (_preferentialPresenter == null)
                {
                    _preferentialPresenter = ObjectGetter.GetPresenter<IPreferentialPresenter>();
                }
                return _preferentialPresenter;
            }
        }

        IUploadExtraLogisticsPresnter _ExtraLogisticsPresnter;
        public IUploadExtraLogisticsPresnter UploadExtraLogisticsPresnter
        {
            get
            {
                if (_ExtraLogisticsPresnter == null)
                {
                    _ExtraLogisticsPresnter = ObjectGetter.GetPresenter<IUploadExtraLogisticsPresnter>();
                }
                return _ExtraLogisticsPresnter;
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

        IExpressTransferSetPresenter _expressTransferSetPresenter;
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

        IPrintInfoPresenter _printInfoPresenter;
        /// <summary>
        /// Private lazy property used only by ShowPrintInfo. The separate PrintInfoPresenter
        /// property below keeps its own cached field for the same interface.
        /// </summary>
        IPrintInfoPresenter printInfoPresenter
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

        IExpressReconciliationPresenter _expressReconciliationPresenter;
        IExpressReconciliationPresenter expressReconciliationPresenter
        {
            get
            {
                if (_expressReconciliationPresenter == null)
                {
                    _expressReconciliationPresenter = ObjectGetter.GetPresenter<IExpressReconciliationPresenter>();
                }
                return _expressReconciliationPresenter;
            }
            set
            {
                _expressReconciliationPresenter = value;
            }
        }

        IPrintInfoPresenter _PrintInfoPresenter;
        /// <summary>
        /// Private lazy property used by SetEncryptData to look up print info by order code. It has
        /// its own backing field, apart from printInfoPresenter.
        /// </summary>
        IPrintInfoPresenter PrintInfoPresenter
        {
            get
            {
                if (_PrintInfoPresenter == null)
                {
                    _PrintInfoPresenter = ObjectGetter.GetPresenter<IPrintInfoPresenter>();
                }
                return _PrintInfoPresenter;
            }
        }

        IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// Most printing, waybill cancel and new-number actions below are passed to this presenter
        /// and then refresh the rows it returns.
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

        /// <summary>
        /// 开始打印
        /// </summary>
        public void Start()
        {
            //删除表Bill_order中shopid等于0的记录
            DeleteOrder();
            // Cleanup and index creation run, each under a progress bar, before any view exists.
            // The data backup also runs before ShowView, but its error text can only be shown
            // after View.ShowView, because reading View is what sets _orderListView.
            CreatIndex();

            // BackUpOrderData returns an empty string when no backup was due or the backup
            // succeeded. Any other text means it failed, and the fixed message below is shown
            // instead of the returned text.
            string backUpString = BackUpOrderData();
            View.ShowView();
            if (!string.IsNullOrEmpty(backUpString))
            {
                _orderListView.ShowErrorMsg("数据迁移失败,请联系客服!");
            }

            // Updates the express-check flags in user config before the combos are filled.
            SetExpressFunction();

            // Each filter combo is filled here, before the first SearchData call further down. The
            // lists come from the service, from the other presenters and from the local list
            // builders.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            _orderListView.InitcmbOrderState(GetOrderStates());
            _orderListView.InitcmbShipCompany(GetShipCompany());
            _orderListView.InitcmbSorting();
            _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            _orderListView.InitcmbSearchCondition();
            _orderListView.InitcmbUnite();
            _orderListView.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            _orderListView.InitcmbPrintState(GetAllPrintState());
            _orderListView.InitcmbOrderTime(GetAllOrderDayList());
            _orderListView.InitcmbInfoName();
            // The province and city dictionary is assigned to the view just before InitRemoteArea
            // is called.
            _orderListView._dicProvinceCity = RemoteAreaSetPresenter.GetProvinceCityData();
            _orderListView.InitRemoteArea();
            _orderListView.InitcmbEvolateImage();


            // Calling BeginInvoke on the delegate runs ReturnAddress on a thread-pool thread, so
            // loading district data overlaps the rest of startup. EndInvoke is never called, and
            // ReturnAddress catches and logs its own exceptions.
            new GetAddress(ReturnAddress).BeginInvoke(null, null);
            //加载订单信息
            OrderListSearchConditionEntity orderListCondition = new OrderListSearchConditionEntity();
            // Default filter for the first load. Shop 0 and order state 0 are used; 0 is the
            // waiting-to-ship entry in GetOrderStates. Print state, order time, merge mode and
            // ship company are -1, the sort fields are "-1" strings and the keyword is empty.
            orderListCondition.shopId = 0;
            orderListCondition.orderState = 0;
            orderListCondition.printState = -1;
            orderListCondition.keyWord = "";
            orderListCondition.orderTimeValue = -1;
            orderListCondition.sortingStyle = 0;
            orderListCondition.unite = -1;
            orderListCondition.combinationSort = "-1";
            orderListCondition.shipCompanyId = -1;
            orderListCondition.infoName = "-1";

            // Runs the first search, after every combo has been filled.
            _orderListView.SearchData(orderListCondition);

            _orderListView.InitMessageShowView();
            _orderListView.sortingByShop();
            _orderListView.ShowTooltip();
            _orderListView.OnStartPreferetialView(20);

            // The static _view now points at this list view, so Dispose can release its timer
            // later.
            _view = _orderListView;
            _orderListView.OrderListPresenter = this;
            _orderListView.InitPromise();
        }
        /// <summary>
        /// 资源回收
        /// </summary>
        public void Dispose()
        {
            // The container is detached from its parent before it is disposed, and the field is
            // cleared so the next read of View builds a new one. The static view's timer is
            // disposed before the view itself.
            if (_orderListAndDetailView != null)
            {
                _orderListAndDetailView.Parent = null;
                _orderListAndDetailView.Dispose();
                _orderListAndDetailView = null;
            }
            if (_view != null)
            {
                _view.DisposeTimer();
                _view.Dispose();
                _view = null;
            }

            // Stops the shared message popup presenter. Reading the property creates that
            // presenter if it was never used.
            if (CustomMessageShowPresenter != null)
            {
                CustomMessageShowPresenter.Stop();
            }
        }
        /// <summary>
        /// 删除历史订单
        /// </summary>
        void DeleteOrder()
        {
            // Passes the params overload below as the callback, with no arguments. That overload
            // ignores them, calls DelOrder and always returns true.
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
        }

        object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }
        /// <summary>
        /// 加载数据库数据至页面
        /// </summary>
        /// <param name="orderId">订单ID</param>
        public void LoadOrderDetails(int orderId)
        {
            // Fetches one order and its product lines by id and hands them to the detail panel of
            // the list view.
            OrderAndProductDetailEntity orderAndproductDetailEntities = _orderListService.GetOrderDetailInfoByOrderId(orderId);
            _orderListView.LoadOrderAndProductDetails(orderAndproductDetailEntities);
        }
        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder">订单</param>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            // Saves locally first, and the saved order replaces the argument. The remark is
            // uploaded only when no earlier order entity is loaded in the view, or when its
            // Orderremark differs from the saved one. Example: an earlier remark of "A" and a
            // saved remark of "A" gives true with no upload; "A" against "B" returns
            // UploadRemark's result.
            billOrder = _orderListService.SaveOrderDetail(billOrder);
            if (_orderListView.getPreOrderEntity() != null)
            {
                if (_orderListView.getPreOrderEntity().billOrder.Orderremark != billOrder.Orderremark)
                {
                    return BatchEditSellerNotePresenter.UploadRemark(billOrder);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return BatchEditSellerNotePresenter.UploadRemark(billOrder);
            }
        }

        /// <summary>
        /// 取出所有网店
        /// </summary>
        public IList<BeanWithImg> GetAllShopWithImage()
        {
            return _orderListService.GetShop();
        }
        /// <summary>
        /// 取出所有网店
        /// </summary>
        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }
        /// <summary>
        /// 保存商品简称
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _orderListService.SaveProductShortName(orderProductShrtName);
        }
        /// <summary>
        /// 保存商品SKU简称
        /// </summary>
        public bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName)
        {
            return _orderListService.SaveProductSkuShortName(orderProductShortName);
        }

        /// <summary>
        /// 保存商品详情
        /// </summary>
        /// <param name="product">商品详情</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }
        /// <summary>
        /// 根据搜索条件查询列表显示字段和显示值并显示
        /// </summary>
        /// <param name="orderListSearchCondition">订单查询条件</param>
        public void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Merge handling decides what the grid shows. If a merge query runs and the result
            // does not end up with Unite set to true, the normal search below replaces that
            // result. Either way, the columns and rows of the final data are loaded into the view.
            Dictionary<string, string> uniteOrders = new Dictionary<string, string>();
            var data = new OrderGridColumnAndDataEntity();
            bool isUnite = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "PDDUnite", "PDDIsUnite", ""));
            // The merge query runs when unite is 1, or when unite is -1 or 0 and the PDDIsUnite
            // user setting is false. Example: unite 0 with the setting true skips it and goes
            // straight to the normal search.
            if (orderListSearchCondition.unite == 1 || ((orderListSearchCondition.unite == -1 || orderListSearchCondition.unite == 0) && !isUnite))
            {
                data = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, orderListSearchCondition.shopId) as OrderGridColumnAndDataEntity;
                IList<Bill_order> unitorders = data.billOrderList;
                // Merge grouping and the prompt apply only when the merge query returns more than
                // one order. A single order or none leaves the view's merge state untouched.
                if (unitorders != null && unitorders.Count > 1)
                {
                    // The prompt is shown only when unite is -1 and the PDDUniteShow setting is
                    // not true. Pressing OK sets Unite, which keeps the merge query's rows in the
                    // grid.
                    if (orderListSearchCondition.unite == -1 && !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "PDDUniteShow", "PDDUniteShow", "")))
                    {
                        if (ShowUniteMessage(DataConvert.ToString(orderListSearchCondition.message), true) == DialogResult.OK)
                        {
                            data.Unite = true;
                        }
                    }
                    // Groups the returned orders by receiver key, and the view receives that
                    // dictionary together with the current Unite flag.
                    uniteOrders = GetUniteBillorderList(unitorders);
                    data.dicUnite = uniteOrders;
                    _orderListView.SetUniteView(data.dicUnite, data.Unite);
                }
            }
            if (orderListSearchCondition.unite == 1)
            {
                data.Unite = true;
            }
            // Example: unite -1 and the user cancels the prompt, so Unite stays false and the
            // normal search result replaces the merge data. With unite 1, the merge query's result
            // is always kept.
            if (!data.Unite && orderListSearchCondition.unite != 1)
            {
                data = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, orderListSearchCondition) as OrderGridColumnAndDataEntity;
            }
            _orderListView.LoadOrderListGridColumns(data.billGridColumnList, data.billColumnList);
            _orderListView.LoadOrderListGridData(data.billOrderList);
        }
        void GetUniteOrders(OrderGridColumnAndDataEntity orderGridColumnsAndData)
        {
            // Removes from the order list every order whose code appears in any merge group value.
            // Each value is split on ';' and compared code by code. If there is no group, no order
            // list or an empty list, the entity is left unchanged.
            if (orderGridColumnsAndData != null && orderGridColumnsAndData.dicUnite != null && orderGridColumnsAndData.dicUnite.Count > 0 && orderGridColumnsAndData.billOrderList != null && orderGridColumnsAndData.billOrderList.Count > 0)
            {
                foreach (var dic in orderGridColumnsAndData.dicUnite)
                {
                    IList<Bill_order> orders = new List<Bill_order>();
                    string[] ordercodes = dic.Value.Split(';');
                    foreach (var ordercode in ordercodes)
                    {
                        foreach (var order in orderGridColumnsAndData.billOrderList)
                        {
                            if (order.Ordercode == ordercode)
                            {
                                orders.Add(order);
                            }
                        }
                    }
                    if (orders != null && orders.Count > 0)
                    {
                        foreach (var order in orders)
                        {
                            orderGridColumnsAndData.billOrderList.Remove(order);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Progress-bar callback. parms[0] must be the search condition; any other type arrives
        /// here as null through the as cast.
        /// </summary>
        object SearchColumnsAndData(params object[] parms)
        {
            OrderListSearchConditionEntity orderListSearchCondition = parms[0] as OrderListSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndData(orderListSearchCondition);
        }
        /// <summary>
        /// Progress-bar callback. parms[0] is the shop id, converted with DataConvert.ToInt.
        /// </summary>
        object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }
        /// <summary>
        /// 设置地区
        /// </summary>
        /// <param name="sysId">系统ID</param>
        public void SettingLocationCity(int sysId)
        {
            sysId = 26;
            _sysId = sysId;
            DistinctSettingView distinctSettingFrom = new DistinctSettingView();
            distinctSettingFrom.OrderListPresenter = this;
            // The dialog gets the province list for the system id and calls back into this
            // presenter for cities and districts. Those lookups use _sysId, which is set just
            // above.
            distinctSettingFrom.LoadProvince(_orderListService.GetProvince(sysId));
            // Only OK copies the chosen city and district id into the list view. Any other dialog
            // result leaves the view unchanged.
            if (distinctSettingFrom.ShowDialog() == DialogResult.OK)
            {
                _orderListView.SettingDistinct(distinctSettingFrom._locationCity, distinctSettingFrom._distinctId);
                distinctSettingFrom.Close();
            }
        }

        /// <summary>
        /// 根据省份ID取出对应的所有市
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int provinceId)
        {
            // Uses the _sysId stored by the last SettingLocationCity call. It is 0 before that
            // method has run.
            return _orderListService.GetAllCityByProvinceId(_sysId, provinceId);
        }
        /// <summary>
        /// 根据城市ID取出对应的所有区/镇
        /// </summary>
		public IList<Bean> GetAllDistrictByCityId(int cityId)
        {
            return _orderListService.GetAllDistrictByCityId(_sysId, cityId);
        }
        /// <summary>
        /// 跳转物流跟踪联动界面
        /// </summary>
        public void FollowLogistisc()
        {
            // Opens the configured help address in the default browser. If the setting is empty,
            // nothing happens.
            var url = ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        /// <summary>
        /// 展示高级搜索界面
        /// </summary>
        public void ShowHighSearchView()
        {
            // The dialog gets its combos from the same list builders as the main view. Three
            // print-state combos share GetPrintState, and three time combos share GetAllDayList.
            HighSearchView highSearchView = new HighSearchView();
            //向界面填充数据
            highSearchView.InitcmbShop(GetAllShopWithImage());
            highSearchView.InitcmbOrderState(GetHighSearchOrderStates());
            highSearchView.InitcmbExpressPrintState(GetPrintState());
            highSearchView.InitcmbSendPrintState(GetPrintState());
            highSearchView.InitcmbBillOfLoading(GetPrintState());
            highSearchView.InitcmbInfoName();
            highSearchView.InitcmbOrderTime(GetAllDayList());
            highSearchView.InitcmbPayTime(GetAllDayList());
            highSearchView.InitcmbSendGoodsTime(GetAllDayList());
            highSearchView.InitCmbPrintTime();
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                OrderListHighSearchConditionEntity orderListHighSearchCondition = highSearchView.GetAllCondition();
                // Remembers the chosen provinces in the MLSDefaultProvince user setting. Each
                // selected name is removed from the stored text, doubled separators are collapsed,
                // and then the whole selection is appended after a ';', so the newest selection is
                // always last.
                if (!string.IsNullOrEmpty(orderListHighSearchCondition.Province))
                {
                    string defaultProvinces = ConfigData.GetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", "");
                    foreach (string m in orderListHighSearchCondition.Province.Split(','))
                    {
                        if (!string.IsNullOrEmpty(m))
                        {
                            defaultProvinces = defaultProvinces.Replace(m, "");
                            defaultProvinces = defaultProvinces.Replace(",,", ",");
                            defaultProvinces = defaultProvinces.Replace(";,", ";");
                            defaultProvinces = defaultProvinces.Replace(";;", ";");
                        }
                    }
                    defaultProvinces = defaultProvinces + ";" + orderListHighSearchCondition.Province;
                    ConfigData.SetUserConfig("AppConfig", "MLSDefaultProvince", "MLSDefaultProvince", defaultProvinces);
                }
                //填充数据，并显示高级搜索页面
                _orderListView.HighSearchData(orderListHighSearchCondition);
                _orderListView.CheckHighSearch(true);
                _orderListView.InitRemoteArea();
                highSearchView.Close();
            }
        }
        /// <summary>
        /// 查询高级搜索页面的条件
        /// </summary>
        /// <param name="highSearchCondition">高级搜索条件</param>
        public void SearchHighColumnsAndData(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Runs the service query under a progress bar through the params overload of
            // ShowHighSearchView. The as cast produces null if the service returns anything other
            // than a List of orders, and the view then receives null.
            IList<Bill_order> billOrderList = ExcuteUseProgessBar.Excute("搜索订单", ShowHighSearchView, highSearchCondition) as List<Bill_order>;
            _orderListView.LoadOrderListGridData(billOrderList);
        }
        /// <summary>
        /// 按高级搜索条件查询订单
        /// </summary>
        public object ShowHighSearchView(params object[] parms)
        {
            // Progress-bar callback. parms[0] must be an OrderListHighSearchConditionEntity.
            OrderListHighSearchConditionEntity highSearchCondition = parms[0] as OrderListHighSearchConditionEntity;
            return _orderListService.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }
        /// <summary>
        /// 查看订单历史记录
        /// </summary>
        public void ShowBackUpHistorySearchView()
        {
            // Starts the backup history screen and disposes it right after Start returns.
            // TooltipViewShow also opens it when the order count is high and backup is off.
            BackUpOrderDataPresenter.Start();
            BackUpOrderDataPresenter.Dispose();
        }
        /// <summary>
        /// 按打印批次查询订单
        /// </summary>
        /// <param name="printTime">打印批次时间</param>
        /// <param name="printIndex">打印序号</param>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _orderListService.GetOrdersByPageCondition(printTime, printIndex);
        }
        /// <summary>
        /// 取出所有打印批次时间
        /// </summary>
        public IList<Bean> GetPrintBatchTimes()
        {
            // Makes one combo item for each returned order that has a print batch time. The label
            // adds a printed suffix to the time, and the value is the raw time. No de-duplication
            // is done here, so uniqueness depends on what GetOrdersByState returns.
            IList<Bean> allBatchTimes = new List<Bean>();
            IList<Bill_order> allOrders = _orderListService.GetOrdersByState();
            if (allOrders != null && allOrders.Count > 0)
            {
                foreach (Bill_order eachOrder in allOrders)
                {
                    if (!string.IsNullOrEmpty(eachOrder.PrintBatchTime))
                    {
                        Bean eachBeanItem = new Bean();
                        eachBeanItem.Name = eachOrder.PrintBatchTime + " " + "已打印";
                        eachBeanItem.Value = eachOrder.PrintBatchTime;
                        allBatchTimes.Add(eachBeanItem);
                    }
                }
            }
            return allBatchTimes;
        }
        /// <summary>
        /// 寻找丢失的订单
        /// </summary>
        public void MissedOrderSearchView()
        {
            // Builds the print index under a progress bar before the batch list is read. Failure
            // is only logged, and the dialog still opens.
            ExcuteUseProgessBar.Excute("创建索引", CreatePrintIndex, null);
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                string batchTime = string.Empty;
                string startIndex = string.Empty;
                OrderMissedViewEntity missedOrderViewCondition = missedOrderView.GetAllCondition();
                if (missedOrderViewCondition != null)
                {
                    // A print index that contains both ',' and '-' ends the method with no search.
                    // A null condition leaves both strings empty, and the search runs with them.
                    if (missedOrderViewCondition.printIndex.Contains(",") && missedOrderViewCondition.printIndex.Contains("-"))
                    {
                        return;
                    }
                    batchTime = missedOrderViewCondition.printTime;
                    startIndex = missedOrderViewCondition.printIndex;
                }
                IList<Bill_order> searchOrders = _orderListService.GetOrdersByPageCondition(batchTime, startIndex);
                _orderListView.LoadOrderListGridData(searchOrders);
                missedOrderView.Close();
            }
        }
        /// <summary>
        /// Returns true on success. On failure it logs the exception and returns false, so the
        /// caller's progress bar finishes either way.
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
        /// <summary>
        /// 跳转到配置导出界面
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList, bool isDelete)
        {
            // The id list is set on the export presenter before Start reads it. When isDelete is
            // true, the list is searched again afterwards because the export may have removed
            // orders.
            this.ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            this.ExportOrderPresenter.Start(isDelete);
            if (isDelete)
            {
                RefreshBatchEdit();
            }
        }
        /// <summary>
        /// 跳转到未发货订单导出界面
        /// </summary>
        public void ShowWaitSendOrderExportView(IList<int> exportOrderIdList)
        {
            this.ExportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            this.ExportOrderPresenter.StartWaitSendOrder();
        }

        IList<Bean> GetHighSearchOrderStates()
        {
            // Three fixed entries: "-1" for every state, then the WaitBuyerReceive and Sended enum
            // values as integer text, labelled by OrderStateGetter.
            List<Bean> result = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "全部订单状态";
            beanAll.Value = "-1";//此处-1代指订单所有状态
            result.Add(beanAll);

            Bean beanSendRefund = new Bean();
            beanSendRefund.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitBuyerReceive);
            beanSendRefund.Value = ((int)OrderStateEnum.WaitBuyerReceive).ToString();
            result.Add(beanSendRefund);

            Bean beanSended = new Bean();
            beanSended.Name = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Sended);
            beanSended.Value = ((int)OrderStateEnum.Sended).ToString();
            result.Add(beanSended);

            return result;
        }

        /// <summary>
        /// 订单发货状态
        /// </summary>
        IList<Bean> GetOrderStates()
        {
            // The values are plain integers as text: -1 for all, then 0, 2, 3 and 5. They are not
            // taken from an enum here, so the search code reading them must use the same numbers.
            List<Bean> result = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = "所有订单";
            beanAll.Value = "-1";//此处-1代指订单所有状态
            result.Add(beanAll);

            Bean beanTps = new Bean();
            beanTps.Name = "待发货订单";
            beanTps.Value = 0.ToString();
            result.Add(beanTps);

            Bean beanSended = new Bean();
            beanSended.Name = "已发货订单";
            beanSended.Value = 2.ToString();
            result.Add(beanSended);

            Bean beanAfterSale = new Bean();
            beanAfterSale.Name = "售后订单";
            beanAfterSale.Value = 3.ToString();
            result.Add(beanAfterSale);

            Bean beanAbandonOrder = new Bean();
            beanAbandonOrder.Name = "已作废订单";
            beanAbandonOrder.Value = 5.ToString();
            result.Add(beanAbandonOrder);

            return result;
        }
        /// <summary>
        /// 取出所有快递公司
        /// </summary>
        public List<Bean> GetShipCompany()
        {
            // Returns the ship company list from the service. Start and ShowShipSorting use it to
            // fill the ship company combo.
            return _orderListService.GetCompanyIds();
        }

        /// <summary>
        /// 快递/发货单打印状态
        /// </summary>
        IList<Bean> GetPrintState()
        {
            // Three entries built from PrintStateEnum: All, UnPrinted and Printed. Each label
            // comes from PrintStateGetter and each value is the enum's integer as text.
            List<Bean> result = new List<Bean>();

            Bean beanAll = new Bean();
            beanAll.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.All);
            beanAll.Value = ((int)PrintStateEnum.All).ToString();//此处-1代指订单所有状态
            result.Add(beanAll);

            Bean beanUnPrinted = new Bean();
            beanUnPrinted.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.UnPrinted);
            beanUnPrinted.Value = ((int)PrintStateEnum.UnPrinted).ToString();
            result.Add(beanUnPrinted);

            Bean beanPrinted = new Bean();
            beanPrinted.Name = PrintStateGetter.GetOrderStateByEnum(PrintStateEnum.Printed);
            beanPrinted.Value = ((int)PrintStateEnum.Printed).ToString();
            result.Add(beanPrinted);

            return result;
        }
        IList<Bean> GetAllPrintState()
        {
            // Combined express and delivery print state: -1 all, 0 neither printed, 1 express
            // only, 2 delivery only, 3 both. Start fills the main print-state combo with these
            // values.
            List<Bean> printState = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "全部打印状态";
            beanState.Value = (-1).ToString();
            printState.Add(beanState);

            Bean beanState1 = new Bean();
            beanState1.Name = "快递/发货单都未打印";
            beanState1.Value = (0).ToString();
            printState.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = "仅快递单已打印";
            beanState2.Value = (1).ToString();
            printState.Add(beanState2);

            Bean beanState3 = new Bean();
            beanState3.Name = "仅发货单已打印";
            beanState3.Value = (2).ToString();
            printState.Add(beanState3);

            Bean beanState4 = new Bean();
            beanState4.Name = "都已打印";
            beanState4.Value = (3).ToString();
            printState.Add(beanState4);

            return printState;
        }
        IList<Bean> GetAllRemarkColors()
        {
            // Builds the remark colour list in fixed order, from All through Purple. Each label
            // comes from RemarkColorGetter and each value is the enum's integer as text.
            List<Bean> remarkColors = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.All);
            beanState.Value = ((int)RemarkColorEnum.All).ToString();
            remarkColors.Add(beanState);

            Bean beanState0 = new Bean();
            beanState0.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Gray);
            beanState0.Value = ((int)RemarkColorEnum.Gray).ToString();
            remarkColors.Add(beanState0);

            Bean beanState1 = new Bean();
            beanState1.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Red);
            beanState1.Value = ((int)RemarkColorEnum.Red).ToString();
            remarkColors.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Yellow);
            beanState2.Value = ((int)RemarkColorEnum.Yellow).ToString();
            remarkColors.Add(beanState2);

            Bean beanState3 = new Bean();
            beanState3.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Green);
            beanState3.Value = ((int)RemarkColorEnum.Green).ToString();
            remarkColors.Add(beanState3);

            Bean beanState4 = new Bean();
            beanState4.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Blue);
            beanState4.Value = ((int)RemarkColorEnum.Blue).ToString();
            remarkColors.Add(beanState4);

            Bean beanState5 = new Bean();
            beanState5.Name = RemarkColorGetter.GetRemarkColorByEnum(RemarkColorEnum.Purple);
            beanState5.Value = ((int)RemarkColorEnum.Purple).ToString();
            remarkColors.Add(beanState5);

            return remarkColors;
        }

        IList<Bean> GetAllPayType()
        {
            // Starts with a -1 entry for every type, then the four PayTypeEnum members as integer
            // text with labels from PayTypeGetter.
            List<Bean> orderType = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "全部交易类型";
            beanState.Value = (-1).ToString();
            orderType.Add(beanState);

            Bean beanState6 = new Bean();
            beanState6.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.Payment);
            beanState6.Value = ((int)PayTypeEnum.Payment).ToString();
            orderType.Add(beanState6);

            Bean beanState7 = new Bean();
            beanState7.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.CashOnDelivery);
            beanState7.Value = ((int)PayTypeEnum.CashOnDelivery).ToString();
            orderType.Add(beanState7);

            Bean beanState8 = new Bean();
            beanState8.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.TcSales);
            beanState8.Value = ((int)PayTypeEnum.TcSales).ToString();
            orderType.Add(beanState8);

            Bean beanState9 = new Bean();
            beanState9.Name = PayTypeGetter.GetOrderStateByEnum(PayTypeEnum.FxSales);
            beanState9.Value = ((int)PayTypeEnum.FxSales).ToString();
            orderType.Add(beanState9);

            return orderType;
        }
        IList<Bean> GetAllRefundSate()
        {
            // The first entry uses -2 so that "every status" is not the same value as
            // RefundStateEnum.All, which gets its own entry next. The order after that is fixed
            // here and is not the enum's declaration order.
            List<Bean> refundState = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "全部状态";
            beanState.Value = (-2).ToString();
            refundState.Add(beanState);

            Bean beanState1 = new Bean();
            beanState1.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.All);
            beanState1.Value = ((int)RefundStateEnum.All).ToString();
            refundState.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refunding);
            beanState2.Value = ((int)RefundStateEnum.Refunding).ToString();
            refundState.Add(beanState2);

            Bean beanState6 = new Bean();
            beanState6.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Close);
            beanState6.Value = ((int)RefundStateEnum.Close).ToString();
            refundState.Add(beanState6);

            Bean beanState5 = new Bean();
            beanState5.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.Refunded);
            beanState5.Value = ((int)RefundStateEnum.Refunded).ToString();
            refundState.Add(beanState5);

            Bean beanState4 = new Bean();
            beanState4.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.ApplyRefund);
            beanState4.Value = ((int)RefundStateEnum.ApplyRefund).ToString();
            refundState.Add(beanState4);

            Bean beanState3 = new Bean();
            beanState3.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.ApplyReject);
            beanState3.Value = ((int)RefundStateEnum.ApplyReject).ToString();
            refundState.Add(beanState3);

            Bean beanState7 = new Bean();
            beanState7.Name = RefundStateGetter.GetRefundStateByEnum(RefundStateEnum.WaitSellerReceive);
            beanState7.Value = ((int)RefundStateEnum.WaitSellerReceive).ToString();
            refundState.Add(beanState7);

            return refundState;
        }
        IList<Bean> GetAllEvaluateState()
        {
            // Three entries: -1 for all, 1 for rated and 0 for not rated.
            List<Bean> reputeState = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "全部状态";
            beanState.Value = (-1).ToString();
            reputeState.Add(beanState);

            Bean beanState1 = new Bean();
            beanState1.Name = "已评价";
            beanState1.Value = (1).ToString();
            reputeState.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = "未评价";
            beanState2.Value = (0).ToString();
            reputeState.Add(beanState2);

            return reputeState;
        }
        IList<Bean> GetAllDayList()
        {
            // Values are day counts, with -1 meaning none chosen. The two month entries use 30 and
            // 90 days. The advanced search dialog uses this list for order, pay and send-goods
            // time.
            List<Bean> orderDays = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "未选择";
            beanState.Value = (-1).ToString();
            orderDays.Add(beanState);

            Bean beanState1 = new Bean();
            beanState1.Name = "近1天";
            beanState1.Value = (1).ToString();
            orderDays.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = "近3天";
            beanState2.Value = (3).ToString();
            orderDays.Add(beanState2);

            Bean beanState3 = new Bean();
            beanState3.Name = "近7天";
            beanState3.Value = (7).ToString();
            orderDays.Add(beanState3);

            Bean beanState4 = new Bean();
            beanState4.Name = "近15天";
            beanState4.Value = (15).ToString();
            orderDays.Add(beanState4);

            Bean beanState5 = new Bean();
            beanState5.Name = "近1月";
            beanState5.Value = (30).ToString();
            orderDays.Add(beanState5);

            Bean beanState6 = new Bean();
            beanState6.Name = "近3月";
            beanState6.Value = (90).ToString();
            orderDays.Add(beanState6);

            return orderDays;
        }
        IList<Bean> GetAllOrderDayList()
        {
            // Order-time entries use the plain day counts 1, 3, 7 and 15, and -1 for all.
            List<Bean> orderDays = new List<Bean>();

            Bean beanState = new Bean();
            beanState.Name = "所有下单时间";
            beanState.Value = (-1).ToString();
            orderDays.Add(beanState);

            Bean beanState1 = new Bean();
            beanState1.Name = "   近1天下单";
            beanState1.Value = (1).ToString();
            orderDays.Add(beanState1);

            Bean beanState2 = new Bean();
            beanState2.Name = "   近3天下单";
            beanState2.Value = (3).ToString();
            orderDays.Add(beanState2);

            Bean beanState3 = new Bean();
            beanState3.Name = "   近7天下单";
            beanState3.Value = (7).ToString();
            orderDays.Add(beanState3);

            Bean beanState4 = new Bean();
            beanState4.Name = "   近15天下单";
            beanState4.Value = (15).ToString();
            orderDays.Add(beanState4);

            // Pay-time entries use -2 for all and 2, 6, 14 and 30 for the 1, 3, 7 and 15 day
            // labels. That keeps every value different from the order-time values in the same
            // combo.
            Bean beanStatePay= new Bean();
            beanStatePay.Name = "所有付款时间";
            beanStatePay.Value = (-2).ToString();
            orderDays.Add(beanStatePay);

            Bean beanState1Pay = new Bean();
            beanState1Pay.Name = "   近1天付款";
            beanState1Pay.Value = (2).ToString();
            orderDays.Add(beanState1Pay);

            Bean beanState2Pay = new Bean();
            beanState2Pay.Name = "   近3天付款";
            beanState2Pay.Value = (6).ToString();
            orderDays.Add(beanState2Pay);

            Bean beanState3Pay = new Bean();
            beanState3Pay.Name = "   近7天付款";
            beanState3Pay.Value = (14).ToString();
            orderDays.Add(beanState3Pay);

            Bean beanState4Pay = new Bean();
            beanState4Pay.Name = "   近15天付款";
            beanState4Pay.Value = (30).ToString();
            orderDays.Add(beanState4Pay);

            return orderDays;
        }


        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        public void OnBatchEditPrintInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            // Only rows that the dialog returns after OK are refreshed in place. The presenter is
            // disposed on every path, including cancel.
            if (this.BatchEditPrintInfoPresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            this.BatchEditPrintInfoPresenter.Dispose();
        }
        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        public void OnBatchEditSellerNote(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            // Works like OnBatchEditPrintInfo: the edited orders come back through the out
            // parameter, and only those rows are refreshed.
            if (this.BatchEditSellerNotePresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            this.BatchEditSellerNotePresenter.Dispose();
        }
        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        public void OnBatchEditSellerNote(IList<Bill_order> codeList)
        {
            // This overload edits the given order objects. After OK, the same list is used to
            // refresh the rows.
            if (this.BatchEditSellerNotePresenter.Start(codeList) == DialogResult.OK)
            {
                if (codeList != null && codeList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(codeList);
                }
            }
            this.BatchEditSellerNotePresenter.Dispose();
        }
        /// <summary>
        /// 批量修改寄件人信息
        /// </summary>
        public void OnBatchEditSalerInfo(IList<int> codeList)
        {
            IList<Bill_order> orderList;
            if (this.BatchEditSalerInfoPresenter.Start(codeList, out orderList) == DialogResult.OK)
            {
                if (orderList != null && orderList.Count > 0)
                {
                    _orderListView.BatchEditRefresh(orderList);
                }
            }
            this.BatchEditSalerInfoPresenter.Dispose();
        }
        /// <summary>
        /// 批量删除订单
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            // After OK, the product detail panel is cleared before the deleted rows are removed
            // from the grid, so it cannot keep showing a deleted order.
            if (this.BatchDeleteOrderPresenter.Start(codeList) == DialogResult.OK)
            {
                _orderListView.ClearOrderProductDetail();
                //将界面已删除的订单移除
                _orderListView.BatchDeleteRefresh(codeList);
            }
            this.BatchDeleteOrderPresenter.Dispose();
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            // The service marks the orders as void first, then the view removes them from the list
            // of usable orders.
            _orderListService.AbandonOrder(codeList);
            //将界面已作废的订单移除
            _orderListView.RefreshUserfulOrderList(codeList);
        }
        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            // The reverse of AbandonOrder: the service restores the orders, then they are removed
            // from the void-order list in the view.
            _orderListService.RecoveryOrder(codeList);
            //将界面已恢复的订单移除
            _orderListView.RefreshAbandonOrderList(codeList);
        }

        /// <summary>
        /// 标记订单快递单或发货单打印状态
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The view is updated to the requested state even if the service returns false. The
            // service's result is still returned to the caller.
            bool result = _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
            _orderListView.RefreshPrintState(orderIdList, isPrinted, isLogistisc);
            return result;
        }

        /// <summary>
        /// 设置订单发货状态
        /// </summary>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            // Only persists the delivery state. The grid is not refreshed here.
            bool result = _orderListService.SetDeliveryState(orderIdList, isDelivery);
            return result;
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList, bool isAgainSend)
        {
            // After the send dialog closes, the whole list is searched again, because the sent
            // orders change state.
            this.BatchSendItemPresenter.Start(cannotSendCount, orderList, isAgainSend);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            this.BatchTradeRatePresenter.Start(cannotTradeRateCount, orderIdList);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public void OnPrintSet()
        {
            this.PrintSetPresenter.Start();
        }

        public void OnShipTemplateManage()//打开快递单模板管理界面
        {
            ShipTemplateManagePresenter.Start();
        }

        public void ShowDefaultProvince()
        {
            DefaultProvincePresenter.ShowView();
        }

        public void OnInvoiceTmpManage()//打开自定义配送单管理模板界面
        {
            this.InvoiceTemplateManagePresenter.Start();
        }
        /// <summary>
        /// 管理自定义别名
        /// </summary>
        public void OnManageShortTitle()
        {
            this.ManageShortTitlePresenter.Start();
            this.ManageShortTitlePresenter.Dispose();
        }
        /// <summary>
        /// 显示列设置界面
        /// </summary>
        public void OnColumnShowSetting()
        {
            // The list is searched again only when the column dialog returns OK. The presenter is
            // disposed either way.
            if (ColumnShowSetPresenter.Start() == DialogResult.OK)
            {
                RefreshBatchEdit();
            }
            ColumnShowSetPresenter.Dispose();
        }
        /// <summary>
        /// 管理修改配送方式和运费模板
        /// </summary>
        public void OnManageDelevery()
        {
            this.ManageDeleveryPresenter.Start();
            this.ManageDeleveryPresenter.Dispose();
        }

        void RefreshBatchEdit()
        {
            // Runs the view's current search again with no arguments. The batch actions use it
            // after they change orders.
            _orderListView.SearchData();
        }
        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="shopid">网店ID</param>
        public void OnBatchDeleteOrderList(int shopid)
        {
            this.BatchDeleteOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 批量迁移订单
        /// </summary>
        /// <param name="shopid">网店ID</param>
        public void BatchMigrationOrderList(int shopid)
        {
            this.BatchMigrationOrderListPresenter.Start(shopid);
            RefreshBatchEdit();
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders)
        {
            // Asking to refresh only selected orders with no codes falls back to a full download
            // for the shop.
            if (onlyRefreshSelectedOrders && string.IsNullOrEmpty(orderCodes))
            {
                onlyRefreshSelectedOrders = false;
            }


            int downloadCount = 0;
            bool isSucess = DownloadOfOrderDetailPresenter.Start(orderCodes, shopId, onlyRefreshSelectedOrders,
                                                                out downloadCount);
            // The shop combo is reloaded after every download attempt, because a download can add
            // shops.
            _orderListView.InitcmbShop(_orderListService.GetShop());
            if (isSucess && downloadCount > 0)
            {
                if (onlyRefreshSelectedOrders)
                {

                    // On success with at least one order, the codes are split on ';' and empty
                    // parts skipped. Only those orders are fetched again, and their rows updated.
                    // Example: "A;;B;" refreshes A and B.
                    IList<string> codes = new List<string>();
                    IList<Bill_order> orders = new List<Bill_order>();
                    string[] orderCodeArray = orderCodes.Split(';');
                    for (int i = 0; i < orderCodeArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(orderCodeArray[i]))
                        {
                            codes.Add(orderCodeArray[i]);
                        }
                    }
                    orders = _orderListService.GetOrderListByOrderCodes(codes);
                    _orderListView.BatchEditRefresh(orders);
                }
                else
                {
                    _orderListView.SearchData();
                }
            }
        }
        /// <summary>
        /// 根据订单编号获的订单信息
        /// </summary>
        /// <param name="orderId">订单编号</param>
        public Bill_order GetBillOrder(string orderId)
        {
            // Looks up one code through the list API. It returns the first match, or null when
            // none is found.
            IList<string> ordercodes = new List<string>();
            IList<Bill_order> billOrderList = new List<Bill_order>();
            ordercodes.Add(orderId);
            billOrderList = _orderListService.GetOrderListByOrderCodes(ordercodes);
            if (billOrderList.Count == 0)
            {
                return null;
            }
            return billOrderList[0];
        }
        /// <summary>
        /// 根据ID获取订单
        /// </summary>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 根据编号获取订单列表
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 修改列表显示列
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetService.UpdateBillColumn(column);
        }
        /// <summary>
        /// 打开电子面单模板设置界面
        /// </summary>
        public void CanDzmdManage()
        {
            // Opens the template screen with 0 as its argument.
            DzmdShipTemplatePresenter.Start(0);
        }
        /// <summary>
        /// 控制器响应对象转入装车清单
        /// </summary>
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            this.BillOfLoadingPresenter.Start(selectedOrders);
        }

        /// <summary>
        /// 取消电子面单号
        /// </summary>
        public void Cancel(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            // The print presenter fills repertOrders with the orders to redraw. An empty result
            // string means success; any other text is shown as-is through the same message call.
            string result = OrdersPrintPresenter.Cancel(_billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }
        /// <summary>
        /// TMS取消电子面单
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        public void TMSDisCard(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.TMSDisCard(_billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }

        /// <summary>
        /// 拼多多取消电子面单
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        public void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = string.Empty;
            // Both branches make the same call except for the last flag, which simply passes
            // isPddNot through.
            if (isPddNot)
            {
                result = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref repertOrders, true);
            }
            else
            {
                result = OrdersPrintPresenter.PddWaybillDisCard(_billOrderList, ref repertOrders, false);
            }

            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }
        /// <summary>
        /// 取消邮寄单号
        /// </summary>
        public void CancelMailNo(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.CancelMailNo(_billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("取消电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }

        /// <summary>
        /// 获取新的面单号
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> _billOrderList)
        {
            // An empty result shows the success message. The one result text tested here shows
            // nothing. Any other text opens the reused record view with that text.
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.GetNewDzmdCodeLogic(_billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else if (result != "未订购")
            {
                ShowLogisticsNoRecordView.Start(result);
                ShowLogisticsNoRecordView.ShowDialog();
            }
        }

        /// <summary>
        /// 获取新的TMS运单号
        /// </summary>
        public void TMSNewWaybillGet(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = OrdersPrintPresenter.TMSNewWaybillCodeGet(_billOrderList, ref repertOrders);
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                // Unlike the cancel methods, a failure here is shown in a plain MessageBox rather
                // than through the list view.
                System.Windows.Forms.MessageBox.Show(result);
            }
        }

        /// <summary>
        /// 拼多多获取新的面单号
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="isPddNot">是否拼多多未打印面单</param>
        public void PddWaybillNewGet(IList<Bill_order> _billOrderList, bool isPddNot)
        {
            string result = string.Empty;
            IList<Bill_order> repertOrders = new List<Bill_order>();
            if (isPddNot)
            {
                result = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref repertOrders, true);
            }
            else
            {
                result = OrdersPrintPresenter.PddWaybillNewCodeGet(_billOrderList, ref repertOrders, false);
            }

            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(result);
            }
        }

        /// <summary>
        /// 快递公司信息设置
        /// </summary>
        public void ModifyKdInfo()
        {
            ModifyKdInfoPresenter.Start();
        }

        public void ShowLogisticsNoCount(int sysId)
        {
            LogisticsNoCountPresenter.Start(sysId);
        }

        /// <summary>
        /// 发送发货消息
        /// </summary>
        public DialogResult DeliveryMessage()
        {
            // Shows the confirm dialog and returns its result. Nothing is sent here.
            IsDeliveryOrdersView custom = new IsDeliveryOrdersView();
            return custom.ShowDialog();
        }
        /// <summary>
        /// 统计总页数和订单数量
        /// </summary>
        /// <param name="orderListSearchCondition">订单查询条件</param>
        /// <param name="orderCount">订单数量</param>
        /// <returns>总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The callback returns an object array: index 0 is the order count and index 1 is the
            // page count. If the service throws, both come back as 0.
            object[] returnParams = ExcuteUseProgessBar.Excute("计算订单数量", GetTotalPageCount, orderListSearchCondition) as object[];
            orderCount = DataConvert.ToInt(returnParams[0]);
            return DataConvert.ToInt(returnParams[1]);
        }

        public object[] GetTotalPageCount(params object[] parms)
        {
            // The exception is caught and logged, so the caller always receives two values, with
            // zeros when the service fails.
            int orderCount = 0;
            int totalPageCount = 0;
            try
            {
                OrderListSearchConditionEntity orderListSearchCondition = parms[0] as OrderListSearchConditionEntity;
                totalPageCount = _orderListService.GetTotalPageCount(orderListSearchCondition, out orderCount);
            }
            catch (Exception ex)
            {
                Log.WriteLog("计算订单数量报错，" + ex);
            }
            return new object[] { orderCount, totalPageCount };
        }
        public int GetHighTotalPageCount(OrderListHighSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Same layout as GetTotalPageCount, but using the advanced search condition and
            // service call.
            object[] returnParams = ExcuteUseProgessBar.Excute("高级查询计算订单数量", GetHighTotalPageCount, orderListSearchCondition) as object[];
            orderCount = DataConvert.ToInt(returnParams[0]);
            return DataConvert.ToInt(returnParams[1]);
        }

        public object[] GetHighTotalPageCount(params object[] parms)
        {
            int orderCount = 0;
            int totalPageCount = 0;
            try
            {
                OrderListHighSearchConditionEntity orderListSearchCondition = parms[0] as OrderListHighSearchConditionEntity;
                totalPageCount = _orderListService.GetHighTotalPageCount(orderListSearchCondition, out orderCount);
            }
            catch (Exception ex)
            {
                Log.WriteLog("高级查询计算订单数量报错，" + ex);
            }
            return new object[] { orderCount, totalPageCount };
        }

        /// <summary>
        /// 跳转批量设置单批订单数页面
        /// </summary>
        public DialogResult OnStartPageSizeView()
        {
            // Initialises and shows a new page-size dialog each time and returns its result to the
            // caller.
            BatchPageSizeSetView batchPageSizeSetView = new BatchPageSizeSetView();
            batchPageSizeSetView.InitView();
            return batchPageSizeSetView.ShowDialog();
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void SendSmsMessage(IList<Bill_order> orderList)
        {
            // An empty result means every message was sent. Any text is shown to the user.
            string result = BatchSendItemPresenter.SendSmsMessage(null, orderList, 2);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("批量发送发货提醒短信成功!");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }
        /// <summary>
        /// 获取分拣合并集合
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            // Groups by receiver name, mobile and address joined with ';', and each value collects
            // the order codes joined with ';'. Example: orders X1 and X2 to the same receiver give
            // one key with value "X1;X2". An empty or null list gives an empty dictionary.
            Dictionary<string, string> uniteRecordList = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var order in orderList)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (uniteRecordList.ContainsKey(key))
                    {
                        uniteRecordList[key] = uniteRecordList[key] + ";" + order.Ordercode;
                    }
                    else
                    {
                        uniteRecordList.Add(key, order.Ordercode);
                    }
                }
            }
            return uniteRecordList;
        }
        /// <summary>
        /// 显示合并提示框
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            // A new dialog for every call, initialised with the message and merge flag, and its
            // result is returned.
            var search = new SearchMessageShow();
            search.InitView(message, unite);
            return search.ShowDialog();
        }
        /// <summary>
        /// 展示当前订单量使用情况
        /// </summary>
        public DialogResult ShowNumsCountTips()
        {
            ShowNumsCountTip Show = new ShowNumsCountTip();
            return Show.ShowDialog();
        }
        /// <summary>
        /// 顶部消息提示
        /// </summary>
        /// <param name="dicOrderCode">订单编号</param>
        /// <param name="showTime">显示时间</param>
        public void show(Dictionary<int, IList<string>> dicOrderCode, int showTime)
        {
            // Display time is raised to at least 10. Example: 4 becomes 10, while 25 stays 25. The
            // popup and the view's follow-up call both receive the adjusted value.
            if (showTime < 10)
            {
                showTime = 10;
            }
            CustomMessageShowPresenter.StarCustomMessageShowView(3, true, dicOrderCode, showTime, Color.Red, Color.Blue);
            _orderListView.ShowPddUseCaiNiao(showTime);
        }
        /// <summary>
        /// 拼多多面单使用提示框
        /// </summary>
        public void UserCaiNiaoShow()
        {
            // Shows a fixed message and help link in the popup for 10 seconds, using type 1 with
            // red and blue colours.
            CustomMessageShowPresenter.StarCustomMessageShowView(1, true, "开通拼多多电子面单，享流量免罚特权，提升打单稳定性及发货速度，规避物流处罚",
                "http://www.shop-tools.example/help/5254.html", 10, Color.Red, Color.Blue);
        }
        /// <summary>
        /// 查看是否使用拼多多电子面单
        /// </summary>
        public bool GetPddUseCaiNiao()
        {
            return _orderListService.GetPddUsCaiNiao();
        }
        /// <summary>
        /// 查询当前无物流消息快递公司代表快递公司信息
        /// </summary>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            return _orderListService.GetNoActualDeliveryOrder();
        }
        /// <summary>
        /// 查询无物流消息订单编号
        /// </summary>
        public IList<string> GetNoDeliveryOrder()
        {
            return _orderListService.GetNoDeliveryOrder();
        }
        /// <summary>
        /// 物流查询--物流/配送
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void UpdateOrderDeliveryMessage(IList<Bill_order> orderList)
        {

            // Runs the logistics check over the orders, then searches the whole list again so the
            // updated fields appear.
            this.BillOrderExpressCheckPresenter.Start(orderList);
            RefreshBatchEdit();
        }
        /// <summary>
        /// 物流查询--买家实际收货物流查询
        /// </summary>
        public void OnStartExpressSearch(IList<Bill_order> orderList)
        {

            // Opens the buyer delivery search for the orders. No refresh follows.
            this.BillOrderExpressSearchPresenter.Start(orderList);
        }
        /// <summary>
        /// 查找订单中售后的订单
        /// </summary>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrders(orderList);
        }
        /// <summary>
        /// 查找自己提订单中售后的订单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <returns>返回售后订单</returns>
        public IList<Bill_order> GetAfterSaleOrdersByTS(IList<Bill_order> orderList)
        {
            return _orderListService.GetAfterSaleOrdersByTS(orderList);
        }

        /// <summary>
        /// 根据批量发货失败回滚下载状态
        /// </summary>
        /// <param name="orderList">批量订单</param>
        public void SendGoodsCancel(IList<Bill_order> orderList)
        {
            _orderListService.SendGoodsCancel(orderList);
        }

        /// <summary>
        /// 得到当前订单历史记录
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _orderListService.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }
        /// <summary>
        /// tooltip组件显示
        /// </summary>
        /// <param name="point">控件位置</param>
        /// <param name="totalCount">订单数量</param>
        /// <param name="monthCount">超过三个月订单数量</param>
        public void TooltipViewShow(Point point, int totalCount, int monthCount)
        {
            // The warning tooltip appears when there are more than 50000 orders in total or any
            // order older than the month limit. Example: 1000 orders with 3 old ones still shows
            // it.
            if (totalCount > 50000 || monthCount > 0)
            {
                string showMessage = "当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除三个月前的历史订单或者其他时间段的订单。";
                TooltipTextPresenter.SetViewShow(point, showMessage);
            }
            //迁移数据
            if (totalCount > 50000 && !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "PDDIsDataBackUp", "")))
            {
                ShowBackUpHistorySearchView();
            }
        }

        /// <summary>
        /// 展示验证窗口
        /// </summary>
        public void ShowVerifyToolTipView(Point point, bool IsShowText)
        {
            // Only one tooltip window exists at a time. A new one is created only when there is
            // none or the last one is disposed.
            if (_verifyToolTipView == null || _verifyToolTipView.IsDisposed)
            {
                IsShowVerifyToolTipView = true;
                _verifyToolTipView = new VerifyToolTipView(IsShowText);
                _verifyToolTipView.Location = point;
                _verifyToolTipView.TopMost = true;
                _verifyToolTipView.SetViewMessage(OpenView);
                // The close handler unsubscribes and disposes the window, so the next call opens a
                // fresh one.
                _verifyToolTipView.FormClosed += new FormClosedEventHandler(_verifyToolTipView_FormClosed);
                _verifyToolTipView.Show();
            }
        }

        void _verifyToolTipView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_verifyToolTipView != null)
            {
                _verifyToolTipView.FormClosed -= new FormClosedEventHandler(_verifyToolTipView_FormClosed);
                _verifyToolTipView.Dispose();
                IsShowVerifyToolTipView = false;
            }
            _verifyToolTipView = null;
        }

        void OpenView(params object[] parms)
        {
            // Shows the type dialog modally. A type greater than 0 is passed to the view, and the
            // tooltip reference is cleared so a new tooltip can open later.
            _oplbTypeView = new OPLBTypeView();
            _oplbTypeView.ShowDialog();
            if (_oplbTypeView.decrypt_report_type > 0)
            {
                _orderListView.SetRecipientMsg(_oplbTypeView.decrypt_report_type);
            }
            _verifyToolTipView = null;
        }

        void CloseFrom()
        {
            _verifyToolTipView = null;
        }
        /// <summary>
        /// 关闭显示自定义消息view框
        /// </summary>
        public void CloseTooltipView()
        {
            TooltipTextPresenter.CloseView();
        }

        /// <summary>
        /// 设置订单排序
        /// </summary>
        public void SetBillOrderSort()
        {
            // Starts the sort settings screen and disposes its presenter when it returns. The list
            // is not refreshed here.
            this.BillOrderSortSettingPresenter.Start();
            this.BillOrderSortSettingPresenter.Dispose();
        }

        /// <summary>
        /// 订单合并设置
        /// </summary>
        public void SetBillOrderUnite()
        {
            // Builds, initialises and shows a new merge settings dialog. Its result is ignored.
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }

        /// <summary>
        /// 数据迁移方法
        /// </summary>
        /// <returns>错误信息</returns>
        string BackUpOrderData()
        {
            string errorMessage = string.Empty;
            try
            {
                // Only when the PDDIsDataBackUp setting is true is anything attempted. Otherwise
                // the empty string is returned.
                var IsBackUp = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "PDDIsDataBackUp", ""));
                if (IsBackUp == true)
                {
                    // PDDDataBackUpDate holds the interval in days, and PDDDataBackUp holds the
                    // time of the last successful run.
                    int DataBackUpDate = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "PDDDataBackUpDate", ""));
                    DateTime BackUpDate = DataConvert.ToDateTime(ConfigData.GetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", ""));
                    // A stored date whose text contains 0001, as DateTime.MinValue does, is
                    // treated as exactly one interval ago, so the first run happens right away.
                    // Example: interval 30 with no stored date gives a 30-day gap, which meets the
                    // test.
                    if (DataConvert.ToString(BackUpDate).Contains("0001"))
                    {
                        BackUpDate = DateTime.Now.AddDays(-DataBackUpDate);
                    }
                    DateTime newDate = DateTime.Now;
                    TimeSpan time = newDate - BackUpDate;
                    // Example: interval 7, last run 8 days ago gives 8 ≥ 7, so the backup runs.
                    // Last run 3 days ago gives nothing.
                    if (time.TotalDays >= DataBackUpDate)
                    {
                        errorMessage = DataConvert.ToString(ExcuteUseProgessBar.Excute("迁移数据", BackUpData));
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            Log.WriteLog(errorMessage);
                        }
                        else
                        {
                            // The new run time is stored only after a backup that returns no error
                            // text, so a failed backup is tried again at the next start.
                            ConfigData.SetUserConfig("AppConfig", "DataBackUp", "PDDDataBackUp", newDate.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes returned error text, which Start turns into a message to
                // the user.
                Log.WriteLog(ex);
                errorMessage = "数据迁移出错," + ex.Message;
            }
            return errorMessage;
        }
        object BackUpData(params object[] parms)
        {
            // Progress-bar callback that passes the backup presenter's own result string straight
            // through.
            return BackUpOrderDataPresenter.BackUpOrderData();
        }
        /// <summary>
        /// 根据配置创建索引
        /// </summary>
        void CreatIndex()
        {
            // Runs the index update under a progress bar during Start.
            ExcuteUseProgessBar.Excute("创建索引", StartCreaIndex);
        }

        object StartCreaIndex(params object[] param)
        {
            try
            {
                // Failure is only logged, and true is returned either way, so startup continues
                // without the index.
                _service.UpdateSqlofbill_order_index();
            }
            catch (Exception ex)
            {
                Log.WriteLog("创建索引失败，" + ex);
            }
            return true;
        }
        /// <summary>
        /// 打开拼多多优惠页面
        /// </summary>
        public void OnStartPreferentialView()
        {
            //获取界面当前图片
            Image image = _orderListView.GetPreferentialImage();
            //设置时间
            DateTime dateTime = DataConvert.ToDateTime("2022-07-31");
            // Both calls receive the same date, parsed from a fixed literal, and the PDD subsystem
            // id. The current preferential image from the view is passed to Start.
            PreferentialPresenter.SetViewShow(true, (int)SubSystemType.PDD, dateTime);
            PreferentialPresenter.Start("拼多多优惠", "http://www.shop-tools.example/products/Pdd2019.aspx", image, 10, dateTime, (int)SubSystemType.PDD);
        }

        public void SetExpressFunction()
        {
            // The first run records the current time and turns the express check on. Each later
            // run reads that stored time and turns the check off once more than three hours have
            // passed.
            var checkTime = ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", "");
            DateTime dateTime = DateTime.Now;
            if (!string.IsNullOrEmpty(checkTime))
            {
                DateTime AutoTime = DataConvert.ToDateTime(checkTime);
                dateTime = AutoTime;
            }
            else
            {
                dateTime = DateTime.Now;
                ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }

            // Example: a stored time of 09:00 and a start at 12:30 sets StartExpressCheck to
            // false. The stored time is never rewritten here, so the flag stays off on every later
            // start.
            if (dateTime.AddHours(3) < DateTime.Now)
            {
                ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "false");
            }
        }
        
        /// <summary>
        /// 批量修改订单
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            // Saves the orders locally, then uploads their logistics numbers through the print
            // presenter.
            _orderListService.UpdateBillOrder(orderList);
            OrdersPrintPresenter.UpLogisticsNosFunction(orderList);
        }
        /// <summary>
        /// 调起订单导入界面
        /// </summary>
        public void OnStartImportOrders()
        {
            // The import dialog gets this presenter. After it closes, the list is searched again
            // whatever the result.
            OrderImportView orderImportView = new OrderImportView();
            orderImportView.InitView(this);
            orderImportView.ShowDialog();
            _orderListView.SearchData();
        }
        /// <summary>
        /// 检查订单发货状态
        /// </summary>
        public void OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // The status update runs under a progress bar. The completion message is shown every
            // time, but the list is searched again only when the update returns true.
            bool isOpereate = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("更新订单状态", OnCheckOrderStatus, orderList));
            _orderListView.ShowErrorMsg("订单状态更新完成!");
            if (isOpereate)
            {
                _orderListView.SearchData();
            }
        }

        object OnCheckOrderStatus(params object[] parms)
        {
            // Any exception becomes false, so the caller only skips the refresh.
            try
            {
                return _orderListService.OnCheckOrderStatus(parms[0] as IList<Bill_order>);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        public void GetOrderStatus(IList<Bill_order> orderList)
        {
            _orderListService.GetOrderStatus(orderList);
        }

        public IList<string> GetWaiDeliveryOrders()
        {
            return _orderListService.GetWaiDeliveryOrders();
        }

        public void UpdateOrderStatus()
        {
            _orderListService.UpdateOrderStatus();
        }
        /// <summary>
        /// 跳转至猪猪订单查询界面
        /// </summary>
        public void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList)
        {
            // Opens the check screen for the orders, passing _appId as the second argument.
            ZhuzhuExpresCheckPresenter.Start(orderList, _appId);
        }
        /// <summary>
        /// 猪猪订单查询
        /// </summary>
        public void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList)
        {
            // This Start overload returns the orders to send. When it returns any, they go to the
            // batch send with a cannot-send count of 0 and no resend.
            var orders = ZhuzhuExpresCheckPresenter.Start(orderList);
            if (orders != null)
            {
                OnBatchSendItem(0, orders, false);
            }
        }

        #region 打印相关操作
        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {

            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            // If no print settings exist, the settings screen opens and the settings are read
            // again. If they are still missing, nothing prints. Usemultiprinter chooses the
            // multi-printer view over the single one.
            var printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                this.PrintSetPresenter.Start();
            }
            printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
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
        /// 连打面单
        /// </summary>
        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            // Same settings check as PrintLogistics, choosing between the combined multi-printer
            // and single-printer views.
            var printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                this.PrintSetPresenter.Start();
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
        /// <summary>
        /// 查询包裹配送信息
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            return _orderListService.GetPackageDeliveryInfo(logistisctNo, shipCompanyId, ref message);
        }
        /// <summary>
        /// 网点查询界面
        /// </summary>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            // The search address comes from system config, with a public default. The encoded
            // address is added as searchText, and the company's Kd100CompanyId is added only if
            // the id resolves to a ship company.
            var url = ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");

            url += "?searchText=" + HttpUtility.UrlEncode(address);
            Sys_shipCompany shipCompany = BaseData.GetShipCompanyById(companyId);
            if (shipCompany != null)
            {
                url += "&company=" + shipCompany.Kd100CompanyId;
            }

            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }
        /// <summary>
        /// 单打分裂包
        /// </summary>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            // Opens print settings when none exist, but starts the split print view even if
            // settings are still missing afterwards.
            var printSet = _printSetService.GetPrintSet();
            if (printSet == null)
            {
                this.PrintSetPresenter.Start();
            }
            OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
        }
        #endregion

        /// <summary>
        /// 获取订单单号次数
        /// </summary>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _orderListService.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 显示快递中转站设置
        /// </summary>
        public void ShowExperessTransferSet()
        {
            ExpressTransferSetPresenter.Start();
        }

        /// <summary>
        /// 顺丰单号申请
        /// </summary>
        public void ShowSFSet()
        {
            this.AddDzmdInfoPresenter.Start();
        }

        /// <summary>
        /// 电子面单订购查询
        /// </summary>
        public void ShowWaybillCount()
        {
            // Starts the waybill count screen for the PDD subsystem.
            WaybillCountPresenter.Start((int)SubSystemType.PDD);
        }

        /// <summary>
        /// 批量生成备案信息
        /// </summary>
        /// <param name="orderIdList">需要备案的订单集合</param>
        /// <returns>备案失败的订单提示信息</returns>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return OrdersPrintPresenter.CreateBSOrder(orderIdList);
        }

        /// <summary>
        /// 设置买家留言
        /// </summary>
        public void ShowBuyerMessageSet()
        {
            BuyerMessageSetPresenter.Start();
        }

        /// <summary>
        /// 获取物流消息表中承运商所有的物流轨迹
        /// </summary>
        public Dictionary<int, List<string>> GetDeliveryOrdersExpressMessag()
        {
            return _orderListService.GetDeliveryOrdersExpressMessage();
        }

        /// <summary>
        /// 得到物流消息表中所有已在物流查询接口中检查订单的路由轨迹记录
        /// </summary>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            return _orderListService.GetDeliveryOrdersExpressCheck();
        }

        /// <summary>
        /// 获取所有售后订单
        /// </summary>
        /// <returns>订单编号列表</returns>
        public IList<string> GetAfterSaleOrdersCode()
        {
            return _orderListService.GetAfterSaleOrdersCode();
        }

        public void ShowShipSorting(int sysId)
        {
            // After the sorting screen closes, the ship company combo is rebuilt, because sorting
            // changes can affect it.
            shipSortingPresenter.Start(sysId);
            _orderListView.InitcmbShipCompany(GetShipCompany());
        }

        /// <summary>
        /// 返回此配送公司下的 分拣
        /// </summary>
        /// <param name="companyId">配送公司ID</param>
        /// <returns>当前配送公司下的分拣</returns>
        public IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId)
        {
            return shipSortingPresenter.GetShipSortingsByCompanyId(companyId);
        }

        /// <summary>
        /// 返回此层级下的配送公司 分拣
        /// </summary>
        /// <param name="level">层级</param>
        /// <returns>当前层级下的分拣</returns>
        public IList<Bill_shipSorting> GetShipSortingsByLevel(int level)
        {
            return shipSortingPresenter.GetShipSortingsByLevel(level);
        }
        /// <summary>
        /// 获取地址规则ID和京东配置中心ID
        /// </summary>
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

        /// <summary>
        /// 跳转到TMS设置界面
        /// </summary>
        public void ShowTMSSetView()
        {
            OrdersPrintPresenter.ShowTMSSetView();
        }
        /// <summary>
        /// 京东编码设置
        /// </summary>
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

        /// <summary>
        /// 京东本地门店
        /// </summary>
        public void ShowJDSuperZoneSet()
        {
            JDSuperZoneSetPresenter.Start();
        }
        /// <summary>
        /// 获取京东号码
        /// </summary>
        public void GetNewJDCode(IList<Bill_order> _billOrderList)
        {
            IList<Bill_order> repertOrders = new List<Bill_order>();
            string result = string.Empty;
            // isCaiNiaoPrint stays false unless a branch below sets it.
            bool isCaiNiaoPrint = false;
            var PddToolErr = PddCheck.GetPddShow(); //获取是否弹框选择拼多多工具
            var PddToolCheck = ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", ""); //拼多多选择的单号类型选择
            var CaiNiaoPrint = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            // When the pick-tool prompt applies, an empty choice or "pddtool" sets the flag.
            // "sszgtool" copies the IsCaiNiaoPrint setting. Any other choice leaves the flag
            // false. When the prompt does not apply, the setting decides, and it defaults to
            // "true" if unset.
            if (PddToolErr)
            {
                if (string.IsNullOrEmpty(PddToolCheck) || PddToolCheck == "pddtool")
                {
                    isCaiNiaoPrint = true;
                }
                else if (PddToolCheck == "sszgtool")
                {
                    if (CaiNiaoPrint == "true")
                    {
                        isCaiNiaoPrint = true;
                    }
                    else
                    {
                        isCaiNiaoPrint = false;
                    }
                }
            }
            else
            {
                if (CaiNiaoPrint == "true")
                {
                    isCaiNiaoPrint = true;
                }
                else
                {
                    isCaiNiaoPrint = false;
                }
            }
            //只限拼多多
            OrdersPrintPresenter.LogisticsPrintedViewJD(_billOrderList, false, false, false, isCaiNiaoPrint, true);
            // Reloads each order by Id after printing so the rows show the stored numbers. Each
            // order costs one service call.
            foreach (var order in _billOrderList)
            {
                Bill_order billOrder = GetOrder(order.Id);
                repertOrders.Add(billOrder);
            }
            _orderListView.BatchEditRefresh(repertOrders);
            if (string.IsNullOrEmpty(result))
            {
                _orderListView.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                _orderListView.ShowErrorMsg(result);
            }
        }






        /// <summary>
        /// 显示订单量
        /// </summary>
        public void ShowNumsCountTip()
        {
            // Reinitialises the shared count view before each modal showing.
            SetNumsCountShowView.InitView();
            SetNumsCountShowView.ShowDialog();
        }
        /// <summary>
        /// 申请快递鸟账户
        /// </summary>
        public void ShowKdnServiceView()
        {
            KdnServiceSetPresenter.Start();
        }
        /// <summary>
        /// 删除分拣单表数据
        /// </summary>
        public void DeleteSplitRecordAll()
        {
            _orderListService.DeleteSplitRecordAll();
        }

        /// <summary>
        /// 设置打印提醒声音
        /// </summary>
        public void ShowPrintTipSet()
        {
            PrintTipSetView.ShowDialog();
        }
        /// <summary>
        /// 显示未链接平台面单设置页
        /// </summary>
        public void ShowNotPddSetView()
        {
            OrdersPrintPresenter.ShowNotPddSetView();
        }
        /// <summary>
        /// 快递鸟运费结算查询
        /// </summary>
        public void ShowKdnCountView()
        {

            //获取在快递鸟后台注册的EBusinessID和AppKey
            var ebusinessID = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            // The account values are read from user config. Without an id and key, registration
            // opens, and the values are read again afterwards.
            var appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            var customerName = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
            var phoneNo = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
            if (string.IsNullOrEmpty(ebusinessID) || string.IsNullOrEmpty(appKey))
            {
                KdnRegPresenter.Start();
                ebusinessID = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
                appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
                customerName = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegName", "");
                phoneNo = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "RegPhone", "");
                // If registration still left the id or key empty, a message is shown and nothing
                // opens.
                if (string.IsNullOrEmpty(ebusinessID) || string.IsNullOrEmpty(appKey))
                {
                    MessageBox.Show("未成功注册，无法进行运费结算查看!");
                    return;
                }
            }
            //获取本机IP地址
            var ip = GetLocalIP();
            // The request is JSON built by string concatenation with the registered name, phone
            // and local IP.
            string request = "{\"CustomerName\":\"" + customerName + "\",\"PhoneNo\":\"" + phoneNo + "\",\"IPAddress\":\"" + ip + "\"}";
            // The data signature comes from KdClient.Encrypt using the app key. Both the signature
            // and the request are URL-encoded before they are put into the query string.
            string dataSign = KD.Api.KdClient.Encrypt(request, appKey, "UTF-8");
            dataSign = HttpUtility.UrlEncode(dataSign, Encoding.UTF8);
            request = HttpUtility.UrlEncode(request, Encoding.UTF8);
            UrlUtil.OpenUrlUseDefaultBrowser(@"http://api.freight.kdniao.com/homeIndex.json?EBusinessID=" + ebusinessID + "&DataSign=" + dataSign + "&RequestData=" + request);
        }


        #region  获取客户端内网IP地址
        /// <summary>
        /// 获取内网IP地址
        /// </summary>
        public static string GetLocalIP()
        {
            // Searches the output of route print for the default route line, where destination and
            // mask are both 0.0.0.0. Group 2 is the interface address that follows the gateway.
            Match mLocalIP = Regex.Match(RunApp("route", "print", true), @"0.0.0.0\s+0.0.0.0\s+(\d+.\d+.\d+.\d+)\s+(\d+.\d+.\d+.\d+)");
            if (mLocalIP.Success)
                return mLocalIP.Groups[2].Value;
            else
            {
                try
                {
                    // If route print does not match, a TCP connection is made to a public host on
                    // port 80, and the local endpoint address is read. Any failure returns null.
                    TcpClient localTCP = new TcpClient();
                    localTCP.Connect("www.baidu.com", 80);
                    string address = ((IPEndPoint)localTCP.Client.LocalEndPoint).Address.ToString();
                    localTCP.Close();
                    return address;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 运行dos程序
        /// </summary>
        public static string RunApp(string filename, string arguments, bool recordLog)
        {
            // Runs the program without a window and with standard output redirected. When
            // recordLog is set, the command line and its output are traced.
            try
            {
                if (recordLog)
                    Trace.WriteLine(filename + " " + arguments);
                Process proc = new Process();
                proc.StartInfo.FileName = filename;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.Arguments = arguments;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;

                proc.Start();
                using (StreamReader sr = new StreamReader(proc.StandardOutput.BaseStream, Encoding.Default))
                {
                    // Waits 100 ms and kills the process if it is still running, then reads
                    // whatever output was written. A slow command can therefore return partial
                    // text.
                    Thread.Sleep(100);
                    if (!proc.HasExited)
                    {
                        proc.Kill();
                    }
                    string txt = sr.ReadToEnd();
                    sr.Close();
                    if (recordLog)
                        Trace.WriteLine(txt);
                    return txt;
                }
            }
            catch (Exception ex)
            {
                // On any exception the message text is returned instead of output, so callers
                // receive a string either way.
                Trace.WriteLine(ex);
                return ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// 查看可分享列表
        /// </summary>
        public int ShowShareView()
        {
            // Shows the share screen, then returns the State value it holds afterwards.
            WayBillCodeSharePresenter.Show();
            return WayBillCodeSharePresenter.State;
        }
        /// <summary>
        /// 查看分享订单
        /// </summary>
        public void ShowShareListView()
        {
            WayBillCodeSharePresenter.Start();
        }
        /// <summary>
        /// 查看被分享订单
        /// </summary>
        public void ShowBeSharedView()
        {
            WayBillCodeSharePresenter.ShowBeSharedView();
        }

        public IList<DataDecrypt> DecryptBatch(string orderCode, string name, string phone, string address, int shopId)
        {
            // Passes one order's receiver fields and shop id straight to the service.
            return _orderListService.DecryptBatch(orderCode, name, phone, address, shopId);
        }
        public IList<DataDecrypt> DecryptBatchByList(IList<Bill_order> orderList)
        {
            return _orderListService.DecryptBatchByList(orderList);
        }
        public string OneGatewayDecrypt(ref Bill_order order)
        {
            // The order is passed by ref, so the print presenter can replace the caller's order
            // object.
            return OrdersPrintPresenter.OneGatewayDecrypt(ref order);
        }
        public string OneGatewayDecrypt(ref Bill_order order, int decrypt_report_type)
        {
            return OrdersPrintPresenter.OneGatewayDecrypt(ref order, decrypt_report_type);
        }
        /// <summary>
        /// 过滤州以上的订单
        /// </summary>
        public IList<Bill_order> GetFilterDistrictOrders(IList<Bill_order> orderList)
        {
            return _orderListService.GetFilterDistrictOrders(orderList);
        }

        /// <summary>
        /// True while PromiseInfo is looping. The backing field is static, so this reports a run
        /// from any instance.
        /// </summary>
        public bool PromiseIsRun { get { return _isRun; } }
        static bool _isRun = false;
        public void PromiseInfo()
        {
            // Reads 50 orders per page starting at page 1 and saves each page's promise info. The
            // loop stops at the first empty or null page, or at the first exception, and _isRun is
            // cleared after the loop.
            _isRun = true;
            int index = 1;
            int pageSize = 50;
            while (true)
            {
                try
                {
                    var list = _orderListService.GetPromiseList(index, pageSize);
                    if (list != null && list.Count > 0)
                    {
                        SavePromiseByorders(list);
                    }
                    else
                    {
                        break;
                    }
                    // Between pages it sleeps 100 ms and pumps the message queue with
                    // Application.DoEvents, because the loop runs on the calling thread.
                    index++;
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("同步承诺信息错误!");
                    Log.WriteLog(ex);
                    break;
                }


            }
            _isRun = false;
        }

        public void PromiseInfobyOrders(IList<Bill_order> bills)
        {
            // Splits the orders into blocks of 50 with GetBlockList and saves each non-empty
            // block. Example: 120 orders give blocks of 50, 50 and 20.
            foreach (var list in GetBlockList<Bill_order>(bills, 50))
            {
                if (list != null && list.Count > 0)
                {
                    SavePromiseByorders(list);
                }
            }

        }

        void SavePromiseByorders(IList<Bill_order> bills)
        {
            // Any exception is logged and swallowed, so one failing block does not stop
            // PromiseInfo or PromiseInfobyOrders.
            try
            {
                if (bills != null && bills.Count > 0)
                {
                    var detials = GetPromise(bills);
                    var result = GetPromiseMessage(detials);
                    SavePromise(bills, result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("同步承诺信息错误!");
                Log.WriteLog(ex);
            }
        }

        List<OrderPromise> GetPromise(IList<Bill_order> list)
        {
            // A null or empty list returns an empty list without any request.
            var result = new List<OrderPromise>();
            if (list == null || list.Count <= 0)
            {
                return result;
            }
            var orders = new List<OrderPromiseQuery>();
            foreach (Bill_order bill in list)
            {
                // Each query item carries mailid 1 and the order code as tid.
                orders.Add(new OrderPromiseQuery() { mailid = 1, tid = bill.Ordercode });
            }
            var baseUrl = "http://pdd.shop-tools.example/api/PddOrderPromiseHandle.ashx";
            // The form post carries the method name getlist, a credential from
            // GetSsResponse.GetSszgpassword, and the query list as JSON.
            Dictionary<string, string> dicPost = new Dictionary<string, string>();
            dicPost.Add("method", "getlist");
            dicPost.Add("renrafenPassword", GetSsResponse.GetSszgpassword());
            dicPost.Add("data", JsonConvert.SerializeObject(orders));
            // The response must be a JSON object. Only a non-empty data field is deserialized, and
            // a null result is replaced with an empty list.
            var resultStr = (JObject)JsonConvert.DeserializeObject(GetSsResponse.DoPost(baseUrl, dicPost));
            if (resultStr != null && resultStr["data"] != null && !string.IsNullOrEmpty(resultStr["data"].ToString()))
            {
                result = JsonConvert.DeserializeObject<List<OrderPromise>>(resultStr["data"].ToString());
            }
            if (result == null)
            {
                result = new List<OrderPromise>();
            }
            // Each returned promise gets the shop id of the order whose code equals its tid,
            // because the per-shop API call needs it. Promises with no matching order keep shopid
            // 0.
            foreach (var r in result)
            {
                foreach (Bill_order bill in list)
                {
                    if (bill.Ordercode == r.tid)
                    {
                        r.shopid = bill.Shopid;
                        break;
                    }
                }
            }
            return result;
        }


        List<promise_info> GetPromiseMessage(List<OrderPromise> Promise)
        {
            // Requests the promise detail for each promise id, using its shop. Responses with no
            // promise info, or with a promise id of 0 or less, are dropped.
            var result = new List<promise_info>();
            if (Promise == null || Promise.Count <= 0)
            {
                return result;
            }
            foreach (var p in Promise)
            {
                var request = new PddOrderPromiseInfoGetRequest();
                request.promise_id = p.promise_id;
                var response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOrderPromiseInfoGet(request, p.shopid);
                if (response != null && response.promiseinfo != null && response.promiseinfo.promise_info != null && response.promiseinfo.promise_info.promise_id > 0)
                {
                    result.Add(response.promiseinfo.promise_info);
                }
            }
            // Sorted by updated_at ascending, so statements built from a later update come after
            // those from an earlier one in the SQL list.
            result.Sort((k1, k2) =>
            {
                return k1.updated_at.CompareTo(k2.updated_at);
            });
            return result;
        }

        void SavePromise(IList<Bill_order> bills, List<promise_info> result)
        {
            // Does nothing when there are no orders or no promise records.
            if (bills == null || bills.Count <= 0 || result == null || result.Count <= 0)
            {
                return;
            }
            // Promises are matched to local row Ids by order_sn. Promises for orders not in this
            // batch get id 0 and are skipped.
            var orders = GetOrderCodeID(bills);
            var listSql = new List<string>();
            foreach (var promise in result)
            {
                var id = 0;
                if (orders.ContainsKey(promise.order_sn))
                {
                    id = orders[promise.order_sn];
                }
                if (id > 0)
                {
                    // A deleted promise sets each column named in its detail keys to null. Only
                    // logistics_code, promise_delivery_time and wrapper_description are mapped,
                    // and any other key is ignored.
                    if (promise.is_deleted)
                    {
                        foreach (var detail in promise.detail_info)
                        {
                            if (detail.Key == "logistics_code")
                            {
                                listSql.Add("update Bill_order set Promiselogisticscode=null where Id=" + id.ToString() + ";");
                            }
                            if (detail.Key == "promise_delivery_time")
                            {
                                listSql.Add("update Bill_order set Promisedeliverytime=null where Id=" + id.ToString() + ";");
                            }
                            if (detail.Key == "wrapper_description")
                            {
                                listSql.Add("update Bill_order set Promisewrapper=null where Id=" + id.ToString() + ";");
                            }
                        }
                    }
                    else
                    {
                        // A live promise writes each mapped detail value as a quoted SQL literal,
                        // with single quotes doubled by EscapeSqlValue. Example: a value O'Neil is
                        // written as 'O''Neil'.
                        foreach (var detail in promise.detail_info)
                        {
                            if (detail.Key == "logistics_code")
                            {
                                listSql.Add("update Bill_order set Promiselogisticscode='" + EscapeSqlValue(detail.Value) + "' where Id=" + id.ToString() + ";");
                            }
                            if (detail.Key == "promise_delivery_time")
                            {
                                listSql.Add("update Bill_order set Promisedeliverytime='" + EscapeSqlValue(detail.Value) + "' where Id=" + id.ToString() + ";");
                            }
                            if (detail.Key == "wrapper_description")
                            {
                                listSql.Add("update Bill_order set Promisewrapper='" + EscapeSqlValue(detail.Value) + "' where Id=" + id.ToString() + ";");
                            }
                        }
                    }
                }
            }
            if (listSql.Count > 0)
            {
                // All statements for the batch are passed to the service in one call, and only
                // when at least one was built.
                _orderListService.updatePromiseToSql(listSql);
            }
        }

        static string EscapeSqlValue(string value)
        {
            // Null becomes an empty string, and every single quote is doubled. Example: a'b
            // becomes a''b.
            return (value ?? string.Empty).Replace("'", "''");
        }

        Dictionary<string, int> GetOrderCodeID(IList<Bill_order> bills)
        {
            // Maps order code to row Id. When a code repeats, the first order's Id is kept.
            var dicBillOrder = new Dictionary<string, int>();
            foreach (Bill_order bill in bills)
            {
                if (!dicBillOrder.ContainsKey(bill.Ordercode))
                {
                    dicBillOrder.Add(bill.Ordercode, bill.Id);
                }
            }
            return dicBillOrder;
        }

        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Block sizes under 20 are raised to 20. A list no longer than the block size is
            // returned as one block that is the same list object, not a copy.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }

            IList<IList<T>> _Result = new List<IList<T>>();
            IList<T> rlist = new List<T>();
            foreach (var v in list)
            {
                rlist.Add(v);
                int index = list.IndexOf(v);
                // A block closes after every blockSize-th position. Example: 45 items with size 20
                // close at positions 19 and 39, and the last 5 items are added at position 44,
                // giving blocks of 20, 20 and 5.
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if (rlist.Count > 0)
                    {
                        _Result.Add(rlist);
                    }
                    rlist = new List<T>();
                }
                // At the last position, any leftover items form the final block. For an exact
                // multiple, the last block was already added, and the new empty list is not added.
                if (index == list.Count - 1)
                {
                    if (rlist.Count > 0)
                    {
                        _Result.Add(rlist);
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Delegate type used only so that Start can run ReturnAddress asynchronously with
        /// BeginInvoke.
        /// </summary>
        delegate void GetAddress();
        public void ReturnAddress()
        {
            try
            {
                // Fills the remote-area presenter's district dictionary. Errors are only logged,
                // because this runs off the UI thread with no callback.
                RemoteAreaSetPresenter.InitalDistrictDic();
            }
            catch (Exception ex) { Log.WriteLog("初始化省市区数据失败，原因是" + ex.Message); }
        }
        /// <summary>
        /// 展示偏远地区设置界面
        /// </summary>
        public void OnSetRemoteArea()
        {
            // The remote-area state in the view is rebuilt after OK or Cancel, since settings may
            // have been saved before a cancel. The presenter is disposed either way.
            DialogResult result = RemoteAreaSetPresenter.Start();
            if (result == DialogResult.OK || result == DialogResult.Cancel)
            {
                _orderListView.InitRemoteArea();
            }
            RemoteAreaSetPresenter.Dispose();
        }
        /// <summary>
        /// 获取偏远地区列表
        /// </summary>
        public IList<Bill_remoteArea> OnGetRemoteArea()
        {
            return RemoteAreaSetPresenter.GetRemoteAreaList();
        }
        /// <summary>
        /// 获取特殊地址
        /// </summary>
        public string OnGetSpecialAddress()
        {
            // Returns the SpecialAddress of the stored remote area, or an empty string when none
            // exists.
            string address = string.Empty;
            Bill_remoteArea area = RemoteAreaSetPresenter.GetSpecialAddress();
            if (area != null)
            {
                address = area.SpecialAddress;
            }
            return address;
        }
        /// <summary>
        /// 显示打印信息
        /// </summary>
        public void ShowPrintInfo(int sysId)
        {
            // Opens the print info screen for the given system id through the private cached
            // presenter.
            printInfoPresenter.Start(sysId);
        }

        /// <summary>
        /// 扫描条码发货
        /// </summary>
        public void OnScanCodeSendItem()
        {
            // Builds the logistics number index before the scan screen opens. After OK or Cancel
            // the list is searched again, and the presenter is disposed either way.
            ExcuteUseProgessBar.Excute("创建索引", CreateLogisticsIndex, null);
            DialogResult result = this.BatchSendItemPresenter.StartScanCodeView();
            if (result == DialogResult.OK || result == DialogResult.Cancel)
            {
                RefreshBatchEdit();
            }
            this.BatchSendItemPresenter.Dispose();
        }

        /// <summary>
        /// Returns true on success. On failure it logs and returns false, so the progress bar
        /// always completes.
        /// </summary>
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

        public bool Checklogistics(string ordercode, int shopid, int shipcompanyid, string logisticsnumber, out string error)
        {
            error = string.Empty;
            // Maps the local ship company id to the PDD code. An unknown company fails at once
            // with an error message and no API call.
            Sys_sysShipCompany com = BaseData.ConvertShipCompanyBySysId(shipcompanyid, (int)SubSystemType.PDD);
            if (com == null)
            { error = "未查询到对应快递公司编号"; return false; }

            var request = new OBLALIA.Request.PddOpenLogisticsPreCheckRequest();
            request.order_sn = ordercode;
            request.ship_code = com.Value;
            request.tracking_number = logisticsnumber;
            var response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOpenLogisticsPreCheck(request, shopid);
            if (response != null)
            {
                // The API error text is copied to error even when a Response is also present. The
                // return value is Response.allowed, or false when there is no response or no
                // Response body.
                if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                {
                    error = response.errorResponse.error_msg;
                }
                if (response.Response != null)
                {
                    return response.Response.allowed;
                }
            }
            return false;
        }
        public void OrderNoteUpdate(string order_sn, int tag, string tag_name, string note, int shopid)
        {
        }
        public void ShowDistrictScreeningView()
        {
            // OK stores the chosen province ids in the view, rebuilds the screening combo and
            // searches again. Cancel only rebuilds the combo. The presenter is disposed on every
            // path.
            DialogResult result = DistrictScreeningPresenter.Start();
            if (result == DialogResult.OK)
            {
                //赋值
                _orderListView._dicProvinceId = DistrictScreeningPresenter.GetProvinceId();
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
                _orderListView.SearchData();
            }
            else if (result == DialogResult.Cancel)
            {
                _orderListView.InitcmbDistrictScreening(DistrictScreeningPresenter.GetAllDistrictScreening());
            }
            this.DistrictScreeningPresenter.Dispose();
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            // Looks up one screening rule by id through the cached screening presenter.
            return this.DistrictScreeningPresenter.GetDistrictScreening(id);
        }



        public void UpdataAddress(Bill_order order, string name, string mobile, string Receiverdistrict, string address)
        {
            // Runs the address update under a progress bar. The five values are passed by position
            // and unpacked by ChangeAddress in the same order.
            ExcuteUseProgessBar.Excute("同步订单地址", ChangeAddress, order, name, mobile, Receiverdistrict, address);
        }

        object ChangeAddress(params object[] obj)
        {
            // The argument order must match UpdataAddress: order, name, phone, district text,
            // street address.
            var order = (Bill_order)obj[0];
            var name = (string)obj[1];
            var phone = (string)obj[2];
            var distinct = (string)obj[3];
            var add = (string)obj[4];
            phone = "";
            int provinceid = 0;
            int cityid = 0;
            int townid = 0;
            string province = string.Empty;
            string city = string.Empty;
            string towm = string.Empty;
            // Turns the space-separated district text into names and ids for the request.
            // Unresolved parts come back as 0 or empty.
            ConvertDistrictId(distinct, out provinceid, out cityid, out townid, out province, out city, out towm);
            var request = new OBLALIA.Request.PddOrderUpdateAddressRequest();
            request.province = province;
            request.province_id = provinceid;
            request.city = city;
            request.city_id = cityid;
            request.town = towm;
            request.town_id = townid;
            request.address = add;
            request.order_sn = order.Ordercode;
            request.receiver_name = name;
            request.receiver_phone = phone;
            var response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddOrderUpdateAddress(request, order.Shopid);
            // A failed or missing response is only logged with its body. True is returned either
            // way, so the progress bar does not report failure.
            if (response == null || response.Response == null || !response.Response.Success)
            {
                Log.WriteLog("修改地址信息到商家后台失败!" + (response == null ? "" : response.Body));
            }

            return true;
        }

        public void ConvertDistrictId(string distinct, out int provinceid, out int cityid, out int townid, out string province, out string city, out string towm)
        {
            // Every output starts at 0 or empty, so an early return leaves zeros and empty names.
            provinceid = 0;
            cityid = 0;
            townid = 0;
            province = string.Empty;
            city = string.Empty;
            towm = string.Empty;
            // The text must split on single spaces into exactly three parts: province, city and
            // district. Example: "P C T" gives three names, while "P C" returns with everything
            // empty.
            var northDis = distinct.Split(' ');
            if (northDis.Length != 3)
            {
                return;
            }
            province = northDis[0];
            city = northDis[1];
            towm = northDis[2];
            // Provinces are looked up under parent 1 for the PDD subsystem, and each Districtcode
            // becomes the id. A name with no match leaves its id at 0, and the next level is then
            // looked up under parent 0.
            var provinceDis = BaseData.GetDistrictByParentId((int)SubSystemType.PDD, 1);
            if (provinceDis == null)
            {
                return;
            }
            foreach (Sys_sysDistrict dis in provinceDis)
            {
                if (dis.District == province)
                {
                    provinceid = DataConvert.ToInt(dis.Districtcode);
                    break;
                }
            }
            var cityDis = BaseData.GetDistrictByParentId((int)SubSystemType.PDD, provinceid);
            if (cityDis == null)
            {
                return;
            }
            foreach (Sys_sysDistrict dis in cityDis)
            {
                if (dis.District == city)
                {
                    cityid = DataConvert.ToInt(dis.Districtcode);
                    break;
                }
            }
            var townDis = BaseData.GetDistrictByParentId((int)SubSystemType.PDD, cityid);
            if (townDis == null)
            {
                return;
            }
            foreach (Sys_sysDistrict dis in townDis)
            {
                if (dis.District == towm)
                {
                    townid = DataConvert.ToInt(dis.Districtcode);
                    break;
                }
            }
        }

        /// <summary>
        /// 快递对账参数信息设置
        /// </summary>
        public void ShowExpressReconciliationSettingView(int sysId)
        {
            // Opens the settings view for the system and disposes it right after it returns.
            expressReconciliationPresenter.StartSettingView(sysId);
            expressReconciliationPresenter.DisposeSettingView();
        }
        /// <summary>
        /// 快递对账查询
        /// </summary>
        public void ShowExpressReconciliationSearchView(int sysId)
        {
            // Opens the reconciliation search view for the system. Unlike the settings view, it is
            // not disposed here.
            expressReconciliationPresenter.StartSearchView(sysId);
        }

        public void StartUploadExtraLogistics(IList<Bill_order> orderlist)
        {
            // Passes the orders to the extra logistics upload screen.
            UploadExtraLogisticsPresnter.Start(orderlist);
        }

        public void SetEncryptData(ref Bill_order order)
        {
            //如果密文订单中，存在一项为空的情况下
            if (string.IsNullOrEmpty(order.EncryptReceiverName) || string.IsNullOrEmpty(order.EncryptReceiverPhone) ||
                string.IsNullOrEmpty(order.EncryptReceiverAddress))
            {
                //向打印信息中查找该订单对应的收货信息
                var billPrintInfo = PrintInfoPresenter.GetPrintInfoByOrderCode(SysHelper.CurrSysId, order.Ordercode);
                // Runs only when one of the three encrypted receiver fields is empty. A print info
                // record found for the current system and order code overwrites all three
                // encrypted fields, plus the plain name, phone, mobile, district and street. The
                // mobile gets the same value as the phone. With no record, the order is unchanged.
                if (billPrintInfo != null) //往找到的订单信息赋值
                {
                    order.EncryptReceiverAddress = billPrintInfo.EncryptReceiverAddress;
                    order.EncryptReceiverName = billPrintInfo.EncryptReceiverName;
                    order.EncryptReceiverPhone = billPrintInfo.EncryptReceiverPhone;
                    order.Receivername = billPrintInfo.ReceiverName;
                    order.Receiverphone = billPrintInfo.ReceiverPhone;
                    order.Receivermobile = billPrintInfo.ReceiverPhone;
                    order.Receiverdistrict = billPrintInfo.ReceiverDistrict;
                    order.Receiverstreetaddress = billPrintInfo.ReceiverStreetAddress;
                }
            }
        }

        public IList<Bill_order> CheckExtraOrderState(IList<Bill_order> orderList)
        {
            return _orderListService.CheckExtraOrderState(orderList);
        }

        /// <summary>
        /// Serialized into the data field of the promise request. GetPromise always sets mailid to
        /// 1 and tid to the order code.
        /// </summary>
        private class OrderPromiseQuery
        {
            public long mailid { get; set; }
            public string tid { get; set; }
        }

        /// <summary>
        /// Deserialized from the handler's data field. shopid is not read from the response but
        /// filled locally by matching tid to an order code.
        /// </summary>
        public class OrderPromise
        {
            public long promise_id { get; set; }
            public string tid { get; set; }
            public int shopid { get; set; }
        }
    }

}
