/*
 * Presenter for the ship template and logistics number panel. Start binds a
 * ShipTmpAndLogisticNoView, wires it to this presenter and to an IPrintSetPresenter, and
 * initialises it. After that, the read-only properties report the view's printer, auto options,
 * unite flag and template, or fixed defaults when no view is bound. Logistics number creation,
 * saving and validation are delegated to that view, so Start must run before them.
 * GetTotalPrintCount predicts how many logistics slips a batch needs, using UniteOrder to group
 * orders by shop, receiver phone and name, and by district and street where given. The remaining
 * members forward to the ship template, print setting and user config services or open management
 * screens through presenters fetched from ObjectGetter on first use.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using System.Data;
using jalrero.OrderSaleQuery.Common;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.OrderSaleQuery.IPresenter.IPrintSetPresenter;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// These presenter fields start null and are filled on first use by their properties.
        /// </summary>
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ISendGoodsAddressPresenter _sendGoodsAddressPresenter;

        public ShipTmpAndLogisticNoPresenter(
           IUserConfigService userConfigservice,
           IShipTemplateService shipTemplateService,
           IPrintSetService printSetService
           )
        {
            this._userConfigservice = userConfigservice;
            this._shipTemplateService = shipTemplateService;
            this._printSetService = printSetService;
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

        /// <summary>
        /// While no view is bound, these getters return fixed defaults: an empty printer, AutoType
        /// 0, AutoCreate false, UniteLogisticNo true and a null template.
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
                // Unlike AutoCreate, this flag defaults to true when there is no view.
                if (LogisticNoView == null)
                {
                    return true;
                }
                return LogisticNoView.UniteLogisticNo;
            }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get {
                if (LogisticNoView == null)
                {
                    return null;
                }
                return LogisticNoView.CurrentShipTemplate; 
            } 
        }

        public ShipTmpAndLogisticNoView LogisticNoView
        {
            get;
            set;
        }

        #region 输入方法

        /// <summary>
        /// 启动发货模板与物流单界面
        /// </summary>
        /// <param name="LogisticNoView">发货模板与物流单界面</param>
        /// <param name="IsShowPrinter">是否显示打印机 如果不显示 启动的只是物流单界面</param>
        public void Start(XtraUserControl LogisticNoView,bool IsShowPrinter, bool IsMultiPrinter,bool IsShowCount)
        {
            // A control that is not a ShipTmpAndLogisticNoView leaves LogisticNoView null. The
            // delegating methods below would then throw a NullReferenceException.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                // The view also gets the print settings presenter, which is fetched here on first
                // use.
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);

            }
        }

        /// <summary>
        /// 启动发货模板与物流单界面
        /// </summary>
        /// <param name="LogisticNoView">发货模板与物流单界面</param>
        /// <param name="IsShowPrinter">是否显示打印机 如果不显示 启动的只是物流单界面</param>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId)
        {
            // Same wiring as the other overload. TempId is only passed on to InitalView.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount,TempId);

            }
        }

        /// <summary>
        /// 自动构造物流单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite,bool needSaveLogisticNo, out string errors)
        {
            // errors starts empty on every call before the view receives it by ref and may fill
            // it.
            errors = string.Empty;
            return this.LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo,ref errors);
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // Same pattern as AutoCreateLogisticNo, delegating to the view's company-saving
            // routine.
            return this.LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        /// <summary>
        /// 保存物流单和订单信息
        /// </summary>
        /// <param name="dicPrinterAndOrders">printer+'_'+templateId＝skey</param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // Delegates to the bound view, so Start must have bound one.
            this.LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        ///  返回物流单的要打印的数量
        /// </summary>
        /// <param name="listOrder">订单集合</param>
        /// <param name="isUnite">是否同打物流单</param>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            int printCount = 0;
            // dicHad is used only to count distinct delivery print numbers. The grouped lists are
            // not returned.
            Dictionary<string, IList<Bill_order>> dicHad = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNoPrinter = new List<Bill_order>();
            if (isUnite)
            {
                foreach (var bo in listOrder)
                {
                    // In unite mode, orders that already have a delivery print number count once
                    // per distinct number, whatever their printed flag.
                    if (!string.IsNullOrEmpty(bo.Deliveryprintno))
                    {
                        if (dicHad.ContainsKey(bo.Deliveryprintno))
                        {
                            dicHad[bo.Deliveryprintno].Add(bo);
                        }
                        else
                        {
                            dicHad[bo.Deliveryprintno] = new List<Bill_order>() { bo };
                        }
                    }
                    else
                    {
                        listNoPrinter.Add(bo);
                    }
                }
                // Orders without a number are grouped by UniteOrder, and each group adds one slip.
                Dictionary<string, List<Bill_order>> dicNoPrint = UniteOrder(listNoPrinter);
                printCount = dicHad.Count;
                if (dicNoPrint != null)
                {
                    printCount += dicNoPrint.Count;
                }
            }
            else
            {
                foreach (var bo in listOrder)
                {
                    // Separate mode also requires Isdeliveryprinted to be 1. Every other order
                    // counts as its own slip.
                    if (!string.IsNullOrEmpty(bo.Deliveryprintno) && bo.Isdeliveryprinted == 1)
                    {
                        if (dicHad.ContainsKey(bo.Deliveryprintno))
                        {
                            dicHad[bo.Deliveryprintno].Add(bo);
                        }
                        else
                        {
                            dicHad[bo.Deliveryprintno] = new List<Bill_order>() { bo };
                        }
                    }
                    else
                    {
                        listNoPrinter.Add(bo);
                    }
                }
                // Example: A1 and A2 have number A with printed flag 1, B1 has number B with flag
                // 0, and two unnumbered orders share the same receiver and address. Here that
                // gives 1 + 3 = 4 slips. Unite mode gives 2 + 1 = 3, since B counts as a number
                // and the two unnumbered orders form one group.
                printCount = dicHad.Count + listNoPrinter.Count;
            }
            return printCount;
        }

        /// <summary>
        /// Keys start as Shopid_phone_Receivername. A later order is compared only with the first
        /// order of that base group. Example: X (district d1, street s1) opens the base group, Y
        /// (d1, s1) joins it, and Z (d2, s1) goes under the key ending in _d2.
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicMatchOrder = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                //同一店铺、同一客户+同一地址(省市区,详细地址中无国家及省市区信息)视为一个单号
                var telphone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                // telphone takes the mobile number when it is present and the landline otherwise,
                // so the landline is ignored whenever a mobile exists.
                if (dicMatchOrder.ContainsKey(order.Shopid + "_" + telphone + "_" + order.Receivername))
                {
                    Bill_order order0 = dicMatchOrder[order.Shopid + "_" + telphone + "_" + order.Receivername][0];
                    // A mismatch goes under a longer key that includes the district (or, below,
                    // the street). Orders with the same non-empty district (or street) share that
                    // group; an empty one always gets a group of its own.
                    if (string.IsNullOrEmpty(order.Receiverdistrict) || order0.Receiverdistrict != order.Receiverdistrict)
                    {
                        AddToGroup(dicMatchOrder, order.Shopid + "_" + telphone + "_" + order.Receivername + "_" + order.Receiverdistrict, order, !string.IsNullOrEmpty(order.Receiverdistrict));
                    }
                    else if (string.IsNullOrEmpty(order.Receiverstreetaddress) || order0.Receiverstreetaddress != order.Receiverstreetaddress)
                    {
                        AddToGroup(dicMatchOrder, order.Shopid + "_" + telphone + "_" + order.Receivername + "_" + order.Receiverstreetaddress, order, !string.IsNullOrEmpty(order.Receiverstreetaddress));
                    }
                    else
                    {
                        // Same district and street as the group's first order, so the order joins
                        // the base group.
                        dicMatchOrder[order.Shopid + "_" + telphone + "_" + order.Receivername].Add(order);
                    }
                    continue;
                }
                // The first order for this shop, phone and name opens the base group.
                dicMatchOrder[order.Shopid + "_" + telphone + "_" + order.Receivername] = new List<Bill_order>() { order };
            }
            return dicMatchOrder;
        }

        /// <summary>
        /// When merge is true and key exists, the order is appended to that group. Otherwise it
        /// starts a new group, with underscores appended until the key is unused. Example: an empty
        /// district gives a key ending in an underscore, such as S_P_N_. If that key is taken, the
        /// order goes under S_P_N__.
        /// </summary>
        private static void AddToGroup(Dictionary<string, List<Bill_order>> dic, string key, Bill_order order, bool merge)
        {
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
            // A null settings object is ignored rather than saved.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        public string Check()
        {
            // Validation lives in the bound view, and its error text is returned as is.
            return this.LogisticNoView.Check();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }
        #endregion

        #region 输出方法

        /// <summary>
        /// The ship company table comes from the batch send presenter, which is fetched from
        /// ObjectGetter on first use.
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            return this.BatchSendItemPresenter.GetShowShipCompnay();
        }

        public IList<string> GetPrinters()
        {
            // The printer list comes through the print settings presenter, not straight from the
            // print set service.
            return this.PrintSetPresenter.GetPrinters();
        }

        /// <summary>
        /// 获取所有物流模板
        /// </summary>
        /// <param name="show">null不过滤,true,false</param>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 获取物流模板打印机及类型
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Also routed through the print settings presenter, which reads from the ship template
            // service.
            return this.PrintSetPresenter.GetAllPrinterToTmp();
        }


        /// <summary>
        /// 通过模板id获得物流号
        /// </summary>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 更新订单物流信息
        /// </summary>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            // Wraps the single template in a one-item list for the list-based service call.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate>() { template });
        }

        /// <summary>
        /// GetUserConfig and SaveUserConfig pass their four arguments straight to the user config
        /// service.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        #endregion


        /// <summary>
        /// 菜鸟物流模板模版
        /// </summary>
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
            // The setter lets another presenter be supplied in place of the one from ObjectGetter.
            // Assigning null makes the next get fetch a new one. The two properties below follow
            // the same rule.
            set { _shipTemplateManagePresenter = value; }
        }
        /// <summary>
        /// 菜鸟物流模板管理
        /// </summary>
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            // templateName and isCaiNiaoPrint are passed through unchanged to the manager's Start.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }

        /// <summary>
        /// 电子面单模板模板
        /// </summary>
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
            set { _dzmdShipTemplatePresenter = value; }
        }

        /// <summary>
        /// 发货地址库
        /// </summary>
        public ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (_sendGoodsAddressPresenter == null)
                {
                    _sendGoodsAddressPresenter = ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>();
                }
                return _sendGoodsAddressPresenter;
            }
            set { _sendGoodsAddressPresenter = value; }
        }

        /// <summary>
        /// 电子面单物流公司发货地址管理
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            // Id is passed straight to the Dzmd template presenter's Start.
            DzmdShipTemplatePresenter.Start(Id);
        }

        /// <summary>
        /// 发货地址库管理
        /// </summary>
        public void SendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.Start(templateId);
        }
        /// <summary>
        /// 通过物流模板id获取物流模板信息
        /// </summary>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        /// <summary>
        /// 更新订单物流信息(撤销二次打印)
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }
    }
}
