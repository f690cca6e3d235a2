/*
 * Opens the order printing dialogs and wires each one to the helper presenters it needs. Each
 * Start method follows the same path: it fills the dialog with the chosen Bill_order list,
 * collects the distinct shop ids for the seller chooser, and starts whichever ship-template or
 * printer choosers that dialog uses. It then shows the dialog modally. Views and helper presenters
 * are created lazily on first use and cached in fields, so repeated calls reuse the same
 * instances. When the user setting DefaultProvinceCheck is on, the first order's receiver district
 * picks a ship template. The ConvertDic overloads re-key results from Bill_orders to Bill_order.
 */
using IPrintSetPresenter = jalrero.AmazonOrderPrint.IPresenter.IPrintSetPresenter;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.IPresenter;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using System.Collections;
using System.Threading;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using System.Runtime.InteropServices;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase

    {
        #region-----字段
        /// <summary>
        /// Services supplied through the constructor; they are read-only and assigned nowhere else
        /// in this class.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private List<EventWaitHandle> _waits;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// Backing fields for the dialog properties below; each stays null until its property is
        /// first read.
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

        private Thread thread;

        #endregion

        #region---------------------------- 构造函数

        /// <summary>
        /// Stores each injected service as given, with no null checks; a null service only fails
        /// when a method uses it.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService,
            IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService,
            IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IOrderListService orderListService,
            IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }

        #endregion

        #region -DLL---引入方法

        /// <summary>
        /// Win32 LoadLibrary binding; SetLastError = true lets Marshal.GetLastWin32Error report the
        /// reason when it returns IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        /// <summary>
        /// Win32 GetProcAddress binding for looking up an exported function by name in a handle
        /// from LoadLibrary; it returns IntPtr.Zero if the name is not found.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        /// <summary>
        /// Win32 FreeLibrary binding that releases a handle obtained from LoadLibrary.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern Boolean FreeLibrary(IntPtr hModule);
        #endregion

        #region---------------------------- 属性

        /// <summary>
        /// Creates the view on first read and returns the same instance afterwards. Assigning null
        /// makes the next read build a new one. Unlike the print dialogs below, no Presenter
        /// back-reference is set here.
        /// </summary>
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

        /// <summary>
        /// Same lazy pattern. The view is not given a Presenter; StartBatchEditView only reaches
        /// its ChooseSalerView1 and ViewShip child controls.
        /// </summary>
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

        /// <summary>
        /// Lazily created like the others, with no Presenter assigned.
        /// </summary>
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
        /// The Presenter back-reference is set only when this getter creates the view. A view
        /// assigned through the setter keeps whatever Presenter it already had.
        /// </summary>
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    // Gives the dialog a way to call back into this presenter.
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
            set { _logisticsSinglePrintView = value; }
        }

        /// <summary>
        /// Lazily created, with the back-reference to this presenter set on creation only.
        /// </summary>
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

        /// <summary>
        /// Lazily created, with the back-reference to this presenter set on creation only.
        /// </summary>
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

        /// <summary>
        /// Lazily created, with the back-reference to this presenter set on creation only.
        /// </summary>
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

        /// <summary>
        /// Lazily created, with the back-reference to this presenter set on creation only.
        /// </summary>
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

        /// <summary>
        /// Lazily created, with the back-reference to this presenter set on creation only.
        /// </summary>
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

        /// <summary>
        /// Lazily created, with no Presenter assigned.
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
        /// Cached helper presenters, each resolved through ObjectGetter.GetPresenter by its
        /// property on first access. Those with a public property have no setter, so the first
        /// resolved instance is kept for the life of this presenter.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;

        private IChooseSalerPresenter _chooseSalerPresenter;

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;

        private IPrintSetPresenter _printSetPresenter;

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;

        private IDefaultProvincePresenter _defaultProvincePresenter;

        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;

        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;

        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter;

        /// <summary>
        /// Resolved once through ObjectGetter and cached. If GetPresenter returns null, the lookup
        /// is simply repeated on the next read.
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

        /// <summary>
        /// Resolved once through ObjectGetter and cached in the field above.
        /// </summary>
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

        /// <summary>
        /// Resolved once through ObjectGetter and cached in the field above.
        /// </summary>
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

        /// <summary>
        /// 操作备注表presenter
        /// </summary>
        private IEditMerchantCodePresenter _editMerchantCodePresenter;
        /// <summary>
        /// 操作备注表presenter
        /// </summary>
        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            // Resolved through ObjectGetter on first read, then returned from the cached field.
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

        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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


        /// <summary>
        /// Supplies the ship templates that getTempIdByBillorder matches against receiver
        /// districts. It is resolved lazily and cached.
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
        }


        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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

        private IAddKdInfoPresenter _addKdInfoPresenter;

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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

        /// <summary>
        /// Shared by the logistics single, delivery-and-logistics single, print-set and batch-edit
        /// flows. Each flow restarts it against its own view's ship-template control.
        /// </summary>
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
        /// Public accessor for the seller chooser, named with a leading underscore as it stands.
        /// Every Start method except StartLogisticsPrintSetView calls it.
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

        /// <summary>
        /// Public accessor for the printer-and-template chooser, used by the three flows that print
        /// delivery sheets.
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

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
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

        /// <summary>
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
        /// </summary>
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
        /// Resolved through ObjectGetter on first read, then returned from the cached field.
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
        #endregion

        #region---------------------------- 方法


        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // The view is initialised with the orders before any chooser is started, so the
            // choosers attach to an already-filled dialog.
            LogisticsSinglePrintView.InitView(billOrderList);
            // Builds the distinct shop ids in order of first appearance; for orders with shop ids
            // 3, 5, 3 the list becomes [3, 5]. An empty order list gives an empty list.
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, shopIdList);



            // Reads the per-user AppConfig flag, defaulting to "false" when absent, and converts
            // it with DataConvert.ToBoolean.
            bool defaultProvinceChecked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));
            //设置启用默认省市
            if (!defaultProvinceChecked)
            {
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false);
            }
            else
            {
                // Only the first order's district is checked, and its template applies to the
                // whole batch. This branch needs at least one order, because index 0 is read.
                int tempId = getTempIdByBillorder(billOrderList[0]);
                // A tempId of 0 means no template matched, so the chooser starts without a
                // preselected template, the same as when the option is off.
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true,false,tempId);
                }
            }

            // Blocks until the user closes the dialog. The view instance is cached, so the next
            // call reuses it after InitView.
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// Returns the Id of the first ship template that lists a province found in the order's
        /// Receiverdistrict, or 0 when none matches. Templates are tried in the order
        /// GetNotNullUsesShipTemplate returns them. Example: templates with Provinces "X;Y;" (Id 4)
        /// and "Y" (Id 9) and a district containing "Y" give 4. A template whose Id is 0 cannot be
        /// told apart from no match.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {
            IList<Sys_shipTemplate> notNullUsesShipTemplateModelList =
                               DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int tempId = 0;
            foreach (Sys_shipTemplate eachModel in notNullUsesShipTemplateModelList)
            {
                // Splitting "X;Y;" yields "X", "Y" and an empty string. The empty piece is skipped
                // below, because IndexOf of an empty string returns 0 and would match every
                // district.
                string[] proAarry = eachModel.Provinces.Split(';');
                foreach (string eachpro in proAarry)
                {
                    if (!string.IsNullOrEmpty(eachpro) && order.Receiverdistrict.IndexOf(eachpro) >= 0)
                    {
                        tempId = eachModel.Id;
                        // Leaves only the province loop; the check below then stops the template
                        // loop too, so the first match wins.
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

        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // This multi-logistics flow starts only the seller chooser; no ship-template or
            // printer chooser is attached.
            LogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsPluralityPrintView.ChooseSalerView1, shopIdList);

            LogisticsPluralityPrintView.ShowDialog();
        }


        /// <summary>
        /// The ship template chooser is started without the default-province lookup used in
        /// StartLogisticsSingleView. No template is preselected here, whatever the user setting
        /// says.
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopIdList);
            // Same arguments as the logistics single flow. The printer-and-template chooser is
            // added because this dialog also prints delivery sheets.
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);

            DeliveryAndLogisticsSinglePrintView.ShowDialog();

        }

        /// <summary>
        /// Seller and printer choosers only; this dialog starts no ship-template chooser.
        /// </summary>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopIdList);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);

            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// Delivery-sheet-only dialog: seller and printer choosers, with no ship template.
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            DeliveryPrintView.InitView(billOrderList);
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryPrintView.ChooseSalerView1, shopIdList);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryPrintView.ChoosePrinterAndTmpView1);

            DeliveryPrintView.ShowDialog();
        }

        /// <summary>
        /// Starts no seller chooser. The ship-template chooser is started with both flags true,
        /// unlike the other flows, which pass true, false.
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            LogisticsPrintSetView.InitView(billOrderList);
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true);

            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// Unlike the other Start methods, this calls no InitView and no ShowDialog. It only starts
        /// the seller and ship-template choosers on BatchEditPrintInfoView's child controls, with
        /// the same default-province rule as StartLogisticsSingleView.
        /// </summary>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, shopIdList);
            bool defaultProvinceChecked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));
            //设置启用默认省市
            if (!defaultProvinceChecked)
            {
                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false);
            }
            else
            {
                // As in the single logistics flow, the first order decides the template, and an
                // empty list fails at index 0 when the option is on.
                int tempId = getTempIdByBillorder(billOrderList[0]);
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, tempId);
                }
            }
        }
        #endregion

        /// <summary>
        /// Re-keys a reason map by converting each Bill_orders key with GetConvertOrder. The
        /// indexer assignment means that if two converted orders compare equal as keys, the later
        /// one's reason replaces the earlier one without error.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (Bill_orders bill_Orders in dic.Keys)
            {
                newDic[GetConvertOrder(bill_Orders)] = dic[bill_Orders];
            }
            return newDic;
        }

        /// <summary>
        /// Re-keys partner results onto the exact Bill_order instances already used as keys in
        /// reasonDic, matched by Ordercode. Callers can then look up reason and partner with the
        /// same key object. Entries with no matching Ordercode are dropped. Example: dic codes "A"
        /// and "B" against reasonDic codes "B" and "C" give one entry, keyed by reasonDic's "B"
        /// order. The cost is the size of dic times the size of reasonDic.
        /// </summary>
        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, LogisticsPartner> newDic = new Dictionary<Bill_order, LogisticsPartner>();

            foreach (Bill_orders bill_Orders in dic.Keys)
            {
                foreach (Bill_order key in reasonDic.Keys)
                {
                    if (bill_Orders.Ordercode == key.Ordercode)
                    {
                        newDic[key] = dic[bill_Orders];
                        // Stops at the first reasonDic key with this Ordercode, so if several keys
                        // share a code, only the first one enumerated receives the value.
                        break;
                    }
                }
            }
            return newDic;
        }

        /// <summary>
        /// Same Ordercode matching as the LogisticsPartner overload, for boolean results. Unmatched
        /// entries are dropped, and a duplicate code maps only to the first reasonDic key found.
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, bool> dic)
        {
            var newDic = new Dictionary<Bill_order, bool>();

            foreach (Bill_orders bill_Orders in dic.Keys)
            {
                foreach (Bill_order key in reasonDic.Keys)
                {
                    if (bill_Orders.Ordercode == key.Ordercode)
                    {
                        newDic[key] = dic[bill_Orders];
                        break;
                    }
                }
            }
            return newDic;
        }
    }
}
