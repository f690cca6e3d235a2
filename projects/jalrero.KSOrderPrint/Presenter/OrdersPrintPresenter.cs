/*
 * Drives the order printing dialogs: each public Start method initializes one print or edit view
 * with the selected orders, gathers the distinct shop ids, and starts the child presenters
 * embedded in that view before showing it with ShowDialog. Child presenters include the
 * salesperson chooser, the ship-template and logistics-number chooser, and the
 * printer-and-template chooser. Views and helper presenters are created on first access and cached
 * in fields, so repeated Start calls reuse the same instances and the state they hold. When the
 * user config flag DefaultProvinceCheck is on, the single-logistics and batch-edit paths preselect
 * a ship template by matching the first order's receiver district against each template's province
 * list. Two private helpers resolve a district code and a shipping company code from base data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using jalrero.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.IView;
using jalrero.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.API.TmsWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.API.WjWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.API.PddWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.API.WdWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.API.KdnWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.API.CNWaybillCodeGet.Request;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IView;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.KSOrderPrint.Common;
using System.Linq;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using KdnQueryTrace;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Threading;
using E_WayBill;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.DbEntity.ExtendClass;
using jalrero.KSOrderPrint.Util;
using jalrero.OrderCommon.DeliveryTmp.DbEntity;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印管理
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 变量

        /// <summary>
        /// Order printing services supplied through the constructor; they are readonly, so they
        /// stay fixed for the presenter's lifetime.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// A list of wait handles that the constructor does not initialize, so it is null until
        /// something assigns it.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;
        private readonly IEncryptAndDecryptDataService _encryptAndDecryptDataService;

        //商品打印
        private readonly IGetGoodsPrintService _getGoodsPrintService;

        //批量改单
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// Backing fields for the view properties below; each stays null until its getter first
        /// runs or a setter assigns it.
        /// </summary>
        private DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView;
        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private DeliveryPrintView _deliveryPrintView;
        private LogisticsPluralityPrintView _logisticsPluralityPrintView;
        private LogisticsPrintSetView _logisticsPrintSetView;
        private LogisticsSinglePrintView _logisticsSinglePrintView;
        private ProvincesOrderListView _provincesOrderListView;
        private ShowLogisticsNoRecordView _showLogisticsNoRecordView;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private JDProvinceNoDeleveryView _jdProvinceNoDeleveryView;
        /// <summary>
        /// Backing fields for the helper presenters; each is filled on first access through
        /// ObjectGetter.GetPresenter and then reused.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private jalrero.KSOrderPrint.IPresenter.IPrintSetPresenter _printSetPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private jalrero.KSOrderPrint.IPresenter.IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;
        private jalrero.KSOrderPrint.IPresenter.IOrderListPresenter _orderListPresenter;
        private ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter;
        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;
        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
        private IWjWaybillCodeGetPresenter _wjWaybillCodeGetPresenter;
        private IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter;
        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;
        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;
        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;
        private ISetAlphaInfoPresenter _setAlphaInfoPresenter;
        private jalrero.KSOrderPrint.IPresenter.IEditMerchantCodePresenter _editMerchantCodePresenter;
        private IAddKdInfoPresenter _addKdInfoPresenter;
        private System.Threading.Thread thread;

        #endregion

        #region 外部方法

        /// <summary>
        /// Win32 LoadLibrary binding; SetLastError lets a caller read the failure code through
        /// Marshal.GetLastWin32Error when the returned handle is IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        /// <summary>
        /// The procedure name is marshalled as an ANSI string (LPStr) because GetProcAddress
        /// accepts only ANSI export names.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        /// <summary>
        /// Releases a module handle obtained from LoadLibrary; each successful load needs one
        /// matching FreeLibrary for the module's reference count to drop back.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        #endregion

        #region 构造方法

        /// <summary>
        /// Stores the nine injected services without null checks, so a null argument only fails
        /// later, when the method that uses that service runs.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService, IPrintSetService printSetService,IManageDeleveryService manageDeleveryService, IOrderListService orderListService,
             IGetGoodsPrintService getGoodsPrintService, IBatchEditPrintInfoService batchEditPrintInfoService, IEncryptAndDecryptDataService encryptAndDecryptDataService)
        {
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            this._ordersPrintDeliveryService = ordersPrintDeliveryService;
            this._ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._orderListService = orderListService;
            this._getGoodsPrintService = getGoodsPrintService;
            this._batchEditPrintInfoService = batchEditPrintInfoService;
            this._encryptAndDecryptDataService = encryptAndDecryptDataService;
        }

        #endregion

        #region IOrdersPrintPresenter

        /// <summary>
        /// Created on first read without setting a Presenter, unlike the print views further down.
        /// </summary>
        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            get
            {
                return (_jdProvinceNoDeleveryView ?? (_jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView()));
            }
            set
            {
                _jdProvinceNoDeleveryView = value;
            }
        }

        /// <summary>
        /// Read by StartBatchEditView, which creates the view here on first use; no Presenter is
        /// assigned to it in this getter.
        /// </summary>
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get
            {
                return (_batchEditPrintInfoView ?? (_batchEditPrintInfoView = new BatchEditPrintInfoView()));
            }
            set
            {
                _batchEditPrintInfoView = value;
            }
        }

        /// <summary>
        /// 获取或设置省份订单类型
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            // Same lazy creation as above, again without wiring a Presenter.
            get
            {
                return (_provincesOrderListView ?? (_provincesOrderListView = new ProvincesOrderListView()));
            }
            set
            {
                _provincesOrderListView = value;
            }
        }

        /// <summary>
        /// 获取单物流打印界面
        /// </summary>
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            // On first read the view is created and its Presenter is set to this instance, so
            // actions raised by the view come back to this presenter.
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
            // Setting null makes the next read build and rewire a fresh view. A non-null view
            // assigned here is kept as is, and its Presenter is not set by this setter.
            set
            {
                _logisticsSinglePrintView = value;
            }
        }

        /// <summary>
        /// 获取多物流订单打印界面
        /// </summary>
        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            // Same creation and Presenter wiring as the single-logistics view;
            // StartLogisticsPluralityView relies on it.
            get
            {
                if (_logisticsPluralityPrintView == null)
                {
                    _logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    _logisticsPluralityPrintView.Presenter = this;
                }
                return _logisticsPluralityPrintView;
            }
            set
            {
                _logisticsPluralityPrintView = value;
            }
        }

        /// <summary>
        /// 获取发货单打印界面
        /// </summary>
        public DeliveryPrintView DeliveryPrintView
        {
            // Created and wired to this presenter on first read; used by StartDeliveryView.
            get
            {
                if (_deliveryPrintView == null)
                {
                    _deliveryPrintView = new DeliveryPrintView();
                    _deliveryPrintView.Presenter = this;
                }
                return _deliveryPrintView;
            }
            set
            {
                _deliveryPrintView = value;
            }
        }

        /// <summary>
        /// 获取 单物流订单及发货单打印界面
        /// </summary>
        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            // Created and wired on first read; StartDeliveryAndLogisticsSingleView reads it
            // several times, and each read returns the same cached instance.
            get
            {
                if (_deliveryAndLogisticsSinglePrintView == null)
                {
                    _deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    _deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return _deliveryAndLogisticsSinglePrintView;
            }
            set
            {
                _deliveryAndLogisticsSinglePrintView = value;
            }
        }

        /// <summary>
        /// 获取多物流订单及发货单打印界面
        /// </summary>
        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            // Created and wired on first read; used by StartDeliveryAndLogisticsPluralityView.
            get
            {
                if (_deliveryAndLogisticsPluralityPrintView == null)
                {
                    _deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    _deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return _deliveryAndLogisticsPluralityPrintView;
            }
            set
            {
                _deliveryAndLogisticsPluralityPrintView = value;
            }
        }

        /// <summary>
        /// 获取物流打印设置界面
        /// </summary>
        public LogisticsPrintSetView LogisticsPrintSetView
        {
            // Created and wired on first read; used by StartLogisticsPrintSetView.
            get
            {
                if (_logisticsPrintSetView == null)
                {
                    _logisticsPrintSetView = new LogisticsPrintSetView();
                    _logisticsPrintSetView.Presenter = this;
                }
                return _logisticsPrintSetView;
            }
            set
            {
                _logisticsPrintSetView = value;
            }
        }

        /// <summary>
        /// 获取显示物流单号使用记录界面
        /// </summary>
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            // Created on first read but, unlike the print views, no Presenter is assigned here.
            get
            {
                if (_showLogisticsNoRecordView == null)
                {
                    _showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return _showLogisticsNoRecordView;
            }
            set
            {
                _showLogisticsNoRecordView = value;
            }
        }

        /// <summary>
        /// 获取发件人地址抽象
        /// </summary>
        public ISetAlphaInfoPresenter SetAlphaInfoPresenter
        {
            // Read-only and cached: GetPresenter is called at most once while the field stays
            // non-null, and there is no setter to replace it.
            get
            {
                if (_setAlphaInfoPresenter == null)
                {
                    _setAlphaInfoPresenter = ObjectGetter.GetPresenter<ISetAlphaInfoPresenter>();
                }
                return _setAlphaInfoPresenter;
            }
        }

        /// <summary>
        /// 获取电子面单商家编码设置
        /// </summary>
        public jalrero.KSOrderPrint.IPresenter.IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_editMerchantCodePresenter == null)
                {
                    _editMerchantCodePresenter = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IEditMerchantCodePresenter>();
                }
                return _editMerchantCodePresenter;
            }
        }

        /// <summary>
        /// 获取 菜鸟通用
        /// </summary>
        public ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_cnWaybillCodeGetPresenter == null)
                {
                    _cnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>();
                }
                return _cnWaybillCodeGetPresenter;

            }
        }

        /// <summary>
        /// 获取网店同步物流获取电子面单号抽象
        /// </summary>
        public IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_wdWaybillCodeGetPresenter == null)
                {
                    _wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>();
                }
                return _wdWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 快递鸟批量取号抽象
        /// </summary>
        public IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_kdnWaybillCodeGetPresenter == null)
                {
                    _kdnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>();
                }
                return _kdnWaybillCodeGetPresenter;
            }
        }


        /// <summary>
        /// 获取拼多多物流获取电子面单号抽象
        /// </summary>
        public IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_pddWaybillCodeGetPresenter == null)
                {
                    _pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
                }
                return _pddWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 获取微晶物流获取电子面单号抽象
        /// </summary>
        public IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_wjWaybillCodeGetPresenter == null)
                {
                    _wjWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
                }
                return _wjWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 获取Tms物流获取电子面单号抽象
        /// </summary>
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_tmsWaybillCodeGetPresenter == null)
                {
                    _tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return _tmsWaybillCodeGetPresenter;
            }
        }


        /// <summary>
        /// 获取物流地址可达性抽象
        /// </summary>
        public ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_logisticsAddressReachablePresenter == null)
                {
                    _logisticsAddressReachablePresenter = ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>();
                }
                return _logisticsAddressReachablePresenter;
            }
        }

        /// <summary>
        /// 获取物流拆单打印抽象
        /// </summary>
        public ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_logisticsSplitSinglePrintPresenter == null)
                {
                    _logisticsSplitSinglePrintPresenter = ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>();
                }
                return _logisticsSplitSinglePrintPresenter;
            }
        }

        /// <summary>
        /// 获取订单列表抽象
        /// </summary>
        public jalrero.KSOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        /// <summary>
        /// 获取菜鸟物流打印抽象
        /// </summary>
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_orderPrintByCaiNiaoPresenter == null)
                {
                    _orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
                }
                return _orderPrintByCaiNiaoPresenter;
            }
        }

        /// <summary>
        /// 获取缺货省份默认物流抽象
        /// </summary>
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            // getTempIdByBillorder uses this presenter to fetch the templates it matches provinces
            // against.
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    _defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return _defaultProvincePresenter;
            }
        }

        /// <summary>
        /// 获取物流模板和物流单号抽象
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            // Shared by every Start method that offers ship-template and logistics-number
            // selection, so they all drive one cached instance.
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        /// <summary>
        /// 获取选择销售人员的抽象
        /// </summary>
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            // Every Start method starts this chooser with the distinct shop ids of the orders
            // passed in.
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        /// <summary>
        /// 获取选择物流模板和驱动的抽象
        /// </summary>
        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            // Used by the delivery-related Start methods to set up printer and template selection.
            get
            {
                if (_choosePrinterAndTmpPresenter == null)
                {
                    _choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }
                return _choosePrinterAndTmpPresenter;
            }
        }

        /// <summary>
        /// 获取打印设置的抽象
        /// </summary>
        public jalrero.KSOrderPrint.IPresenter.IPrintSetPresenter PrintSetPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        /// <summary>
        /// 获取发票管理
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            // Resolved once through ObjectGetter and cached.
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
        /// 获取电子面单订单发件人默认设置
        /// </summary>
        public jalrero.KSOrderPrint.IPresenter.IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_addDzmdInfoPresenter == null)
                {
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<jalrero.KSOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }

        /// <summary>
        /// 获取快递信息默认设置
        /// </summary>
        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            // Resolved once through ObjectGetter and cached.
            get
            {
                if (_addKdInfoPresenter == null)
                {
                    _addKdInfoPresenter = ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
                }
                return _addKdInfoPresenter;
            }
        }



        /// <summary>
        /// 开始为单物流打印窗体准备数据
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            LogisticsSinglePrintView.InitView(billOrderList);

            // Collects distinct shop ids in first-seen order using List.Contains, which is
            // quadratic in the order count. For example, shop ids 3, 5, 3, 7 give [3, 5, 7]. An
            // empty order list gives an empty shop list.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, shopidlist);

            #region 选择网点和物流单号
            // The stored value defaults to the string "false". Any value that does not convert to
            // true takes the manual selection path, which does not read any order.
            if (Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")) != true)
            {
                //选择网点和物流单号
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                //获取默认模板id
                int idTem = getTempIdByBillorder(billOrderList[0]);
                // An id of 0 means no template matched, so the chooser starts with no
                // preselection. This also means a template whose Id is 0 can never be picked here.
                if (idTem == 0)
                {
                    //选择网点和物流单号
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    //选择网点和物流单号
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false , idTem);
                }
            }
            #endregion

            // Called after InitView and all child presenter Start calls, so the child views have
            // been started by the time the dialog opens.
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// Returns the id of the first template, in the order GetNotNullUsesShipTemplate returns
        /// them, whose province list contains a fragment found in the order's Receiverdistrict. It
        /// returns 0 when none match. The code expects both Provinces and Receiverdistrict to be
        /// non-null, because Split and IndexOf are called on them directly.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {
            int id = 0;
            IList<Sys_shipTemplate>templist = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            

            foreach (Sys_shipTemplate temp in templist)
            {
                // Provinces is a ';'-separated list. For example, "Guangdong;Guangxi;" splits into
                // "Guangdong", "Guangxi" and an empty entry from the trailing separator, and the
                // empty entry is skipped below.
                string[] split = temp.Provinces.Split(';');
                foreach (string province in split)
                {
                    // Empty entries must be skipped because IndexOf("") returns 0, which would
                    // make every order match the first template.
                    if (string.IsNullOrEmpty(province))
                    {
                        continue;
                    }
                    // A substring test, not an equality test. With a district of "Guangdong
                    // Shenzhen Nanshan", the fragment "Guangdong" is found at index 0 and that
                    // template's Id is taken.
                    if (order.Receiverdistrict.IndexOf(province) >= 0)
                    {
                        id = temp.Id;
                        // This break leaves only the province loop; the id check below is what
                        // stops the scan over templates, so the first matching template wins.
                        break;
                    }
                }
                if (id != 0)
                {
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// 开始为多物流打印窗体准备数据
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            LogisticsPluralityPrintView.InitView(billOrderList);

            // Same shop-id deduplication as the single view. This dialog only starts the
            // salesperson chooser and sets up no ship template or printer chooser.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, shopidlist);  

            // Shown after the salesperson chooser has been started with the view's shop ids.
            LogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// 开始为单物流订单加发货单打印窗体准备数据
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);

            // Same distinct shop-id collection. This path always starts the ship-template chooser
            // without a province default, whatever DefaultProvinceCheck is set to.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopidlist);

            //选择网点和物流单号
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);

            //选择物流模板和驱动
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);

            // Shown after the salesperson chooser, the ship-template chooser and the
            // printer-and-template chooser have all been started.
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }
        /// <summary>
        /// 开始为多物流订单及发货单打印窗体准备数据
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);

            // Same distinct shop-id collection. This path starts the salesperson chooser and the
            // printer-and-template chooser, but not the ship-template chooser.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopidlist);

            //选择物流模板和驱动
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);

            // Shown only after both child presenters have been started.
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// 开始为发货单打印窗体准备数据
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            DeliveryPrintView.InitView(billOrderList);

            // Distinct shop ids for the delivery-only dialog, which starts the salesperson chooser
            // and the printer-and-template chooser.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, shopidlist);

            //选择物流模板和驱动
            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);

            // Opens the delivery dialog once its child presenters are set up.
            DeliveryPrintView.ShowDialog();
        }

        /// <summary>
        /// Starts only the ship-template chooser. Its second flag is true, unlike the false used by
        /// every other Start method in this class, and no salesperson chooser is started.
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            //初始化视图
            LogisticsPrintSetView.InitView(billOrderList);

            //选择网点和物流单号
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);

            // Opens the print-settings dialog after its ship-template chooser has started.
            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// 进入批量改单界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            // Prepares the batch-edit view's choosers only: it calls neither InitView nor
            // ShowDialog. The view itself is created lazily when BatchEditPrintInfoView is first
            // read.
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopidlist.Contains(billOrderList[i].Shopid))
                {
                    shopidlist.Add(billOrderList[i].Shopid);
                }
            }
            //选择销售人员
            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, shopidlist);

            // Same flag test as in StartLogisticsSingleView. Here the ship-template chooser is
            // hosted in the view's ViewShip control.
            if (Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")) != true)
            {
                //选择网点status和物流单号

                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                //获取默认模板id
                int idTem = getTempIdByBillorder(billOrderList[0]);
                // When no template matches the first order's district, the chooser starts without
                // a preselected template, exactly as in the flag-off case.
                if (idTem == 0)
                {
                    //选择网点status和物流单号
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    //选择网点status和物流单号
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false, idTem);
                }
            }
        }

        /// <summary>
        /// 获取市区id
        /// </summary>
        /// <param name="City"></param>
        /// <param name="District"></param>
        /// <returns></returns>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            // Looks up the children of the named city from base data (the lookup is called with 1
            // and the city name), then matches the district by exact name. It returns that
            // district's Districtcode, or an empty string when no list comes back or no name
            // matches.
            IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (list != null && list.Count > 0)
            {
                // Find exists only on List<T>, so this line depends on the lookup returning a
                // List<Sys_sysDistrict>. Any other IList implementation makes the as-cast yield
                // null.
                Sys_sysDistrict temp = (list as List<Sys_sysDistrict>).Find(p => p.District == District);
                if (temp != null)
                {
                    return temp.Districtcode;
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// 获取物流编码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // Converts a system ship company id through base data (with 1 as the second argument)
            // and returns the company's Value. An empty string means the id did not resolve to a
            // company.
            Sys_sysShipCompany tempShip = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            if (tempShip == null)
            {
                return string.Empty;
            }
            else
                return tempShip.Value;
        }

        #endregion
    }
}
