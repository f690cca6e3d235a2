/*
 * Opens the order printing and print-setting dialogs for a batch of Bill_order records, and wires
 * each dialog to its child presenters before showing it. The constructor receives the business
 * services. Dialogs and collaborating presenters are created on first access through lazy
 * properties and then cached. Each Start method fills its dialog with the orders, passes the
 * distinct shop ids to the seller chooser, and starts the ship-template or printer choosers that
 * this dialog needs. Then, except in StartBatchEditView, it shows the dialog modally. When the
 * default-province setting is on, a ship template is picked in advance by matching the first
 * order's receiver district against each template's province list.
 */
using System;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using jalrero.PDDOrderPrint.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using Renrafen.ToolBox.DbEntity.TopDbEntity;
using Top.Api.Response;
using Newtonsoft.Json;
using Jalrero.OrderCommon.Common.DbEntity;
using Sunny.PrintControl;
using Sunny.PrintServer.Model.Enum;
using jalrero.PDDOrderPrint.Common.Enum;
using jalrero.PDDOrderPrint.DbEntity.FqDbEntity;
using jalrero.PDDOrderPrint.DbEntity.YtoDbEntity;
using jalrero.PDDOrderPrint.DbEntity.AnDbEntity;
using jalrero.PDDOrderPrint.DbEntity.ZtoDbEntity;
using jalrero.PDDOrderPrint.DbEntity.YundaDbEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing.Printing;
using FQSDK.Semd_Term;
using System.Threading;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.SfDbEntity;
using FQSDK.Sender;
using YTOSDK.xml;
using ZTOSDK.xml;
using ANSDK;
using BSSDK.Common;
using BSSDK.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using DevExpress.XtraEditors.Controls;
using jalrero.PDDOrderPrint.IView;
using OBLALIA.Request;
using OBLALIA;
using BSSDK;
using System.Runtime.InteropServices;
using BSSDK.Sender;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.LogisticsDeliveryDbEntity;
using Jalrero.OrderCommon.LogisticsTmp;
using ILogisticsSplitSinglePrintPresenter = Jalrero.OrderCommon.LogisticsTmp.IPresenter.ILogisticsSplitSinglePrintPresenter;
using IDefaultProvincePresenter = Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter;
using ILogisticsAddressReachablePresenter = Jalrero.OrderCommon.LogisticsTmp.IPresenter.ILogisticsAddressReachablePresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.PrintInfo;
using QuasaTro;
using YunDaSDK;
using Jalrero.OrderCommon.SubPlatformModule;
using BeltaRel2;
using BeltaRel2.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.RenvoLioRegInfo;
using DevExpress.Utils;
using jalrero.Tool;
using KD_SDK;
using KDSDK;
using BeltaRel2.request;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        //入参是有业务的service，依赖注入

        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, 
            IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService,
            IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IOrderListService orderListService,
            IGetGoodsPrintService getGoodsPrintService,
            IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            // The injected services are stored once here, and the readonly fields below keep them
            // fixed for the lifetime of this presenter.
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
            _getGoodsPrintService = getGoodsPrintService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }

        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private List<EventWaitHandle> _waits;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        private List<EventWaitHandle> _Gatewaywaits;
        private IList<OBLALIA.Response.PddGatewayDecryptResponse> _DecryptResult;

        /// <summary>
        /// LoadLibrary loads a native module by file name and returns its handle. SetLastError lets
        /// Marshal.GetLastWin32Error report why a zero handle was returned. LPStr marshals the name
        /// as an ANSI string.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        /// <summary>
        /// Resolves an exported function by name within a module handle returned from LoadLibrary,
        /// and returns its address. It returns IntPtr.Zero if the export is not found.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        /// <summary>
        /// Releases a module handle obtained from LoadLibrary. Each successful LoadLibrary call
        /// needs a matching FreeLibrary call before the module can be unloaded.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Maps an integer key to a running Thread. Created eagerly, so it is never null.
        /// </summary>
        private Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Initial and maximum count are both 5, so at most five callers can hold the semaphore at
        /// once. A sixth WaitOne blocks until some holder calls Release.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);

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
        private OnlineCreateTipsView _onlineCreateTipsView;
        private PddtipsView _pddtipsView;
        /// <summary>
        /// Lazily created on first read and then reused. Unlike the print dialogs below, this view
        /// gets no Presenter back-reference.
        /// </summary>
        public PddtipsView PddtipsView
        {
            get 
            {
                if (_pddtipsView == null)
                {
                    _pddtipsView = new PddtipsView();
                }
                return _pddtipsView; 
            }
            // Assigning null discards the cached view, so the next read builds a fresh one.
            set { _pddtipsView = value; }
        }

        public OnlineCreateTipsView OnlineCreateTipsView
        {
            get
            {
                if (_onlineCreateTipsView == null)
                {
                    _onlineCreateTipsView = new OnlineCreateTipsView();
                }
                return _onlineCreateTipsView;
            }
            set { _onlineCreateTipsView = value; }
        }
        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            get
            {
                if (_jdProvinceNoDeleveryView == null)
                {
                    _jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView();
                }
                return _jdProvinceNoDeleveryView;
            }
            set { _jdProvinceNoDeleveryView = value; }
        }
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get
            {
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView();
                }
                return _batchEditPrintInfoView;
            }
            set { _batchEditPrintInfoView = value; }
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
            set { _provincesOrderListView = value; }
        }

        /// <summary>
        /// On first read, the dialog is created and its Presenter is pointed back at this instance,
        /// so the view's own events call into this class. The same pattern applies to the other
        /// print dialogs and to LogisticsPrintSetView.
        /// </summary>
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
            // An instance assigned through the setter bypasses the getter, so its Presenter is not
            // set here. The caller must wire it.
            set { _logisticsSinglePrintView = value; }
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
            set { _logisticsPluralityPrintView = value; }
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
            set { _deliveryPrintView = value; }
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
            set { _deliveryAndLogisticsSinglePrintView = value; }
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
            set { _deliveryAndLogisticsPluralityPrintView = value; }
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
            set { _logisticsPrintSetView = value; }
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
            set { _showLogisticsNoRecordView = value; }
        }

        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;
        /// <summary>
        /// Collaborating presenters are fetched through ObjectGetter on first use and cached. They
        /// have no setter, so they cannot be replaced after the first read.
        /// </summary>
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

        private IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter;
        public IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get
            {
                if (_pddWaybillCodeGetPresenter == null)
                {
                    _pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
                }
                return _pddWaybillCodeGetPresenter;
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

        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;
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

        private ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter;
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

        private IDefaultProvincePresenter _defaultProvincePresenter;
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

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter =
                        ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        private IChooseSalerPresenter _chooseSalerPresenter;

        /// <summary>
        /// The seller-chooser presenter that every Start method except StartLogisticsPrintSetView
        /// uses. It receives the list of shop ids gathered from the orders.
        /// </summary>
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter =
                        ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }

        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;

        /// <summary>
        /// The printer-and-template chooser. It is started only by the delivery-slip dialogs: the
        /// delivery-only, single and plurality combined views.
        /// </summary>
        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            get
            { 
                if (_choosePrinterAndTmpPresenter == null)
                {
                    _choosePrinterAndTmpPresenter =
                        ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }

                return _choosePrinterAndTmpPresenter;
            }
        }

        private IPrintSetPresenter _printSetPresenter;
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if(_printSetPresenter==null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if(_invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return _invoiceTemplateManagePresenter;
            }
        }

        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;

        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get
            {
                if (_addDzmdInfoPresenter == null)
                {
                    _addDzmdInfoPresenter = ObjectGetter
                        .GetPresenter<IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }

        private IAddKdInfoPresenter _addKdInfoPresenter;
        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if(_addKdInfoPresenter==null)
                {
                    _addKdInfoPresenter =
                        ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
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
                    _logisticsAddressReachablePresenter =
                        ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>();
                }
                return _logisticsAddressReachablePresenter;
            }
        }

        /// <summary>
        /// Opens the single logistics-slip print dialog. The view is initialised with the orders
        /// before any child presenter starts, so the choosers work against a populated view.
        /// ShowDialog comes last and blocks until the user closes the dialog.
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList);
            IList<int> listId = new List<int>();

            // Collects distinct shop ids in first-seen order, using a linear Contains check. For
            // example, shops 3, 5, 3, 7 give [3, 5, 7]. An empty order list gives an empty id
            // list.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, listId);
            // The user setting defaults to "false" when it is absent. In that case the
            // ship-template chooser starts without a preselected template.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig(
                "AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView,
                    true, false, false);
            }
            else
            {
                // With the setting on, the first order decides the template. This requires at
                // least one order, since index 0 is read without a count check.
                int shipid = getTempIdByBillorder(billOrderList[0]);
                // Zero is the "no template matched" result of getTempIdByBillorder. The chooser
                // then starts exactly as if the setting were off.
                if (shipid == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView,
                        true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView,
                                    true, false, false, shipid);
                }
            }
            
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// Same seller and ship-template setup as StartLogisticsSingleView, but against
        /// BatchEditPrintInfoView. It neither calls InitView nor shows the dialog, so the caller is
        /// responsible for displaying it.
        /// </summary>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {

            IList<int> listId = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, listId);
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig(
                "AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false")))
            {
                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                // The first order decides the preselected template, so the list must not be empty
                // when the default-province setting is on.
                int shipid = getTempIdByBillorder(billOrderList[0]);
                if (shipid == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(
                                    BatchEditPrintInfoView.ViewShip, true, false, false, shipid);
                }
            }            
        }

        /// <summary>
        /// Returns the Id of the first template whose province list contains a name found inside
        /// the order's receiver district, or 0 when nothing matches. Templates are checked in the
        /// order the presenter returns them, and each template's provinces in listed order.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {
            IList<Sys_shipTemplate> itemp = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int id = 0;
            foreach (Sys_shipTemplate temp in itemp)
            {
                // Splits the province list on ';' and drops empty entries, so a trailing or
                // doubled separator is harmless. For example, "A;B;" gives ["A", "B"].
                string[] ss = temp.Provinces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in ss)
                {
                    // This is a substring test, not equality. For example, a district "XA-Y"
                    // matches province "A", so the first template listing a matching name wins
                    // even if a later one fits more precisely.
                    if (order.Receiverdistrict.IndexOf(s) >= 0)
                    {
                        id = temp.Id;
                        break;
                    }
                }
                // Stops the outer loop once a match is found. A matched template whose Id is
                // itself 0 cannot be told apart from no match, and the search continues past it.
                if (id != 0)
                {
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// Opens the plurality logistics dialog. Only the seller chooser is started here; no
        /// ship-template or printer chooser is started by this method.
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            LogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> listId = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, listId);
            LogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// Combined delivery-and-logistics single dialog. It starts three children in order: seller
        /// chooser, ship-template chooser and printer chooser. Then it shows the dialog modally.
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            IList<int> listId = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, listId);
            // The ship-template chooser here always starts without a preselected template. The
            // default-province setting is not consulted in this method.
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView
                , true, false, false);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// Combined delivery-and-logistics plurality dialog. It starts the seller and printer
        /// choosers, but no ship-template chooser.
        /// </summary>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> listId = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, listId);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// Delivery-slip-only dialog. It starts the seller and printer choosers and then blocks in
        /// ShowDialog until the dialog closes.
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            DeliveryPrintView.InitView(billOrderList);
            IList<int> listId = new List<int>();

            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!listId.Contains(billOrderList[i].Shopid))
                {
                    listId.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, listId);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);
            DeliveryPrintView.ShowDialog();
        }

        /// <summary>
        /// Opens the logistics print-setting dialog. It starts no seller chooser, only the
        /// ship-template chooser.
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            LogisticsPrintSetView.InitView(billOrderList);
            // The second flag is true here, while every other Start method passes false in that
            // position.
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView,
                true, true, false);
            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// Looks up the district code for a district name under the given city. It returns an empty
        /// string when the city has no districts, the lookup returns null, or no entry has an
        /// exactly equal District name.
        /// </summary>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            IList<Sys_sysDistrict> sysDistricts =
                    ToolServer.BaseData.
                    GetDistrictByParentName(1, City);
            if (sysDistricts != null && sysDistricts.Count > 0)
            {
                // The cast to List is needed to call Find. It throws InvalidCastException if the
                // lookup returns some other IList implementation. Find returns the first exact
                // name match, or null.
                Sys_sysDistrict temp = ((List<Sys_sysDistrict>)sysDistricts).Find(
                    p => { return p.District == District; });
                if (temp != null)
                {
                    return temp.Districtcode;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Converts a system ship-company id to its company code. It returns string.Empty when
        /// ConvertShipCompanyBySysId returns null for that id.
        /// </summary>
        private string GetShipCompanyCode(int id)
        {
            Sys_sysShipCompany shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            if (shipCompany != null)
            {
                return shipCompany.Value;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
