/*
 * Opens the order-printing dialogs and wires each one to the child presenters that fill its
 * sub-sections. Views and child presenters are created lazily on first property access and cached
 * in fields, so every Start method reuses the same instances. A Start method typically passes the
 * bill orders to the view's InitView and collects the distinct shop ids to seed the shipper
 * chooser. It then starts the ship-template or printer/template sections as that dialog needs, and
 * finally shows the view modally. A user config flag can make the ship-template section preselect
 * a template found by matching the first order's district against each template's province list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using System.Runtime.InteropServices;
using jalrero.Common;
using System.Web;
using System.Threading;
using System.Collections;
using IPrintSetPresenter = jalrero.MTOrderPrint.IPresenter.IPrintSetPresenter;

using KDSDK;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Services injected through the constructor; being readonly, they can be assigned only
        /// there and stay fixed for the presenter's lifetime.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;    //打印相关的增删改服务接口
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        List<EventWaitHandle> _waits;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        //打印发货和物流
        private DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView = null;
        /// <summary>
        /// Backing fields for the lazily created view properties below; each stays null until its
        /// property is first read or a value is assigned through the setter.
        /// </summary>
        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView = null;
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
        /// Stores each injected service as given; nothing is checked here, so a null service only
        /// fails when a method later uses it.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService, IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IOrderListService orderListService, IGetGoodsPrintService getGoodsPrintService, IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            this._ordersPrintDeliveryService = ordersPrintDeliveryService;
            this._ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._orderListService = orderListService;
            this._getGoodsPrintService = getGoodsPrintService;
            this._batchEditPrintInfoService = batchEditPrintInfoService;
        }

        /// <summary>
        /// Created on first read and cached; assigning null through the setter makes the next read
        /// build a fresh view. Unlike the print views below, this view is not given a
        /// back-reference to the presenter.
        /// </summary>
        public PddtipsView PddtipsView
        {
            get
            {
                if (this._pddtipsView == null)
                {
                    this._pddtipsView = new PddtipsView();
                }
                return this._pddtipsView;
            }
            set
            {
                this._pddtipsView = value;
            }
        }
        /// <summary>
        /// Same lazy pattern as PddtipsView: no Presenter back-reference is set on the created
        /// view.
        /// </summary>
        public OnlineCreateTipsView OnlineCreateTipsView
        {
            get
            {
                if (this._onlineCreateTipsView == null)
                {
                    this._onlineCreateTipsView = new OnlineCreateTipsView();
                }
                return this._onlineCreateTipsView;
            }
            set
            {
                this._onlineCreateTipsView = value;
            }
        }
        /// <summary>
        /// Lazily created tips view with no Presenter back-reference, following the same
        /// create-once-then-cache rule.
        /// </summary>
        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            get
            {
                if (this._jdProvinceNoDeleveryView == null)
                {
                    this._jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView();
                }
                return this._jdProvinceNoDeleveryView;
            }
            set
            {
                this._jdProvinceNoDeleveryView = value;
            }
        }
        /// <summary>
        /// Created without a Presenter back-reference; StartBatchEditView reads its
        /// ChooseSalerView1 and ViewShip sub-views through this property.
        /// </summary>
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get
            {
                if (this._batchEditPrintInfoView == null)
                {
                    this._batchEditPrintInfoView = new BatchEditPrintInfoView();

                }
                return this._batchEditPrintInfoView;
            }
            set
            {
                this._batchEditPrintInfoView = value;
            }
        }
        /// <summary>
        /// Lazily created list view with no Presenter back-reference.
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            get
            {
                if (this._provincesOrderListView == null)
                {
                    this._provincesOrderListView = new ProvincesOrderListView();
                }
                return this._provincesOrderListView;
            }
            set
            {
                this._provincesOrderListView = value;
            }
        }
        /// <summary>
        /// Print views differ from the tips views in that the getter also sets the view's Presenter
        /// to this instance, so the view can call back into this presenter.
        /// </summary>
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (this._logisticsSinglePrintView == null)
                {
                    this._logisticsSinglePrintView = new LogisticsSinglePrintView();
                    // The back-reference is set only when the getter creates the view; a view
                    // assigned through the setter keeps whatever Presenter it already had.
                    this._logisticsSinglePrintView.Presenter = this;
                }
                return this._logisticsSinglePrintView;
            }
            set
            {
                this._logisticsSinglePrintView = value;
            }
        }

        /// <summary>
        /// Lazily created print view wired back to this presenter on creation;
        /// StartLogisticsPluralityView initializes and shows it.
        /// </summary>
        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            get
            {
                if (this._logisticsPluralityPrintView == null)
                {
                    this._logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    this._logisticsPluralityPrintView.Presenter = this;
                }
                return this._logisticsPluralityPrintView;
            }
            set
            {
                this._logisticsPluralityPrintView = value;
            }
        }

        /// <summary>
        /// Lazily created print view wired back to this presenter on creation; StartDeliveryView
        /// initializes and shows it.
        /// </summary>
        public DeliveryPrintView DeliveryPrintView
        {
            get
            {
                if (this._deliveryPrintView == null)
                {
                    this._deliveryPrintView = new DeliveryPrintView();
                    this._deliveryPrintView.Presenter = this;
                }
                return this._deliveryPrintView;
            }
            set
            {
                this._deliveryPrintView = value;
            }
        }
        /// <summary>
        /// Lazily created and wired back to this presenter on creation;
        /// StartDeliveryAndLogisticsSingleView uses its shipper, ship-template and printer
        /// sub-views.
        /// </summary>
        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get
            {
                if (this._deliveryAndLogisticsSinglePrintView == null)
                {
                    this._deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    this._deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return this._deliveryAndLogisticsSinglePrintView;
            }
            set
            {
                this._deliveryAndLogisticsSinglePrintView = value;
            }
        }
        /// <summary>
        /// Lazily created and wired back to this presenter on creation;
        /// StartDeliveryAndLogisticsPluralityView uses its shipper and printer sub-views.
        /// </summary>
        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            get
            {
                if (this._deliveryAndLogisticsPluralityPrintView == null)
                {
                    this._deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    this._deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return this._deliveryAndLogisticsPluralityPrintView;
            }
            set
            {
                this._deliveryAndLogisticsPluralityPrintView = value;
            }
        }
        /// <summary>
        /// Lazily created and wired back to this presenter on creation; only
        /// StartLogisticsPrintSetView uses it here.
        /// </summary>
        public LogisticsPrintSetView LogisticsPrintSetView
        {
            get
            {
                if (this._logisticsPrintSetView == null)
                {
                    this._logisticsPrintSetView = new LogisticsPrintSetView();
                    this._logisticsPrintSetView.Presenter = this;
                }
                return this._logisticsPrintSetView;
            }
            set
            {
                this._logisticsPrintSetView = value;
            }
        }
        /// <summary>
        /// Lazily created view with no Presenter back-reference.
        /// </summary>
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            get
            {
                if (this._showLogisticsNoRecordView == null)
                {
                    this._showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return this._showLogisticsNoRecordView;
            }
            set
            {
                this._showLogisticsNoRecordView = value;
            }
        }

        /// <summary>
        /// Child presenters are resolved through ObjectGetter on first access and cached. Having no
        /// setter, each property returns the same instance for the rest of this presenter's
        /// lifetime once resolved.
        /// </summary>
        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter = null;
        public IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            get
            {
                if (this._wdWaybillCodeGetPresenter == null)
                {
                    // Resolution happens only while the field is null, so the lookup runs at most
                    // once per presenter unless it returns null, in which case it is retried on
                    // the next read.
                    this._wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>();
                }
                return this._wdWaybillCodeGetPresenter;
            }
        }

        private IKdnWaybillCodeGetPresenter _kdnWaybillCodeGetPresenter = null;
        public IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get
            {
                if (this._kdnWaybillCodeGetPresenter == null)
                {
                    this._kdnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>();
                }
                return this._kdnWaybillCodeGetPresenter;
            }
        }

        private IPddWaybillCodeGetPresenter _pddWaybillCodeGetPresenter = null;
        public IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter
        {
            get
            {
                if (this._pddWaybillCodeGetPresenter == null)
                {
                    this._pddWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>();
                }
                return this._pddWaybillCodeGetPresenter;
            }
        }

        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter = null;
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            get
            {
                if (this._tmsWaybillCodeGetPresenter == null)
                {
                    this._tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return this._tmsWaybillCodeGetPresenter;
            }
        }

        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter = null;
        public ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            get
            {
                if (this._cnWaybillCodeGetPresenter == null)
                {
                    this._cnWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>();
                }
                return this._cnWaybillCodeGetPresenter;
            }
        }

        private IEditMerchantCodePresenter _editMerchantCodePresenter = null;
        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get
            {
                if (this._editMerchantCodePresenter == null)
                {
                    this._editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>();
                }
                return this._editMerchantCodePresenter;
            }
        }

        //菜鸟电子面单拆单管理
        private ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter = null;
        /// <summary>
        /// Resolved through ObjectGetter on first access and cached like the other child
        /// presenters.
        /// </summary>
        public ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            get
            {
                if (this._logisticsSplitSinglePrintPresenter == null)
                {
                    this._logisticsSplitSinglePrintPresenter = ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>();
                }
                return this._logisticsSplitSinglePrintPresenter;
            }
        }

        //打印列表处理类
        private IOrderListPresenter _orderListPresenter = null;
        /// <summary>
        /// Resolved on first access and cached.
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (this._orderListPresenter == null)
                {
                    this._orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return this._orderListPresenter;
            }
        }

        //菜鸟打印类
        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter = null;
        /// <summary>
        /// Resolved on first access and cached.
        /// </summary>
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get
            {
                if (this._orderPrintByCaiNiaoPresenter == null)
                {
                    this._orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
                }
                return this._orderPrintByCaiNiaoPresenter;
            }
        }

        /// <summary>
        /// Backing field for DefaultProvincePresenter; getTempIdByBillorder reads the ship
        /// templates through that property.
        /// </summary>
        private IDefaultProvincePresenter _defaultProvincePresenter = null;

        //默认省份设置Presenter
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (this._defaultProvincePresenter == null)
                {
                    this._defaultProvincePresenter = ObjectGetter.GetPresenter<IDefaultProvincePresenter>();
                }
                return this._defaultProvincePresenter;
            }
        }

        /// <summary>
        /// Backing field for the presenter that fills the ship-template / logistics-template /
        /// logistics-number section of several dialogs.
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter = null;
        //发货模板、物流模板、物流单号设置
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (this._shipTmpAndLogisticNoPresenter == null)
                {
                    this._shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return this._shipTmpAndLogisticNoPresenter;
            }
        }

        /// <summary>
        /// Backing field for the shipper-chooser presenter; every Start method except
        /// StartLogisticsPrintSetView starts it with the distinct shop ids.
        /// </summary>
        private IChooseSalerPresenter _chooseSalerPresenter = null;

        //选择发货人
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get
            {
                if (this._chooseSalerPresenter == null)
                {
                    this._chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return this._chooseSalerPresenter;
            }
        }
        /// <summary>
        /// Backing field for the printer-and-template chooser, started only by the delivery-related
        /// dialogs.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter = null;

        //选择打印机和打印模板
        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            get
            {
                if (this._choosePrinterAndTmpPresenter == null)
                {
                    this._choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }
                return this._choosePrinterAndTmpPresenter;
            }
        }
        /// <summary>
        /// Backing field for the print settings presenter, resolved on first access.
        /// </summary>
        private IPrintSetPresenter _printSetPresenter = null;

        //打印基础设置
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (this._printSetPresenter == null)
                {
                    this._printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return this._printSetPresenter;
            }
        }

        /// <summary>
        /// Backing field for the invoice template presenter, resolved on first access.
        /// </summary>
        IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter = null;

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (this._invoiceTemplateManagePresenter == null)
                {
                    this._invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return this._invoiceTemplateManagePresenter;
            }
        }
        /// <summary>
        /// Backing field for the presenter exposed as AddDzmdInfoPresenter, resolved on first
        /// access.
        /// </summary>
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter = null;

        //菜鸟电子面单打印决定单数
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get
            {
                if (this._addDzmdInfoPresenter == null)
                {
                    this._addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                }
                return this._addDzmdInfoPresenter;
            }
        }

        /// <summary>
        /// Backing field for the presenter exposed as AddKdInfoPresenter, resolved on first access.
        /// </summary>
        private IAddKdInfoPresenter _addKdInfoPresenter = null;

        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if (this._addKdInfoPresenter == null)
                {
                    this._addKdInfoPresenter = ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
                }
                return this._addKdInfoPresenter;
            }
        }

        /// <summary>
        /// Backing field for the presenter exposed as LogisticsAddressReachablePresenter, resolved
        /// on first access.
        /// </summary>
        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter = null;

        public ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            get
            {
                if (this._logisticsAddressReachablePresenter == null)
                {
                    this._logisticsAddressReachablePresenter = ObjectGetter.GetPresenter<ILogisticsAddressReachablePresenter>();
                }
                return this._logisticsAddressReachablePresenter;
            }
        }

        /// <summary>
        /// 打开打印物流单页面(单据类型为物流手工)
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // The view receives the orders before any sub-presenter is started, so its sub-views
            // exist and hold the order data when the presenters fill them.
            LogisticsSinglePrintView.InitView(billOrderList);
            //初始化发货人页面
            IList<int> shopIdList = new List<int>();
            // Builds the distinct shop ids in order of first appearance, e.g. orders with Shopid
            // 3, 5, 3 give [3, 5]. An empty order list gives an empty list.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, shopIdList);
            // Reads the DefaultProvinceCheck user setting, with "false" as the fallback, to decide
            // whether a template is preselected by province.
            bool hasProvinceUserId = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));
            //设置是否加载省份对应的发货模板
            if (!hasProvinceUserId)
            {
                // With the setting off, the template section starts with no preselected template.
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                //初始化发货模板、物流模板、物流单号 页面
                int tempId = getTempIdByBillorder(billOrderList[0]);
                // A result of 0 means no template's province list matched, so the section starts
                // without a preselection. Only the first order's district decides the template for
                // the whole batch, so the list must be non-empty when the setting is on.
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false, tempId);
                }
            }
            // Shown last so the dialog opens with the shipper and template sections already
            // started.
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 打开批量改打印信息页面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            //初始化发货人页面
            IList<int> shopIdList = new List<int>();
            // Unlike the other Start methods, this one neither passes the orders to a view nor
            // shows a dialog. It only starts the shipper chooser and the template section of
            // BatchEditPrintInfoView.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(BatchEditPrintInfoView.ChooseSalerView1, shopIdList);
            //初始化发货模板、物流模板、物流单号 页面
            bool hasProvinceUserId = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));
            //设置是否加载省份对应的发货模板
            if (!hasProvinceUserId)
            {
                // Same flags as in StartLogisticsSingleView, but targeting the batch-edit view's
                // ViewShip section.
                ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                //初始化发货模板、物流模板、物流单号 页面
                int tempId = getTempIdByBillorder(billOrderList[0]);
                // As in StartLogisticsSingleView, 0 means no province match and the first order
                // decides the preselected template.
                if (tempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(BatchEditPrintInfoView.ViewShip, true, false, false, tempId);
                }
            }             
        }

        /// <summary>
        /// 根据省份和物流取得发货模板ID
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private int getTempIdByBillorder(Bill_order order)
        {
            //取得物流模板信息
            IList<Sys_shipTemplate> Temps = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            // Returns the Id of the first template whose province list matches, and 0 when none
            // does. The search scans the templates in the order returned and stops at the first
            // hit.
            int tempId = 0;
            // Each Provinces value is split on ';' with empty entries dropped. For example,
            // "Zhejiang;Jiangsu;" yields ["Zhejiang", "Jiangsu"], so an order whose
            // Receiverdistrict is "Jiangsu Nanjing" matches on the second entry.
            foreach (Sys_shipTemplate temp in Temps)
            {
                // Provinces holds names separated by semicolons; empty entries are dropped.
                string[] ttemp = temp.Provinces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in ttemp)
                {
                    // This is a substring test, so an entry matches if it appears anywhere in the
                    // district text, not only as a whole word.
                    if (order.Receiverdistrict.IndexOf(str) >= 0)
                    {
                        tempId = temp.Id;
                        // Leaves the inner loop once a province matches; the check below then ends
                        // the outer loop.
                        break;
                    }
                }
                // The stop condition tests the Id, so a matching template whose Id is 0 looks like
                // no match and the search goes on.
                if (tempId != 0) break;
            }
            return tempId;
        }

        /// <summary>
        /// 打开批量打印发货物流页面(批量单据类型为物流手工)
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // Batch logistics dialog: after the view gets the orders, only the shipper chooser is
            // started. No template section or printer chooser is started here.
            LogisticsPluralityPrintView.InitView(billOrderList);
            //初始化发货人页面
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
        /// 打开打印物流单和快递单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // Single-order delivery-plus-logistics dialog: starts the shipper chooser, the
            // template section (no preselection) and the printer chooser, in that order, before
            // showing.
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            //初始化发货人页面
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopIdList);
            //初始化发货模板、物流模板、物流单号 页面
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            // The printer-and-template chooser is started after the shipper and template sections
            // and before the dialog is shown.
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 打开批量打印发货和物流页面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // Batch delivery-plus-logistics dialog: starts the shipper and printer choosers but no
            // template section.
            DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            //初始化发货人页面
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopIdList);
            // Started after the shipper chooser so both sub-views are ready when ShowDialog opens
            // the dialog.
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// 打开打印发货单页面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            // Delivery-slip dialog: gets the orders, then starts the shipper chooser and the
            // printer chooser before it is shown.
            DeliveryPrintView.InitView(billOrderList);
            //初始化发货人页面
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
        /// 打开发货打印设置界面
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            // Settings dialog: no shipper chooser is started. The template section is started with
            // the second flag set to true, unlike the true, false, false used by the other
            // dialogs.
            LogisticsPrintSetView.InitView(billOrderList);
            ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);
            LogisticsPrintSetView.ShowDialog();
        }

        /// <summary>
        /// 取得市区的districtId
        /// </summary>
        /// <param name="City"></param>
        /// <param name="District"></param>
        /// <returns></returns>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            //取得所有的市
            IList<Sys_sysDistrict> CitytList = ToolServer.BaseData.GetDistrictByParentName(1, City);
            // Returns an empty string when the city lookup gives null or no rows, or when no row's
            // District equals the given name. Otherwise it returns that row's Districtcode.
            if (CitytList != null && CitytList.Count > 0)
            {
                // Find returns the first row whose District is exactly equal to the argument; a
                // case or spacing difference means no match.
                Sys_sysDistrict districtinfo = CitytList.ToList().Find(p => p.District == District);
                if (districtinfo != null)
                {
                    return districtinfo.Districtcode;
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
        /// Converts the given id through ToolServer.BaseData and returns the resulting company's
        /// Value, or string.Empty when the conversion yields null.
        /// </summary>
        private string GetShipCompanyCode(int id)
        {
            //取得菜鸟物流备注对应的物流编码，先取得菜鸟对应的物流ID，在取得其对应的物流编码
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

        /// <summary>
        /// Win32 LoadLibrary, which returns a module handle or IntPtr.Zero on failure. SetLastError
        /// = true lets Marshal.GetLastWin32Error report why the load failed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

        /// <summary>
        /// Win32 GetProcAddress takes a handle from LoadLibrary and an ANSI export name (hence
        /// LPStr), and returns IntPtr.Zero when the export is not found.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);

        /// <summary>
        /// Win32 FreeLibrary decrements the module's load count. Each successful LoadLibrary needs
        /// one matching call before the module can unload, and any function pointer taken from it
        /// must not be used afterwards.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
