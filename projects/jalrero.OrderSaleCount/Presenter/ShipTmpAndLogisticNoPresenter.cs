/*
 * Connects a ship-template and logistics-number selection control with the template, print-set and
 * user-config services and with several lazily obtained presenters. Start attaches a
 * ShipTmpAndLogisticNoView. After that, the printer, auto-create and template properties read from
 * the view, and the auto-assignment, save and check methods forward to it. GetTotalPrintCount
 * estimates how many waybills a set of orders needs, using UniteOrder to group unnumbered orders
 * that go to the same recipient. Most other members pass straight through to a service or to a
 * presenter that is fetched from ObjectGetter on first use and then cached.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IPresenter;
using System.Data;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common.Const;
using IPrintSetPresenter = jalrero.OrderSaleCount.IPresenter.IPrintSetPresenter;
using jalrero.OrderSaleCount.IService;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter _sendGoodsAddressPresenter;

        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            this._userConfigservice = userConfigservice;
            this._shipTemplateService = shipTemplateService;
            this._printSetService = printSetService;
        }

        /// <summary>
        /// Fetched from ObjectGetter on first read and kept; Start also passes it to the view.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                { this._printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>(); }
                return this._printSetPresenter;
            }
        }

        /// <summary>
        /// Fetched from ObjectGetter on first use; GetShowShipCompnay goes through it.
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                {
                    this._batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }

        /// <summary>
        /// These read-only properties report the attached view's current settings. With no view
        /// attached, they fall back to an empty printer name, auto type 0, auto-create off, uniting
        /// on and no template.
        /// </summary>
        public string Printer
        {
            get
            {
                if (LogisticNoView == null)
                { return string.Empty; }
                return LogisticNoView.Printer;
            }
        }

        public int AutoType
        {
            get
            {
                if (LogisticNoView == null)
                { return 0; }
                return LogisticNoView.AutoType;
            }
        }

        public bool AutoCreate
        {
            get
            {
                if (LogisticNoView == null)
                { return false; }
                return LogisticNoView.AutoCreate;
            }
        }

        public bool UniteLogisticNo
        {
            get
            {
                if (LogisticNoView == null)
                { return true; }
                return LogisticNoView.UniteLogisticNo;
            }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                if (LogisticNoView == null)
                { return null; }
                return LogisticNoView.CurrentShipTemplate;
            }
        }

        /// <summary>
        /// Set by Start; it is null if Start was never called or was given a control of another
        /// type.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 初始化物流公司模板和物流单号选择视图
        /// </summary>
        /// <param name="LogisticNoView">物流公司模板和物流单号选择视图</param>
        /// <param name="IsShowPrinter">是否显示打印机</param>
        /// <param name="IsMultiPrinter">是否支持多物流单号打印机</param>
        /// <param name="IsShowCount">是否显示流水号</param>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter,
               bool IsShowCount)
        {
            // The 'as' cast yields null for a control of another type; in that case nothing is
            // initialised and the properties above return their fallbacks.
            this.LogisticNoView = (LogisticNoView as ShipTmpAndLogisticNoView);
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }

        /// <summary>
        /// 初始化物流公司模板和物流单号选择视图
        /// </summary>
        /// <param name="LogisticNoView">物流公司模板和物流单号选择视图</param>
        /// <param name="IsShowPrinter">是否显示打印机</param>
        /// <param name="IsMultiPrinter">是否支持多物流单号打印机</param>
        /// <param name="IsShowCount">是否显示流水号</param>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount,int TempId)
        {
            // Same as the other overload, but also passes a template id to the view's
            // initialisation.
            this.LogisticNoView = (LogisticNoView as ShipTmpAndLogisticNoView);
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount, TempId);
            }
        }

        /// <summary>
        /// 自动指派物流单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // The view's method must assign errors through its own out argument, so the caller
            // sees the view's value. Like the other forwarding methods, this needs Start to have
            // attached a view.
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        /// <summary>
        /// 自动指派物流公司
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // Same contract as AutoCreateLogisticNo, forwarded to the view's company-assignment
            // method.
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        /// <summary>
        /// 保存物流单号回收领用
        /// </summary>
        /// <param name="dicPrinterAndOrders"></param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // Forwards the nested dictionaries unchanged to the attached view.
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        /// 自动指定物流单号后 获取总共的打印张数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // With uniting, every order that already has a logistics number counts once per
            // distinct number, and the rest are merged by UniteOrder so that each recipient group
            // needs one sheet. Example: orders numbered N1, N1 and N2, plus two unnumbered orders
            // to the same receiver at the same district and street, give 2 + 1 = 3.
            int result = 0;
            Dictionary<string, IList<Bill_order>> allreadyPrintOrder = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> willPrintOrder = new List<Bill_order>();
            if (isUnite)
            {
                foreach (Bill_order order in listOrder)
                {
                    //已指定物流单号
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (allreadyPrintOrder.ContainsKey(order.Deliveryprintno))
                        {
                            allreadyPrintOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            allreadyPrintOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    //未指定物流单号
                    else
                    {
                        willPrintOrder.Add(order);
                    }
                }
                // Each key of the returned dictionary is one group, which counts as one sheet.
                Dictionary<string, List<Bill_order>> dic = UniteOrder(willPrintOrder);
                result = allreadyPrintOrder.Count;
                if (dic != null)
                {
                    result += dic.Count;
                }
                       
            }
            else
            {
                // Without uniting, an order counts as already assigned only when it has a number
                // and Isdeliveryprinted is 1, and every other order counts alone. Example: N1
                // printed, N1 printed, N1 not printed and one unnumbered order give 1 + 2 = 3.
                foreach (Bill_order order in listOrder)
                {
                    //已指定物流单号
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (allreadyPrintOrder.ContainsKey(order.Deliveryprintno))
                        {
                            allreadyPrintOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            allreadyPrintOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    //未指定物流单号
                    else
                    {
                        willPrintOrder.Add(order);
                    }
                }
                result = allreadyPrintOrder.Count + willPrintOrder.Count;
            }
            return result;
        }

        /// <summary>
        /// 合并物流单号
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            // Groups orders headed to one recipient so that they can share a waybill; the base key
            // joins shop id, phone and receiver name with underscores.
            Dictionary<string, List<Bill_order>> dicOrder = new Dictionary<string, List<Bill_order>>();
            string telNo = string.Empty;
            Bill_order oneOrder = null;
            // Example for shop 1, mobile 138, name Li: order A in district X creates "1_138_Li".
            // Order B in district Y goes to "1_138_Li_Y". Order C, also in district Y, differs
            // from A too and joins B's list, giving two groups.
            foreach (Bill_order order in listOrder)
            {
                //判断手机号优先级
                telNo = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                //判断集合中key是否已存在
                if (dicOrder.ContainsKey(order.Shopid + "_" + telNo + "_" + order.Receivername))
                {
                    // Only the first order of the base group is compared, so a later order is
                    // judged against that one and not against orders in split-off groups.
                    oneOrder = dicOrder[order.Shopid + "_" + telNo + "_" + order.Receivername][0];//取list中第一个
                    //key存在 比较 收货地址
                    if (string.IsNullOrEmpty(order.Receiverdistrict) || oneOrder.Receiverdistrict != order.Receiverdistrict)
                    {
                        // A later order with the same non-empty district joins the list already
                        // stored under that key; an empty one always gets a list of its own.
                        AddToGroup(dicOrder, order.Shopid + "_" + telNo + "_" + order.Receivername + "_" + order.Receiverdistrict, order, !string.IsNullOrEmpty(order.Receiverdistrict));
                    }
                    else
                    {
                        // Reached only when the district matches and is non-empty; the street is
                        // then checked the same way, with the street rather than the district
                        // appended to the key.
                        if (string.IsNullOrEmpty(order.Receiverstreetaddress) || oneOrder.Receiverstreetaddress != order.Receiverstreetaddress)
                        {
                            AddToGroup(dicOrder, order.Shopid + "_" + telNo + "_" + order.Receivername + "_" + order.Receiverstreetaddress, order, !string.IsNullOrEmpty(order.Receiverstreetaddress));
                        }
                        else
                        {
                            //key存在 且收货地址相同 直接加入集合
                            dicOrder[order.Shopid + "_" + telNo + "_" + order.Receivername].Add(order);
                        }
                    }
                }
                else
                {
                    //key不存在 直接加入集合
                    dicOrder[order.Shopid + "_" + telNo + "_" + order.Receivername] = new List<Bill_order>() { order };
                }
            }
            // Every input order ends up in exactly one list, so the list sizes add up to the input
            // count; an empty input gives an empty dictionary.
            return dicOrder;
        }


        /// <summary>
        /// When merge is true and the key exists, the order joins that list. Otherwise, underscores
        /// are appended until the key is unused; for example, a second empty-district order for
        /// "1_138_Li_" lands under "1_138_Li__" as a group of one.
        /// </summary>
        private static void AddToGroup(Dictionary<string, List<Bill_order>> dicOrder, string key, Bill_order order, bool merge)
        {
            if (merge && dicOrder.ContainsKey(key))
            { dicOrder[key].Add(order); return; }
            while (dicOrder.ContainsKey(key))
            { key += "_"; }
            dicOrder[key] = new List<Bill_order>() { order };
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored rather than saved.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        public string Check()
        {
            // Delegates to the attached view, so Start must have attached one.
            return LogisticNoView.Check();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        public DataTable GetShowShipCompnay()
        {
            return BatchSendItemPresenter.GetShowShipCompnay();
        }

        public IList<string> GetPrinters()
        {
            return PrintSetPresenter.GetPrinters();
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return PrintSetPresenter.GetAllPrinterToTmp();
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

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
            // The service takes a list, so the single template is wrapped in a one-element list.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate> { template });
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return this._userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);    
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            this._userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        /// <summary>
        /// Uses the same lazy fetch-and-cache as the other presenter properties, but the setter
        /// lets another instance be supplied, and setting null makes the next read fetch again.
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
            set { _shipTemplateManagePresenter = value; }
        }

        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }

        /// <summary>
        /// Lazily fetched and cached like ShipTemplateManagePresenter; CanDzmdManage starts it with
        /// the given id.
        /// </summary>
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
            set { _dzmdShipTemplatePresenter = value; }
        }

        /// <summary>
        /// Lazily fetched and cached; SendGoodsAddressManage starts it with a template id.
        /// </summary>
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

        public void CanDzmdManage(int Id)
        {
            DzmdShipTemplatePresenter.Start(Id);
        }


        public void SendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.Start(templateId);
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            // Unlike the presenters above, this one is requested from ObjectGetter on each call
            // and not kept in a field.
            ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>().Start(template, isCaiNiao);
        }
    }
}
