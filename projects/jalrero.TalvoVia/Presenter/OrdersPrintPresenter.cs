/*
 * Drives the order-printing screens. It opens the single, batch and delivery print views and fills
 * them through sub-presenters. It also runs the flows that check whether a carrier reaches each
 * order's address, obtain waybill numbers, print or preview, and cancel or replace numbers. A
 * print flow usually goes: SaveOrder on the seller chooser, an optional reachability check whose
 * dialog can drop flagged orders, grouping and carrier saving through
 * ShipTmpAndLogisticNoPresenter, a service call that prints or previews, and a usage count upload.
 * Views and sub-presenters are built on first access and cached in fields, and much state travels
 * through user config entries. Waybill services return results on Bill_orders copies, which are
 * copied back onto the Bill_order objects by order code.
 */
using IPrintSetPresenter = jalrero.TalvoVia.IPresenter.IPrintSetPresenter;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Threading;
using StringUtil = Renrafen.CommonUtil.StringUtil;

using jalrero.TalvoVia.IView;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.IPresenter;
using Top.Api.Domain;
using Top.Api.Request;
using Renrafen.ToolBox.Tool.Taobao;
using Top.Api.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.DzmdInfo.Common;
using System.Runtime.InteropServices;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.Enum;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// Acts as the presenter behind the print views; most views it creates get this instance as
    /// their Presenter, so their events call back into the public methods here.
    /// </summary>
    public class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Services handed in by the constructor; they are the only dependencies set at
        /// construction, and everything else is resolved later on first use.
        /// </summary>
        IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        jalrero.TalvoVia.IService.IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        jalrero.TalvoVia.IService.IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        jalrero.TalvoVia.IService.IPrintSetService _printSetService;
        jalrero.TalvoVia.IService.IManageDeleveryService _manageDeleveryService;
        jalrero.TalvoVia.IService.IOrderListService _orderListService;

        /// <summary>
        /// Wait handles of the worker threads started by SmartCheckProvince; a new list replaces
        /// this one on every check, and WaitAllThreadListClose blocks on it.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits = null;

        jalrero.TalvoVia.IService.IGetGoodsPrintService _getGoodsPrintService;

        jalrero.TalvoVia.IService.IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// Cached view instances, each built by its property on first read; LogisticsChangeView and
        /// DeliveryAndLogisticChangeView set some of them back to null so the next read builds a
        /// fresh view.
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

        /// <summary>
        /// Cached sub-presenters, each resolved through ObjectGetter by its property on first read
        /// and then reused, so state such as the chosen template or printer persists between calls.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;

        /// <summary>
        /// Cached like the presenters above; DefaultProvincePresenter supplies the province lists
        /// that decide template preselection and the province reachability test.
        /// </summary>
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IOrderPrintByCaiNiaoPresenter _orderPrintByCaiNiaoPresenter;

        /// <summary>
        /// Resolved lazily like the others and used only to look orders up by order code.
        /// </summary>
        private IOrderListPresenter _orderListPresenter;

        /// <summary>
        /// Presenters for split printing, address reachability and the two waybill sources (branch
        /// network and TMS), each resolved once on first use.
        /// </summary>
        private ILogisticsSplitSinglePrintPresenter _logisticsSplitSinglePrintPresenter;
        private ILogisticsAddressReachablePresenter _logisticsAddressReachablePresenter;
        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
        private IWdWaybillCodeGetPresenter _wdWaybillCodeGetPresenter;

        /// <summary>
        /// Opened by CancelMailNo when a carrier's saved account settings are incomplete.
        /// </summary>
        private IAddKdInfoPresenter _addKdInfoPresenter;

        private System.Threading.Thread thread;

        /// <summary>
        /// Only services are injected; views and sub-presenters stay null here and come into being
        /// when a property is first read.
        /// </summary>
        public OrdersPrintPresenter(jalrero.TalvoVia.IService.IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService,
            IOrdersPrintDeliveryService ordersPrintDeliveryService,
            jalrero.TalvoVia.IService.IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService,
            jalrero.TalvoVia.IService.IPrintSetService printSetService,
            jalrero.TalvoVia.IService.IManageDeleveryService manageDeleveryService,
            jalrero.TalvoVia.IService.IOrderListService orderListService,
            jalrero.TalvoVia.IService.IGetGoodsPrintService getGoodsPrintService,
            jalrero.TalvoVia.IService.IBatchEditPrintInfoService batchEditPrintInfoService
            )
        {
            #region 初始化Services
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            this._ordersPrintDeliveryService = ordersPrintDeliveryService;
            this._ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._orderListService = orderListService;
            this._getGoodsPrintService = getGoodsPrintService;
            this._batchEditPrintInfoService = batchEditPrintInfoService;
            #endregion
        }

        /// <summary>
        /// Unlike most print views, this one is created without a Presenter link; assigning null
        /// through the setter makes the next read build a new view.
        /// </summary>
        public BatchEditPrintInfoView BatchEditPrintInfoView
        {
            get
            {
                // Lazy creation: the first read builds the view, later reads return the same
                // instance until the setter replaces it.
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
        /// The reachability dialog; because one instance is reused, ReturnValue and ReturnDic read
        /// right after showView come from the dialog that was just shown.
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            set
            {
                this._provincesOrderListView = value;
            }
            get
            {
                // Built without a Presenter link; the print flows drive it only through showView
                // and its return properties.
                if (this._provincesOrderListView == null)
                {
                    this._provincesOrderListView = new ProvincesOrderListView();
                }
                return this._provincesOrderListView;
            }
        }

        /// <summary>
        /// The single logistics view; the first read wires it back to this presenter, and
        /// LogisticsChangeView nulls the field so the next read starts over.
        /// </summary>
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            set
            {
                this._logisticsSinglePrintView = value;
            }
            get
            {
                // Presenter is set only when the view is created here, so a view assigned through
                // the setter keeps whatever Presenter it already had.
                if (this._logisticsSinglePrintView == null)
                {
                    this._logisticsSinglePrintView = new LogisticsSinglePrintView();
                    this._logisticsSinglePrintView.Presenter = this;
                }
                return this._logisticsSinglePrintView;
            }
        }


        /// <summary>
        /// The batch logistics view; LogisticsChangeView drops it when switching to batch mode, so
        /// StartLogisticsPluralityView then works on a new instance.
        /// </summary>
        public LogisticsPluralityPrintView LogisticsPluralityPrintView
        {
            set
            {
                this._logisticsPluralityPrintView = value;
            }
            get
            {
                if (this._logisticsPluralityPrintView == null)
                {
                    this._logisticsPluralityPrintView = new LogisticsPluralityPrintView();
                    this._logisticsPluralityPrintView.Presenter = this;
                }
                return this._logisticsPluralityPrintView;
            }
        }

        /// <summary>
        /// The delivery-note view, wired back to this presenter on creation like the logistics
        /// views.
        /// </summary>
        public DeliveryPrintView DeliveryPrintView
        {
            set
            {
                this._deliveryPrintView = value;
            }
            get
            {
                if (this._deliveryPrintView == null)
                {
                    this._deliveryPrintView = new DeliveryPrintView();
                    this._deliveryPrintView.Presenter = this;
                }
                return this._deliveryPrintView;
            }
        }

        /// <summary>
        /// The combined delivery and logistics single view; DeliveryAndLogisticChangeView clears
        /// this field before rebuilding it.
        /// </summary>
        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            set
            {
                this._deliveryAndLogisticsSinglePrintView = value;
            }
            get
            {
                if (this._deliveryAndLogisticsSinglePrintView == null)
                {
                    this._deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    this._deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return this._deliveryAndLogisticsSinglePrintView;
            }
        }

        /// <summary>
        /// The combined batch view; also the target of message display in the batch print and
        /// preview methods.
        /// </summary>
        public DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView
        {
            set
            {
                this._deliveryAndLogisticsPluralityPrintView = value;
            }
            get
            {
                if (this._deliveryAndLogisticsPluralityPrintView == null)
                {
                    this._deliveryAndLogisticsPluralityPrintView = new DeliveryAndLogisticsPluralityPrintView();
                    this._deliveryAndLogisticsPluralityPrintView.Presenter = this;
                }
                return this._deliveryAndLogisticsPluralityPrintView;
            }
        }

        /// <summary>
        /// The custom print-set view; the Dzmd and TMS batch paths refresh its grid for previews
        /// and close it before printing.
        /// </summary>
        public LogisticsPrintSetView LogisticsPrintSetView
        {
            set
            {
                this._logisticsPrintSetView = value;
            }
            get
            {
                // Created and linked on first read like the other print views.
                if (this._logisticsPrintSetView == null)
                {
                    this._logisticsPrintSetView = new LogisticsPrintSetView();
                    this._logisticsPrintSetView.Presenter = this;
                }
                return this._logisticsPrintSetView;
            }
        }


        /// <summary>
        /// Lists failure messages; each use calls Start with the text and then ShowDialog.
        /// </summary>
        public ShowLogisticsNoRecordView ShowLogisticsNoRecordView
        {
            set
            {
                this._showLogisticsNoRecordView = value;
            }
            get
            {
                // Built without a Presenter link, as it only displays text.
                if (this._showLogisticsNoRecordView == null)
                {
                    this._showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                }
                return this._showLogisticsNoRecordView;
            }
        }

        /// <summary>
        /// 网点物流N面单，根据地址获取物流单号
        /// </summary>
        public IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter
        {
            // Used by LogisticsPrintedViewDzmd and GetNewDzmdCodeLogic for branch-network
            // waybills.
            get
            {
                if (this._wdWaybillCodeGetPresenter == null)
                {
                    // The instance is kept after the first resolve, so every call here talks to
                    // the same presenter object.
                    this._wdWaybillCodeGetPresenter = ObjectGetter.GetPresenter<IWdWaybillCodeGetPresenter>();
                }
                return this._wdWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// TMS物流单号,订单号获取
        /// </summary>
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            // Used by TMSPrint, TMSDisCard and TMSNewWaybillCodeGet.
            get
            {
                if (this._tmsWaybillCodeGetPresenter == null)
                {
                    this._tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return this._tmsWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 快递是否达到地区
        /// </summary>
        public ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter
        {
            // Supplies SmartCheckProvinceWithBill, the reachability check most print flows use.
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
        /// 打印拆分后的单子
        /// </summary>
        public ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter
        {
            // Only StartSplitLogisticsSingleView uses it.
            get
            {
                if (this._logisticsSplitSinglePrintPresenter == null)
                {
                    this._logisticsSplitSinglePrintPresenter = ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>();
                }
                return this._logisticsSplitSinglePrintPresenter;
            }
        }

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

        /// <summary>
        /// 获取菜鸟电子面单
        /// </summary>
        public IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter
        {
            get
            {
                // Used for the Cainiao state check, waybill requests, cancellation and the TMS
                // settings view.
                if (this._orderPrintByCaiNiaoPresenter == null)
                {
                    this._orderPrintByCaiNiaoPresenter = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>();
                }
                return this._orderPrintByCaiNiaoPresenter;
            }
        }


        /// <summary>
        /// 获取国家默认快递
        /// </summary>
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            // Provides template lists and province names used for preselection and the province
            // check.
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
        /// 快递公司、模板、物流单号、面单尺寸、显示内容功能接口
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            // Every print flow reads ShipTemplate from this one cached instance, so they all see
            // the template state it currently holds.
            get
            {
                if (this._shipTmpAndLogisticNoPresenter == null)
                {
                    // Resolved once; the template and numbering calls in this class all go through
                    // this instance.
                    this._shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return this._shipTmpAndLogisticNoPresenter;
            }
        }
        /// <summary>
        /// 选择卖家功能接口
        /// </summary>
        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            // The getter name starts with an underscore while the backing field is
            // _chooseSalerPresenter; both refer to the same cached presenter.
            get
            {
                if (this._chooseSalerPresenter == null)
                {
                    this._chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return this._chooseSalerPresenter;
            }
        }

        public IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter
        {
            // Source of Printer and InvoiceTmp read by the delivery print and preview methods.
            get
            {
                if (this._choosePrinterAndTmpPresenter == null)
                {
                    this._choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>();
                }
                return this._choosePrinterAndTmpPresenter;
            }
        }

        public IPrintSetPresenter PrintSetPresenter
        {
            // Opened by the change-view methods before they read the saved print setting.
            get
            {
                if (this._printSetPresenter == null)
                {
                    this._printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return this._printSetPresenter;
            }
        }

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                // Opened by StartInvoiceTemplateManageView with a template name.
                if (this._invoiceTemplateManagePresenter == null)
                {
                    this._invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>();
                }
                return this._invoiceTemplateManagePresenter;
            }
        }

        /// <summary>
        /// 加单获取签到
        /// </summary>
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            // Opened when an SF-style print has no saved MonthAccount or CardNumber, and its
            // BuyDzOrderPrint runs when no subscription exists.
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
        /// 网点物流加单获取签到
        /// </summary>
        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            // Opened by CancelMailNo to collect missing account details.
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
        /// 单条订单快递面单打印操作
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // The view receives the orders before the choosers are started on its embedded
            // controls, and it is shown only after all choosers are bound.
            this.LogisticsSinglePrintView.InitView(billOrderList);

            // Distinct shop ids in first-seen order, e.g. shops 3, 5, 3 give [3, 5]; the seller
            // chooser is started with them.
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.LogisticsSinglePrintView.ChooseSalerView1, shopIdList);

            // With the DefaultProvinceCheck setting true, the template is preselected from the
            // first order's receiver district alone; the other orders do not affect the choice. A
            // missing setting reads as false.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));

            if (!isCheck)
            {
                this.ShipTmpAndLogisticNoPresenter.Start(this.LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                // This branch reads billOrderList[0], so it needs at least one order.
                int tempId = getTempIdByBillorder(billOrderList[0]);

                // 0 means no template's province list matched, so Start runs without a preselected
                // template.
                if (tempId == 0)
                {
                    this.ShipTmpAndLogisticNoPresenter.Start(this.LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    this.ShipTmpAndLogisticNoPresenter.Start(this.LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false, tempId);
                }
            }
            // Shown only after InitView and both choosers have run.
            this.LogisticsSinglePrintView.ShowDialog();
        }
        /// <summary>
        /// 通过订单地址获取快递
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private int getTempIdByBillorder(Bill_order order)
        {
            // Takes the first template, in the order GetNotNullUsesShipTemplate returns them,
            // whose ';'-separated Provinces contains an entry found anywhere in Receiverdistrict,
            // e.g. Provinces "P1;P2" with district "P2 C7" gives that template's Id. An empty
            // entry, as a trailing ';' leaves, matches any district because IndexOf of an empty
            // string returns 0.
            IList<Sys_shipTemplate> tempList = this.DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int tempId = 0;
            foreach (Sys_shipTemplate temp in tempList)
            {
                string[] provinceList = temp.Provinces.Split(new char[] { ';' });
                foreach (string province in provinceList)
                {
                    // Substring test, so a province name only needs to occur somewhere in the
                    // district text.
                    if (order.Receiverdistrict.IndexOf(province) >= 0)
                    {
                        tempId = temp.Id;
                        break;
                    }
                }
                // The outer loop stops at the first template with a match; 0 doubles as the
                // not-found value.
                if (tempId != 0)
                {
                    break;
                }
            }
            return tempId;
        }
        /// <summary>
        /// 多条处理订单的快递面单打印操作，如淘宝一次多条处理发货的订单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // The batch view only gets the seller chooser; no template chooser is started for it
            // here.
            this.LogisticsPluralityPrintView.InitView(billOrderList);

            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.LogisticsPluralityPrintView.ChooseSalerView1, shopIdList);

            // Shown once InitView and the seller chooser are done.
            this.LogisticsPluralityPrintView.ShowDialog();
        }
        /// <summary>
        /// 开始带快递单的发货单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // All three choosers are started here: seller, template and waybill, then printer and
            // invoice template.
            this.DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);

            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopIdList);
            // No template preselection here, whatever DefaultProvinceCheck says, unlike
            // StartLogisticsSingleView.
            this.ShipTmpAndLogisticNoPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            // The printer chooser bound here supplies the Printer and InvoiceTmp that the delivery
            // print calls read later.
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            this.DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }
        /// <summary>
        /// 开始带快递单的批量发货单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // The batch combined view gets the seller and printer choosers but no template
            // chooser.
            this.DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);

            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopIdList);
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            this.DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }
        /// <summary>
        /// 开始单个订单发货单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            // Delivery-note-only view: seller and printer choosers, no template chooser.
            this.DeliveryPrintView.InitView(billOrderList);

            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.DeliveryPrintView.ChooseSalerView1, shopIdList);

            // Binds the printer chooser whose Printer and InvoiceTmp DeliveryPrinted and
            // DeliveryPrintedView use.
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryPrintView.ChoosePrinterAndTmpView1);
            this.DeliveryPrintView.ShowDialog();
        }


        /// <summary>
        /// 开始自定义打印快递面单,定制版:
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            // Only the template chooser is started for this view; no seller chooser is bound to
            // it.
            this.LogisticsPrintSetView.InitView(billOrderList);

            // The second flag is true here while the other views pass false; its meaning lies in
            // ShipTmpAndLogisticNoPresenter.
            this.ShipTmpAndLogisticNoPresenter.Start(this.LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);

            this.LogisticsPrintSetView.ShowDialog();
        }


        /// <summary>
        /// 开始批量订单操作视图,定制版:
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartBatchEditView(IList<Bill_order> billOrderList)
        {
            // Binds the seller and template choosers to BatchEditPrintInfoView's controls; this
            // method neither calls InitView nor shows the view.
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            this._ChooseSalerPresenter.Start(this.BatchEditPrintInfoView.ChooseSalerView1, shopIdList);

            // Same DefaultProvinceCheck rule as the single logistics view, applied to the batch
            // edit view's ViewShip control.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));

            if (!isCheck)
            {
                this.ShipTmpAndLogisticNoPresenter.Start(this.BatchEditPrintInfoView.ViewShip, true, false, false);
            }
            else
            {
                // Reads the first order, so this branch needs a non-empty list.
                int tempId = getTempIdByBillorder(billOrderList[0]);

                if (tempId == 0)
                {
                    this.ShipTmpAndLogisticNoPresenter.Start(this.BatchEditPrintInfoView.ViewShip, true, false, false);
                }
                else
                {
                    this.ShipTmpAndLogisticNoPresenter.Start(this.BatchEditPrintInfoView.ViewShip, true, false, false, tempId);
                }
            }
        }


        /// <summary>
        /// 加载省市区地址
        /// </summary>
        /// <param name="City"></param>
        /// <param name="District"></param>
        /// <returns></returns>
        private string GetDistrictidByCityAndDistrict(string City, string District)
        {

            // Looks up the children of the named city and returns the Districtcode of the child
            // whose District equals the given name exactly; "" when the city has no children or
            // none matches.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> d = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, City);

            // A null or empty child list gives "" without searching.
            if (d != null && d.Count > 0)
            {
                // The list is cast to List so Find can be used; names are compared with ==, so
                // spacing and spelling must match exactly.
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict details = (d as List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>).Find(p => p.District == District);

                if (details != null)
                {
                    return details.Districtcode;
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
        /// 根据快递ID 获取对应的letter
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // Maps the system carrier id to its Taobao-side record and returns Value, the code
            // compared with partner CompanyCode and with the codes CheckRemark collects; empty
            // when no mapping exists.
            Renrafen.ToolBox.DbEntity.Sys_sysShipCompany d = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(id, (int)Renrafen.ToolBox.Common.SysSource.Taobao);

            return d != null ? d.Value : string.Empty;
        }


        /// <summary>
        /// 检测快递
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            // Asks Taobao which partners serve this order's route and returns the one belonging to
            // the template's carrier.
            LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            // The service type is fixed to "online" for every request built here.
            req.ServiceType = "online";
            // SourceId is set only for an order with a delivery address id; 0 leaves it unset.
            if (order.Deliveryaddressid != 0)
            {
                // City and district come from the seller's delivery address record; a missing
                // record leaves both names empty before the lookup.
                Bill_deliveryAddress d = this._ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string city = string.Empty;
                string region = string.Empty;
                if (d != null)
                {
                    if (!string.IsNullOrEmpty(d.City))
                    {
                        city = d.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(d.District))
                    {
                        region = d.District.Trim();
                    }
                }
                // Trimmed names go to the exact-name lookup, whose "" result is still assigned as
                // SourceId.
                string sourceId = GetDistrictidByCityAndDistrict(city, region);

                req.SourceId = sourceId;
            }

            // Despite its name, this holds the code of the receiver district itself, at whatever
            // level that district is.
            String province = string.Empty;

            // GetDistrictById is called twice: once to test for null and once to read the code.
            if (Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                province = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }

            // TargetId stays unset when the receiver district is unknown.
            if (!string.IsNullOrEmpty(province))
            {
                req.TargetId = province;
            }

            // The request is sent with the order's Shopid, so the shop's own API access is used.
            LogisticsPartnersGetResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);

            // Only the partner whose CompanyCode equals the template carrier's code is returned.
            string cpName = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);

            foreach (LogisticsPartner p in response.LogisticsPartners)
            {
                if (p.Partner.CompanyCode == cpName)
                {
                    return p;
                }
            }


            // Null means the template's carrier was not among the partners; SmartCheck treats that
            // as unreachable.
            return null;
        }


        /// <summary>
        /// 快递面单打印操作
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            // Every later step works on the list SaveOrder returns, not on the argument; true is
            // passed on the print paths, false on previews.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList,true);

            // The setting means "skip the check": true under NotCheckProvince/CheckProvince skips
            // it, and a missing value reads as false, so the check runs.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (!isCheck)
            {

                // The reachability presenter works on Bill_orders copies and returns object[5]:
                // reasons, partner details and pass/fail flags keyed by Bill_orders, a list of
                // Bill_order, and the flagged count.
                object[] result = this.LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);



                // The slots are read by position, so the presenter's array layout must stay in
                // this order.
                Dictionary<Bill_orders, string> newReasonDic = result[0] as Dictionary<Bill_orders, string>;

                Dictionary<Bill_orders, LogisticsPartner> newRemarkDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;

                Dictionary<Bill_orders, bool> newDicList = result[2] as Dictionary<Bill_orders, bool>;

                IList<Bill_order> temIList = result[3] as IList<Bill_order>;

                // Zero flagged orders means the dialog is skipped and every order goes on.
                int wrongNums = DataConvert.ToInt(result[4]);

                // The first conversion creates the Bill_order keys and the other two reuse them by
                // Ordercode, so an order has one key object in all three maps; orders with no
                // reason drop out of the other two.
                Dictionary<Bill_order, string> reasonDic = this.ConvertDic(newReasonDic);
                Dictionary<Bill_order, LogisticsPartner> remarkDic = this.ConvertDic(reasonDic, newRemarkDic);
                Dictionary<Bill_order, bool> dicList = this.ConvertDic(reasonDic, newDicList);


                // The dialog appears only when something was flagged.
                if (wrongNums > 0)
                {

                    this.ProvincesOrderListView.showView(dicList, remarkDic, reasonDic, true);

                    // ReturnValue decides what happens: "PRINTALL" keeps every order, "PRINTRIGHT"
                    // removes the orders listed in ReturnDic, and any other value ends the method
                    // without printing.
                    string returnValue = this.ProvincesOrderListView.ReturnValue;

                    if (returnValue != "PRINTALL")
                    {
                        if (returnValue == "PRINTRIGHT")
                        {


                            Dictionary<Bill_order, bool> returnDic = this.ProvincesOrderListView.ReturnDic;

                            // Every key of ReturnDic is removed whatever its bool value. Matching
                            // is by Id because the keys are converted copies, not the objects in
                            // _billOrderList.
                            foreach (Bill_order o in returnDic.Keys)
                            {
                                foreach (Bill_order billOrder in _billOrderList)
                                {
                                    if (billOrder.Id == o.Id)
                                    {
                                        // The break right after Remove stops enumerating the list
                                        // as soon as it changes.
                                        _billOrderList.Remove(billOrder);
                                        break;
                                    }
                                }

                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                //不符合规则的没有
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    // Reached when removal or SaveOrder left no orders; the method stops here
                    // without printing or uploading a count.
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = temIList;
                    return;
                }

            }

            string ErrorMsg = string.Empty;
            // Groups the orders and assigns waybill numbers; a non-empty ErrorMsg skips printing
            // but not the count upload at the end.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out ErrorMsg);

            if (string.IsNullOrEmpty(ErrorMsg))
            {
                string _msg;
                // Keeps a short history of print times in the MLSPrintTime setting, a ','-joined
                // list of yyyy-MM-dd HH:mm:ss stamps. From an empty setting the first write is
                // ",T1", because Split of "" yields one empty entry.
                String MLSPrintTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");

                // Splitting on ',' counts the stored stamps, the empty first entry included.
                string[] MLSprintTimeArray = MLSPrintTime.Split(new char[] { ',' });

                // With more than five entries the oldest is dropped before the new stamp goes on,
                // so the list settles at six: ",T1,T2,T3,T4,T5" (six entries, the first empty)
                // becomes "T1,T2,T3,T4,T5,T6".
                if (MLSprintTimeArray.Length > 5 || ((MLSprintTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200))
                {
                    bool isFrist = true;
                    MLSPrintTime = "";
                    foreach (string time in MLSprintTimeArray)
                    {
                        if (isFrist)
                        {
                            isFrist = false;
                        }
                        else
                        {
                            MLSPrintTime += time + ",";
                        }
                    }
                    // The new stamp goes last, with no trailing comma after it.
                    MLSPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Below the cap the stamp is appended with a leading comma.
                    MLSPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }

                // Trim removes only white space, so a leading comma from the first write stays.
                MLSPrintTime = MLSPrintTime.Trim();
                // Six 19-character stamps and five commas make 119 characters, so this cut to the
                // text after the first comma only acts on a stored value longer than what this
                // history writes.
                if (MLSPrintTime.Length >= 200)
                {
                    MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(new char[] { ',' });
                }
                // Saved before printing, so the stamp is recorded even if the service call below
                // fails.
                ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);
                _msg = string.Empty;
                // The two arguments that the Dzmd flow fills with isCaiNiaoPrint and its
                // Bill_orders groups are false and null on this path.
                this._ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderDic,
                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref _msg);
            }
            else
            {
                // Writes to the _logisticsSinglePrintView field, not the property, so no view is
                // created for the message.
                this._logisticsSinglePrintView.ShowMsg(ErrorMsg);
            }

            // Runs even after a numbering error; the count is the number of orders left after the
            // check.
            UploadPrintedNums(_billOrderList.Count, true);
        }


        /// <summary>
        /// Electronic waybill print or preview through the Cainiao state: after the same
        /// reachability check as LogisticsPrinted, it saves the carrier on the orders, requests
        /// numbers when the state is open, copies results back by Ordercode, stores failures, and
        /// then previews or prints on the view chosen by isSingle, isView and
        /// isLogisticsAndDelivery. When the state is not open it only saves the orders and then
        /// shows quantity tips, prints orders that already have numbers, or calls BuyDzOrderPrint.
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {

            string isCaiNiao = string.Empty;

            if (isCaiNiaoPrint)
            {
                isCaiNiao = "true";
            }
            else
            {
                isCaiNiao = "false";
            }
            // The flag is stored as the text "true" or "false" before anything else, so it is
            // saved even when the method returns early.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiao);

            // true here, as on the other print paths; the returned list replaces the argument from
            // here on.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList,true);

            // Same skip-the-check setting as LogisticsPrinted.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (!isCheck)
            {

                // Same five-slot result and conversion as in LogisticsPrinted.
                object[] result = this.LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);



                Dictionary<Bill_orders, string> newReasonDic = result[0] as Dictionary<Bill_orders, string>;

                Dictionary<Bill_orders, LogisticsPartner> newRemarkDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;

                Dictionary<Bill_orders, bool> newDicList = result[2] as Dictionary<Bill_orders, bool>;

                IList<Bill_order> temIList = result[3] as IList<Bill_order>;

                int wrongNums = DataConvert.ToInt(result[4]);

                Dictionary<Bill_order, string> reasonDic = this.ConvertDic(newReasonDic);
                Dictionary<Bill_order, LogisticsPartner> remarkDic = this.ConvertDic(reasonDic, newRemarkDic);
                Dictionary<Bill_order, bool> dicList = this.ConvertDic(reasonDic, newDicList);


                // A dialog only for flagged orders; "PRINTALL" keeps all orders, "PRINTRIGHT"
                // removes every ReturnDic key, anything else returns.
                if (wrongNums > 0)
                {

                    this.ProvincesOrderListView.showView(dicList, remarkDic, reasonDic, true);

                    string returnValue = this.ProvincesOrderListView.ReturnValue;

                    if (returnValue != "PRINTALL")
                    {
                        if (returnValue == "PRINTRIGHT")
                        {


                            // Keys are removed regardless of their bool value, matched by Id.
                            Dictionary<Bill_order, bool> returnDic = this.ProvincesOrderListView.ReturnDic;

                            foreach (Bill_order o in returnDic.Keys)
                            {
                                foreach (Bill_order billOrder in _billOrderList)
                                {
                                    if (billOrder.Id == o.Id)
                                    {
                                        _billOrderList.Remove(billOrder);
                                        break;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // The user cancelled: the CaiNiaoPrintRecord flag written at the start
                            // stays saved.
                            return;
                        }
                    }
                }
                //不符合规则的没有
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    // No orders left after the check: nothing is grouped, requested or counted.
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = temIList;
                    return;
                }

            }

            // Its value only matters inside the open-state branch, where it decides whether
            // results are processed.
            string ErrorMsg = string.Empty;

            bool isShopError = false;

            // Groups the orders and saves their carrier; the waybill numbers come later from the
            // Cainiao request.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out ErrorMsg);

            #region 菜鸟物流
            // A preview keeps only the first group the dictionary yields, so only that group's
            // numbers are requested and shown.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> tempList = new Dictionary<string, IList<Bill_order>>();
                foreach (string key1 in BillOrderDic.Keys)
                {
                    tempList.Add(key1, BillOrderDic[key1]);
                    break;
                }
                BillOrderDic = tempList;
            }
            //将符合的订单放进集合并查询出出库单号
            Dictionary<string, IList<Bill_orders>> LogisticsOrderDic = new Dictionary<string, IList<Bill_orders>>();

            // Builds the Bill_orders copies that the waybill call fills in; groups left empty are
            // not added.
            IList<int> shopIdList = new List<int>();
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> orderList = new List<Bill_orders>();
                IList<Bill_order> orderList2 = BillOrderDic[key];
                foreach (Bill_order o in orderList2)
                {
                    o.IsCaiNiaoPrint = isCaiNiaoPrint;
                    // IsCaiNiaoPrint is set on the original just before converting, so the copy
                    // carries the flag.
                    Bill_orders isCainiaoOrder = this.GetConvertOrder(o);
                    orderList.Add(isCainiaoOrder);
                }
                if (orderList.Count > 0)
                {
                    LogisticsOrderDic.Add(key, orderList);
                }

                // Distinct shop ids of all grouped orders, used to load the shop records for the
                // state check.
                foreach (Bill_order o3 in orderList2)
                {
                    if (!shopIdList.Contains(o3.Shopid))
                    {
                        shopIdList.Add(o3.Shopid);
                    }
                }
            }

            IList<Sys_shop> shopList = new List<Sys_shop>();
            foreach (int shopId in shopIdList)
            {

                // Shop records go into the list in the order their ids were first seen.
                Sys_shop shopDetail = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);

                shopList.Add(shopDetail);

            }

            // When no ChoiceShop is saved and GetShopsBySys finds no shop for system id 1 nor for
            // 11, _isshop becomes false and the recommendation is shown; _isshop later stops
            // BuyDzOrderPrint from running.
            string shopIdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");

            bool _isshop = true;

            if (string.IsNullOrEmpty(shopIdStr))
            {
                // The second lookup runs only when the first finds no shop.
                int[] jdpt = new int[] { 1 };
                IList<Sys_shop> jdpt1 = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(jdpt);

                if (jdpt1.Count <= 0)
                {
                    int[] pdd = new int[] { 11 };
                    IList<Sys_shop> pdd1 = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(pdd);

                    if (pdd1.Count <= 0)
                    {
                        _isshop = false;
                        // Shown here, early, whenever neither lookup finds a shop.
                        this.LogisticsSinglePrintView.printRecommand();
                    }

                }
            }

            // The state is checked with the first order's carrier id only, so a mixed batch is
            // judged by its first order; this needs a non-empty list.
            CaiNiaoEntity ChioInfo = this.OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shopList, _billOrderList[0].Logisticscompanyid);

            // IsOpen decides between requesting numbers and the fallback branch below.
            if (ChioInfo.IsOpen)
            {
                // For an isSF print with no saved MonthAccount or CardNumber, the info dialog
                // opens first; the waybill request runs afterwards either way.
                if (isSF)
                {
                    string MonthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string CardNumber = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(MonthAccount) || string.IsNullOrEmpty(CardNumber))
                    {
                        // The request below does not wait for a result from this dialog; it simply
                        // runs after it.
                        this.AddDzmdInfoPresenter.Start();
                    }
                }


                // Fills the Bill_orders copies in LogisticsOrderDic with waybill numbers,
                // addresses and a per-order ErrorMsg; the values read back below come from those
                // copies.
                this.OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(LogisticsOrderDic, ChioInfo.SearchList, isShopError, ChioInfo.Branch, ChioInfo.shopID, ChioInfo.IsFenxiao, isCaiNiaoPrint, sysId,ChioInfo.SendAddress, ChioInfo.dicSearchList, ChioInfo.dicBranchList);

                // An error from AutoSaveLogisticCompany skips copy-back, failure handling and
                // printing and only shows the message; the count upload after this block still
                // runs.
                if (string.IsNullOrEmpty(ErrorMsg))
                {
                    // The stamp history is trimmed with the same rule as in LogisticsPrinted.
                    string MLSPrintTime2 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PELRENIXPrintTime", "PELRENIXPrintTime", "");

                    string[] MLSprintTimeArray2 = MLSPrintTime2.Split(new char[] { ',' });

                    if (MLSprintTimeArray2.Length > 5 || ((MLSprintTimeArray2.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200))
                    {
                        bool isFrist = true;
                        MLSPrintTime2 = "";
                        foreach (string time in MLSprintTimeArray2)
                        {
                            if (isFrist)
                            {
                                isFrist = false;
                            }
                            else
                            {
                                MLSPrintTime2 += time + ",";
                            }
                        }
                        MLSPrintTime2 += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        MLSPrintTime2 += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    MLSPrintTime2 = MLSPrintTime2.Trim();
                    if (MLSPrintTime2.Length >= 200)
                    {
                        MLSPrintTime2 = MLSPrintTime2.Substring(MLSPrintTime2.IndexOf(',')).Trim(new char[] { ',' });
                    }
                    // The history is read from the PELRENIXPrintTime key but written to the
                    // MLSPrintTime key, so the two keys do not hold the same history.
                    ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime2);

                    // Each copy's results go onto the original in the same group with the same
                    // Ordercode; matching is by code because the copies are separate objects.
                    foreach (string key in BillOrderDic.Keys)
                    {
                        foreach (string key2 in LogisticsOrderDic.Keys)
                        {
                            if (key2 == key)
                            {
                                IList<Bill_orders> tempOList = LogisticsOrderDic[key2];
                                IList<Bill_order> tempBOList = BillOrderDic[key];

                                foreach (Bill_orders tempO in tempOList)
                                {
                                    foreach (Bill_order tempBO in tempBOList)
                                    {
                                        // Order codes must be unique within a group for this match
                                        // to pair one copy with one original.
                                        if (tempBO.Ordercode == tempO.Ordercode)
                                        {
                                            tempBO.Logisticsno = tempO.Logisticsno;
                                            tempBO.ShortAddress = tempO.ShortAddress;
                                            tempBO.SellShopName = tempO.SellShopName;
                                            tempBO.HTKYDestAddress = tempO.HTKYDestAddress;
                                            tempBO.STODesteAddress = tempO.STODesteAddress;
                                            tempBO.PackageCenterCode = tempO.PackageCenterCode;
                                            tempBO.PackageCenterName = tempO.PackageCenterName;
                                            tempBO.IsPackage = tempO.IsPackage;
                                            tempBO.ShippingBranchName = tempO.ShippingBranchName;
                                            tempBO.ShippingBranchCode = tempO.ShippingBranchCode;
                                            //增加菜鸟云打印物流公司备份
                                            tempBO.CN_ShopID = tempO.CN_ShopID;
                                            tempBO.CN_IsJoin = tempO.CN_IsJoin;
                                            tempBO.CN_IsFenxiao = tempO.CN_IsFenxiao;

                                            //增加菜鸟物流打印的店铺ID
                                            tempBO.PrintedShopId = tempO.PrintedShopId;

                                            tempBO.MonthAccount = tempO.MonthAccount;
                                            tempBO.CardNumber = tempO.CardNumber;
                                            tempBO.PrintBatchTime = tempO.PrintBatchTime;//菜鸟打印批次时间
                                            tempBO.PrintPageIndex = tempO.PrintPageIndex;
                                            tempBO.RouteCode = tempO.RouteCode;//云栈路由码
                                            // The per-order error is carried over too, and drives
                                            // the failure handling below.
                                            tempBO.ErrorMsg = tempO.ErrorMsg;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    // Collects every per-order failure text for one dialog, and stores each failed
                    // order right away.
                    string ErrorMsg2 = string.Empty;

                    foreach (string key in BillOrderDic.Keys)
                    {
                        IList<Bill_order> _BillOrderList = BillOrderDic[key];
                        if (_BillOrderList.Count > 0)
                        {
                            foreach (Bill_order bill in _BillOrderList)
                            {
                                // Orders without an ErrorMsg are left as they are here; the print
                                // service handles them.
                                if (!string.IsNullOrEmpty(bill.ErrorMsg))
                                {
                                    ErrorMsg2 += bill.ErrorMsg + "；";
                                    // A failed order with no waybill number loses its carrier name
                                    // and id before saving.
                                    if (string.IsNullOrEmpty(bill.Logisticsno))
                                    {
                                        bill.Logisticscompany = "";
                                        bill.Logisticscompanyid = 0;
                                        this._orderListService.SaveOrderDetail(bill);
                                    }
                                    else
                                    {
                                        // A failed order that still has a number gets its carrier
                                        // and template back from PPCod when that holds exactly
                                        // four ';' parts, e.g. "c;5;t;9" gives company c, id 5,
                                        // template t and template id 9.
                                        if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                        {
                                            string[] expresss = bill.PPCod.Split(new char[] { ';' });
                                            // Any other part count leaves the fields as they are;
                                            // the order is saved either way.
                                            if (expresss.Length == 4)
                                            {
                                                bill.Logisticscompany = expresss[0];
                                                bill.Logisticscompanyid = DataConvert.ToInt(expresss[1]);
                                                bill.Logisticsprinttmpname = expresss[2];
                                                bill.Logisticsprinttmpid = DataConvert.ToInt(expresss[3]);
                                            }
                                        }
                                        // Saved whether or not PPCod could be parsed.
                                        this._orderListService.SaveOrderDetail(bill);
                                    }
                                }
                            }
                        }
                    }
                    // One dialog lists every failure after all orders are stored.
                    if (!string.IsNullOrEmpty(ErrorMsg2))
                    {
                        // Entries were joined with '；', so trimming ',' leaves the last separator
                        // in place.
                        ErrorMsg2 = ErrorMsg2.Trim(new char[] { ',' });
                        string str = "以下订单获取电子面单失败，请查看订单信息是否有误" +
                                              System.Environment.NewLine + ErrorMsg2;

                        // Start gets the text and ShowDialog then displays it.
                        this.ShowLogisticsNoRecordView.Start(str);
                        this.ShowLogisticsNoRecordView.ShowDialog();

                    }




                    // Routing: single with preview refreshes the chosen single grid and previews;
                    // single alone prints; batch preview refreshes the set view; a batch print
                    // closes the set view and refreshes the batch grid.
                    string _msg = string.Empty;
                    // isSingle picks the service-driven single path; the batch path only refreshes
                    // grids here.
                    if (isSingle)
                    {
                        if (isView)
                        {
                            if (isLogisticsAndDelivery)
                            {
                                this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                            }
                            else
                            {
                                this.LogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                            }
                            // The preview gets isCaiNiaoPrint and the filled copies, unlike the
                            // non-Cainiao preview path.
                            this._ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderDic,
                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                        }
                        else
                        {
                            // Prints with the same arguments as the preview call above.
                            this._ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderDic,
                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                        }
                        if (!string.IsNullOrEmpty(_msg))
                        {
                            // Messages containing "订单编号" get the list dialog; any other text goes
                            // to the single view's message.
                            if (_msg.Contains("订单编号"))
                            {
                                this.ShowLogisticsNoRecordView.Start(_msg);
                                this.ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                            {
                                // Goes through the property, so the single view is created if
                                // needed.
                                this.LogisticsSinglePrintView.ShowMsg(_msg);
                            }
                        }
                    }
                    else
                    {
                        // The batch path does not call the print service here; the batch grid is
                        // only refreshed.
                        if (isView)
                        {
                            this.LogisticsPrintSetView.RefDataGrid(BillOrderDic);
                        }
                        else
                        {
                            // The set view is closed before the batch grid gets the groups.
                            this.LogisticsPrintSetView.Close();
                            this.LogisticsPluralityPrintView.RefDataGrid(BillOrderDic);
                        }
                    }
                }
                else
                {
                    // The field is used directly, so no view is created for the message.
                    this._logisticsSinglePrintView.ShowMsg(ErrorMsg);
                }
                // Counted only on the open-state branch, preview or print.
                UploadPrintedNums(_billOrderList.Count, true);
            }
            else
            {
                // With the state not open every grouped order is stored with the same rule as the
                // failures above: no number clears the carrier, and a number restores it from a
                // four-part PPCod.
                foreach (string itemKey in BillOrderDic.Keys)
                {
                    IList<Bill_order> _BillOrderList = BillOrderDic[itemKey];
                    foreach (Bill_order bill in _BillOrderList)
                    {
                        if (string.IsNullOrEmpty(bill.Logisticsno))
                        {
                            bill.Logisticscompany = "";
                            bill.Logisticscompanyid = 0;
                            this._orderListService.SaveOrderDetail(bill);
                        }
                        else
                        {
                            // Same four-part PPCod restore as in the open branch.
                            if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                            {
                                string[] expresss = bill.PPCod.Split(new char[] { ';' });
                                if (expresss.Length == 4)
                                {
                                    bill.Logisticscompany = expresss[0];
                                    bill.Logisticscompanyid = DataConvert.ToInt(expresss[1]);
                                    bill.Logisticsprinttmpname = expresss[2];
                                    bill.Logisticsprinttmpid = DataConvert.ToInt(expresss[3]);
                                }
                            }
                            this._orderListService.SaveOrderDetail(bill);
                        }
                    }
                }


                // With IsRecommand, any order still lacking a number stops printing and shows
                // QuantityTips; when every order has a number, the same routing as the open branch
                // runs and returns.
                if (ChioInfo.IsRecommand)
                {
                    bool isTishi = false;
                    foreach (string key in BillOrderDic.Keys)
                    {
                        IList<Bill_order> _BillOrderList = BillOrderDic[key];
                        if (_BillOrderList.Count > 0)
                        {
                            foreach (Bill_order bill in _BillOrderList)
                            {
                                // The first group containing an order without a number ends the
                                // search.
                                if (string.IsNullOrEmpty(bill.Logisticsno))
                                {
                                    isTishi = true;
                                    // Names the carrier of that group's first order, not
                                    // necessarily the order that lacked a number.
                                    this.LogisticsSinglePrintView.QuantityTips(_BillOrderList[0].Logisticscompany);
                                    break;
                                }
                            }
                        }
                        if (isTishi)
                        {
                            break;
                        }
                    }
                    // BillOrderDic.Count > 0 keeps an empty grouping away from the print service.
                    if (!isTishi && BillOrderDic.Count > 0)
                    {
                        string _msg = string.Empty;
                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                                }
                                else
                                {
                                    this.LogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                                }
                                this._ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderDic,
                                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                            }
                            else
                            {
                                this._ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderDic,
                                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                            }
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                if (_msg.Contains("订单编号"))
                                {
                                    this.ShowLogisticsNoRecordView.Start(_msg);
                                    this.ShowLogisticsNoRecordView.ShowDialog();
                                    // Each exit here returns before any count upload, unlike the
                                    // open branch.
                                    return;
                                }
                                this.LogisticsSinglePrintView.ShowMsg(_msg);
                                return;
                            }
                        }
                        else
                        {
                            if (isView)
                            {
                                this.LogisticsPrintSetView.RefDataGrid(BillOrderDic);
                                return;
                            }
                            else
                            {
                                this.LogisticsPrintSetView.Close();
                                this.LogisticsPluralityPrintView.RefDataGrid(BillOrderDic);
                                return;
                            }
                        }

                    }
                }
                else if (_isshop)
                {
                    // Reached when the state is not open and not IsRecommand, and only if the shop
                    // lookup above found a shop.
                    this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                }
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds the reason map over Bill_order keys. Each key is a new object from
        /// GetConvertOrder, and the other two overloads reuse these objects, so one order has the
        /// same key in all three maps.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> newDic = new Dictionary<Bill_order, string>();
            foreach (Bill_orders key in dic.Keys)
            {
                // The indexer is used, so two source keys that convert to equal keys keep the
                // later value.
                newDic[this.GetConvertOrder(key)] = dic[key];
            }

            return newDic;
        }

        /// <summary>
        /// Maps partner details onto the keys of reasonDic by Ordercode; an order without a reason
        /// is dropped, and if several reason keys share a code the first one found wins.
        /// </summary>
        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, LogisticsPartner> newDic = new Dictionary<Bill_order, LogisticsPartner>();

            foreach (Bill_orders order in dic.Keys)
            {
                foreach (Bill_order o in reasonDic.Keys)
                {
                    // Linear search over reasonDic for each entry, so the cost grows with the
                    // product of the two sizes.
                    if (order.Ordercode == o.Ordercode)
                    {
                        newDic[o] = dic[order];
                        break;
                    }
                }

            }

            return newDic;
        }

        /// <summary>
        /// Same Ordercode matching for the pass/fail flags: orders that passed every check have no
        /// reason and are left out, so the dialog's dicList holds only flagged orders.
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic,
            Dictionary<Bill_orders, bool> dic)
        {
            Dictionary<Bill_order, bool> newDic = new Dictionary<Bill_order, bool>();

            foreach (Bill_orders order in dic.Keys)
            {
                foreach (Bill_order o in reasonDic.Keys)
                {
                    // The value keeps whatever flag the check gave the order, false for a flagged
                    // one.
                    if (order.Ordercode == o.Ordercode)
                    {
                        newDic[o] = dic[order];
                        break;
                    }
                }

            }

            return newDic;
        }

        /// <summary>
        /// 快递面单预览操作
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // false here, where the print paths pass true.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            // Same skip-the-check setting and dialog handling as the print path.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (!isCheck)
            {

                // Same five-slot result and conversion as in LogisticsPrinted.
                object[] result = this.LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);



                Dictionary<Bill_orders, string> newReasonDic = result[0] as Dictionary<Bill_orders, string>;

                Dictionary<Bill_orders, LogisticsPartner> newRemarkDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;

                Dictionary<Bill_orders, bool> newDicList = result[2] as Dictionary<Bill_orders, bool>;

                IList<Bill_order> temIList = result[3] as IList<Bill_order>;

                int wrongNums = DataConvert.ToInt(result[4]);

                Dictionary<Bill_order, string> reasonDic = this.ConvertDic(newReasonDic);
                Dictionary<Bill_order, LogisticsPartner> remarkDic = this.ConvertDic(reasonDic, newRemarkDic);
                Dictionary<Bill_order, bool> dicList = this.ConvertDic(reasonDic, newDicList);


                // "PRINTALL" keeps all orders, "PRINTRIGHT" removes ReturnDic keys, anything else
                // returns without previewing.
                if (wrongNums > 0)
                {

                    this.ProvincesOrderListView.showView(dicList, remarkDic, reasonDic, true);

                    string returnValue = this.ProvincesOrderListView.ReturnValue;

                    if (returnValue != "PRINTALL")
                    {
                        if (returnValue == "PRINTRIGHT")
                        {


                            Dictionary<Bill_order, bool> returnDic = this.ProvincesOrderListView.ReturnDic;

                            // Every ReturnDic key is removed, matched by Id.
                            foreach (Bill_order o in returnDic.Keys)
                            {
                                foreach (Bill_order billOrder in _billOrderList)
                                {
                                    if (billOrder.Id == o.Id)
                                    {
                                        _billOrderList.Remove(billOrder);
                                        break;
                                    }
                                }

                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                //不符合规则的没有
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = temIList;
                    return;
                }

            }

            // Holds the numbering error; a non-empty value replaces the preview with a message.
            string LogisticsPrintErrMsg = string.Empty;
            // The third argument is false, where LogisticsPrinted passes true; the groups are
            // previewed, not printed, and no count is uploaded.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out LogisticsPrintErrMsg);

            string _msg;
            if (string.IsNullOrEmpty(LogisticsPrintErrMsg))
            {
                // Picks the grid to refresh: the combined view for delivery and logistics, or the
                // logistics-only single view.
                if (isLogisticsAndDelivery)
                {
                    this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                }
                else
                {
                    this.LogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                }
                // _msg is filled by the service but not shown on this path.
                _msg = string.Empty;
                this._ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderDic,
                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref _msg);
            }
            else
            {
                // The field is used directly, so no view is created for the message.
                this._logisticsSinglePrintView.ShowMsg(LogisticsPrintErrMsg);
            }
        }


        /// <summary>
        /// 菜鸟快递面单单预览操作
        /// </summary>
        /// <param name="kdName"></param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // Branch-network ('网点') waybill flow: records the print time, groups the orders, lets
            // WdWaybillCodeGetPresenter fill waybill data on Bill_orders copies, copies that back
            // by Ordercode, stores failures, and then previews or prints. No reachability check
            // runs here, and the stamp is recorded even for a preview.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            // Same six-entry stamp history as in LogisticsPrinted, written before any waybill
            // work.
            String MLSPrintTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");

            string[] MLSprintTimeArray = MLSPrintTime.Split(new char[] { ',' });

            if (MLSprintTimeArray.Length > 5 || ((MLSprintTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200))
            {
                bool isFrist = true;
                MLSPrintTime = "";
                foreach (string time in MLSprintTimeArray)
                {
                    if (isFrist)
                    {
                        isFrist = false;
                    }
                    else
                    {
                        MLSPrintTime += time + ",";
                    }
                }
                MLSPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            MLSPrintTime = MLSPrintTime.Trim();
            if (MLSPrintTime.Length >= 200)
            {
                MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(new char[] { ',' });
            }
            // The stamp is stored before the waybill call, so it is kept even when later steps
            // fail.
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);

            #region 菜鸟物流
            string LogisticsPrintErrMsg = string.Empty;
            // This error text only gates the final preview or print; the waybill request and
            // failure handling run regardless.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out LogisticsPrintErrMsg);

            // A preview keeps only the first group the dictionary yields.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> tempList = new Dictionary<string, IList<Bill_order>>();
                foreach (string key1 in BillOrderDic.Keys)
                {
                    tempList.Add(key1, BillOrderDic[key1]);
                    break;
                }
                BillOrderDic = tempList;
            }
            //将符合的订单放进集合并查询出出库单号
            Dictionary<string, IList<Bill_orders>> LogisticsOrderDic = new Dictionary<string, IList<Bill_orders>>();

            // Builds the Bill_orders copies the branch presenter fills; unlike the Dzmd flow,
            // IsCaiNiaoPrint is not set on the orders first.
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> orderList = new List<Bill_orders>();
                IList<Bill_order> orderList2 = BillOrderDic[key];
                foreach (Bill_order o in orderList2)
                {
                    Bill_orders isCainiaoOrder = this.GetConvertOrder(o);
                    orderList.Add(isCainiaoOrder);
                }
                if (orderList.Count > 0)
                {
                    LogisticsOrderDic.Add(key, orderList);
                }
            }
            // Passes the current system id, isView and a false flag; the copies come back carrying
            // the fields copied below.
            WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, LogisticsOrderDic, SysHelper.CurrSysId,isView,false);

            // Only Logisticsno, ShortAddress, package center name and code, and ErrorMsg are
            // copied back on this path.
            foreach (string key in BillOrderDic.Keys)
            {
                foreach (string key2 in LogisticsOrderDic.Keys)
                {
                    if (key2 == key)
                    {
                        IList<Bill_orders> tempOList = LogisticsOrderDic[key2];
                        IList<Bill_order> tempBOList = BillOrderDic[key];

                        foreach (Bill_orders tempO in tempOList)
                        {
                            foreach (Bill_order tempBO in tempBOList)
                            {
                                if (tempBO.Ordercode == tempO.Ordercode)
                                {
                                    // Matched by Ordercode within the same group key, as in the
                                    // Dzmd flow.
                                    tempBO.Logisticsno = tempO.Logisticsno;
                                    tempBO.ShortAddress = tempO.ShortAddress;
                                    tempBO.PackageCenterName = tempO.PackageCenterName;
                                    tempBO.PackageCenterCode = tempO.PackageCenterCode;
                                    tempBO.ErrorMsg = tempO.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            //错误信息
            string ErrorMsg = string.Empty;
            // Failures are joined with '；' and each failed order is stored by the same no-number
            // and PPCod rules as elsewhere.
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_order> _BillOrderList = BillOrderDic[key];
                if (_BillOrderList.Count > 0)
                {
                    foreach (Bill_order bill in _BillOrderList)
                    {
                        // Orders without an ErrorMsg are not stored here.
                        if (!string.IsNullOrEmpty(bill.ErrorMsg))
                        {
                            ErrorMsg += bill.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                bill.Logisticscompany = "";
                                bill.Logisticscompanyid = 0;
                                this._orderListService.SaveOrderDetail(bill);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                {
                                    string[] expresss = bill.PPCod.Split(new char[] { ';' });
                                    if (expresss.Length == 4)
                                    {
                                        bill.Logisticscompany = expresss[0];
                                        bill.Logisticscompanyid = DataConvert.ToInt(expresss[1]);
                                        bill.Logisticsprinttmpname = expresss[2];
                                        bill.Logisticsprinttmpid = DataConvert.ToInt(expresss[3]);
                                    }
                                }
                                this._orderListService.SaveOrderDetail(bill);
                            }
                        }
                        else
                        {
                            string isPrintOrder = ConfigData.GetUserConfig("AppConfig", "SinglePrint", bill.Ordercode + "IsSinglePrinted", "true");
                        }

                    }
                }

            }
            // One dialog lists every failure before the preview or print step.
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                // The separator '；' is the one trimmed here, so the text ends without it.
                ErrorMsg = ErrorMsg.Trim(new char[] { '；' });
                string str = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + ErrorMsg;
                // The text says failed waybills will not be printed; the orders with an error are
                // not removed from the groups here.
                this.ShowLogisticsNoRecordView.Start(str);
                
                this.ShowLogisticsNoRecordView.ShowDialog();
            }



            // Filled by the service calls below but not shown on this path.
            string _msg;

            // Single mode previews or prints; batch mode only handles previews.
            if (isSingle)
            {
                if (isView)
                {
                    // A numbering error replaces the preview with a message on the single view
                    // field.
                    if (string.IsNullOrEmpty(LogisticsPrintErrMsg))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                        }
                        else
                        {
                            this.LogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                        }
                        _msg = string.Empty;
                        this._ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderDic,
                        this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, LogisticsOrderDic, ref _msg);
                    }
                    else
                    {
                        this._logisticsSinglePrintView.ShowMsg(LogisticsPrintErrMsg);
                    }
                }
                else
                {
                    // For this kdName the method returns before printing and before the count
                    // upload; the waybill request and failure handling have already run.
                    if (kdName=="韵达")
                    {
                        return;
                    }
                    // A numbering error shows a message instead of printing; the count upload
                    // still runs.
                    if (string.IsNullOrEmpty(LogisticsPrintErrMsg))
                    {

                        _msg = string.Empty;



                        // The preview and print calls on this path both pass false for the Cainiao
                        // flag, with the filled copies.
                        this._ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderDic,
                        this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, LogisticsOrderDic, ref _msg);
                    }
                    else
                    {
                        this._logisticsSinglePrintView.ShowMsg(LogisticsPrintErrMsg);
                    }

                    // Counted only for single prints, whatever the service reported.
                    UploadPrintedNums(_billOrderList.Count, true);
                }
            }
            else
            {
                // Without isSingle, only a preview does anything; a batch print call ends here
                // with nothing printed.
                if (isView)
                {
                    if (string.IsNullOrEmpty(LogisticsPrintErrMsg))
                    {
                        this.LogisticsPrintSetView.RefDataGrid(BillOrderDic);
                    }
                    else
                    {
                        this.LogisticsPrintSetView.ShowMsg(LogisticsPrintErrMsg);
                    }

                }
            }

            #endregion
        }

        /// <summary>
        /// 区分网点快递的主账号还是附属账号
        /// </summary>
        /// <param name="kdName">物流公司</param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            // Reads the credentials of the selected account for a carrier from user config.
            // kdDefaultInfo/<prefix>Account holds the selection: "1" or "0" reads the unsuffixed
            // keys, and any other value is padded to two digits as a suffix, e.g. "3" reads
            // ytAccount03 and ytPassword03. An empty selection pads to "00".
            string shshCode = string.Empty; string shshCode2 = string.Empty; string shshCode3 = string.Empty;

            if (kdName == "圆通")
            {
                // The selection setting is read again on every comparison and suffix build; all
                // reads see the same stored value.
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    // PadLeft only adds digits: "12" stays "12", so two-digit selections read
                    // suffix 12.
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // For the last two branches a missing selection defaults to "0" and so reads the
                // unsuffixed keys, while the other branches turn a missing selection into suffix
                // "00".
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    shshCode3 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    shshCode3 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    shshCode3 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    shshCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    shshCode2 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    shshCode3 = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }

            // Only this kdName returns the customer code as a third part; the branch above it
            // reads one but leaves it out of the result.
            if (kdName == "百世供应链")
            {
                return shshCode + "/" + shshCode2 + "/" + shshCode3;
            }

            // An unknown kdName returns "/", which splits into two empty parts.
            return shshCode + "/" + shshCode2;
        }

        /// <summary>
        ///禁用
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            // Ignores its argument and returns an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 取消后重新打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps the first order of each waybill number: an order is added only when no kept
            // order has the same Logisticsno, e.g. N1, N1, N2 keep the first N1 order and the N2
            // order. Orders without a number collapse the same way, since two empty numbers
            // compare equal.
            IList<Bill_order> DicBillOrder = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool isFrist = false;//第一个入栈
                if (DicBillOrder.Count > 0)
                {
                    foreach (Bill_order boList in DicBillOrder)
                    {
                        if (boList.Logisticsno == order.Logisticsno)
                        {
                            isFrist = false;
                            break;
                        }
                        else
                        { isFrist = true; }
                    }
                }
                else
                {
                    isFrist = true;
                }
                // isFrist ends true only when no kept order matched, because a match breaks out
                // with false.
                if (isFrist)
                {
                    DicBillOrder.Add(order);
                }
            }

            // msg gathers the failure texts of all numbers and is the return value.
            string msg = string.Empty;
            string kdName = string.Empty;
            string shshCode = string.Empty;
            string shshCode2 = string.Empty;
            string shshCode3 = string.Empty;
            IList<Bill_order> updatedList = new List<Bill_order>();
            // Each kept order is cancelled through the carrier's own interface, picked from the
            // template name.
            foreach (Bill_order bill in DicBillOrder)
            {
                // The carrier is taken from the template name. The "供应链" test comes before "百世",
                // so a template named 百世供应链 is treated as the supply-chain carrier, not as plain
                // 百世.
                if (bill.Logisticsprinttmpname.Contains("圆通"))
                {
                    kdName = "圆通";
                }
                else if (bill.Logisticsprinttmpname.Contains("中通"))
                {
                    kdName = "中通";
                }
                else if (bill.Logisticsprinttmpname.Contains("申通"))
                {
                    kdName = "申通";
                }
                else if (bill.Logisticsprinttmpname.Contains("韵达"))
                {
                    kdName = "韵达";
                }
                else if (bill.Logisticsprinttmpname.Contains("安能"))
                {
                    kdName = "安能";
                }
                else if (bill.Logisticsprinttmpname.Contains("供应链"))
                {
                    kdName = "百世供应链";
                }
                else if (bill.Logisticsprinttmpname.Contains("百世"))
                {
                    kdName = "百世";
                }
                // The split always has at least two parts because GetAccount always joins with
                // '/', so acarr[1] exists even when both values are empty.
                string accountdetail = GetAccount(kdName);
                if (!string.IsNullOrEmpty(accountdetail))
                {
                    // A third part is read only when GetAccount returned three.
                    string[] acarr = accountdetail.Split(new char[] { '/' });
                    if (acarr.Length > 0)
                    {
                        shshCode = acarr[0];
                        shshCode2 = acarr[1];
                        if (acarr.Length == 3)
                        {
                            shshCode3 = acarr[2];
                        }
                    }
                }
                // && binds tighter than ||, so this reads as three cases: one kdName needs only
                // the second part, the three-part kdName needs all three, and every other name
                // needs account and password.
                if (kdName == "安能" && string.IsNullOrEmpty(shshCode2) || kdName == "百世供应链" && (string.IsNullOrEmpty(shshCode) || string.IsNullOrEmpty(shshCode2) || string.IsNullOrEmpty(shshCode3)) || ((kdName != "安能" && kdName != "百世供应链") && (string.IsNullOrEmpty(shshCode) || string.IsNullOrEmpty(shshCode2))))
                {
                    // Opens the account entry dialog for that carrier and reads the settings
                    // again; if they are still missing, the whole call returns "" at once, leaving
                    // updatedOrderList as the caller passed it and skipping the remaining numbers.
                    this.AddKdInfoPresenter.Start(kdName);
                    accountdetail = GetAccount(kdName);
                    if (!string.IsNullOrEmpty(accountdetail))
                    {
                        string[] acarr = accountdetail.Split(new char[] { '/' });
                        if (acarr.Length > 0)
                        {
                            shshCode = acarr[0];
                            shshCode2 = acarr[1];
                            if (acarr.Length == 3)
                            {
                                shshCode3 = acarr[2];
                            }
                        }
                    }
                    // The same three-case rule as the test above, now applied to the values read
                    // after the dialog.
                    if (kdName == "安能")
                    {
                        if (string.IsNullOrEmpty(shshCode2))
                        {
                            return "";
                        }
                    }
                    else if (kdName == "百世供应链")
                    {
                        if (string.IsNullOrEmpty(shshCode) || string.IsNullOrEmpty(shshCode2) || string.IsNullOrEmpty(shshCode3))
                        {
                            return "";
                        }
                    }
                    else if (string.IsNullOrEmpty(shshCode) || string.IsNullOrEmpty(shshCode2))
                    {
                        return "";
                    }
                }
                string _code = string.Empty;
                // A package order sends a code built from the order code, "E000" and the saved
                // WDPackageId, e.g. order A1 with id 7 gives A1E0007; without the setting the id
                // is 0.
                if (bill.IsPackage == 1)
                {
                    int package = 0;
                    string _Package = ConfigData.GetUserConfig("AppConfig", "WDPackage", "WDPackageId", "");
                    if (!string.IsNullOrEmpty(_Package))//包裹ID
                    {
                        package = DataConvert.ToInt(_Package);
                    }
                    // Other orders send their plain order code.
                    _code = bill.Ordercode + "E000" + package;
                }
                else
                {
                    _code = bill.Ordercode;
                }

                // mailno and mailno2 keep the cancelled number and carrier name for the count
                // record after the orders are reset.
                string mailno = string.Empty;
                string mailno2 = string.Empty;
                // A fresh list per number, passed to UpdateOrderLogisticNoByCancel after a
                // successful cancel.
                IList<Bill_order> CancelPackageList = new List<Bill_order>();
                if (kdName == "圆通")
                {
                    // Sends account, password, waybill number and code, and parses the XML reply;
                    // a null reply leaves msg and the orders unchanged.
                    string msgStr = OBTEVO.InterfaceAPI.MailNoCancel(shshCode, shshCode2, bill.Logisticsno, _code);


                    // A reply that does not parse gives null, which this branch treats as nothing
                    // to do.
                    OBTEVO.CancelResponse response = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), msgStr) as OBTEVO.CancelResponse;
                    if (response != null)
                    {
                        // Success is the text "true".
                        if (response.success == "true")
                        {
                            // Every order in the input list carrying the cancelled number is
                            // reset, not only the kept one, so orders sharing a number are cleared
                            // together.
                            foreach (Bill_order billOrder in _billOrderList)
                            {
                                if (billOrder.Logisticsno == bill.Logisticsno)
                                {
                                    mailno = billOrder.Logisticsno;
                                    mailno2 = billOrder.Logisticscompany;
                                    billOrder.Logisticsno = "";
                                    billOrder.Logisticscompany = "";
                                    billOrder.IsPackage = 0;
                                    billOrder.Deliveryprintno = "";
                                    CancelPackageList.Add(billOrder);
                                    updatedList.Add(billOrder);
                                }
                            }

                            // Saves the cleared fields for the orders of this number.
                            this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                            // Records the cancel under this interface's source label.
                            this.SaveWaybillCountRecord(bill.Ordercode, mailno, bill.Logisticscompanyid, mailno2, SysHelper.CurrSysId, "圆通网点接口", (int)WaybillCountEnum.cancel);
                        }
                        else
                        {
                            // The reply's reason is appended with a ';'.
                            msg = msg + response.reason + ";";
                        }
                    }
                }
                else if (kdName == "中通")
                {
                    // The cancel entity carries the code as id and an empty remark.
                    ZTOSDK.CancelEntity cancel = new ZTOSDK.CancelEntity();
                    cancel.id = _code;
                    cancel.remark = "";
                    // Sent with account and password; the JSON reply is parsed into a response
                    // entity.
                    string json = ZTOSDK.PostDateFunc.OrderCancel(shshCode, shshCode2, cancel);

                    // A reply that does not parse gives null and is skipped.
                    ZTOSDK.ResponseEntity response = ZTOSDK.JsonClassDic.JsonStringToEntity(json, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                    if (response != null)
                    {
                        // Success is the text "true" in Result; otherwise Remark is appended to
                        // msg.
                        if (response.Result == "true")
                        {
                            foreach (Bill_order billOrder in _billOrderList)
                            {
                                if (billOrder.Logisticsno == bill.Logisticsno)
                                {
                                    mailno = billOrder.Logisticsno;
                                    mailno2 = billOrder.Logisticscompany;
                                    billOrder.Logisticsno = "";
                                    billOrder.Logisticscompany = "";
                                    billOrder.IsPackage = 0;
                                    billOrder.Deliveryprintno = "";
                                    CancelPackageList.Add(billOrder);
                                    updatedList.Add(billOrder);
                                }
                            }
                            this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                            this.SaveWaybillCountRecord(bill.Ordercode, mailno, bill.Logisticscompanyid, mailno2, SysHelper.CurrSysId, "中通网点接口", (int)WaybillCountEnum.cancel);
                        }
                        else
                        {
                            // Failure text with a ';' after it.
                            msg = msg + response.Remark + ";";
                        }
                    }
                }
                else if (kdName == "安能")
                {
                    // This request carries only the waybill number; no stored account part is sent
                    // with it.
                    ANSDK.CancelRequestVO cancel = new ANSDK.CancelRequestVO();
                    cancel.ewbNo = bill.Logisticsno;
                    // The credential check above still ran for this kdName, requiring its second
                    // part to be set.
                    string json = ANSDK.PostDateFunc.CancelSubmit(cancel);

                    ANSDK.CancelResponseVO response = ANSDK.PostDateFunc.JsonStringToEntity(json, typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                    if (response != null)
                    {
                        // result is a bool on this reply type, unlike the text checks of the other
                        // branches.
                        if (response.result == true)
                        {
                            foreach (Bill_order billOrder in _billOrderList)
                            {
                                if (billOrder.Logisticsno == bill.Logisticsno)
                                {
                                    mailno = billOrder.Logisticsno;
                                    mailno2 = billOrder.Logisticscompany;
                                    billOrder.Logisticsno = "";
                                    billOrder.Logisticscompany = "";
                                    billOrder.IsPackage = 0;
                                    billOrder.Deliveryprintno = "";
                                    CancelPackageList.Add(billOrder);
                                    updatedList.Add(billOrder);
                                }
                            }
                            this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                            this.SaveWaybillCountRecord(bill.Ordercode, mailno, bill.Logisticscompanyid, mailno2, SysHelper.CurrSysId, "安能网点接口", (int)WaybillCountEnum.cancel);
                        }
                        else
                        {
                            // resultInfo is appended with no separator.
                            msg += response.resultInfo;
                        }
                    }

                }
                else if (kdName == "百世供应链")
                {
                    // The customer code, the third account part, goes into the request; account
                    // and password go to the client.
                    tmsCancelOrder.TmsCancelOrderReq cancel = new tmsCancelOrder.TmsCancelOrderReq();
                    cancel.customerCode = shshCode3;
                    cancel.orderCode = _code;


                    // The client is built with the first two account parts.
                    Base.Client client = new Base.Client("http://183.129.172.49/o2o/api/process", shshCode, shshCode2);
                    // A null response leaves msg and the orders unchanged.
                    tmsCancelOrder.TmsCancelOrderRsp response = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(cancel);
                    if (response != null)
                    {
                        // On failure errorDescription is appended to msg with no separator.
                        if (response.result == true)
                        {
                            foreach (Bill_order billOrder in _billOrderList)
                            {
                                if (billOrder.Logisticsno == bill.Logisticsno)
                                {
                                    mailno = billOrder.Logisticsno;
                                    mailno2 = billOrder.Logisticscompany;
                                    billOrder.Logisticsno = "";
                                    billOrder.Logisticscompany = "";
                                    billOrder.IsPackage = 0;
                                    billOrder.Deliveryprintno = "";
                                    CancelPackageList.Add(billOrder);
                                    updatedList.Add(billOrder);
                                }
                            }
                            this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                            this.SaveWaybillCountRecord(bill.Ordercode, mailno, bill.Logisticscompanyid, mailno2, SysHelper.CurrSysId, "百世供应链接口", (int)WaybillCountEnum.cancel);
                        }
                        else
                        {
                            msg += response.errorDescription;
                        }
                    }

                }
                else if (kdName == "韵达")
                {

                    // The request lists one order: its code and its waybill number.
                    YunDaSDK.Orders orders = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> bill_Order = new List<YunDaSDK.Order>();

                    YunDaSDK.Order b = new YunDaSDK.Order();

                    // The code built above, with the package suffix when IsPackage is 1.
                    b.order_serial_no = _code;
                    b.mailno = bill.Logisticsno;
                    bill_Order.Add(b);
                    orders.order = bill_Order;

                    // Partner id and password are the first two account parts; the version and
                    // request name are fixed.
                    YunDaSDK.RequestVO vo = new YunDaSDK.RequestVO();

                    vo.partnerid = shshCode;
                    vo.password = shshCode2;
                    vo.version = "1.0";
                    vo.request = "cancel_order";
                    // The orders are serialized to XML as the request body.
                    vo.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders);

                    string xmlResponse = YunDaSDK.InterfaceAPI.CancelOrder(vo);

                    // Parses the XML reply; a failed parse gives null.
                    YunDaSDK.ResponseVO responses = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), xmlResponse) as YunDaSDK.ResponseVO;

                    // A missing reply gives null data, which matches neither branch below.
                    YunDaSDK.ResponseData responseData = null == responses ? null : responses.responseData;

                    // Status "0" means failure; any other status with data counts as success, and
                    // a missing reply does nothing.
                    if (null != responseData && responseData.status == "0")
                    {
                        msg = msg + responseData.msg + ";";
                    }
                    else if (null != responseData)
                    {

                        // Same reset of every order carrying the number as in the other branches.
                        foreach (Bill_order billOrder in _billOrderList)
                        {
                            if (billOrder.Logisticsno == bill.Logisticsno)
                            {
                                mailno = billOrder.Logisticsno;
                                mailno2 = billOrder.Logisticscompany;
                                billOrder.Logisticsno = "";
                                billOrder.Logisticscompany = "";
                                billOrder.IsPackage = 0;
                                billOrder.Deliveryprintno = "";
                                CancelPackageList.Add(billOrder);
                                updatedList.Add(billOrder);
                            }
                        }

                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                        this.SaveWaybillCountRecord(bill.Ordercode, mailno, bill.Logisticscompanyid, mailno2, SysHelper.CurrSysId, "韵达网点接口", (int)WaybillCountEnum.cancel);
                    }

                }
            }
            // updatedOrderList holds every order cleared across all numbers; msg joins the failure
            // texts.
            updatedOrderList = updatedList;
            return msg;
        }

        //检测、保存订单发货面单打印次数
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {

            // Writes one record per waybill number and operation type, only when GetWaybillCount
            // reports none. The stored number gets the "jalrero" prefix.
            if (!this._ordersPrintLogisticsSingleService.GetWaybillCount(logisticsno, operationType, ""))
            {
                var wayBillcount = new Bill_waybillCount();
                wayBillcount.OrderCode = ordercode;
                // The prefix is added only to the stored number; the check above receives the
                // plain number.
                wayBillcount.LogiscticsNo = "jalrero" + logisticsno;
                wayBillcount.ShipCompanyId = logisticscompanyid;
                wayBillcount.ShipCompanyName = logisticscompany;
                wayBillcount.SysId = sysId;
                wayBillcount.OperationType = operationType;
                // Each timestamp comes from its own DateTime.Now read, formatted to the second, so
                // they can differ across a second boundary.
                wayBillcount.OperationTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                wayBillcount.SourceFrom = sourceFrom;
                wayBillcount.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                wayBillcount.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                this._ordersPrintLogisticsSingleService.SaveWaybillCount(wayBillcount);
            }
        }


        /// <summary>
        /// 取消并获得新的单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same one-order-per-number selection as CancelMailNo.
            IList<Bill_order> DicBillOrder = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool isFrist = false;//第一个入栈
                if (DicBillOrder.Count > 0)
                {
                    foreach (Bill_order boList in DicBillOrder)
                    {
                        if (boList.Logisticsno == order.Logisticsno)
                        {
                            isFrist = false;
                            break;
                        }
                        else
                        { isFrist = true; }
                    }
                }
                else
                {
                    isFrist = true;
                }
                if (isFrist)
                {
                    DicBillOrder.Add(order);
                }
            }

            // _tid gathers the codes of orders sharing a number, joined with ','.
            string _tid = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> CancelPackageList = new List<Bill_order>();
            foreach (Bill_order bill in DicBillOrder)
            {
                // Orders stored with this number; all of them are reset on success.
                IList<Bill_order> printOrders = this._orderListService.GetOrderByLogisticNo(bill.Logisticsno);

                // Codes are joined with ',' and no trailing comma, e.g. A1 and A2 give "A1,A2".
                if (printOrders != null && printOrders.Count > 0)
                {
                    for (int j = 0; j < printOrders.Count; j++)
                    {
                        if (j == printOrders.Count - 1)
                        {
                            _tid += printOrders[j].Ordercode;

                        }
                        else
                        {
                            _tid += printOrders[j].Ordercode + ",";
                        }
                    }
                }
                // An empty result means the cancel succeeded; any other text is the failure
                // message.
                string isCaiNiao = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(bill.IsPackage, bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, _tid, bill.PrintedShopId);

                // On success every stored order with the number is reset, not only the selected
                // one.
                if (string.IsNullOrEmpty(isCaiNiao))
                {
                    // Each order's number is also removed from its LogisticsNoCount record.
                    foreach (Bill_order printOrder in printOrders)
                    {
                        string mailNo = printOrder.Logisticsno;
                        printOrder.Logisticsno = "";
                        printOrder.Logisticscompany = "";
                        printOrder.IsPackage = 0;
                        printOrder.Deliveryprintno = "";
                        CancelPackageList.Add(printOrder);
                        // A missing count record is skipped; only existing records are updated.
                        Bill_LogisticsNoCount countModel = this._ordersPrintLogisticsSingleService.GetLogisticsNoCount(printOrder.Ordercode);
                        if (countModel != null)
                        {
                            string LogisticsNo = string.Empty;
                            // Removes the number from the stored list, e.g. "N1,N2,N3" minus N2
                            // becomes "N1,,N3".
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(mailNo, "");

                            // Rejoining without empty parts turns "N1,,N3" into "N1,N3"; a record
                            // that held only N2 becomes "" and has no comma, so it is saved as "".
                            if (countModel.LogisticsNo.Contains(","))
                            {
                                string[] array = countModel.LogisticsNo.Split(new char[] { ',' });

                                foreach (string no in array)
                                {
                                    if (!string.IsNullOrEmpty(no))
                                    {
                                        LogisticsNo += no + ",";
                                    }
                                }
                                // Trim drops the comma left after the last kept part.
                                countModel.LogisticsNo = LogisticsNo.Trim(new char[] { ',' });
                            }
                            countModel.Modifytime = System.DateTime.Now;
                            // The modify time is set just before saving.
                            this._ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }


                    // CancelPackageList grows across all numbers, so each update passes the orders
                    // cleared so far.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                    // updatedOrderList is assigned only on success, so it stays as passed in when
                    // every cancel fails.
                    updatedOrderList = CancelPackageList;
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "淘宝菜鸟接口", (int)WaybillCountEnum.cancel);
                }
                else
                {
                    // Failure texts are joined with ';'.
                    msg = msg + isCaiNiao + ";";
                }
            }
            // An empty result means every selected number was cancelled.
            return msg;
        }

        /// <summary>
        /// Copies waybill results from a Bill_orders onto the order. ItemPrice and ItemNums come
        /// from the order's own Payment and Nums, MonthAccount and CardNumber from the ShipTemplate
        /// settings rather than the result, and PrintedShopId from shopID.
        /// </summary>
        public void GetBill(Bill_order bill, Bill_orders order, int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            // BuyerShopName takes the buyer nick from the result.
            bill.BuyerShopName = order.Buyernick;
            // Taken from the order itself, not from the result.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            // Read from user config at copy time, so every order gets the currently saved values.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            // TMSNewWaybillCodeGet passes 0 here; GetNewDzmdCodeLogic passes the order's own
            // PrintedShopId.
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
            bill.Buyernick = order.Buyernick;
            bill.Buyermessage = order.Buyermessage;
            bill.Orderremark = order.Orderremark;
            bill.Receiverphone = order.Receiverphone;
            bill.Receivermobile = order.Receivermobile;
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }

        /// <summary>
        /// Builds the Bill_orders copy sent to waybill and reachability presenters. Unlike the list
        /// overload it also copies KcSaleCheckCode and Tradetime; ErrorMsg and the other result
        /// fields are not copied, so a fresh copy starts without them.
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders newBillOrder = new Bill_orders();

            // Id and Ordercode are copied, and the callers match results back by these.
            newBillOrder.Id = bill_order.Id;
            newBillOrder.Shopid = bill_order.Shopid;
            newBillOrder.Buyernick = bill_order.Buyernick;
            newBillOrder.Buyername = bill_order.Buyername;
            newBillOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
            newBillOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
            newBillOrder.Receivermobile = bill_order.Receivermobile;
            newBillOrder.Receiverphone = bill_order.Receiverphone;
            newBillOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
            newBillOrder.Logisticscompany = bill_order.Logisticscompany;
            newBillOrder.Logisticsno = bill_order.Logisticsno;
            newBillOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            newBillOrder.Receivername = bill_order.Receivername;
            newBillOrder.JoinProvince = bill_order.JoinProvince;
            newBillOrder.JoinCity = bill_order.JoinCity;
            newBillOrder.JoinArea = bill_order.JoinArea;
            newBillOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
            newBillOrder.Ordercode = bill_order.Ordercode;
            newBillOrder.TemplateUrl = bill_order.TemplateUrl;
            newBillOrder.DealType = bill_order.DealType;
            newBillOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
            newBillOrder.Productname = bill_order.Productname;
            newBillOrder.Logisticsprinter = bill_order.Logisticsprinter;
            newBillOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            newBillOrder.TemplateUrl = bill_order.TemplateUrl;
            newBillOrder.Nums = bill_order.Nums;
            newBillOrder.Buyermessage = bill_order.Buyermessage;
            newBillOrder.Orderremark = bill_order.Orderremark;
            newBillOrder.Receiverdistrict = bill_order.Receiverdistrict;
            newBillOrder.IsPackage = bill_order.IsPackage;
            newBillOrder.PrintedShopId = bill_order.PrintedShopId;
            newBillOrder.ShortAddress = bill_order.ShortAddress;
            // IsCaiNiaoPrint goes into the copy, so a flag set on the order before converting
            // reaches the waybill request.
            newBillOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;

            newBillOrder.Buyernick = bill_order.Buyernick;
            newBillOrder.Buyermessage = bill_order.Buyermessage;
            newBillOrder.Orderremark = bill_order.Orderremark;
            newBillOrder.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            newBillOrder.Tradetime = bill_order.Tradetime;
            newBillOrder.EncryptedData = bill_order.EncryptedData;
            newBillOrder.Signature = bill_order.Signature;
            newBillOrder.Ver = bill_order.Ver;

            return newBillOrder;
        }

        /// <summary>
        /// 获取菜鸟物流
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Gets a new waybill number for each distinct number in the list, with the same
            // selection as CancelMailNo. Templates named with '网点' go through
            // WdWaybillCodeGetPresenter; others go through the Cainiao subscription lookup, which
            // picks a branch account and sender address before GetNewDzmdCode. Successful orders
            // are updated, saved and appended to updatedOrderList, which must not be null.
            string _tid = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> DicBillOrder = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool isFrist = false;//第一个入栈
                if (DicBillOrder.Count > 0)
                {
                    foreach (Bill_order boList in DicBillOrder)
                    {
                        if (boList.Logisticsno == order.Logisticsno)
                        {
                            isFrist = false;
                            break;
                        }
                        else
                        { isFrist = true; }
                    }
                }
                else
                {
                    isFrist = true;
                }
                if (isFrist)
                {
                    DicBillOrder.Add(order);
                }
            }
            // Each kept order is processed on its own; the results are not shared with other
            // orders of the same number.
            foreach (Bill_order o in DicBillOrder)
            {
                string kdName = string.Empty;
                // The template name decides the path: '网点' means the branch-network source.
                if (o.Logisticsprinttmpname.Contains("网点"))
                {
                    if (o.Logisticsprinttmpname.Contains("圆通"))
                    {
                        kdName = "圆通";
                    }
                    else if (o.Logisticsprinttmpname.Contains("中通"))
                    {
                        kdName = "中通";
                    }
                    else if (o.Logisticsprinttmpname.Contains("申通"))
                    {
                        kdName = "申通";
                    }
                    else if (o.Logisticsprinttmpname.Contains("韵达"))
                    {
                        kdName = "韵达";
                    }
                    else if (o.Logisticsprinttmpname.Contains("安能"))
                    {
                        kdName = "安能";
                    }
                    else if (o.Logisticsprinttmpname.Contains("供应链"))
                    {
                        kdName = "百世供应链";
                    }
                    else if (o.Logisticsprinttmpname.Contains("百世"))
                    {
                        kdName = "百世";
                    }
                    // The copy carries the order's data for the branch request; the order itself
                    // is changed only on success.
                    Bill_orders newBillorder = GetConvertOrder(o);
                    // The carrier name taken from the template name goes with the current system
                    // id.
                    Bill_orders wdOrder = this.WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(kdName, newBillorder, SysHelper.CurrSysId);
                    // Success is an empty ErrorMsg on the returned copy; the order then takes the
                    // result through GetBill with its own PrintedShopId and is saved alone.
                    if (string.IsNullOrEmpty(wdOrder.ErrorMsg))
                    {
                        // GetBill also refreshes MonthAccount and CardNumber from config.
                        GetBill(o, wdOrder, o.PrintedShopId);
                        IList<Bill_order> o2 = new List<Bill_order>();

                        o2.Add(o);
                        // Saved as a one-order list so only this order is updated.
                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(o2);
                        updatedOrderList.Add(o);
                    }
                    else
                    {
                        msg = msg + wdOrder.ErrorMsg + "；";
                    }
                }
                else
                {
                    // Codes of all orders sharing the number are joined with ',' into _tid for the
                    // request.
                    IList<Bill_order> no = this._orderListService.GetOrderByLogisticNo(o.Logisticsno);
                    if (no != null && no.Count > 0)
                    {
                        for (int j = 0; j < no.Count; j++)
                        {
                            if (j == no.Count - 1)
                            {
                                _tid += no[j].Ordercode;

                            }
                            else
                            {
                                _tid += no[j].Ordercode + ",";
                            }
                        }
                    }
                    string isCaiNiao = string.Empty;

                    // The chosen branch account; it stays null when no branch fits the rules
                    // below.
                    CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain lsp = null;


                    // Passed to GetNewDzmdCode; set true only on the non-CpType-1 path.
                    bool isHaveBuySer = false;//是否已订购
                    bool isExitSendGoodAddress = false;//卖家设置的自己发货地址在附近网点存在
                    List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> lpsList = null;
                    // Subscription info for the order's carrier and printing shop; the first
                    // entry's BranchAccountCols are the branch accounts considered.
                    lpsList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(o.Logisticscompanyid, o.PrintedShopId);

                    // The saved sender address: first the per-shop key
                    // "<shopId>SaveSendGoodsAddress".
                    isCaiNiao = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", o.PrintedShopId + "SaveSendGoodsAddress", "");

                    if (string.IsNullOrEmpty(isCaiNiao))
                    {
                        // If that is empty, the global value "shopId_address" is used when its
                        // shop id equals PrintedShopId, and it is then saved under the per-shop
                        // key, e.g. "12_addr" for shop 12 gives "addr".
                        string ChioicePrintOrder = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                        int tempmID = 0;
                        if (!string.IsNullOrEmpty(ChioicePrintOrder))
                        {
                            // The part before '_' is the shop id and the part after it the
                            // address.
                            string[] ChioicePrintOrderArray = ChioicePrintOrder.Split(new char[] { '_' });
                            if (ChioicePrintOrderArray.Length > 0)
                            {
                                tempmID = DataConvert.ToInt(ChioicePrintOrderArray[0]);
                                if (tempmID == o.PrintedShopId)
                                {
                                    isCaiNiao = ChioicePrintOrderArray[1];
                                    ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", o.PrintedShopId + "SaveSendGoodsAddress", isCaiNiao);
                                }
                            }
                        }

                    }

                    // Needs a subscription with at least one branch account; otherwise
                    // BuyDzOrderPrint runs and "未订购" is returned at once, ending the whole call.
                    if (lpsList != null && lpsList.Count > 0 && lpsList[0].BranchAccountCols != null && lpsList[0].BranchAccountCols.Count > 0)//已订购并获取得到可用单量
                    {
                        // CpType 1 picks a branch by sender address alone, without looking at
                        // quantity.
                        if (lpsList[0].CpType == 1)//有网点要求的快递必须填卖家发货地址
                        {
                            foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain lps in lpsList[0].BranchAccountCols)
                            {
                                // Each branch's addresses are joined as
                                // province+city+district+detail and tested as a substring of the
                                // saved address; the loop over branches goes on, so the last
                                // matching branch wins.
                                if (!string.IsNullOrEmpty(isCaiNiao))
                                {
                                    if (lps.ShippAddressCols.Count > 0)
                                    {
                                        foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addr in lps.ShippAddressCols)
                                        {
                                            // Concatenated without separators, so the saved
                                            // address must contain these parts in this order with
                                            // nothing between them.
                                            var address = addr.Province + addr.City + addr.District + addr.Detail;
                                            if (isCaiNiao.Contains(address))
                                            {
                                                isExitSendGoodAddress = true;
                                                lsp = lps;
                                                break;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    isExitSendGoodAddress = false;
                                }
                            }
                        }
                        else
                        {
                            // Other types first need some branch with Quantity > 0.
                            bool isAllQuantityOut = true;
                            foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain lps in lpsList[0].BranchAccountCols)
                            {
                                if (lps.Quantity > 0)
                                {
                                    isAllQuantityOut = false;
                                    break;
                                }
                            }
                            if (isAllQuantityOut)
                            {
                                // With every branch at zero, the method returns this message at
                                // once, leaving the remaining orders unprocessed and dropping msg
                                // gathered so far.
                                isCaiNiao = o.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                return isCaiNiao;
                            }
                            // Set only on this path; with CpType 1 it stays false.
                            isHaveBuySer = true;
                            foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain lps in lpsList[0].BranchAccountCols)
                            {
                                if (!string.IsNullOrEmpty(isCaiNiao))
                                {
                                    if (lps.ShippAddressCols.Count > 0)
                                    {
                                        foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addr in lps.ShippAddressCols)
                                        {
                                            var address = addr.Province + addr.City + addr.District + addr.Detail;
                                            // Same address test as for CpType 1.
                                            if (isCaiNiao.Contains(address))
                                            {
                                                isExitSendGoodAddress = true;
                                                // A matching branch at zero still sets
                                                // isExitSendGoodAddress, so the first-branch
                                                // fallback below is skipped and lsp may stay null.
                                                if (lps.Quantity <= 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    lsp = lps;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    isExitSendGoodAddress = false;
                                }
                            }

                        }
                        // No address match: CpType 1 falls back to the first branch, and other
                        // types take it only if it has quantity.
                        if (!isExitSendGoodAddress)
                        {//不存在的话就用第一个
                            if (lpsList[0].CpType == 1)
                            {
                                lsp = lpsList[0].BranchAccountCols[0];
                            }
                            else
                            {
                                if (lpsList[0].BranchAccountCols[0].Quantity > 0)
                                {
                                    lsp = lpsList[0].BranchAccountCols[0];
                                }
                            }
                        }
                        // The join address comes from the chosen branch: the address matching the
                        // saved one, else its first address.
                        if (lsp != null)
                        {
                            IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> ss = lsp.ShippAddressCols;
                            // With CpType 1 and no addresses on the branch, isHaveBuySer is set
                            // false and no join address is set.
                            if (lpsList[0].CpType == 1 && (ss == null || ss.Count <= 0))//有网点要求的快递如果没有填的话
                            {
                                isHaveBuySer = false;
                            }
                            else if (ss.Count > 0)
                            {
                                // When several addresses match, the last one's parts end up on the
                                // order.
                                if (!string.IsNullOrEmpty(isCaiNiao))
                                {
                                    bool isFrist = true;
                                    foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addr in ss)
                                    {
                                        var address = addr.Province + addr.City + addr.District + addr.Detail;
                                        if (isCaiNiao.Contains(address))
                                        {
                                            isFrist = false;
                                            o.JoinProvince = addr.Province;
                                            o.JoinCity = addr.City;
                                            o.JoinArea = addr.District;
                                            o.JoinDetailAddress = addr.Detail;
                                        }
                                    }

                                    // No match among the addresses: the branch's first address is
                                    // used.
                                    if (isFrist)
                                    {
                                        o.JoinProvince = ss[0].Province;
                                        o.JoinCity = ss[0].City;
                                        o.JoinArea = ss[0].District;
                                        o.JoinDetailAddress = ss[0].Detail;
                                    }
                                }
                                else
                                {
                                    o.JoinProvince = ss[0].Province;
                                    o.JoinCity = ss[0].City;
                                    o.JoinArea = ss[0].District;
                                    o.JoinDetailAddress = ss[0].Detail;

                                }
                            }
                        }
                        else if (lpsList[0].BranchAccountCols.Count > 0)//最后一个问题，万一有网点要求的单量是0
                        {
                            IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> ss = lpsList[0].BranchAccountCols[0].ShippAddressCols;
                            if (lpsList[0].CpType == 1 && (ss == null || ss.Count <= 0))//有网点要求的快递如果没有填的话
                            {
                                isHaveBuySer = false;
                            }
                            else if (ss.Count > 0)
                            {
                                o.JoinProvince = ss[0].Province;
                                o.JoinCity = ss[0].City;
                                o.JoinArea = ss[0].District;
                                o.JoinDetailAddress = ss[0].Detail;

                            }
                        }
                    }
                    else//如果还没订购
                    {
                        // Returns at once; orders after this one in the list are not processed.
                        this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                        isCaiNiao = "未订购";
                        return isCaiNiao;
                    }
                    // Converted after the join address fields were set, so the copy carries them.
                    Bill_orders isCainiaoOrder = GetConvertOrder(o);
                    // _tid and isHaveBuySer go with the request; an ErrorMsg on the result goes
                    // into msg, otherwise the order is updated as on the branch path.
                    Bill_orders a = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(isCainiaoOrder, _tid, o.PrintedShopId, isHaveBuySer, SysHelper.CurrSysId);
                    if (!string.IsNullOrEmpty(a.ErrorMsg))
                    {
                        msg = a.ErrorMsg + "；";
                    }
                    else
                    {
                        GetBill(o, a, o.PrintedShopId);
                        IList<Bill_order> o2 = new List<Bill_order>();

                        o2.Add(o);
                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(o2);
                        updatedOrderList.Add(o);
                    }
                }
            }



            return msg;
        }


        /// <summary>
        /// 发货单批量打印
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            // false is passed to SaveOrder, as on the preview paths.
            billOrderList = this._ChooseSalerPresenter.SaveOrder(billOrderList,false);

            // Groups the orders through the printer chooser; true means print rather than preview.
            Dictionary<string, IList<Bill_order>> BillOrder = this._ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);

            // Prints with the printer and invoice template currently held by the chooser.
            this._ordersPrintDeliveryService.DeliveryPrinted(BillOrder, this._ChoosePrinterAndTmpPresenter.Printer, this._ChoosePrinterAndTmpPresenter.InvoiceTmp);

            // false means UploadPrintedNums sends nothing for delivery notes.
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// 发货单批量预览
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Before the preview it builds a ','-joined list of shop ids and, for each shop with
            // Sysid 1 and no cached qrcodeurl setting, stores GetQrcodeUrl's result under the shop
            // id.
            string qrcodeurl = string.Empty;
            string shopids = string.Empty;
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopids = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopids.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        shopids += "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }

            // Each id is parsed back with Convert.ToInt32, so every part must be a number.
            string[] shopids_list = shopids.Split(new char[] { ',' });

            foreach (string id in shopids_list)
            {
                // The shop record is read for its Sysid only.
                var shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(Convert.ToInt32(id));
                if (shop.Sysid == 1)//淘宝
                {

                    // The cache key is the shop id under the qrcodeurl section.
                    string memo = ConfigData.GetUserConfig("AppConfig", "qrcodeurl", id, "");
                    if (string.IsNullOrEmpty(memo))
                    {
                        qrcodeurl = GetQrcodeUrl(billOrderList[0].Shopid);
                        ConfigData.SetUserConfig("AppConfig", "qrcodeurl", id, qrcodeurl);
                    }
                }
            }

            // The seller chooser saves the orders after the QR step.
            billOrderList = this._ChooseSalerPresenter.SaveOrder(billOrderList,false);

            // false here means preview rather than print.
            Dictionary<string, IList<Bill_order>> BillOrder = this._ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);

            this._ordersPrintDeliveryService.DeliveryPrintedView(BillOrder, this._ChoosePrinterAndTmpPresenter.Printer, this._ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }
        /// <summary>
        /// Returns an empty string for any shop, so the cache check finds an empty value again on
        /// every preview.
        /// </summary>
        public string GetQrcodeUrl(int shopid)
        {
            return string.Empty;
        }
        /// <summary>
        /// 快递面单批量打印操作
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {

            // The argument maps printer name to print number to orders; after the service prints,
            // every order is reloaded by Id and saved as printed, whatever msg reports.
            string msg = string.Empty;

            // The seller chooser's overload for the nested map replaces the argument.
            printNameAndSinglePrintInfo = this._ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            // msg is filled by the service and routed below.
            this._ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, out msg);

            foreach (string printName in printNameAndSinglePrintInfo.Keys)
            {
                foreach (string printNo in printNameAndSinglePrintInfo[printName].Keys)
                {
                    IList<Bill_order> orderList = printNameAndSinglePrintInfo[printName][printNo];

                    foreach (Bill_order bo in orderList)
                    {
                        // Reloaded by Id so only the printed flag changes on the stored order.
                        Bill_order printOrder = this._orderListService.GetOrder(bo.Id);

                        printOrder.Islogisticsprinted = (int)PrintLogisticOrderStatus.YesPrint;

                        this._orderListService.SaveOrder(printOrder);
                    }
                }
            }

            // Messages containing "订单编号" get the list dialog; others go to the combined batch
            // view.
            if (!string.IsNullOrEmpty(msg))
            {
                if (msg.Contains("订单编号"))
                {
                    this.ShowLogisticsNoRecordView.Start(msg);
                    this.ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    this.DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }

        /// <summary>
        /// 快递面单批量预览操作
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Preview counterpart of LogisticsPluralityPrinted: no printed flags are saved and no
            // count is uploaded.
            string msg = string.Empty;

            dicPrintNoAndOrderList = this._ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);


            // msg is routed the same way as after a batch print.
            this._ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, out msg);

            if (!string.IsNullOrEmpty(msg))
            {
                if (msg.Contains("订单编号"))
                {
                    this.ShowLogisticsNoRecordView.Start(msg);
                    this.ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    this.DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }
        /// <summary>
        /// 快递切换模式 定制版:
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // Opens the print settings first, then reads the saved setting: Usemultiprinter
            // chooses the batch view, otherwise the single one.
            this.PrintSetPresenter.Start();

            // With no saved setting nothing changes and no view is opened.
            Bill_printSet printSet = this._printSetService.GetPrintSet();

            if (printSet != null)
            {

                // The view being left is only hidden and kept; the view being entered is hidden
                // and its field cleared, so the Start method builds it anew.
                if (printSet.Usemultiprinter)
                {
                    if (this._logisticsSinglePrintView != null)
                    {
                        this._logisticsSinglePrintView.Hide();
                    }
                    if (this._logisticsPluralityPrintView != null)
                    {
                        this._logisticsPluralityPrintView.Hide();
                        // Clearing the field makes the property create a new view with this
                        // presenter wired in.
                        this._logisticsPluralityPrintView = null;
                    }
                    // Starts the batch view with the same orders.
                    this.StartLogisticsPluralityView(billOrderList);

                }
                else
                {
                    if (this._logisticsPluralityPrintView != null)
                    {
                        this._logisticsPluralityPrintView.Hide();
                    }

                    if (this._logisticsSinglePrintView != null)
                    {
                        this._logisticsSinglePrintView.Hide();
                        this._logisticsSinglePrintView = null;
                    }
                    this.StartLogisticsSingleView(billOrderList);
                }

            }

        }

        /// <summary>
        /// 带快递单和发货单变更操作模式 定制版:
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // Same switch as LogisticsChangeView, for the combined delivery and logistics views.
            this.PrintSetPresenter.Start();

            Bill_printSet printSet = this._printSetService.GetPrintSet();

            if (printSet != null)
            {
                // Batch mode keeps the single view hidden and rebuilds the batch one.
                if (printSet.Usemultiprinter)
                {
                    if (this._deliveryAndLogisticsSinglePrintView != null)
                    {
                        this._deliveryAndLogisticsSinglePrintView.Hide();
                    }
                    if (this._deliveryAndLogisticsPluralityPrintView != null)
                    {
                        this._deliveryAndLogisticsPluralityPrintView.Hide();
                        // Cleared so StartDeliveryAndLogisticsPluralityView builds a new view.
                        this._deliveryAndLogisticsPluralityPrintView = null;
                    }
                    this.StartDeliveryAndLogisticsPluralityView(billOrderList);

                }
                else
                {
                    if (this._deliveryAndLogisticsPluralityPrintView != null)
                    {
                        this._deliveryAndLogisticsPluralityPrintView.Hide();
                    }

                    if (this._deliveryAndLogisticsSinglePrintView != null)
                    {
                        this._deliveryAndLogisticsSinglePrintView.Hide();
                        this._deliveryAndLogisticsSinglePrintView = null;
                    }
                    this.StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }

        #region 打印数量统计

        /// <summary>
        /// Only logistics prints are counted; delivery calls pass false and send nothing.
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string name = string.Empty;
            if (isLogistics)
            {
                name = "打印快递单数量";
                // nums is sent as both counts with 0 and the current time, under the app name.
                Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("TalvoVia", name, nums, nums, 0, System.DateTime.Now);
            }
        }
        #endregion

        #region IOrdersPrintPresenter 成员


        /// <summary>
        /// Nothing to release; the cached views and presenters are left as they are.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Passes straight to the single-print service.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return this._ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// Passes straight to the single-print service.
        /// </summary>
        public Image GetSysImg(int sysId)
        {
            return this._ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        /// <summary>
        /// 保存打印信息到数据库
        /// </summary>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Assigns numbers, then saves each grouped order's number, carrier, print numbers,
            // printer and template onto a freshly loaded copy by Id, even when ErrorMsg is set.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false ,out string ErrorMsg);

            // Every grouped order is written back, regardless of the numbering result.
            foreach (string itemKey in BillOrderDic.Keys)
            {
                IList<Bill_order> tempOrderList = BillOrderDic[itemKey];
                foreach (Bill_order tempO in tempOrderList)
                {
                    // Loaded again by Id so only the listed fields are changed on the stored
                    // order.
                    Bill_order o = this._orderListService.GetOrder(tempO.Id);
                    o.Logisticsno = tempO.Logisticsno;
                    o.Logisticscompany = tempO.Logisticscompany;
                    o.Deliveryprintno = tempO.Deliveryprintno;
                    o.Logisticsprinter = tempO.Logisticsprinter;
                    o.Logisticsprinttmpname = tempO.Logisticsprinttmpname;
                    o.Logisticsprinttmpid = tempO.Logisticsprinttmpid;
                    this._orderListService.SaveOrder(o);
                }
            }
            // Only without an error is the set view closed and the batch grid refreshed.
            if (string.IsNullOrEmpty(ErrorMsg))
            {
                this.LogisticsPrintSetView.Close();
                this.LogisticsPluralityPrintView.RefDataGrid(BillOrderDic);
            }


            // The error text is returned for the caller to show.
            return ErrorMsg;
        }
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Same saving as SetPrintInfo; without an error the set view's own grid is refreshed
            // and the view stays open.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false ,out string ErrorMsg);

            foreach (string itemKey in BillOrderDic.Keys)
            {
                IList<Bill_order> tempOrderList = BillOrderDic[itemKey];
                foreach (Bill_order tempO in tempOrderList)
                {
                    Bill_order o = this._orderListService.GetOrder(tempO.Id);
                    o.Logisticsno = tempO.Logisticsno;
                    o.Logisticscompany = tempO.Logisticscompany;
                    o.Deliveryprintno = tempO.Deliveryprintno;
                    o.Logisticsprinter = tempO.Logisticsprinter;
                    o.Logisticsprinttmpname = tempO.Logisticsprinttmpname;
                    o.Logisticsprinttmpid = tempO.Logisticsprinttmpid;
                    this._orderListService.SaveOrder(o);
                }
            }

            // The set view is refreshed only when numbering succeeded.
            if (string.IsNullOrEmpty(ErrorMsg))
            {
                this.LogisticsPrintSetView.RefDataGrid(BillOrderDic);
            }


            return ErrorMsg;
        }
        /// <summary>
        /// Each Check returns the chooser's own validation text; callers test it themselves.
        /// </summary>
        public string CheckSaler()
        {
            return this._ChooseSalerPresenter.Check();
        }
        public string CheckShipTmpAndLogisticNo()
        {
            return this.ShipTmpAndLogisticNoPresenter.Check();
        }
        public string CheckPrinterAndTmp()
        {
            return this._ChoosePrinterAndTmpPresenter.Check();
        }
        /// <summary>
        /// Uses the invoice template currently chosen in the printer chooser.
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            this.StartInvoiceTemplateManageView(this._ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }
        /// <summary>
        /// Opens template management for the given template name.
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            this.InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }

        /// <summary>
        /// Passes straight to the template presenter.
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return this.ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }
        #region 检测快递到达

        /// <summary>
        /// 根据模板ID，地址进行是否可达判断
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // Reachability by the template's province list.
            string provinceNames = this.DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(provinceNames))
            {
                // An empty province list counts as reachable everywhere.
                return true;
            }
            // The address must contain one ';'-separated name; an empty name from a trailing ';'
            // matches every address, since IndexOf of "" returns 0.
            string[] provinceNameList = provinceNames.Split(new char[] { ';' });
            foreach (string provinceName in provinceNameList)
            {
                if (Address.IndexOf(provinceName) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检测买家留言或者卖家备注是否含有快递
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            // Collects the Taobao codes of every carrier whose name's first two characters, or the
            // whole name when it is shorter, appear in the text; a null remark throws, and
            // SmartCheck's catch logs that.
            IList<string> remarkTemplateList = new List<string>();
            IList<Sys_shipCompany> tumpBanckList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            foreach (Sys_shipCompany temp in tumpBanckList)
            {
                string tempName = "";
                // Only a two-character prefix is searched, so two carriers sharing that prefix
                // both match.
                if (temp.Name.Length > 2)
                {
                    tempName = temp.Name.Substring(0, 2);
                }
                else
                {
                    tempName = temp.Name;
                }
                // Substring test over the whole remark.
                if (remark.IndexOf(tempName) >= 0)
                {
                    // A carrier with no Taobao mapping adds nothing, even when its name appears.
                    Renrafen.ToolBox.DbEntity.Sys_sysShipCompany sysModel = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(temp.Id, (int)Renrafen.ToolBox.Common.SysSource.Taobao);
                    if (sysModel != null)
                    {
                        remarkTemplateList.Add(sysModel.Value);
                    }
                }

            }
            return remarkTemplateList;
        }

        /// <summary>
        /// 智能检测是否有不符合的订单(只是地址的检测)
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // Runs SmartCheckProvince under a progress bar labelled "智能检测" and returns its
            // object[] in the same five-slot layout the reachability presenter uses, but keyed by
            // the original Bill_order objects, so no ConvertDic step is needed.
            return Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("智能检测", new ExcuteDelegate(this.SmartCheckProvince), new object[] { _billOrderList }) as object[];
        }

        /// <summary>
        /// 智能检测快递省/市/区
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object[] SmartCheckProvince(params object[] parms)
        {

            // _waits is replaced on every call, so handles from an earlier run are not waited on
            // again.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
            // MingList holds clones taken before the checks and is returned as the fourth slot.
            IList<Bill_order> MingList = new List<Bill_order>();//删除不符合规则的订单，还没打印符合规则的订单
            MingList.Clear();
            for (int a = 0; a < billOrderList.Count; a++)
            {
                // Clones keep later changes to the originals out of this list.
                MingList.Add(billOrderList[a].Clone());
            }
            // Shared result maps: flags, partner details and reasons, filled by every worker.
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, LogisticsPartner> remarkDic = new Dictionary<Bill_order, LogisticsPartner>();
            Dictionary<Bill_order, string> reasonDic = new Dictionary<Bill_order, string>();
            // Passed into each model as the value 0; the count returned is computed separately.
            int wrongNums = 0;

            #region 分3批次，多线程处理

            // One model per worker thread.
            SmartCheckEntity smartModel1 = new SmartCheckEntity();
            SmartCheckEntity smartModel2 = new SmartCheckEntity();
            SmartCheckEntity smartModel3 = new SmartCheckEntity();

            IList<Bill_order> billList1 = new List<Bill_order>();
            IList<Bill_order> billList2 = new List<Bill_order>();
            IList<Bill_order> billList3 = new List<Bill_order>();
            // Round-robin split into three lists by index: with seven orders list 1 gets 0, 3 and
            // 6, list 2 gets 1 and 4, and list 3 gets 2 and 5.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    billList1.Add(billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    billList2.Add(billOrderList[i]);

                }
                else if (i % 3 == 2)
                {
                    billList3.Add(billOrderList[i]);

                }
            }

            // An empty list starts no thread, so fewer than three orders start fewer threads.
            if (billList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> smartItem = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                // Each worker gets a map holding its own ManualResetEvent and model; the worker
                // sets the event when it finishes.
                var wait = new ManualResetEvent(false);
                this._waits.Add(wait);
                smartModel1.billOrderList = billList1;
                // All three workers write into the same three dictionaries, under a lock on dicList
                // in SmartCheck; the lists never share an order, so each worker only adds its own keys.
                smartModel1.DicList = dicList;
                smartModel1.DicInfo = remarkDic;
                smartModel1.DicReason = reasonDic;
                // An int is copied into the model, so a worker's changes to it never reach this
                // method; the returned count comes from reasonDic.Count instead.
                smartModel1.wrongNums = wrongNums;
                smartItem.Add(wait, smartModel1);
                // Background threads do not keep the process alive on exit.
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(smartItem);
            }
            if (billList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> smartItem = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                var wait = new ManualResetEvent(false);
                this._waits.Add(wait);
                smartModel2.billOrderList = billList2;
                smartModel2.DicList = dicList;
                smartModel2.DicInfo = remarkDic;
                smartModel2.DicReason = reasonDic;
                smartModel2.wrongNums = wrongNums;
                smartItem.Add(wait, smartModel2);
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(smartItem);
            }
            if (billList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> smartItem = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                var wait = new ManualResetEvent(false);
                this._waits.Add(wait);
                smartModel3.billOrderList = billList3;
                smartModel3.DicList = dicList;
                smartModel3.DicInfo = remarkDic;
                smartModel3.DicReason = reasonDic;
                smartModel3.wrongNums = wrongNums;
                smartItem.Add(wait, smartModel3);
                new System.Threading.Thread(this.SmartCheck) { IsBackground = true }.Start(smartItem);
            }
            // With an empty input no thread starts and the wait is skipped, giving empty maps and
            // a count of 0.
            if (this._waits.Count > 0)
            {
                
                // Blocks until every started worker has set its event.
                WaitAllThreadListClose(this._waits);
            }
            #endregion

            // The fifth slot counts orders with at least one reason, which are the flagged ones;
            // orders that only passed have entries in dicList alone.
            return new object[] { reasonDic, remarkDic, dicList, MingList, reasonDic.Count };
        }

        #region 新线程监测不符合规则的订单信息
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so longer lists are waited on in
            // chunks of 64, one after another.
            Dictionary<int, List<EventWaitHandle>> _waits = new Dictionary<int, List<EventWaitHandle>>();
            // With 150 handles: chunks 0-63 and 64-127 go under keys 0 and 1, and the 22 left go
            // under key 3; the gap at key 2 does not matter, since the keys are only iterated.
            // SmartCheckProvince starts at most three workers, so it always takes the direct
            // WaitAll.
            if (waits.Count / 64 > 0)
            {
                //效率优化，小于64直接备用
                int side = waits.Count / 64;
                int mod = 0;
                for (int i = 0; i < side; i++)
                {
                    List<EventWaitHandle> waitList = new List<EventWaitHandle>();
                    int num = 0;
                    // Fills one chunk with exactly 64 consecutive handles.
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        waitList.Add(waits[j]);
                        num++;
                    }
                    _waits.Add(i, waitList);
                }
                // The remainder is what is left after the full chunks.
                if (waits.Count % 64 > 0)
                {
                    mod = waits.Count - (side * 64);
                }
                if (mod > 0)
                {
                    List<EventWaitHandle> waitList = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = 0; j < mod; j++)
                    {
                        waitList.Add(waits[side * 64 + j]);
                        num++;
                    }
                    // The remainder goes under key side + 1.
                    _waits.Add(side + 1, waitList);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in _waits)
                {
                    if (item.Value.Count > 0)
                    {
                        // Chunks are waited on in turn, so the call returns only after every
                        // handle has been set.
                        EventWaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // A list of 64 or fewer is waited on in one call.
                WaitHandle.WaitAll(waits.ToArray());
            }

        }
        private void SmartCheck(object item)
        {
            // Worker body. The map holds one event and one model; every order in the model's list
            // is checked in turn and the results go into the shared maps: DicList false marks a
            // flagged order, DicReason collects its reasons joined with ", ", and DicInfo holds
            // the partner details found.
            Dictionary<EventWaitHandle, SmartCheckEntity> smartItem = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            foreach (KeyValuePair<EventWaitHandle, SmartCheckEntity> isItem in smartItem)
            {
                var isValue = isItem.Value;
                IList<Bill_order> billOrderList = isValue.billOrderList;
                Dictionary<Bill_order, bool> DicList = isValue.DicList;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = isValue.DicInfo;
                Dictionary<Bill_order, string> DicReason = isValue.DicReason;
                try
                {
                // The lock covers the whole loop, so the three workers' checks run one list at a
                // time rather than in parallel.
                lock (DicList)
                for (int j = 0; j < billOrderList.Count; j++)
                {

                    #region 检测买家留言或者卖家备注是否含有快递

                    // A seller remark naming some carrier but not the template's carrier flags the
                    // order. Both the add and the update branches append the reason, so an order
                    // flagged by remark and by province ends with "来自卖家备注, 来自省份默认快递".
                    IList<string> shipCompanyRemarkList = CheckRemark(billOrderList[j].Orderremark);
                    if (shipCompanyRemarkList != null && shipCompanyRemarkList.Count > 0)
                    {
                        // GetShipCompanyCode converts with SysSource.Taobao (1), so both checks
                        // compare the same carrier codes.
                        if (!shipCompanyRemarkList.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {

                            // First reason for this order: the flag is added as false.
                            if (!DicList.ContainsKey(billOrderList[j]))
                            {
                                DicList.Add(billOrderList[j], false);
                                if (!DicReason.ContainsKey(billOrderList[j]))
                                {
                                    DicReason.Add(billOrderList[j], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自卖家备注";
                                }
                            }
                            else
                            {
                                DicList[billOrderList[j]] = false;
                                if (!DicReason.ContainsKey(billOrderList[j]))
                                {
                                    DicReason.Add(billOrderList[j], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自卖家备注";
                                }
                            }
                        }
                    }
                    // Same rule for the buyer message.
                    IList<string> shipCompanyMessageList = CheckRemark(billOrderList[j].Buyermessage);
                    if (shipCompanyMessageList != null && shipCompanyMessageList.Count > 0)
                    {
                        if (!shipCompanyMessageList.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {

                            if (!DicList.ContainsKey(billOrderList[j]))
                            {
                                DicList.Add(billOrderList[j], false);
                                if (!DicReason.ContainsKey(billOrderList[j]))
                                {
                                    DicReason.Add(billOrderList[j], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自买家留言";
                                }
                            }
                            else
                            {
                                DicList[billOrderList[j]] = false;
                                if (!DicReason.ContainsKey(billOrderList[j]))
                                {
                                    DicReason.Add(billOrderList[j], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自买家留言";
                                }
                            }

                        }
                    }
                    #endregion
                    string strList = billOrderList[j].Receiverdistrict;
                    // Province check against the template's list.
                    bool reachAble = CheckProvinces(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, strList);

                    // Unreachable by province: false and the province reason, whatever came
                    // before.
                    if (!reachAble)
                    {
                        if (!DicList.ContainsKey(billOrderList[j]))
                        {
                            DicList.Add(billOrderList[j], false);
                            if (!DicReason.ContainsKey(billOrderList[j]))
                            {
                                DicReason.Add(billOrderList[j], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自省份默认快递";
                            }
                        }
                        else
                        {
                            DicList[billOrderList[j]] = false;
                            if (!DicReason.ContainsKey(billOrderList[j]))
                            {
                                DicReason.Add(billOrderList[j], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A pass adds true only if the order has no entry yet, so an earlier false
                        // stays false.
                        if (!DicList.ContainsKey(billOrderList[j]))
                        {
                            DicList.Add(billOrderList[j], true);
                        }
                    }

                    #region 检测淘宝快递是否可达

                    // The partner query runs only for orders with a receiver district id, and only
                    // for the carrier codes listed; other carriers skip it.
                    if (billOrderList[j].Receiverdistrictid != 0)
                    {
                        string cpCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);

                        // The carrier code is looked up again for every order.
                        if (cpCode == "EMS" || cpCode == "GTO" || cpCode == "HTKY" || cpCode == "FAST" || cpCode == "QFKD" || cpCode == "UC" || cpCode == "EYB" || cpCode == "YTO" || cpCode == "ZJS" || cpCode == "ZTO" || cpCode == "SF" || cpCode == "TTKDEX" || cpCode == "YUNDA")
                        {
                            // One Taobao API call per order that reaches this point.
                            LogisticsPartner cpPartner = CheckLogistics(billOrderList[j]);
                            if (cpPartner != null)
                            {
                                // Add, not the indexer: each order is checked once, so its key is
                                // new here.
                                DicInfo.Add(billOrderList[j], cpPartner);
                                // UncoverRemark is read only when the province check passed. Empty
                                // means covered.
                                if (reachAble)
                                {
                                    // An empty remark adds true only if no entry exists, so
                                    // earlier false flags stay.
                                    if (string.IsNullOrEmpty(cpPartner.UncoverRemark))
                                    {
                                        if (!DicList.ContainsKey(billOrderList[j]))
                                        {
                                            DicList.Add(billOrderList[j], true);
                                        }
                                    }
                                    else if (cpPartner.UncoverRemark.IndexOf(",") > 0 || cpPartner.UncoverRemark.IndexOf("，") > 0 || cpPartner.UncoverRemark.IndexOf("、") > 0)//检测出的信息是多个地点
                                    {
                                        // Several places separated by ',', '，' or '、' flag the
                                        // order when any non-empty place occurs in the street
                                        // address; the full-width separators are turned into ','
                                        // before splitting.
                                        var cpAddress = cpPartner.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                        string[] cpAddressList = cpAddress.Split(new char[] { ',' });
                                        foreach (string add in cpAddressList)
                                        {
                                            // Empty parts are skipped, since an empty string would
                                            // match every address.
                                            if (!string.IsNullOrEmpty(add) && billOrderList[j].Receiverstreetaddress.IndexOf(add) >= 0)
                                            {
                                                if (!DicList.ContainsKey(billOrderList[j]))
                                                {
                                                    DicList.Add(billOrderList[j], false);
                                                    if (!DicReason.ContainsKey(billOrderList[j]))
                                                    {
                                                        DicReason.Add(billOrderList[j], "来自网点查询");
                                                    }
                                                }
                                                else
                                                {
                                                    DicList[billOrderList[j]] = false;
                                                    if (!DicReason.ContainsKey(billOrderList[j]))
                                                    {
                                                        DicReason.Add(billOrderList[j], "来自网点查询");
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自网点查询";
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (billOrderList[j].Receiverstreetaddress.IndexOf(cpPartner.UncoverRemark) >= 0 && cpPartner.UncoverRemark != "无")
                                    {
                                        if (!DicList.ContainsKey(billOrderList[j]))
                                        {
                                            DicList.Add(billOrderList[j], false);
                                            if (!DicReason.ContainsKey(billOrderList[j]))
                                            {
                                                DicReason.Add(billOrderList[j], "来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自网点查询";
                                            }
                                        }
                                        else
                                        {
                                            DicList[billOrderList[j]] = false;
                                            if (!DicReason.ContainsKey(billOrderList[j]))
                                            {
                                                DicReason.Add(billOrderList[j], "来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自网点查询";
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // No matching partner in the response counts as unreachable,
                                // reason "来自网点查询".
                                if (!DicList.ContainsKey(billOrderList[j]))
                                {
                                    DicList.Add(billOrderList[j], false);
                                    if (!DicReason.ContainsKey(billOrderList[j]))
                                    {
                                        DicReason.Add(billOrderList[j], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自网点查询";
                                    }
                                }
                                else
                                {
                                    DicList[billOrderList[j]] = false;
                                    if (!DicReason.ContainsKey(billOrderList[j]))
                                    {
                                        DicReason.Add(billOrderList[j], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[j]] = DicReason[billOrderList[j]] + ", " + "来自网点查询";
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
                }
                catch (Exception ex)
                {
                    // An exception ends this worker's loop; orders not yet checked get no entries
                    // and so are not flagged.
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                // The handle must be set before the thread ends, or WaitAll in the caller blocks
                // forever; an error in the checks is logged and the handle is still set.
                isItem.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }

        #endregion


        #endregion

        /// <summary>
        /// 创建新店铺
        /// </summary>
        public void CreatNewShop()
        {
            // Adds a shop for the Taobao system; the result is not used.
            bool _result = Renrafen.ToolBox.Tool.ToolServer.ShopData.AddNewShopBySys(new int[] { (int)Renrafen.ToolBox.Common.SysSource.Taobao });
        }


        /// <summary>
        /// 根据订单编号获取订单
        /// </summary>
        /// <param name="ordercodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            // Passes straight to the order list presenter.
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        /// <summary>
        /// 检测打印组件是否可用
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // Probes the native print component: loads the library, calls initPrinterManager and
            // then closePrinterManager. Returns true only if the library loads, both exports exist
            // and both calls return 0; the library is freed before each return that follows a
            // successful load.
            bool flags = true;
            int flag = -1;
            // The library path is built from the app directory and a fixed relative path.
            string fileExe = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll";
            IntPtr h1;
            try
            {
                // LoadLibrary returns IntPtr.Zero when the file cannot be loaded.
                h1 = OrdersPrintPresenter.LoadLibrary(fileExe);
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            // A load failure returns false without freeing anything.
            if (h1 == IntPtr.Zero)
            {
                flags = false;
                return flags;
            }

            // A missing export frees the library and returns false.
            IntPtr p = OrdersPrintPresenter.GetProcAddress(h1, "initPrinterManager");

            if (p == IntPtr.Zero)
            {

                flags = false;
                FreeLibrary(h1);
                return flags;
            }
            // The export is turned into a managed delegate; the address is passed as a char array.
            InitPrinterManager initPrinterManager =
               (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(p, typeof(InitPrinterManager));


            string addr = "ws://127.0.0.1:13528";

            // 0 means the component started.
            flag = initPrinterManager(addr.ToCharArray());

            // A failed init does not stop the method: close is still called and overwrites flag,
            // but flags stays false.
            if (flag != 0)
            {

                flags = false;
            }

            // A missing close export frees the library and returns false.
            IntPtr p1 = OrdersPrintPresenter.GetProcAddress(h1, "closePrinterManager");
            if (p1 == IntPtr.Zero)
            {

                flags = false;
                FreeLibrary(h1);
                return flags;
            }


            ClosePrinterManager closePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(p1, typeof(ClosePrinterManager));
            try
            {
                // An exception from close is swallowed and reported as false.
                flag = closePrinterManager();
            }
            catch (Exception)
            {

                flags = false;
            }

            // A non-zero result from close also gives false.
            if (flag != 0)
            {

                flags = false;
            }
            // Freed once, on this final path as on the early returns.
            FreeLibrary(h1);
            return flags;
        }

        /// <summary>
        /// 拆分订单的快递打印界面显示
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Converts the selection to Bill_orders copies, since the split-print presenter works
            // on that type.
            IList<Bill_orders> newSelectOrders = new List<Bill_orders>();
            foreach (Bill_order o in selectedOrders)
            {
                newSelectOrders.Add(this.GetConvertOrder(o));
            }
            // The presenter gets copies, so any changes it makes do not reach the Bill_order
            // objects here.
            this.LogisticsSplitSinglePrintPresenter.InitView(newSelectOrders);
        }

        /// <summary>
        /// Builds a Bill_order from a Bill_orders; ConvertDic uses it, so every call makes a new
        /// key object. KcSaleCheckCode and Tradetime are not carried back.
        /// </summary>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            Bill_order newBillOrder = new Bill_order();

            newBillOrder.Id = bill_order.Id;
            newBillOrder.Shopid = bill_order.Shopid;
            newBillOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
            newBillOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
            newBillOrder.Receivermobile = bill_order.Receivermobile;
            newBillOrder.Receiverphone = bill_order.Receiverphone;
            newBillOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
            newBillOrder.Logisticsno = bill_order.Logisticsno;
            newBillOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            newBillOrder.Receivername = bill_order.Receivername;
            newBillOrder.Buyernick = bill_order.Buyernick;
            newBillOrder.Buyername = bill_order.Buyername;
            newBillOrder.Logisticscompany = bill_order.Logisticscompany;
            newBillOrder.JoinProvince = bill_order.JoinProvince;
            newBillOrder.JoinCity = bill_order.JoinCity;
            newBillOrder.JoinArea = bill_order.JoinArea;
            newBillOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
            newBillOrder.Ordercode = bill_order.Ordercode;
            newBillOrder.TemplateUrl = bill_order.TemplateUrl;
            newBillOrder.DealType = bill_order.DealType;
            newBillOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
            newBillOrder.Productname = bill_order.Productname;
            newBillOrder.Logisticsprinter = bill_order.Logisticsprinter;
            newBillOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            newBillOrder.TemplateUrl = bill_order.TemplateUrl;
            newBillOrder.Nums = bill_order.Nums;
            newBillOrder.Buyermessage = bill_order.Buyermessage;
            newBillOrder.Orderremark = bill_order.Orderremark;
            newBillOrder.Receiverdistrict = bill_order.Receiverdistrict;
            newBillOrder.IsPackage = bill_order.IsPackage;
            newBillOrder.PrintedShopId = bill_order.PrintedShopId;
            newBillOrder.ShortAddress = bill_order.ShortAddress;
            newBillOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            newBillOrder.Buyernick = bill_order.Buyernick;
            newBillOrder.Buyermessage = bill_order.Buyermessage;
            newBillOrder.Orderremark = bill_order.Orderremark;
            newBillOrder.EncryptedData = bill_order.EncryptedData;
            newBillOrder.Signature = bill_order.Signature;
            newBillOrder.Ver = bill_order.Ver;

            return newBillOrder;
        }

        /// <summary>
        /// Converts a list for the reachability presenter; the copies are new objects, so results
        /// keyed by them are matched back by Ordercode in ConvertDic.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> neworderlist = new List<Bill_orders>();

            foreach (Bill_order bill_order in bill_orderlist)
            {
                Bill_orders newBillOrder = new Bill_orders();

                newBillOrder.Id = bill_order.Id;
                newBillOrder.Shopid = bill_order.Shopid;
                newBillOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
                newBillOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
                newBillOrder.Receivermobile = bill_order.Receivermobile;
                newBillOrder.Receiverphone = bill_order.Receiverphone;
                newBillOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
                newBillOrder.Logisticsno = bill_order.Logisticsno;
                newBillOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;
                newBillOrder.Receivername = bill_order.Receivername;
                newBillOrder.Buyernick = bill_order.Buyernick;
                newBillOrder.Buyername = bill_order.Buyername;
                newBillOrder.Logisticscompany = bill_order.Logisticscompany;
                newBillOrder.JoinProvince = bill_order.JoinProvince;
                newBillOrder.JoinCity = bill_order.JoinCity;
                newBillOrder.JoinArea = bill_order.JoinArea;
                newBillOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
                newBillOrder.Ordercode = bill_order.Ordercode;
                newBillOrder.TemplateUrl = bill_order.TemplateUrl;
                newBillOrder.DealType = bill_order.DealType;
                newBillOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
                newBillOrder.Productname = bill_order.Productname;
                newBillOrder.Logisticsprinter = bill_order.Logisticsprinter;
                newBillOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                newBillOrder.TemplateUrl = bill_order.TemplateUrl;
                newBillOrder.Nums = bill_order.Nums;
                newBillOrder.Buyermessage = bill_order.Buyermessage;
                newBillOrder.Orderremark = bill_order.Orderremark;
                newBillOrder.Receiverdistrict = bill_order.Receiverdistrict;
                newBillOrder.IsPackage = bill_order.IsPackage;
                newBillOrder.PrintedShopId = bill_order.PrintedShopId;
                newBillOrder.ShortAddress = bill_order.ShortAddress;
                newBillOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                newBillOrder.Buyernick = bill_order.Buyernick;
                newBillOrder.Buyermessage = bill_order.Buyermessage;
                newBillOrder.Orderremark = bill_order.Orderremark;
                newBillOrder.EncryptedData = bill_order.EncryptedData;
                newBillOrder.Signature = bill_order.Signature;
                newBillOrder.Ver = bill_order.Ver;
                neworderlist.Add(newBillOrder);
            }

            return neworderlist;
        }

        /// <summary>
        /// TMS电子面单打印
        /// </summary>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // TMS waybill flow: like LogisticsPrintedDzmd, but with no Cainiao state or shop
            // checks; numbers come from TmsWaybillCodeGetPresenter, and the template carrier code
            // QFKD selects the local threaded check instead of the reachability presenter.
            string isCaiNiao = string.Empty;

            if (isCaiNiaoPrint)
            {
                isCaiNiao = "true";
            }
            else
            {
                isCaiNiao = "false";
            }
            // Stored as "true" or "false" before anything else, as in the Dzmd flow.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiao);

            // The returned list replaces the argument from here on.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList,true);

            // Same skip-the-check setting as the other print flows.
            bool isCheck = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (!isCheck)
            {
                object[] result = null;
                Dictionary<Bill_order, string> reasonDic=null;
                IList<Bill_order> temIList=null;
                Dictionary<Bill_order, bool> dicList=null;
                int wrongNums = 0;
                Dictionary<Bill_order, LogisticsPartner> remarkDic=null;
                bool isQf = false;
                // The count test here is always met for a non-null list, so only the carrier code
                // decides.
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // Only the template carrier's code QFKD selects the local threaded check; its
                    // maps are already keyed by Bill_order, so no conversion is needed.
                    string cpCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (cpCode == "QFKD")
                    {
                        isQf = true;
                    }
                }
                // The local check gives the same five slots, read by position.
                if (isQf)
                {
                    result = this.SmartCheckProvinceWithBill(_billOrderList);

                    reasonDic = result[0] as Dictionary<Bill_order, string>;

                    remarkDic = result[1] as Dictionary<Bill_order, LogisticsPartner>;

                    dicList = result[2] as Dictionary<Bill_order, bool>;

                    temIList = result[3] as IList<Bill_order>;

                    wrongNums = DataConvert.ToInt(result[4]);
                }
                else
                {
                    // Other carriers use the presenter's check with the same conversion as
                    // elsewhere.
                    result = this.LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);



                    Dictionary<Bill_orders, string> newReasonDic = result[0] as Dictionary<Bill_orders, string>;

                    Dictionary<Bill_orders, LogisticsPartner> newRemarkDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;

                    Dictionary<Bill_orders, bool> newDicList = result[2] as Dictionary<Bill_orders, bool>;

                    temIList = result[3] as IList<Bill_order>;

                    wrongNums = DataConvert.ToInt(result[4]);

                    reasonDic = this.ConvertDic(newReasonDic);
                    remarkDic = this.ConvertDic(reasonDic, newRemarkDic);
                    dicList = this.ConvertDic(reasonDic, newDicList);
                }

                if (wrongNums > 0)
                {

                    // The dialog appears only for flagged orders.
                    this.ProvincesOrderListView.showView(dicList, remarkDic, reasonDic,true);

                    string returnValue = this.ProvincesOrderListView.ReturnValue;

                    if (returnValue != "PRINTALL")
                    {
                        if (returnValue == "PRINTRIGHT")
                        {


                            Dictionary<Bill_order, bool> returnDic = this.ProvincesOrderListView.ReturnDic;

                            // Here only ReturnDic entries whose value is false are removed; orders
                            // listed as true stay in.
                            foreach (Bill_order o in returnDic.Keys)
                            {
                                if (!returnDic[o])
                                {
                                    foreach (Bill_order billOrder in _billOrderList)
                                    {
                                        if (billOrder.Id == o.Id)
                                        {
                                            if (returnDic[o])
                                            {
                                                break;
                                            }
                                            _billOrderList.Remove(billOrder);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                //不符合规则的没有
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = temIList;
                    return;
                }

            }

            // The grouping error is collected but does not gate anything later on this path.
            string ErrorMsg = string.Empty;

            // Groups the orders and saves their carrier before numbers are requested.
            Dictionary<string, IList<Bill_order>> BillOrderDic = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out ErrorMsg);


            #region 菜鸟物流
            // A preview keeps only the first group the dictionary yields.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> tempList = new Dictionary<string, IList<Bill_order>>();
                foreach (string key1 in BillOrderDic.Keys)
                {
                    tempList.Add(key1, BillOrderDic[key1]);
                    break;
                }
                BillOrderDic = tempList;
            }
            //将符合的订单放进集合并查询出出库单号
            Dictionary<string, IList<Bill_orders>> LogisticsOrderDic = new Dictionary<string, IList<Bill_orders>>();

            // Builds the Bill_orders copies the TMS request fills, with IsCaiNiaoPrint set on each
            // order first.
            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_orders> orderList = new List<Bill_orders>();
                IList<Bill_order> orderList2 = BillOrderDic[key];
                foreach (Bill_order o in orderList2)
                {
                    o.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders isCainiaoOrder = this.GetConvertOrder(o);
                    orderList.Add(isCainiaoOrder);
                }
                if (orderList.Count > 0)
                {
                    LogisticsOrderDic.Add(key, orderList);
                }
            }


            // Missing MonthAccount or CardNumber on an isSF print opens the info dialog first.
            if (isSF)
            {
                string MonthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string CardNumber = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(MonthAccount) || string.IsNullOrEmpty(CardNumber))
                {
                    this.AddDzmdInfoPresenter.Start();
                }
            }


            // TmsWaybillCodeGetPresenter fills the copies; the trailing false and null are passed
            // as given.
            this.TmsWaybillCodeGetPresenter.TMSPrint(LogisticsOrderDic,isCaiNiaoPrint, sysId, false,null);

            // This flow reads and writes the MLSPrintTime key itself, with the trimming described
            // in LogisticsPrinted.
            String MLSPrintTime2 = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");

            string[] MLSprintTimeArray2 = MLSPrintTime2.Split(new char[] { ',' });

            if (MLSprintTimeArray2.Length > 5 || ((MLSprintTimeArray2.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200))
            {
                bool isFrist = true;
                MLSPrintTime2 = "";
                foreach (string time in MLSprintTimeArray2)
                {
                    if (isFrist)
                    {
                        isFrist = false;
                    }
                    else
                    {
                        MLSPrintTime2 += time + ",";
                    }
                }
                MLSPrintTime2 += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime2 += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            MLSPrintTime2 = MLSPrintTime2.Trim();
            if (MLSPrintTime2.Length >= 200)
            {
                MLSPrintTime2 = MLSPrintTime2.Substring(MLSPrintTime2.IndexOf(',')).Trim(new char[] { ',' });
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime2);

            // This copy-back also takes buyer nick, message and remark from the copies, and leaves
            // out the destination-address fields, the CN_ fields and PrintedShopId that the Dzmd
            // flow copies.
            foreach (string key in BillOrderDic.Keys)
            {
                foreach (string key2 in LogisticsOrderDic.Keys)
                {
                    if (key2 == key)
                    {
                        IList<Bill_orders> tempOList = LogisticsOrderDic[key2];
                        IList<Bill_order> tempBOList = BillOrderDic[key];

                        foreach (Bill_orders tempO in tempOList)
                        {
                            foreach (Bill_order tempBO in tempBOList)
                            {
                                if (tempBO.Ordercode == tempO.Ordercode)
                                {
                                    tempBO.Logisticsno = tempO.Logisticsno;
                                    tempBO.ShortAddress = tempO.ShortAddress;
                                    tempBO.SellShopName = tempO.SellShopName;
                                    tempBO.PackageCenterCode = tempO.PackageCenterCode;
                                    tempBO.PackageCenterName = tempO.PackageCenterName;
                                    tempBO.IsPackage = tempO.IsPackage;
                                    tempBO.ShippingBranchName = tempO.ShippingBranchName;
                                    tempBO.ShippingBranchCode = tempO.ShippingBranchCode;

                                    tempBO.MonthAccount = tempO.MonthAccount;
                                    tempBO.CardNumber = tempO.CardNumber;
                                    tempBO.PrintBatchTime = tempO.PrintBatchTime;//菜鸟打印批次时间
                                    tempBO.PrintPageIndex = tempO.PrintPageIndex;
                                    tempBO.Buyernick = tempO.Buyernick;
                                    tempBO.Buyermessage = tempO.Buyermessage;
                                    tempBO.Orderremark = tempO.Orderremark;
                                    tempBO.RouteCode = tempO.RouteCode;//云栈路由码
                                    tempBO.ErrorMsg = tempO.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            // Failures are joined with '；', and each failed order is stored by the same no-number
            // and PPCod rules as elsewhere.
            string ErrorMsg2 = string.Empty;

            foreach (string key in BillOrderDic.Keys)
            {
                IList<Bill_order> _BillOrderList = BillOrderDic[key];
                if (_BillOrderList.Count > 0)
                {
                    foreach (Bill_order bill in _BillOrderList)
                    {
                        if (!string.IsNullOrEmpty(bill.ErrorMsg))
                        {
                            ErrorMsg2 += bill.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                bill.Logisticscompany = "";
                                bill.Logisticscompanyid = 0;
                                this._orderListService.SaveOrderDetail(bill);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                {
                                    string[] expresss = bill.PPCod.Split(new char[] { ';' });
                                    if (expresss.Length == 4)
                                    {
                                        bill.Logisticscompany = expresss[0];
                                        bill.Logisticscompanyid = DataConvert.ToInt(expresss[1]);
                                        bill.Logisticsprinttmpname = expresss[2];
                                        bill.Logisticsprinttmpid = DataConvert.ToInt(expresss[3]);
                                    }
                                }
                                this._orderListService.SaveOrderDetail(bill);
                            }
                        }
                        else
                        {
                            string isPrintOrder = ConfigData.GetUserConfig("AppConfig", "CNSinglePrint", bill.Ordercode + "IsCNSinglePrinted", "true");

                        }
                    }
                }
            }
            // One dialog lists every failure before the preview or print step.
            if (!string.IsNullOrEmpty(ErrorMsg2))
            {
                ErrorMsg2 = ErrorMsg2.Trim(new char[] { ',' });
                string str = "以下订单获取电子面单失败，请查看订单信息是否有误" +
                                      System.Environment.NewLine + ErrorMsg2;

                this.ShowLogisticsNoRecordView.Start(str);
                this.ShowLogisticsNoRecordView.ShowDialog();

            }



            // Same routing as the open-state branch of LogisticsPrintedDzmd.
            string _msg = string.Empty;
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                    }
                    else
                    {
                        this.LogisticsSinglePrintView.RefDataGrid(BillOrderDic);
                    }

                    this._ordersPrintLogisticsSingleService.LogisticsPrintedView(BillOrderDic,
                    this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                }
                else
                {
                    this._ordersPrintLogisticsSingleService.LogisticsPrinted(BillOrderDic,
                    this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, LogisticsOrderDic, ref _msg);
                }
                if (!string.IsNullOrEmpty(_msg))
                {
                    if (_msg.Contains("订单编号"))
                    {
                        this.ShowLogisticsNoRecordView.Start(_msg);
                        this.ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        this.LogisticsSinglePrintView.ShowMsg(_msg);
                    }
                }
            }
            else
            {
                if (isView)
                {
                    this.LogisticsPrintSetView.RefDataGrid(BillOrderDic);
                }
                else
                {
                    this.LogisticsPrintSetView.Close();
                    this.LogisticsPluralityPrintView.RefDataGrid(BillOrderDic);
                }
            }

            // Uploaded for every call that gets this far, preview or print.
            UploadPrintedNums(_billOrderList.Count, true);
            #endregion
        }

        /// <summary>
        /// 取消后重新打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Discards each distinct waybill number through the TMS presenter, using the carrier
            // code from LogisticsCompanyGetter passed through GetCPCode; on success the orders
            // holding that number are reset as in Cancel.
            IList<Bill_order> DicBillOrder = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool isFrist = false;//第一个入栈
                if (DicBillOrder.Count > 0)
                {
                    foreach (Bill_order boList in DicBillOrder)
                    {
                        if (boList.Logisticsno == order.Logisticsno)
                        {
                            isFrist = false;
                            break;
                        }
                        else
                        { isFrist = true; }
                    }
                }
                else
                {
                    isFrist = true;
                }
                if (isFrist)
                {
                    DicBillOrder.Add(order);
                }
            }

            string ErrorMsg;
            string msg = string.Empty;
            string kdName = string.Empty;
            IList<Bill_order> CancelPackageList = new List<Bill_order>();
            foreach (Bill_order bill in DicBillOrder)
            {
                // All orders stored with this number are reset on success.
                IList<Bill_order> printOrders = this._orderListService.GetOrderByLogisticNo(bill.Logisticsno);

                // The carrier code comes from the order's carrier id.
                kdName = LogisticsCompanyGetter.GetLogisticsCompany(bill.Logisticscompanyid);

                // GetCPCode replaces four codes with fixed identifiers; all others pass unchanged.
                kdName = GetCPCode(kdName);

                // An empty result means the discard succeeded.
                ErrorMsg = this.TmsWaybillCodeGetPresenter.tmsWaybillDiscard(kdName, bill.Logisticsno);

                // Reset and count-record cleanup follow the same steps as Cancel.
                if (string.IsNullOrEmpty(ErrorMsg))
                {
                    foreach (Bill_order printOrder in printOrders)
                    {
                        string mailNo = printOrder.Logisticsno;
                        printOrder.Logisticsno = "";
                        printOrder.Logisticscompany = "";
                        printOrder.IsPackage = 0;
                        printOrder.Deliveryprintno = "";
                        CancelPackageList.Add(printOrder);
                        Bill_LogisticsNoCount countModel = this._ordersPrintLogisticsSingleService.GetLogisticsNoCount(printOrder.Ordercode);
                        if (countModel != null)
                        {
                            string LogisticsNo = string.Empty;
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(mailNo, "");

                            if (countModel.LogisticsNo.Contains(","))
                            {
                                string[] array = countModel.LogisticsNo.Split(new char[] { ',' });

                                foreach (string no in array)
                                {
                                    if (!string.IsNullOrEmpty(no))
                                    {
                                        LogisticsNo += no + ",";
                                    }
                                }
                                countModel.LogisticsNo = LogisticsNo.Trim(new char[] { ',' });
                            }
                            countModel.Modifytime = System.DateTime.Now;
                            this._ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }


                    // Updates all orders cleared so far.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(CancelPackageList);
                    updatedOrderList = CancelPackageList;
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "淘宝菜鸟接口", (int)WaybillCountEnum.cancel);
                }
                else
                {
                    msg = msg + ErrorMsg + ";";
                }
            }
            return msg;
        }

        /// <summary>
        /// 获取物流单号新接口
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Unlike the other selections, orders without a number are never treated as
            // duplicates, so each gets its own request; orders sharing a non-empty number send one
            // request, for the first of them.
            string msg = string.Empty;
            IList<Bill_order> DicBillOrder = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool isFrist = false;//第一个入栈
                if (DicBillOrder.Count > 0)
                {
                    foreach (Bill_order boList in DicBillOrder)
                    {
                        // The empty-number test keeps orders without a number from collapsing
                        // together.
                        if (!string.IsNullOrEmpty(order.Logisticsno) && boList.Logisticsno == order.Logisticsno)
                        {
                            isFrist = false;
                            break;
                        }
                        else
                        { isFrist = true; }
                    }
                }
                else
                {
                    isFrist = true;
                }
                if (isFrist)
                {
                    DicBillOrder.Add(order);
                }
            }
            // One TMS request per selected order.
            foreach (Bill_order o in DicBillOrder)
            {

                Bill_orders newBillorder = GetConvertOrder(o);
                // Uses the current system id; an ErrorMsg on the result marks failure.
                Bill_orders wdOrder = this.TmsWaybillCodeGetPresenter.tmsNewWaybillGet(newBillorder, SysHelper.CurrSysId);
                if (!string.IsNullOrEmpty(wdOrder.ErrorMsg))
                {
                    msg = wdOrder.ErrorMsg + "；";
                }
                else
                {
                    // PrintedShopId is set to 0 by passing 0 to GetBill.
                    GetBill(o, wdOrder,0);
                    IList<Bill_order> o2 = new List<Bill_order>();

                    o2.Add(o);
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(o2);
                    updatedOrderList.Add(o);
                }
            }



            return msg;
        }

        /// <summary>
        /// Opens the TMS settings view through the Cainiao presenter.
        /// </summary>
        public void ShowTMSSetView()
        {
            this.OrderPrintByCaiNiaoPresenter.showSetView();
        }
        /// <summary>
        /// Replaces four carrier codes with fixed identifiers; any other code, null included, is
        /// returned unchanged.
        /// </summary>
        public string GetCPCode(string cpCode)
        {
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                cpCode = "2608021499_235";
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";
            }
            return cpCode;
        }
        /// <summary>
        /// Signature of the close export that CheckIsExit calls; it reads 0 as success.
        /// </summary>
        public delegate int ClosePrinterManager();


        /// <summary>
        /// Signature of the init export; the address is passed as a char array.
        /// </summary>
        public delegate int InitPrinterManager(char[] url);
        /// <summary>
        /// Callback signature with an explicit stdcall convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        /// <summary>
        /// Win32 loader imports used by CheckIsExit; LPStr passes the path and export names as ANSI
        /// strings.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        /// <summary>
        /// Releases a library loaded through LoadLibrary.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

    }
}
