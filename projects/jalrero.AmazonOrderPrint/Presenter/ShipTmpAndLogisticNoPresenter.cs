/*
 * Connects a shipping-template and logistics-number view to the user-config, ship-template and
 * print-set services and to several other presenters. Start binds the view, and the view-backed
 * properties read its current state, with fixed fallbacks while no view is bound. Most methods
 * pass straight through to an injected service or to a presenter that is resolved through
 * ObjectGetter on first use and then cached. GetTotalPrintCount does its own work: it counts how
 * many labels a batch of orders needs by grouping orders on existing delivery numbers and, when
 * uniting, on a receiver key built by UniteOrder. Start must run with a ShipTmpAndLogisticNoView
 * before AutoCreateLogisticNo, AutoSaveLogisticCompany, SaveLogisticOrder or Check, because those
 * dereference LogisticNoView without a null check.
 */
using IPrintSetPresenter = jalrero.AmazonOrderPrint.IPresenter.IPrintSetPresenter;
#region Using Directives

using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using System.Data;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.Common;
using jalrero.DbEntity;
#endregion

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// Holds three services passed to the constructor plus presenters that are fetched lazily, so
    /// building this object never triggers building the others.
    /// </summary>
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        #region 构造函数

        /// <summary>
        /// Only stores the services; no other presenter is resolved here, and the view stays null
        /// until Start is called.
        /// </summary>
        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice,
                IShipTemplateService shipTemplateService,
                IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        #endregion
        #region Field
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// The first read calls ObjectGetter.GetPresenter and caches the result; later reads return
        /// that same instance. There is no setter, so the cached instance cannot be swapped from
        /// outside.
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (null == _ordersPrintPresenter)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }
        /// <summary>
        /// The alias at the top of the file fixes this name to the IPrintSetPresenter in this
        /// project's IPresenter namespace, whichever other imported namespaces are in scope.
        /// </summary>
        private IPrintSetPresenter _printSetPresenter;
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (null == _printSetPresenter)
                {
                    _printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }
        private IBatchSendItemPresenter _batchSendItemPresenter;
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (null == _batchSendItemPresenter)
                {
                    _batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }
        private ISendGoodsAddressPresenter _sendGoodsAddressPresenter;
        /// <summary>
        /// Unlike the read-only lazy properties, this one has a setter. Assigning an instance
        /// replaces the cached one, and assigning null makes the next read resolve a fresh
        /// presenter through ObjectGetter.
        /// </summary>
        public ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (null == _sendGoodsAddressPresenter)
                {
                    _sendGoodsAddressPresenter = ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>();
                }
                return _sendGoodsAddressPresenter;
            }

            set { _sendGoodsAddressPresenter = value; }
        }

        private IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        /// <summary>
        /// Same lazy-and-settable pattern as sendGoodsAddressPresenter; ShowSetContent opens its
        /// screen.
        /// </summary>
        public IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter
        {
            get
            {
                if (null == _dzmdSetPrintContentPresenter)
                {
                    _dzmdSetPrintContentPresenter = ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>();
                }
                return _dzmdSetPrintContentPresenter;
            }

            set { _dzmdSetPrintContentPresenter = value; }
        }
        #endregion

        #region Property

        /// <summary>
        /// These view-backed properties are read live from the view on every access, so they follow
        /// whatever the user has currently selected. With no bound view they return an empty
        /// string, 0, false, true and null.
        /// </summary>
        public string Printer
        {
            get { return null == LogisticNoView ? string.Empty : LogisticNoView.Printer; }
        }

        public int AutoType
        {
            get { return null == LogisticNoView ? default(int) : LogisticNoView.AutoType; }
        }

        public bool AutoCreate
        {
            get { return null == LogisticNoView ? default(bool) : LogisticNoView.AutoCreate; }
        }

        public bool UniteLogisticNo
        {
            get
            {
                // The no-view fallback is true here, unlike the false used by AutoCreate, so
                // uniting is the assumed mode until a view is bound.
                return null == LogisticNoView ? true : LogisticNoView.UniteLogisticNo;
            }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get { return null == LogisticNoView ? null : LogisticNoView.CurrentShipTemplate; }
        }

        /// <summary>
        /// Set by Start. It is also publicly settable, and assigning null brings back the fallback
        /// values of the properties above.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 启动presenter
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter)
        {
            // The `as` cast gives null for any control that is not a ShipTmpAndLogisticNoView. In
            // that case nothing is wired or initialized, and the presenter stays unbound.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (null != this.LogisticNoView)
            {
                // The back-reference and the print-set presenter are assigned before InitalView so
                // the view can already call into both while it initializes.
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter);
            }
        }

        /// <summary>
        /// 启动presenter
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, int TempId)
        {
            // Same binding sequence as the overload above, except that TempId is passed through to
            // InitalView.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (null != this.LogisticNoView)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, TempId);
            }
        }
        #endregion

        #region IShipTmpAndLogisticNo Member

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // The out parameter is set to empty first and then handed to the view by ref, so the
            // view adds to a defined starting value.
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // Same contract as AutoCreateLogisticNo: errors starts empty and is filled by the
            // view.
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }


        /// <summary>
        /// Counts labels without printing. An order that already has a delivery number shares one
        /// label with every other order carrying that number, and each remaining order adds to the
        /// count either per receiver group (isUnite) or one by one.
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            int totalPrintCount = 0;
            Dictionary<string, IList<Bill_order>> dicPrintedOrderbyDeliveryNo = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> unPrintOrders = new List<Bill_order>();
            // In united mode, any non-empty Deliveryprintno counts as already assigned, whatever
            // Isdeliveryprinted holds.
            if (isUnite)
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicPrintedOrderbyDeliveryNo.ContainsKey(order.Deliveryprintno))
                        {
                            dicPrintedOrderbyDeliveryNo[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicPrintedOrderbyDeliveryNo[order.Deliveryprintno] = new List<Bill_order>() { order }; ;
                        }
                    }
                    else
                    {
                        unPrintOrders.Add(order);
                    }
                }
                // Orders without a number are grouped by receiver. For example, A and B with
                // number "X", C and D with an empty number sent to the same receiver, and E with
                // an empty number sent to another receiver give 1 + 2 = 3.
                Dictionary<string, List<Bill_order>> dicUnite = UniteOrder(unPrintOrders);
                // Only the number of distinct delivery numbers feeds the result; the order lists
                // collected under each key are not read here.
                totalPrintCount = dicPrintedOrderbyDeliveryNo.Count;
                if (null != dicUnite)
                {
                    totalPrintCount = totalPrintCount + dicUnite.Count;
                }
                return totalPrintCount;
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    // In separate mode an order is grouped only when it has a number and
                    // Isdeliveryprinted equals 1. For example, A("X",1), B("X",1), C("Y",0) and
                    // D("",0) give 1 group + 2 single orders = 3.
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicPrintedOrderbyDeliveryNo.ContainsKey(order.Deliveryprintno))
                        {
                            dicPrintedOrderbyDeliveryNo[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicPrintedOrderbyDeliveryNo[order.Deliveryprintno] = new List<Bill_order>() { order }; ;
                        }

                    }
                    else
                    {
                        unPrintOrders.Add(order);
                    }
                }
                totalPrintCount = dicPrintedOrderbyDeliveryNo.Count + unPrintOrders.Count;
                return totalPrintCount;
            }
        }

        /// <summary>
        /// Groups orders by a receiver key made of Shopid, mobile (or phone when the mobile is null
        /// or empty), receiver name, district and street address, joined with "_". For example,
        /// shop 3 with an empty mobile, phone "P", name "N", district "D" and street "S" gives the
        /// key "3_P_N_D_S".
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicUnite = new Dictionary<string, List<Bill_order>>();
            string mobileOrPhone = string.Empty;
            // Null fields are added to the key as empty strings, so a null field and an empty
            // field give the same key. A null list throws in the foreach.
            foreach (Bill_order order in listOrder)
            {
                mobileOrPhone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                // The first order seen for a key creates that key's list, and later matches are
                // appended in input order, so each list keeps the original order sequence.
                if (dicUnite.ContainsKey(order.Shopid.ToString() + "_"
                                        + mobileOrPhone + "_"
                                        + order.Receivername + "_"
                                        + order.Receiverdistrict + "_"
                                        + order.Receiverstreetaddress))
                {
                    dicUnite[order.Shopid.ToString() + "_"
                              + mobileOrPhone + "_"
                              + order.Receivername + "_"
                              + order.Receiverdistrict + "_"
                              + order.Receiverstreetaddress].Add(order);
                }
                else
                {
                    dicUnite[order.Shopid.ToString() + "_"
                              + mobileOrPhone + "_"
                              + order.Receivername + "_"
                              + order.Receiverdistrict + "_"
                              + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                }
            }
            return dicUnite;
        }
        #endregion

        #region IShipTmpAndLogisticNoPresenter Member
        /// <summary>
        /// 保存打印机及运单模板
        /// </summary>
        /// <param name="billPrintSet"></param>
        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored silently rather than passed to the service.
            if (null != billPrintSet)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        /// <summary>
        /// 检查面单和物流单号
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Delegates to the view, which needs Start to have bound a view first.
            return LogisticNoView.Check();
        }
        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// 获取物流公司下拉框数据源
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            // Goes through the lazily resolved BatchSendItemPresenter, so the first call here
            // creates that presenter.
            return BatchSendItemPresenter.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            return PrintSetPresenter.GetPrinters();
        }

        /// <summary>
        /// 获取运单（物流模板/电子面单）
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 获所有运单（物流模板/电子面单）及打印机关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return PrintSetPresenter.GetAllPrinterToTmp();
        }

        /// <summary>
        /// 获取物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            // Looks up by template and printer together, so the same template can return a
            // different logistics-number record for each printer.
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 修改订单物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 保存物流单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存物流模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            // The service saves a list, so the single template is wrapped in a one-element list.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate>() { template });
        }

        /// <summary>
        /// 获取用户配置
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
        /// 保存用户配置
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes through SetUserConfig, the counterpart of the GetUserConfig read above.
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }


        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        /// <summary>
        /// Lazy like the other presenter properties, and settable so a different instance can be
        /// assigned in its place.
        /// </summary>
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (null == _shipTemplateManagePresenter)
                {
                    _shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }

            set { _shipTemplateManagePresenter = value; }
        }
        /// <summary>
        ///  物流模板管理
        /// </summary>
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            // Hands the template name and the isCaiNiaoPrint flag to the template-management
            // presenter's Start.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }


        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (null == _dzmdShipTemplatePresenter)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }

            set { _dzmdShipTemplatePresenter = value; }
        }
        /// <summary>
        /// 电子面单参数设置
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            // Opens the electronic waybill settings for the given Id through the lazily resolved
            // DzmdShipTemplatePresenter.
            DzmdShipTemplatePresenter.Start(Id);
        }

        /// <summary>
        /// 订单来源地设置
        /// </summary>
        public void SendGoodsAddressManage(int templateId)
        {
            // Reads the settable sendGoodsAddressPresenter property, so an instance assigned from
            // outside is used instead of one resolved through ObjectGetter.
            sendGoodsAddressPresenter.Start(templateId);
        }
        /// <summary>
        /// 获取指定模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        /// <summary>
        /// 取消订单物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            // Works on the same order list shape as UpdateOrderLogisticNo but calls the service's
            // cancel path.
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        /// <summary>
        /// 判断Amazon导出csv文件不存在 则打印失败
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // Delegates to the lazily resolved OrdersPrintPresenter, so the first call here
            // creates it.
            return OrdersPrintPresenter.CheckIsExit();
        }

        /// <summary>
        /// 打印的电子面单是否显示自定义区域
        /// </summary>
        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            // Passes the template and the isCaiNiao flag to the print-content presenter's Start.
            dzmdSetPrintContentPresenter.Start(template,isCaiNiao);
        }

            /// <summary>
        /// 门店发货地址管理
        /// </summary>
        public void TMSSendGoodsAddressManage(int templateId)
        {
            // Same presenter as SendGoodsAddressManage but calls ShowTMSAddress instead of Start
            // with the template id.
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
        #endregion
    }
}
