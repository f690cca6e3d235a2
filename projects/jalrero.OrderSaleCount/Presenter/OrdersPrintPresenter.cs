/*
 * Opens the order-printing dialogs (single or batch logistics slips, delivery slips, both
 * together, and logistics print settings) for a list of orders. Each Start method follows the same
 * path: it loads the orders into its view and starts shared sub-presenters on that view's child
 * controls. These include a seller chooser fed with the orders' distinct shop ids, a ship template
 * and logistic number picker, and a printer and template chooser. It then shows the view modally.
 * Views and sub-presenters are created lazily on first access and cached, so later calls reuse the
 * same instances and whatever state they hold. Private helpers pick a default ship template from
 * the receiver's region and look up a Taobao logistics partner matching the selected template's
 * ship company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.ExpandMethod;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.Common;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleCount.Common.Common;
using Renrafen.ToolBox.Tool.TaobaoBusiness;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using IPrintSetPresenter = jalrero.OrderSaleCount.IPresenter.IPrintSetPresenter;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Set once in the constructor and read-only afterwards; CheckLogistics uses the single
        /// logistics service to load a sender address.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private Thread thread;
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService
            , IOrdersPrintDeliveryService ordersPrintDeliveryService
            , IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService
            , IPrintSetService printSetService
            , IManageDeleveryService manageDeleveryService
            , IOrderListService orderListService,
            IGetGoodsPrintService getGoodsPrintService,
            IBatchEditPrintInfoService batchEditPrintInfoService)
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
        /// Backing fields for the lazily built views; each stays null until its property is first
        /// read or explicitly set.
        /// </summary>
        private jalrero.OrderSaleCount.View.DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView;
        private jalrero.OrderSaleCount.View.DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private jalrero.OrderSaleCount.View.DeliveryPrintView _deliveryPrintView;
        private jalrero.OrderSaleCount.View.LogisticsPluralityPrintView _logisticsPluralityPrintView;
        private jalrero.OrderSaleCount.View.LogisticsPrintSetView _logisticsPrintSetView;
        private jalrero.OrderSaleCount.View.LogisticsSinglePrintView _logisticsSinglePrintView;
        private jalrero.OrderSaleCount.View.ProvincesOrderListView _provincesOrderListView;
        /// <summary>
        /// 各省订单列表
        /// </summary>
        public ProvincesOrderListView ProvincesOrderListView
        {
            get
            {
                // Unlike the other view properties, this getter creates the view without assigning
                // its Presenter.
                if (_provincesOrderListView == null)
                {
                    _provincesOrderListView = new ProvincesOrderListView();
                }
                return _provincesOrderListView;
            }
            // Assigning null here discards the cached view, so the next read builds a fresh one.
            set { _provincesOrderListView = value; }
        }
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView
                        = new LogisticsSinglePrintView();
                    // The presenter is wired only when the getter creates the view; a view passed
                    // in through the setter keeps whatever Presenter it already had.
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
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
                    _deliveryAndLogisticsSinglePrintView
                        = new DeliveryAndLogisticsSinglePrintView();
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
                    _deliveryAndLogisticsPluralityPrintView
                        = new DeliveryAndLogisticsPluralityPrintView();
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

        private IDefaultProvincePresenter _defaultProvincePresenter;
        public IDefaultProvincePresenter DefaultProvincePresenter
        {
            get
            {
                if (_defaultProvincePresenter == null)
                {
                    // The resolved presenter is cached, so every Start method and CheckLogistics
                    // talk to the same instance and see the template it last selected.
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
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// The public property differs from its backing field only by letter case, so take care
        /// which one a change touches.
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

        private IPrintSetPresenter _printSetPresenter;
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

        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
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
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        public IAddDzmdInfoPresenter AddDzmdInfoPresenter
        {
            get {
                if (_addDzmdInfoPresenter == null)
                {
                    _addDzmdInfoPresenter = ObjectGetter.GetPresenter<IAddDzmdInfoPresenter>();
                }
                return _addDzmdInfoPresenter;
            }
        }
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IAddKdInfoPresenter _addKdInfoPresenter;
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if (_addKdInfoPresenter == null)
                {
                    _addKdInfoPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.IAddKdInfoPresenter>();
                }
                return _addKdInfoPresenter;
            }
        }
        /// <summary>
        /// 开启物流单打印界面
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            // The view is filled before its child controls are handed to sub-presenters, and
            // ShowDialog comes last because it blocks until the dialog closes.
            LogisticsSinglePrintView.InitView(billOrderList);
            // Collects distinct shop ids in first-seen order; for orders with shop ids 3, 5, 3 the
            // list becomes [3, 5]. List.Contains scans linearly, so the cost grows with the square
            // of the number of distinct shops.
            IList<int> shopIdList = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIdList.Contains(billOrderList[i].Shopid))
                {
                    shopIdList.Add(billOrderList[i].Shopid);
                }
            }
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, shopIdList);
            // Reads the user setting that turns default templates by province on or off; when the
            // setting is missing, the fallback string "false" leaves the feature off.
            bool isUseDefaultTemplate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));

            if (!isUseDefaultTemplate)
            {
                // Starts the picker with the same flags as the default-template path; only the
                // extra template id differs between the branches.
                this.ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {

                // Only the first order's region decides the default template for the whole batch,
                // so this branch needs a non-empty list.
                int defaultShiptemplateid = getTempIdByBillorder(billOrderList[0]);
                //满足条件区域对应默认物流模板
                if (defaultShiptemplateid == 0)
                {
                    // Zero means no template's provinces matched the receiver region, so the
                    // picker starts with no preset template.
                    this.ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    this.ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false, defaultShiptemplateid);
                }
            }
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 根据订单获取区域适应区域内默认模板，如果不符合要求则返回0
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private int getTempIdByBillorder(Bill_order order)
        {
            // Returns the id of the first template, in the order the list is returned, that has
            // any province name occurring anywhere in the order's Receiverdistrict text. For
            // example, Provinces "A;B;" splits into ["A", "B"] (the trailing empty entry is
            // dropped), and a district text containing "B" selects that template. The match is by
            // substring, not equality.
            var TemplateList = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int shiptemplateid = 0;
            foreach (Sys_shipTemplate template in TemplateList)
            {
                string[] provincearray = template.Provinces.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string provinceName in provincearray)
                {
                    if (order.Receiverdistrict.IndexOf(provinceName) >= 0)
                    {
                        shiptemplateid = template.Id;
                        // This break leaves only the province loop; the check below then stops the
                        // template loop once an id is found.
                        break;
                    }
                }
                if (shiptemplateid != 0)
                {
                    break;
                }
            }
            // Zero when no template matched, which the caller treats as "no default".
            return shiptemplateid;
        }


        /// <summary>
        /// 开启物流单批量打印界面
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            // Unlike the single logistics view, the batch view starts only the seller chooser
            // here, with no ship template picker or default template lookup.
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
        /// 开启发货单和物流单打印界面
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
            // Uses the same picker flags as the single logistics view, but always without a
            // default province template.
            this.ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 开启发货单和物流单批量打印界面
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
            // The delivery-slip views get the printer and template chooser, which the
            // logistics-only views do not start.
            _ChoosePrinterAndTmpPresenter.Start(DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// 开启发货单打印界面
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
        /// 开启物流单打印设置界面
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            LogisticsPrintSetView.InitView(billOrderList);
            // The second picker flag is true only for this settings view, and no seller chooser is
            // started because no shop ids are collected.
            this.ShipTmpAndLogisticNoPresenter.Start(LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);
            LogisticsPrintSetView.ShowDialog();
        }
        /// <summary>
        /// 由城市获取对应的区域
        /// </summary>
        /// <param name="City"></param>
        /// <param name="District"></param>
        /// <returns></returns>
        private int GetDistrictidByCityAndDistrict(string City, string District)
        {
            // Returns the Id of the district named District among the entries listed under City.
            // It returns 0 when the lookup yields null, an empty list, or no entry whose District
            // is exactly equal (case-sensitive string ==).
            IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (list != null && list.Count > 0)
            {
                // The list is copied to a List so that Find can be used; Find returns the first
                // match.
                Sys_sysDistrict districtid = list.ToList().Find(m => m.District == District);
                if (districtid != null)
                {
                    return districtid.Id;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// 从本地转换为淘宝物流公司名称代码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetShipCompanyCode(int id)
        {
            // The second argument selects the mapping for the marketplace code. The caller gets
            // that code from Value, or an empty code when there is no mapping.
            Sys_sysShipCompany name = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return name != null ? name.Value : string.Empty;
        }
        /// <summary>
        /// Builds a Taobao logistics partners query with service type "online" and sends it for the
        /// order's shop. It returns the first partner whose company code equals the code mapped
        /// from the ship company of the template currently held by ShipTmpAndLogisticNoPresenter,
        /// or null when none matches. The result therefore depends on which template that shared
        /// presenter last selected.
        /// </summary>
        private Top.Api.Domain.LogisticsPartner CheckLogistics(Bill_order order)
        {
            Top.Api.Request.LogisticsPartnersGetRequest request = new Top.Api.Request.LogisticsPartnersGetRequest();
            request.ServiceType = "online";
            // A source region is sent only when the order has a sender address id; otherwise the
            // request goes out without a source.
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress deliveryaddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                // When the city and district do not resolve, the lookup yields 0 and that value is
                // still passed on as the source id.
                int districtid = GetDistrictidByCityAndDistrict(deliveryaddress.City, deliveryaddress.District);
                request.SourceId = DataConvert.ToString(districtid);
            }
            string districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            // The target is left unset when the receiver district has no code.
            if (!string.IsNullOrEmpty(districtcode))
            {
                request.TargetId =districtcode;
            }
            var partners = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(request, order.Shopid);
            // Despite the variable name, this holds a company code; for an unmapped company it is
            // empty, and only a partner with an empty code would then match.
            string shipCompanyName = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);

            foreach (var tmpPartner in partners.LogisticsPartners)
            {
                if (tmpPartner.Partner.CompanyCode == shipCompanyName)
                {
                    return tmpPartner;
                }
            }
            // Null means the selected ship company is not among the partners returned for this
            // route and shop.
            return null;
        }
    }
}
