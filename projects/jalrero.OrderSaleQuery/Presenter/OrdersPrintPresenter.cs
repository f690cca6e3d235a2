/*
 * Opens the order print dialogs and wires the helper presenters that fill them. Each view is
 * created on first access and given this presenter as its Presenter, while sub-presenters are
 * fetched once from ObjectGetter and cached. Every Start method follows the same order: initialise
 * the view with the orders, start the needed sub-presenters on the view's embedded controls, then
 * show the view modally. For single logistics printing, a user setting can preselect a ship
 * template whose province list matches the first order's receiver district. A helper also asks the
 * Taobao logistics API for partners and picks the one whose company code matches the selected ship
 * template.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrero.OrderSaleQuery.IView;
using jalrero.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using jalrero.Common;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Response;
using Top.Api.Request;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.OrderSaleQuery.IPresenter.IPrintSetPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Services handed in by the constructor and held for the presenter's lifetime; they are
        /// never reassigned.
        /// </summary>
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsPluralityService _ordersPrintLogisticsPluralityService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// Dialog backing fields stay null until the matching property is first read, so a dialog
        /// that is never opened is never constructed.
        /// </summary>
        private DeliveryAndLogisticsPluralityPrintView _deliveryAndLogisticsPluralityPrintView;

        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;

        private DeliveryPrintView _deliveryPrintView;

        private LogisticsPluralityPrintView _logisticsPluralityPrintView;

        private LogisticsPrintSetView _logisticsPrintSetView;

        private LogisticsSinglePrintView _logisticsSinglePrintView;

        private ProvincesOrderListView _provincesOrderListView;

        /// <summary>
        /// Sub-presenter caches, filled on first use by the properties below through
        /// ObjectGetter.GetPresenter.
        /// </summary>
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;

        private IChooseSalerPresenter _chooseSalerPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTemplateManagePresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IAddDzmdInfoPresenter _addDzmdInfoPresenter;
        private IDefaultProvincePresenter _defaultProvincePresenter;
        private IAddKdInfoPresenter _addKdInfoPresenter;
        private System.Threading.Thread thread;

        /// <summary>
        /// Only stores the injected services; no view or sub-presenter is created here, which keeps
        /// construction cheap.
        /// </summary>
        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService,IOrdersPrintLogisticsPluralityService ordersPrintLogisticsPluralityService, IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IOrderListService orderListService, IGetGoodsPrintService getGoodsPrintService, IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            this._ordersPrintDeliveryService = ordersPrintDeliveryService;
            this._ordersPrintLogisticsPluralityService = ordersPrintLogisticsPluralityService;
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._orderListService=orderListService;
            this._getGoodsPrintService=getGoodsPrintService;
            this._batchEditPrintInfoService=batchEditPrintInfoService;
        }

        /// <summary>
        /// Unlike the other view properties, this getter creates the view without assigning its
        /// Presenter.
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

            set
            {
                _provincesOrderListView = value;
            }
        }

        /// <summary>
        /// The getter creates the view once and points its Presenter back here so the dialog can
        /// call into this object. The setter stores the value as is, so a view assigned through it
        /// gets no Presenter from this code.
        /// </summary>
        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    // Must be set before InitView or ShowDialog are called by the Start methods.
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }

            set
            {
                _logisticsSinglePrintView = value;
            }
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

            set
            {
                _logisticsPluralityPrintView = value;
            }
        }

        public DeliveryPrintView DeliveryPrintView
        {
            get
            {
                if ( _deliveryPrintView == null)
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

            set
            {
                _deliveryAndLogisticsSinglePrintView = value;
            }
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

            set
            {
                _deliveryAndLogisticsPluralityPrintView = value;
            }
        }

        public LogisticsPrintSetView LogisticsPrintSetView
        {
            get
            {
                if ( _logisticsPrintSetView == null)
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
        /// Resolved from ObjectGetter on first read and reused afterwards; there is no setter, so
        /// the cached instance cannot be replaced from outside.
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
        /// The leading underscore is part of the public name; every Start method except
        /// StartLogisticsPrintSetView uses this chooser.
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
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        public IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter
        {
            get
            {
                if (_invoiceTemplateManagePresenter == null)
                {
                    _invoiceTemplateManagePresenter = ObjectGetter.GetPresenter<jalrero.OrderSaleQuery.IPresenter.IInvoiceTemplateManagePresenter>();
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
        /// InitView runs first, then the saler chooser and ship template chooser are started on
        /// controls the view exposes, and ShowDialog comes last, so both are populated before the
        /// modal dialog blocks.
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            this.LogisticsSinglePrintView.InitView(billOrderList);
            // Collects distinct shop ids in first-seen order, for example orders from shops 5, 7,
            // 5 give [5, 7]. List.Contains makes this quadratic in the order count.
            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                    shopids.Add(billOrderList[i].Shopid);
            }
            this._ChooseSalerPresenter.Start(this.LogisticsSinglePrintView.ChooseSalerView1, shopids);
            // The stored setting is read as text with "false" as the default, so a missing entry
            // leaves province-based preselection off.
            bool isDefalutProvince = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DefaultProvinceCheck", "DefaultProvinceCheck", "false"));
            if (!isDefalutProvince)
            {
                ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            }
            else
            {
                // Only the first order picks the template for the whole batch, and the list must
                // not be empty here or the index access throws.
                int defultProvinceTempId = getTempIdByBillorder(billOrderList[0]);
                // Zero is the no-match result of getTempIdByBillorder, so the overload without a
                // template id is used then.
                if (defultProvinceTempId == 0)
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
                }
                else
                {
                    ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false, defultProvinceTempId);
                }
            }
            this.LogisticsSinglePrintView.ShowDialog();
        }


        /// <summary>
        /// Walks the templates returned by GetNotNullUsesShipTemplate in list order and returns the
        /// Id of the first one with a province entry that occurs as a substring of the order's
        /// Receiverdistrict. For example, Provinces "X;Y;" splits into "X", "Y" and "", and a
        /// receiver district containing "Y" returns that template's Id. Returns 0 when nothing
        /// matches, so a template whose Id is 0 looks the same as no match.
        /// </summary>
        private int getTempIdByBillorder(Bill_order order)
        {

            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> templist = DefaultProvincePresenter.GetNotNullUsesShipTemplate();
            int result = 0;
            foreach (Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate temp in templist)
            {
                // A trailing or doubled ';' yields empty entries; they are skipped below because
                // IndexOf with an empty string always returns 0.
                string[] provincearr = temp.Provinces.Split(';');
                foreach (string pro in provincearr)
                {
                    if (!string.IsNullOrEmpty(pro) && order.Receiverdistrict.IndexOf(pro) >= 0)
                    {
                        result = temp.Id;
                        // Leaves the province loop only; the check after it leaves the template
                        // loop as well, so the first matching template wins.
                        break;
                    }
                }
                if (result != 0)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same setup as the single logistics dialog, but no ship template chooser is started, so
        /// no template is preselected.
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            this.LogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                    shopids.Add(billOrderList[i].Shopid);
            }
            this._ChooseSalerPresenter.Start(this.LogisticsPluralityPrintView.ChooseSalerView1, shopids);
            this.LogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// Starts all three sub-presenters: saler, ship template without a default template id,
        /// then printer and template.
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            this.DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                    shopids.Add(billOrderList[i].Shopid);
            }
            this._ChooseSalerPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, shopids);
            this.ShipTmpAndLogisticNoPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView, true, false, false);
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryAndLogisticsSinglePrintView.ChoosePrinterAndTmpView1);
            this.DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }


        /// <summary>
        /// Combined delivery and logistics printing for several orders starts the saler and printer
        /// choosers but no ship template chooser.
        /// </summary>
        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            this.DeliveryAndLogisticsPluralityPrintView.InitView(billOrderList);
            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                    shopids.Add(billOrderList[i].Shopid);
            }
            this._ChooseSalerPresenter.Start(this.DeliveryAndLogisticsPluralityPrintView.ChooseSalerView1, shopids);
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryAndLogisticsPluralityPrintView.ChoosePrinterAndTmpView1);
            this.DeliveryAndLogisticsPluralityPrintView.ShowDialog();
        }

        /// <summary>
        /// Delivery-only printing starts the saler and printer choosers; shop ids are gathered the
        /// same way as in the other Start methods.
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            this.DeliveryPrintView.InitView(billOrderList);
            IList<int> shopids = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopids.Contains(billOrderList[i].Shopid))
                    shopids.Add(billOrderList[i].Shopid);
            }
            this._ChooseSalerPresenter.Start(this.DeliveryPrintView.ChooseSalerView1, shopids);
            this._ChoosePrinterAndTmpPresenter.Start(this.DeliveryPrintView.ChoosePrinterAndTmpView1);
            this.DeliveryPrintView.ShowDialog();
        }

        /// <summary>
        /// Needs no saler chooser; only the ship template chooser is started, and its second flag
        /// is true, unlike in every other Start method.
        /// </summary>
        public void StartLogisticsPrintSetView(IList<Bill_order> billOrderList)
        {
            this.LogisticsPrintSetView.InitView(billOrderList);
            this.ShipTmpAndLogisticNoPresenter.Start(this.LogisticsPrintSetView.ShipTmpAndLogisticNoView, true, true, false);
            this.LogisticsPrintSetView.ShowDialog();
        }



        /// <summary>
        /// Looks up the child districts of the named city and returns the Id of the first one whose
        /// District equals the given name, or 0 when the city has no children or none match.
        /// </summary>
        private int GetDistrictidByCityAndDistrict(string City, string District)
        {
            var result = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (result != null && result.Count > 0)
            {
                // Find exists only on List<T>, so this cast requires the lookup to return a List
                // at run time.
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict SysDistrict = ((List<Renrafen.ToolBox.DbEntity.Sys_sysDistrict>)result).Find(p => p.District == District);
                if (SysDistrict != null)
                {
                    return SysDistrict.Id;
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
        /// Maps a system ship company id to its code through ConvertShipCompanyBySysId, giving an
        /// empty string when there is no mapping.
        /// </summary>
        private string GetShipCompanyCode(int id)
        {
            var result = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return result != null ? result.Value : string.Empty;
        }

        /// <summary>
        /// Builds an online logistics partners request, sends it for the order's shop, and returns
        /// the first partner whose CompanyCode equals the code of the ship template currently
        /// selected in ShipTmpAndLogisticNoPresenter, or null when none matches. The ship template
        /// presenter must already hold a ShipTemplate, because its Shipcompanyid is read after the
        /// call.
        /// </summary>
        private Top.Api.Domain.LogisticsPartner CheckLogistics(Bill_order order)
        {
            LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            req.ServiceType = "online";
                // The source area is set only when the order has a delivery address id; otherwise
                // the request carries no SourceId.
                if (order.Deliveryaddressid != 0)
                {
                    Bill_deliveryAddress deliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                    int districtId = GetDistrictidByCityAndDistrict(deliveryAddress.City, deliveryAddress.District);
                    // The district id is sent as text, and an unmatched city or district sends
                    // "0".
                    req.SourceId = DataConvert.ToString(districtId);
                }
                // The lookup result is dereferenced directly, so it needs a district record for
                // the order's Receiverdistrictid. An empty district code leaves TargetId unset.
                string districtcode = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
                if (!string.IsNullOrEmpty(districtcode))
                {
                    req.TargetId = districtcode;
                }
            LogisticsPartnersGetResponse rsp = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);
            // When the company has no mapped code, this is an empty string, and then only a
            // partner with an empty CompanyCode could match.
            string CurrMarkSendCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            foreach (Top.Api.Domain.LogisticsPartner logistics in rsp.LogisticsPartners)
            {
                if (logistics.Partner.CompanyCode == CurrMarkSendCompanyCode)
                {
                    return logistics;
                }
            }
            return null;
        }
    }
}
