/*
 * Drives the ship-template and logistics-number panel used inside the print settings screens.
 * Start attaches a ShipTmpAndLogisticNoView, gives it this presenter and the print-set presenter,
 * and initialises it; afterwards the properties and the number-creation, save and check methods
 * forward to that view, so they depend on Start having run with that control type. Template,
 * printer, logistics-number and user-config work goes to the injected services, while related
 * presenters are resolved through ObjectGetter on first use and cached. GetTotalPrintCount and
 * UniteOrder work out how many prints a batch needs by grouping orders.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;

using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.View;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter
    {
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter _sendGoodsAddressPresenter;
        /// <summary>
        /// Only the config, ship-template and print-set services are injected; every presenter
        /// field starts null and is filled by its property on first read.
        /// </summary>
        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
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
        /// Has a setter, as do the template-manage, Dzmd template and address presenter properties,
        /// so a caller can assign an instance in place of the one ObjectGetter would supply.
        /// </summary>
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
        #region Interface IShipTmpAndLogisticNoPresenter Implement
        /// <summary>
        /// These view-backed properties return fixed defaults while no view is attached: an empty
        /// printer name, AutoType 0, AutoCreate false, UniteLogisticNo true and a null
        /// ShipTemplate.
        /// </summary>
        public string Printer
        {
            get
            {
                if (LogisticNoView == null)
                    return string.Empty;
                return this.LogisticNoView.Printer;
            }
        }

        public int AutoType
        {
            get
            {
                if (LogisticNoView == null)
                    return 0;
                return this.LogisticNoView.AutoType;
            }
        }

        public bool AutoCreate
        {
            get
            {
                if (LogisticNoView == null)
                    return false;
                return this.LogisticNoView.AutoCreate;
            }
        }

        public bool UniteLogisticNo
        {
            get
            {
                // Unlike the other defaults this one is true, so without a view the merge option
                // reads as on.
                if (LogisticNoView == null)
                    return true;
                return this.LogisticNoView.UniteLogisticNo;
            }
        }

        /// <summary>
        /// 当前发货模板
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                if (LogisticNoView == null)
                    return null;
                return this.LogisticNoView.CurrentShipTemplate;
            }
        }

        /// <summary>
        /// Assigned by Start; it stays null before that and is set to null when Start receives a
        /// control of another type.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 打印设置窗体调用该方法开始运行
        /// </summary>
        /// <param name="LogisticNoView"></param>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            // The as cast gives null for any other control type; then nothing is wired or
            // initialised and the properties above return their defaults.
            this.LogisticNoView = (LogisticNoView as ShipTmpAndLogisticNoView);
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                // Both presenter references are assigned before InitalView, so they are already in
                // place if the view uses them while it initialises.
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }
        /// <summary>
        /// Same wiring as the overload above, with TempId passed on to InitalView.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId)
        {
            this.LogisticNoView = (LogisticNoView as ShipTmpAndLogisticNoView);
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount,TempId);
            }
        }
        /// <summary>
        /// 自动生成物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // An out argument must be assigned by the callee, so the view's error text replaces
            // this preset value.
            errors = string.Empty;
            // LogisticNoView must have been attached by Start; the grouped orders and the errors
            // both come straight from the view.
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, out errors);
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors) 
        {
            errors = string.Empty;
            // Same forwarding pattern as AutoCreateLogisticNo, calling the view's
            // AutoSaveLogisticCompany instead.
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, out errors);
        }


        /// <summary>
        /// 保存订单物流信息
        /// </summary>
        /// <param name="dicPrinterAndOrders"></param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // The nested dictionary is handed to the view unchanged; like the other forwarding
            // methods it needs a view attached by Start.
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        /// 获取打印份数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Counts one print per logistics number group plus the prints for the remaining
            // orders. Example: A and B share number X, C and D have no number and the same shop
            // and receiver. With isUnite true, X gives 1 and UniteOrder merges C and D into 1,
            // total 2. With isUnite false and A and B both having Isdeliveryprinted 1, the total
            // is 1 + 2 = 3; if neither is marked, all four count alone, total 4. An empty list
            // gives 0.
            int totalPrintCount = 0;
            Dictionary<string, IList<Bill_order>> dictLogisticNoOrder = new Dictionary<string, IList<Bill_order>>();
            // Collects the orders whose Deliveryprintno is null or empty.
            List<Bill_order> hasLogisticNoOrders = new List<Bill_order>();
            if (isUnite == true)//合并
            {
                foreach (Bill_order bill_orders in listOrder)
                {
                    // In merge mode any non-empty Deliveryprintno groups orders, whether or not
                    // they are marked printed.
                    if (!string.IsNullOrEmpty(bill_orders.Deliveryprintno))
                    {
                        if (dictLogisticNoOrder.ContainsKey(bill_orders.Deliveryprintno))
                        {
                            dictLogisticNoOrder[bill_orders.Deliveryprintno].Add(bill_orders);
                        }
                        else
                        {
                            dictLogisticNoOrder[bill_orders.Deliveryprintno] = new List<Bill_order> { bill_orders };
                        }
                    }
                    else
                    {
                        hasLogisticNoOrders.Add(bill_orders);
                    }
                }
                // Orders without a number are grouped by receiver, so several orders for the same
                // shop and receiver add only one print.
                Dictionary<string, List<Bill_order>> dictLogisticOrders = UniteOrder(hasLogisticNoOrders);

                totalPrintCount = dictLogisticNoOrder.Count;
                if (dictLogisticOrders != null)
                {
                    totalPrintCount = totalPrintCount + dictLogisticOrders.Count;
                }
                return totalPrintCount;
            }
            else 
            { 
                foreach (Bill_order bill_orders in listOrder)
                {
                    // Without merging, an order joins a number group only if it has a number and
                    // Isdeliveryprinted is 1; every other order, even one with a number, counts as
                    // a print of its own.
                    if (!string.IsNullOrEmpty(bill_orders.Deliveryprintno)&&bill_orders.Isdeliveryprinted==1)
                    {
                        if (dictLogisticNoOrder.ContainsKey(bill_orders.Deliveryprintno))
                        {
                            dictLogisticNoOrder[bill_orders.Deliveryprintno].Add(bill_orders);
                        }
                        else
                        {
                            dictLogisticNoOrder[bill_orders.Deliveryprintno] = new List<Bill_order> { bill_orders };
                        }
                    }
                    else
                    {
                        hasLogisticNoOrders.Add(bill_orders);
                    }
                }

                // No receiver merging here: each leftover order adds one to the count of distinct
                // numbers.
                totalPrintCount = dictLogisticNoOrder.Count + hasLogisticNoOrders.Count;
                return totalPrintCount;
            }
        }
        //合并订单
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dictLogisticOrders = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order bill_orders in listOrder)
            {
                // The plain receiver fields form the key only when IndexReceiverName,
                // IndexReceiverPhone and IndexReceiverAddress are all null or empty; if any one is
                // set, the Index fields are used instead, empty ones included.
                if ((string.IsNullOrEmpty(bill_orders.IndexReceiverName)) && (string.IsNullOrEmpty(bill_orders.IndexReceiverPhone)) && (string.IsNullOrEmpty(bill_orders.IndexReceiverAddress)))
                {
                    // The mobile number takes precedence; Receiverphone is used only when
                    // Receivermobile is null or empty.
                    string phone = string.IsNullOrEmpty(bill_orders.Receivermobile) ? bill_orders.Receiverphone : bill_orders.Receivermobile;
                    // The key is Shopid_phone_Receivername_Receiverdistrict_Receiverstreetaddress;
                    // for shop 5, empty mobile, phone 123, name N, district D and street S it is
                    // 5_123_N_D_S. Null parts concatenate as empty strings, so an order whose
                    // receiver fields are all null still gets a key.
                    if (dictLogisticOrders.ContainsKey(bill_orders.Shopid + "_" + phone + "_" + bill_orders.Receivername
                        + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.Receiverstreetaddress))
                    {
                        dictLogisticOrders[bill_orders.Shopid + "_" + phone + "_" + bill_orders.Receivername
                        + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.Receiverstreetaddress].Add(bill_orders);
                    }
                    else
                    {
                        dictLogisticOrders[bill_orders.Shopid + "_" + phone + "_" + bill_orders.Receivername
                        + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.Receiverstreetaddress] = new List<Bill_order> { bill_orders };
                    }
                }
                else
                {
                    // In this key the name comes before the phone, the reverse of the plain
                    // branch, and the district is still taken from Receiverdistrict.
                    if (dictLogisticOrders.ContainsKey(bill_orders.Shopid + "_" + bill_orders.IndexReceiverName
                        + "_" + bill_orders.IndexReceiverPhone + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.IndexReceiverAddress))
                    {
                        dictLogisticOrders[bill_orders.Shopid + "_" + bill_orders.IndexReceiverName
                        + "_" + bill_orders.IndexReceiverPhone + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.IndexReceiverAddress].Add(bill_orders);
                    }
                    else
                    {
                        dictLogisticOrders[bill_orders.Shopid + "_" + bill_orders.IndexReceiverName
                        + "_" + bill_orders.IndexReceiverPhone + "_" + bill_orders.Receiverdistrict + "_" + bill_orders.IndexReceiverAddress] = new List<Bill_order> { bill_orders };
                    }
                }
            }
            return dictLogisticOrders;
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        /// <param name="billPrintSet"></param>
        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null settings object is ignored rather than passed to the service.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        /// <summary>
        /// 检查用户输入
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Returns whatever string the view's Check produces; it needs a view attached by
            // Start.
            return LogisticNoView.Check();
        }

        /// <summary>
        /// 判断是否是店铺发货物流公司
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// 获取显示的物流公司名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            // Comes from the batch send presenter, which is resolved on first use.
            return BatchSendItemPresenter.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // Goes through the print-set presenter, which asks the print-set service for the
            // current printers.
            return PrintSetPresenter.GetPrinters();
        }
        /// <summary>
        /// 获取所有发货模板
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }
        /// <summary>
        /// 获取当前发货模板与打印机的关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Also routed through the print-set presenter, which reads the links with the
            // service's GetAllPrinterToTmps.
            return PrintSetPresenter.GetAllPrinterToTmp();
        }
        /// <summary>
        /// 发货模板和单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }
        /// <summary>
        /// 更新订单物流信息
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }
        /// <summary>
        /// 保存发货模板物流单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        /// <summary>
        /// 保存发货模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            // The service saves lists, so the single template is wrapped in a one-item list.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate>() { template });
        }
        /// <summary>
        /// 获取系统设置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultConfigValue"></param>
        /// <returns></returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        /// <summary>
        /// 保存系统设置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        /// <summary>
        /// 获取打印设置
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        #endregion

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
            set { _shipTemplateManagePresenter = value; }
        }
        /// <summary>
        /// 发货模板维护
        /// </summary>
        /// <param name="templateName"></param>
        public void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint)
        {
            // The template name and the isCaiNiaoPrint flag are passed through unchanged to the
            // lazily resolved template manage presenter.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }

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
        /// The four address entry points below share this cached presenter and differ only in the
        /// method called with the template id: Start, ShowTMSAddress, ShowPDDAddress or
        /// ShowNotPDDAddress.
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
        /// <summary>
        /// 打单猫设置
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            // The id goes unchanged to the Start of the lazily resolved Dzmd ship template
            // presenter.
            DzmdShipTemplatePresenter.Start(Id);
        }
        /// <summary>
        /// 打单猫发货地址
        /// </summary>
        public void SendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.Start(templateId);
        }
        /// <summary>
        /// 通过发货模板Id得到发货模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        /// <summary>
        /// Cancelling uses its own service call, UpdateOrderLogisticNoByCancel, rather than
        /// UpdateOrderLogisticNo.
        /// </summary>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        /// <summary>
        /// 设置打印文本
        /// </summary>
        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            // Reads the settable property, so an instance assigned through
            // dzmdSetPrintContentPresenter is the one started.
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }
        public void TMSSendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
        public void PDDSendGoodsAddressManage(int templateId) 
        {
            sendGoodsAddressPresenter.ShowPDDAddress(templateId);
        }
        public void NotPDDSendGoodsAddressManage(int templateId) 
        {
            sendGoodsAddressPresenter.ShowNotPDDAddress(templateId);
        }
    }
}
