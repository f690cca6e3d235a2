/*
 * Opens the order-print dialogs and wires each one to the sub-presenters it needs. Each Start
 * method hands the selected orders to a lazily created view, collects the distinct shop ids from
 * those orders and starts the saler chooser, and for some dialogs the ship-template chooser, the
 * printer-and-template chooser, or both, before showing the view. Sub-presenters are fetched once
 * from ObjectGetter and cached in fields, and the logistics and delivery views get this presenter
 * as their Presenter so they can call back into it. When the DefaultProvinceCheck user setting is
 * on, the ship-template chooser is preselected from the first order's receiver district through
 * getTempIdByBillorder. The ConvertDic overloads re-key result dictionaries from Bill_orders to
 * Bill_order.
 */
using System;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Image;
using Renrafen.CommonUtil.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.CommonDbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.Common.Print;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Special;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IView;
using jalrero.OrderPrint.View;
using Top.Api.Domain;
using Top.Api.Request;
using TopSdk;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Imaging;
using YunDaLib;
using System.Runtime.InteropServices;
using System.Web;
using Jalrero.OrderCommon.LogisticsTmp.SmsTmp.Entity;
using Jalrero.OrderCommon.Common.Common;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        private List<EventWaitHandle> _waits; 

        private Thread thread;

        /// <summary>
        /// Stores the injected services in readonly fields for the presenter's lifetime. The
        /// arguments are assigned as given, with no null checks, so a null service only fails later
        /// when a method uses it.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService,IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService,IPrintSetService printSetService,IManageDeleveryService manageDeleveryService,IOrderListService orderListService,IGetGoodsPrintService getGoodsPrintService,IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
            _getGoodsPrintService = getGoodsPrintService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }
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
        /// 暂时察看京东那些地区无对应的配送商
        /// </summary>
        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            // Creates the view on first read and reuses it afterwards. Unlike the logistics and
            // delivery views below, no Presenter is assigned to it here. The setter can replace
            // the view, and setting it to null makes the next read build a new one.
            get { return _jdProvinceNoDeleveryView ?? (_jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView()); }
            set { _jdProvinceNoDeleveryView = value; }
        }

        /// <summary>
        /// Lazily created on first read and cached. StartBatchEditView reads it to reach
        /// ChooseSalerView1 and ViewShip, so both sub-presenters attach to the same instance. No
        /// Presenter is assigned here.
        /// </summary>
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get { return _batchEditPrintInfoView ?? (_batchEditPrintInfoView = new BatchEditPrintInfoView()); }
            set { _batchEditPrintInfoView = value; }
        }

        /// <summary>
        /// Lazily created and cached like the other views. Assigning null through the setter makes
        /// the next read construct a fresh instance.
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            get { return _provincesOrderListView ?? (_provincesOrderListView = new ProvincesOrderListView()); }
            set { _provincesOrderListView = value; }
        }


        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            // On first read, builds the view and sets its Presenter to this object, so callbacks
            // from the dialog reach this same presenter and its cached sub-presenters. Later reads
            // return the same instance until the setter replaces it.
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
            set { _logisticsSinglePrintView = value; }
        }

        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            // Same lazy pattern as LogisticsSinglePrintView. The back-reference is set only when
            // the getter builds the view, so a view assigned through the setter keeps whatever
            // Presenter it already had.
            get
            {
                if (_logisticsPluralityPrintView == null)
                {
                    _logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    _logisticsPluralityPrintView.Presenter = this;
                }
                return _logisticsPluralityPrintView;
            }
            set { _logisticsPluralityPrintView = value; }
        }

        public DeliveryPrintView DeliveryPrintView
        {
            // Built once with its Presenter set to this object. StartDeliveryView then starts the
            // saler and printer choosers on its sub-views before showing it.
            get
            {
                if (_deliveryPrintView == null)
                {
                    _deliveryPrintView = new DeliveryPrintView();
                    _deliveryPrintView.Presenter = this;
                }
                return _deliveryPrintView;
            }
            set { _deliveryPrintView = value; }
        }

        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            // Built once with the presenter back-reference. StartDeliveryAndLogisticsSingleView
            // drives three sub-views of this instance: saler, ship template and printer.
            get
            {
                if (_deliveryAndLogisticsSinglePrintView == null)
                {
                    _deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    _deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return _deliveryAndLogisticsSinglePrintView;
            }
            set { _deliveryAndLogisticsSinglePrintView = value; }
        }

        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            // Built once with the presenter back-reference, and reused on every later call to
            // StartDeliveryAndLogisticsPluralityView.
            get
            {
                if (_deliveryAndLogisticsPluralityPrintView == null)
                {
                    _deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    _deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return _deliveryAndLogisticsPluralityPrintView;
            }
            set { _deliveryAndLogisticsPluralityPrintView = value; }
        }

        public LogisticsPrintSetView LogisticsPrintSetView
        {
            // Built once with the presenter back-reference. StartLogisticsPrintSetView starts only
            // the ship-template chooser on it.
            get
            {
                if (_logisticsPrintSetView == null)
                {
                    _logisticsPrintSetView = new LogisticsPrintSetView();
                    _logisticsPrintSetView.Presenter = this;
                }
                return _logisticsPrintSetView;
            }
            set { _logisticsPrintSetView = value; }
        }

        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            // Lazily created and cached, with no Presenter assignment, like the other views that
            // use the ?? form.
            get { return _showLogisticsNoRecordView ?? (_showLogisticsNoRecordView = new ShowLogisticsNoRecordView()); }
            set { _showLogisticsNoRecordView = value; }
        }


        //--------------订单Presenter----------------------

        #region [ Presenter

        private IChooseSalerPresenter _chooseSalerPresenter;

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;

        private IPrintSetPresenter _printSetPresenter;

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;


        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter _defaultProvincePresenter;

        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;

        private IOrderListPresenter _orderListPresenter;    

        private ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter;

        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;

        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;

        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;

        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;


        private IDeliveryMappingPresenter _deliveryMappingPresenter;

        private IEditMerchantCodePresenter _editMerchantCodePresenter;


        private IShipTemplateManagePresenter _shipTemplateManagePresenter;

        private IAddKdInfoPresenter _addKdInfoPresenter;

        /// <summary>
        /// Each presenter property below works the same way. The first read asks
        /// ObjectGetter.GetPresenter for an instance of the interface and stores it in the backing
        /// field, and every later read returns that stored object. None of these properties has a
        /// setter.
        /// </summary>
        public IDeliveryMappingPresenter DeliveryMappingPresenter
        {
            get
            {
                if (_deliveryMappingPresenter == null)
                {
                    _deliveryMappingPresenter = ObjectGetter.GetPresenter<IDeliveryMappingPresenter>();
                }
                return _deliveryMappingPresenter;
            }
        }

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

        public ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            get
            {
                if (_cnWaybillCodeGetPresenter == null)
                {
                    _cnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>();
                }
                return _cnWaybillCodeGetPresenter;
            }
        }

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

        public ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            get
            {
                if (_logisticsSplitSinglePrintPresenter == null)
                {
                    _logisticsSplitSinglePrintPresenter = ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>();
                }
                return _logisticsSplitSinglePrintPresenter;
            }
        }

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
        }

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

        /// <summary>
        /// The underscore-prefixed public name differs from the private field only by letter case.
        /// The Start methods call through this property, not the field, so the presenter is
        /// resolved on first use.
        /// </summary>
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

        /// <summary>
        /// Resolved lazily and cached like the other presenters. It is used by the three Start
        /// methods that include delivery printing.
        /// </summary>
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
        public IPrintSetPresenter PrintSetPresenter
        {
            // Same caching as the others, written with ?? in place of an if block.
            get { return _printSetPresenter ?? (_printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>()); }
        }


        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter =
                        ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return _invoiceTemplateManagePresenter;
            }
        }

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

        #endregion ]

        #region
        /// <summary>
        /// P/Invoke declarations for kernel32's LoadLibrary, GetProcAddress and FreeLibrary.
        /// Strings are marshalled as ANSI (LPStr). Only the first two declare SetLastError, so
        /// Marshal.GetLastWin32Error returns a meaningful code only after those two calls.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        /// <summary>
        /// Hands the orders to the single-logistics view, starts the saler and ship-template
        /// choosers on its sub-views, and then shows the dialog. The sub-presenters are started
        /// before ShowDialog so the dialog's sub-views are already set up when it opens.
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList);

            // Builds the distinct shop ids in first-seen order. For example, Shopid values 3, 5, 3
            // give [3, 5]. List.Contains makes this quadratic in the worst case, and an empty
            // order list yields an empty id list.
            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, shopIds);

            // Reads the DefaultProvinceCheck user setting, with "false" as the default, and
            // converts it with DataConvert.ToBoolean. When the setting is off, the ship-template
            // chooser starts without a preselected template.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                // Only the first order's district is checked, even when several orders are
                // selected. With this setting on, an empty order list makes billOrderList[0] throw
                // before any dialog opens.
                var tempId = getTempIdByBillorder(billOrderList[0]);
                // A result of 0 means no template's province list matched. In that case the
                // chooser starts exactly as it does when the setting is off.
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false,tempId);
                }
            }

            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// Returns the Id of the first template, in the order GetNotNullUsesShipTemplate returns
        /// them, whose Provinces entries occur in the order's Receiverdistrict. It returns 0 when
        /// nothing matches, so a template whose Id is 0 cannot be told apart from no match. A null
        /// Provinces or Receiverdistrict throws NullReferenceException.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {
            var temps = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int tempId = 0;
            foreach (var temp in temps)
            {
                // Provinces is a ';'-separated list, and empty entries are dropped. For example,
                // "A;;B" yields "A" and "B". A district such as "xB y" matches through "B",
                // because IndexOf tests for a substring, not an exact entry.
                foreach (var temp1 in temp.Provinces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // string.IndexOf(string) with no comparison argument uses the current culture.
                    // A short entry can therefore also match inside a longer district name.
                    if (order.Receiverdistrict.IndexOf(temp1) >= 0)
                    {
                        tempId = temp.Id;
                        // This break leaves only the inner loop over province entries. The tempId
                        // != 0 check below then stops the outer loop, so the first matching
                        // template wins.
                        break;
                    }
                }
                if (tempId != 0)
                {
                    break;
                }
            }
            return tempId;
        }

        /// <summary>
        /// Plural logistics printing sets up only the saler chooser. It starts no ship-template or
        /// printer chooser and does no default-province lookup, so an empty order list does not
        /// throw here.
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            LogisticsPluralityPrintView.InitView(billOrderList);

            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            // Receives the shop ids gathered from the orders, which limits the saler choice to the
            // shops those orders come from.
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, shopIds);

            LogisticsPluralityPrintView.ShowDialog();
        }


        /// <summary>
        /// Sets up a single delivery-plus-logistics print. The ship-template chooser always starts
        /// with no preselected template, because this path does not read the DefaultProvinceCheck
        /// setting.
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);


            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopIds);

            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);

            // The printer-and-template chooser is started last, just before the dialog is shown.
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);

            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// The plural delivery-plus-logistics print starts the saler and printer choosers but no
        /// ship-template chooser, the same way the plural logistics view skips it.
        /// </summary>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);


            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopIds);


            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);

            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// The delivery-only print needs the saler and printer-and-template choosers. No
        /// ship-template chooser is started because no logistics template is involved.
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            DeliveryPrintView.InitView(billOrderList);

            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, shopIds);

            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);

            DeliveryPrintView.ShowDialog();
        }


        /// <summary>
        /// Starts only the ship-template chooser, with no saler step. Its second flag is true,
        /// while every other Start call in this class passes false there.
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            LogisticsPrintSetView.InitView(billOrderList);

            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);

            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// Follows the same saler and default-province steps as StartLogisticsSingleView, but
        /// targets BatchEditPrintInfoView.ViewShip. It neither initializes that view with the
        /// orders nor shows it, so the caller must do both. An empty list with DefaultProvinceCheck
        /// on throws at billOrderList[0].
        /// </summary>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            IList<int> shopIds = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }

            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, shopIds);

            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                var tempId = getTempIdByBillorder(billOrderList[0]);
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false,tempId);
                }
            }
        }

        /// <summary>
        /// Re-keys a result dictionary from Bill_orders to Bill_order through GetConvertOrder while
        /// keeping each value. Because it assigns through the indexer, two source keys that convert
        /// to equal Bill_order keys leave only the value enumerated last.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();

            foreach (var order in dic.Keys)
            {
                newDic[GetConvertOrder(order)] = dic[order];
            }
            return newDic;
        }

        /// <summary>
        /// Pairs each Bill_orders key with the reasonDic key that has the same Ordercode. The
        /// result is keyed by the exact Bill_order objects already in reasonDic, so it can be
        /// joined with reasonDic by reference. Orders with no matching code are dropped. For
        /// example, codes A and B in dic against A and C in reasonDic give one entry, reasonDic's A
        /// with dic's A value.
        /// </summary>
        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, LogisticsPartner> newDic = new Dictionary<Bill_order, LogisticsPartner>();
            foreach (var order in dic.Keys)
            {
                foreach (var reasonOrder in reasonDic.Keys)
                {
                    // The break takes the first reasonDic key with this Ordercode in enumeration
                    // order. Each dic key scans reasonDic from the start, so the cost is dic.Count
                    // times reasonDic.Count.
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
        /// Same Ordercode join as the LogisticsPartner overload, but for boolean results. Orders
        /// missing from reasonDic are dropped, and the result uses reasonDic's own key objects.
        /// </summary>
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

    }

}
