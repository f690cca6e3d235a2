/*
 * Presenter that sits between a ShipTmpAndLogisticNoView and the ship template, print set and user
 * config services. Start attaches a view and initialises it. After that, the logistic number
 * actions and several settings are read from or forwarded to that view. Template, printer and
 * config lookups go to the injected services or to other presenters that are fetched from
 * ObjectGetter on first use. GetTotalPrintCount and UniteOrder need no view: they group orders by
 * an existing print number or by shop, receiver phone, name, district and street, and count one
 * print per group.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Common;

using jalrero.JdOrderPrint.View;

using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;

namespace jalrero.JdOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter
    {
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;

        /// <summary>
        /// The presenters below are fetched from ObjectGetter the first time their property is read
        /// and then cached in these fields; the properties that have setters let a caller supply an
        /// instance instead.
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter _sendGoodsAddressPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        //模版管理
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter _shipTemplateManagePresenter;
        /// <summary>
        /// 顶级面单
        /// </summary>
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;


        /// <summary>
        /// Only the three services are injected here; the view is attached later through Start.
        /// </summary>
        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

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

        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (_sendGoodsAddressPresenter == null)
                {
                    _sendGoodsAddressPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter>();
                }
                return _sendGoodsAddressPresenter;
            }
            set { _sendGoodsAddressPresenter = value; }
        }

        public Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter
        {
            get
            {
                if (_dzmdSetPrintContentPresenter == null)
                {
                    _dzmdSetPrintContentPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter>();
                }
                return _dzmdSetPrintContentPresenter;
            }
            set { _dzmdSetPrintContentPresenter = value; }
        }

        /// <summary>
        /// Printer, AutoType, AutoCreate and UniteLogisticNo read the attached view and fall back
        /// to an empty string, 0, false and true when none is attached, so without a view logistic
        /// numbers are treated as merged.
        /// </summary>
        public string Printer
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return string.Empty;
                }
                return LogisticNoView.Printer;
            }
        }

        public int AutoType
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return 0;
                }
                return LogisticNoView.AutoType;
            }
        }

        public bool AutoCreate
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return false;
                }
                return LogisticNoView.AutoCreate;
            }
        }

        public bool UniteLogisticNo
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return true;
                }
                return LogisticNoView.UniteLogisticNo;
            }
        }

        /// <summary>
        /// With a view attached this returns the view's current template and the value given to the
        /// setter is not read; the stored field is returned only when there is no view, as when the
        /// courier is set in bulk.
        /// </summary>
        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate ShipTemplate
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return _shipTemplate;
                }
                return LogisticNoView.CurrentShipTemplate;
            }
            set { _shipTemplate = value; }
        }

        /// <summary>
        /// 没有模板界面时（批量设置快递）所选的快递公司
        /// </summary>
        private Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate _shipTemplate;

        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// The control is cast with as, so a control of any other type leaves LogisticNoView null
        /// and the properties above use their defaults. The view receives this presenter and the
        /// print set presenter before InitalView is called, so both are already in place if the
        /// view uses them while initialising.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter)
        {
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter);
            }
        }

        /// <summary>
        /// Same steps as the other Start, but TempId is passed on to InitalView.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter,int TempId)
        {
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter,TempId);
            }
        }

        /// <summary>
        /// Forwards to the view without a null check, so a prior Start with a
        /// ShipTmpAndLogisticNoView is required; the view's out value replaces the empty string
        /// assigned first.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite,bool needSaveLogisticNo ,out string errors)
        {
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        /// <summary>
        /// Same precondition as AutoCreateLogisticNo: an attached view is needed.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        /// <summary>
        /// Calls the view directly, so it throws if Start has not attached a matching view.
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        ///  获取总打印次数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Counts one print per group: orders that already carry a Deliveryprintno share one
            // print per distinct number, and the rest are counted either per merged group or one
            // per order.
            int totalCount = 0;
            Dictionary<string, IList<Bill_order>> dicUniedOrder = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listUnitedOrder = new List<Bill_order>();

            // With merging, every order that already has a Deliveryprintno is grouped by that
            // number whatever its printed flag, and the others go through UniteOrder. Example: A
            // and B with number X, plus C and D without a number but with the same shop, phone,
            // name, district and street, give 1 + 1 = 2.
            if (isUnite)                    // 如果需要合并
            {
                #region 合并订单
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicUniedOrder.ContainsKey(order.Deliveryprintno))
                        {
                            dicUniedOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicUniedOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listUnitedOrder.Add(order);
                    }
                }
                Dictionary<string, List<Bill_order>> dicUnite = UniteOrder(listUnitedOrder);
                totalCount = dicUniedOrder.Count;
                if (dicUnite != null)
                {
                    totalCount += dicUnite.Count;
                }
                return totalCount;
                #endregion
            }
            else
            {
                #region 不合并订单
                // Without merging, an order joins a number group only if it has a Deliveryprintno
                // and Isdeliveryprinted is 1; every other order counts alone. With A and B printed
                // under X and C and D unnumbered, the total is 1 + 2 = 3.
                foreach (Bill_order order in listOrder)
                {
                    if(!string.IsNullOrEmpty(order.Deliveryprintno)&& order.Isdeliveryprinted == 1)
                    {
                        if (dicUniedOrder.ContainsKey(order.Deliveryprintno))
                        {
                            dicUniedOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicUniedOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listUnitedOrder.Add(order);
                    }
                }
                totalCount = dicUniedOrder.Count + listUnitedOrder.Count;
                return totalCount;
                #endregion
            }
        }


        /// <summary>
        /// 合并订单
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            // The base key is Shopid, phone and Receivername joined by underscores; the phone is
            // Receivermobile when that is non-empty, otherwise Receiverphone.
            Dictionary<string, List<Bill_order>> dicUnitOrder = new Dictionary<string, List<Bill_order>>();
            string receiverTel;
            foreach (Bill_order order in listOrder)
            {
                receiverTel = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                // A later order is compared only with the first order of the base group. An empty
                // or different district sends it to a district key. Otherwise, an empty or
                // different street sends it to a street key. Otherwise it joins the base group.
                if (dicUnitOrder.ContainsKey(order.Shopid + "_" + receiverTel + "_" + order.Receivername))
                {
                    Bill_order existOrder = dicUnitOrder[order.Shopid + "_" + receiverTel + "_" + order.Receivername][0];

                    // Example: order 1 (district D1, street S1) opens base key k, and order 2 (D1,
                    // S1) joins k. Order 3 (D2) goes to k_D2. Order 4 (D2, S7) also joins k_D2,
                    // because only its district is compared with order 1.
                    if (string.IsNullOrEmpty(order.Receiverdistrict) || existOrder.Receiverdistrict != order.Receiverdistrict)
                    {
                        //不是一个区 
                        AddToGroup(dicUnitOrder, order.Shopid + "_" + receiverTel + "_" + order.Receivername + "_" + order.Receiverdistrict, order, !string.IsNullOrEmpty(order.Receiverdistrict));
                    }
                    else if (string.IsNullOrEmpty(order.Receiverstreetaddress) || existOrder.Receiverstreetaddress != order.Receiverstreetaddress)
                    {
                        //不是一个街道
                        AddToGroup(dicUnitOrder, order.Shopid + "_" + receiverTel + "_" + order.Receivername + "_" + order.Receiverstreetaddress, order, !string.IsNullOrEmpty(order.Receiverstreetaddress));
                    }
                    else
                    {
                        dicUnitOrder[order.Shopid + "_" + receiverTel + "_" + order.Receivername].Add(order);
                    }
                }
                else
                {
                    // The first order for a base key always opens the base group, even if its
                    // district or street is empty.
                    dicUnitOrder[order.Shopid + "_" + receiverTel + "_" + order.Receivername] = new List<Bill_order>() { order };
                }
            }
            return dicUnitOrder;
        }

        /// <summary>
        /// Orders with the same non-empty district (or street) share the group under its key; an
        /// empty one always gets a group of its own.
        /// </summary>
        private static void AddToGroup(Dictionary<string, List<Bill_order>> dic, string key, Bill_order order, bool merge)
        {
            // An existing key is reused only when merge is true. Otherwise underscores are
            // appended until the key is unused. Example: an order with an empty district gets key
            // k_, and the next such order finds k_ taken and gets k__.
            List<Bill_order> group;
            if (merge && dic.TryGetValue(key, out group))
            {
                group.Add(order);
                return;
            }
            while (dic.ContainsKey(key))
            {
                key += "_";
            }
            dic[key] = new List<Bill_order>() { order };
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored rather than passed to the service.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        /// <summary>
        /// Needs an attached view, like the other methods that forward to LogisticNoView.
        /// </summary>
        public string Check()
        {
            return LogisticNoView.Check();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        public System.Data.DataTable GetShowShipCompnay()
        {
            return BatchSendItemPresenter.GetShowShipCompnay();
        }

        public IList<string> GetPrinters()
        {
            return PrintSetPresenter.GetPrinters();
        }

        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return PrintSetPresenter.GetAllPrinterToTmp();
        }

        public Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        public void SaveShipTmpLogisticNo(Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public void SaveShipTemplate(Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template)
        {
            // The service takes a list, so the single template is wrapped in a one-element list.
            _shipTemplateService.SaveShipTemplate(new List<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate>() { template });
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        /// <summary>
        /// Writes through SetUserConfig, the counterpart of the GetUserConfig lookup above, using
        /// the same group, section and key triple.
        /// </summary>
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        //模版管理
        public Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (_shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }

        //模版管理
        public void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint)
        {
            // The management windows here each run through a presenter that is fetched from
            // ObjectGetter on first use, so no view needs to be attached for them.
            ShipTemplateManagePresenter.Start(templateName,isCaiNiaoPrint);
        }

        //连锁面单
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }

        //顶级面单
        public void CanDzmdManage(int Id)
        {
            DzmdShipTemplatePresenter.Start(Id);
        }

        //寄件地址管理
        public void SendGoodsAddressManage(int templateId)
        {
            // Both address methods use the same send-goods address presenter: this one calls
            // Start, and TMSSendGoodsAddressManage calls ShowTMSAddress with the same template id.
            sendGoodsAddressPresenter.Start(templateId);
        }

        /// <summary>
        /// 根据主键获取来获取快递模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

       public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

       /// <summary>
       /// Delegates to the order print presenter, which is fetched on first use.
       /// </summary>
       public bool CheckIsExit()
       {
           return this.OrdersPrintPresenter.CheckIsExit();
       }

        public void ShowSetContent(Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate template, bool isCaiNiao)
        {
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }


        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetJDandPTtemplate()
        {
            return null;
        }

        public List<BeltaRel.domain.alpha.ProviderDTO> ProviderQuery(int shopId)
        {
            return null;
        }

        public void TMSSendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
    }
}
