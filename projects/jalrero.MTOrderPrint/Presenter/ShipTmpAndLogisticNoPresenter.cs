/*
 * Coordinates a ShipTmpAndLogisticNoView user control with the ship-template, print-set and
 * user-config services and with several other presenters. Start binds the view: it casts the
 * control, gives the view references to this presenter and to PrintSetPresenter, then calls
 * InitalView. Until a view is bound, the view-backed properties return fixed defaults, while the
 * forwarding methods such as AutoCreateLogisticNo, SaveLogisticOrder and Check expect Start to
 * have set LogisticNoView first. The other presenters are fetched from ObjectGetter on first use
 * and cached in fields. GetTotalPrintCount counts waybills for a batch, and in unite mode it uses
 * UniteOrder to merge orders that go to the same receiver.
 */
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.IView;
using System.Data;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using IShipTemplateService = jalrero.MTOrderPrint.IService.IShipTemplateService;
using IPrintSetPresenter = jalrero.MTOrderPrint.IPresenter.IPrintSetPresenter;

namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// Implements the presenter contract the view talks to; the view holds a back-reference to this
    /// instance once Start has run.
    /// </summary>
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        #region 变量
        /// <summary>
        /// Constructor-injected services; they are assigned once in the constructor and never
        /// replaced afterwards.
        /// </summary>
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// Cached collaborators; each is null until its property is first read, which then loads it
        /// through ObjectGetter.
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ISendGoodsAddressPresenter _sendGoodsAddressPresenter;
        #endregion

        #region 构造函数
        public ShipTmpAndLogisticNoPresenter(
            IUserConfigService userConfigservice
            , IShipTemplateService shipTemplateService
            , IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }
        #endregion
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                // The presenter is looked up on the first read only; later reads return the cached
                // instance.
                if (_ordersPrintPresenter == null)
                {
                    this._ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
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
                    // This is the same instance Start hands to the view, so the view and this
                    // presenter share one print-set presenter.
                    this._printSetPresenter = ObjectGetter.GetPresenter<IPrintSetPresenter>();                    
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
                    this._batchSendItemPresenter = ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }

        /// <summary>
        /// Has a public setter, so a caller can inject its own instance instead of the one loaded
        /// on first read.
        /// </summary>
        public IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter
        {
            get
            {
                if (this._dzmdSetPrintContentPresenter == null)
                {
                    this._dzmdSetPrintContentPresenter = ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>();
                }
                return _dzmdSetPrintContentPresenter;

            }
            set { _dzmdSetPrintContentPresenter = value; }
        }

        #region 对view的调用
        #region 接口方法
        /// <summary>
        /// 打印机名
        /// </summary>
        public string Printer
        {
            get
            {
                // With no bound view the printer name is an empty string rather than null.
                if (this.LogisticNoView == null)
                {
                    return string.Empty;
                }
                return this.LogisticNoView.Printer;
            }
        }

        public int AutoType
        {
            get
            {
                // Returns 0 when no view is bound.
                if (LogisticNoView == null)
                {
                    return 0;
                }
                return this.LogisticNoView.AutoType;
            }
        }

        public bool AutoCreate
        {
            get
            {
                // Automatic creation is reported as off when no view is bound.
                if (this.LogisticNoView == null)
                {
                    return false;
                }
                return this.LogisticNoView.AutoCreate;
            }
        }

        public bool UniteLogisticNo
        {
            get
            {
                // Unlike the other flags, uniting defaults to true when no view is bound.
                if (this.LogisticNoView == null)
                {
                    return true;
                }
                return this.LogisticNoView.UniteLogisticNo;
            }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                // Null when no view is bound; callers must handle a missing template.
                if (this.LogisticNoView == null)
                {
                    return null;
                }
                return this.LogisticNoView.CurrentShipTemplate;
            }
        }
        
        /// <summary>
        /// Set by Start, and set to null there when the control passed in is not a
        /// ShipTmpAndLogisticNoView.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// The as-cast gives null for any other control type; LogisticNoView is then overwritten
        /// with null and nothing is wired.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter
            , bool IsShowCount)
        {
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                // Both view references are assigned before InitalView is called, so they are
                // already in place while the view initialises.
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }

        /// <summary>
        /// Same binding as the other overload, but it also passes TempId to InitalView.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter
            , bool IsShowCount, int TempId)
        {
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount, TempId);
            }
        }
        /// <summary>
        /// 自动生成物流单号
        /// </summary>
        /// <param name="listOrder">订单</param>
        /// <returns>key:打印机值：订单集合</returns>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder,bool isUnite, bool needSaveLogisticNo,out string errors)
        {
            // The out parameter starts empty and is passed by ref to the view, which may fill it
            // in; an empty string means the view reported nothing.
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder,isUnite, needSaveLogisticNo, ref errors);

        }

        /// <summary>
        /// 自动获取表格中对应的物流公司保存到数据库中
        /// </summary>
        /// <param name="listOrder">订单</param>
        /// <returns>key:打印机值：订单集合</returns>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // Same error handling as AutoCreateLogisticNo; this path forwards to the view's
            // company-saving routine instead.
            errors = string.Empty;
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo,ref errors);
        }

        public void SaveLogisticOrder(
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // The outer key is passed through unchanged to the view, which does the saving.
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        /// Counts the waybills needed for a batch. An empty list gives 0, and listOrder must not be
        /// null because it is enumerated directly.
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            int count = 0;
            Dictionary<string, IList<Bill_order>> listDeliveryPrintno = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> noDeliveryPrintno = new List<Bill_order>();
            // Unite mode: each distinct Deliveryprintno counts once, and orders without one are
            // merged by receiver. Example: orders A and B have "X1", C has "X2", and D and E have
            // no number but the same receiver: 2 + 1 = 3.
            if (isUnite)
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (listDeliveryPrintno.ContainsKey(order.Deliveryprintno))
                        {
                            listDeliveryPrintno[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            listDeliveryPrintno[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        noDeliveryPrintno.Add(order);
                    }
                }
                // Only orders with no print number are grouped by receiver; orders that already
                // share a number stay in their number group.
                Dictionary<string, List<Bill_order>> dic = UniteOrder(noDeliveryPrintno);
                count = listDeliveryPrintno.Count;
                if (dic != null)
                {
                    count += dic.Count;
                }
                // The unite branch returns here, so the final return is reached only in the other
                // mode.
                return count;
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    // Other mode: an order is grouped by its number only if it has one and
                    // Isdeliveryprinted is 1. Example: A and B have "X1" and are printed, C has
                    // "X2" but is unprinted, and D and E have no number: 1 group + 3 single orders
                    // = 4.
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (listDeliveryPrintno.ContainsKey(order.Deliveryprintno))
                        {
                            listDeliveryPrintno[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            listDeliveryPrintno[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        noDeliveryPrintno.Add(order);
                    }
                }
                // Every order not grouped counts as its own waybill.
                count = listDeliveryPrintno.Count + noDeliveryPrintno.Count;
            }
            return count;
        }

        /// <summary>
        /// Groups orders by one receiver key built from Shopid, contact number, Receivername,
        /// Receiverdistrict and Receiverstreetaddress, joined with "_". The result is a new
        /// dictionary, and it is empty for an empty list.
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicResult = new Dictionary<string, List<Bill_order>>();
            string mobilePhone;
            foreach (Bill_order order in listOrder)
            {
                // Receivermobile is used when it is non-empty; otherwise Receiverphone is used, so
                // two orders match when one's mobile equals the other's fallback phone.
                mobilePhone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                // A null part joins as an empty string. Orders that differ only in street address
                // fall into separate groups, and each group counts as one waybill in
                // GetTotalPrintCount.
                if (dicResult.ContainsKey(order.Shopid + "_" + mobilePhone + "_" + order.Receivername + "_" +
                                        order.Receiverdistrict + "_" + order.Receiverstreetaddress))
                {
                    dicResult[order.Shopid + "_" + mobilePhone + "_" + order.Receivername + "_" +
                                        order.Receiverdistrict + "_" + order.Receiverstreetaddress].Add(order);
                }
                else
                {
                    // The first order with a new key starts a one-item list; later matches are
                    // appended in input order.
                    dicResult[order.Shopid + "_" + mobilePhone + "_" + order.Receivername + "_" +
                                        order.Receiverdistrict + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                }
            }
            return dicResult;
        }

        /// <summary>
        /// 保存打印机和模板的对应表到数据库中
        /// </summary>
        /// <param name="billPrintSet"></param>
        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored and nothing is saved.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        /// <summary>
        /// 检查 生成的物流单号与订单的数量和每种对话框内订单的数量是否一至“
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Forwards to the view's consistency check; the returned string comes from the view
            // unchanged.
            return LogisticNoView.Check();
        }

        public bool IsDzmd(string shipCompanyname)
        {
            // Asks the template service whether the named ship company is an electronic waybill
            // (dzmd) company.
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }
        #endregion
        #region 对其它presenter的调用
        public DataTable GetShowShipCompnay()
        {
           // Loads BatchSendItemPresenter on first use if it has not been loaded yet.
           return this.BatchSendItemPresenter.GetShowShipCompnay();
        }

        #region 打印设置调用printSetPresenter的方法
        public IList<string> GetPrinters()
        {
            return this.PrintSetPresenter.GetPrinters();
        }
        #endregion

        #region 物流单号打印调用ShipTemplatePresenter的方法
        /// <summary>
        /// 获取所有的运单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            // show is passed through as-is, including null.
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 获取打印机模板传页
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Served by the shared PrintSetPresenter rather than by the injected print-set
            // service.
            return this.PrintSetPresenter.GetAllPrinterToTmp();
        }
        #endregion

        /// <summary>
        /// 获取模板对应的物流单号
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId,string printer)
        {
            // The lookup is keyed by both the template id and the printer name.
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId,printer);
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
            // The service takes a collection, so the single template is wrapped in a one-item
            // list.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate> { template });
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            // Returns defaultConfigValue through the service when the key is absent, as the
            // parameter name implies; SaveUserConfig writes through the same service.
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

        #region 点击运单管理链接时触发的方法
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (this._shipTemplateManagePresenter == null)
                {
                    // The template-management presenter is created on first click and reused for
                    // later clicks.
                    this._shipTemplateManagePresenter = ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return this._shipTemplateManagePresenter;
            }
            set { this._shipTemplateManagePresenter = value; }
        }
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            // Opens the management presenter for the named template with the CaiNiao print flag.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }
        #endregion
        #region 点击设置电子面单时触发的方法
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    this._dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }

        /// <summary>
        /// Starts the electronic-waybill template presenter for the given id.
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            DzmdShipTemplatePresenter.Start(Id);
        }
        #endregion
        #region 点击取货地址设置时触发的方法
        public ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (this._sendGoodsAddressPresenter == null)
                {
                    this._sendGoodsAddressPresenter = ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>();
                }
                return this._sendGoodsAddressPresenter;
            }
            set
            {
                _sendGoodsAddressPresenter = value;
            }
        }
        /// <summary>
        /// The three address methods share one cached presenter and differ only in which of its
        /// entry points they call.
        /// </summary>
        public void SendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.Start(templateId);
        }
        public void TMSSendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
        public void PDDSendGoodsAddressManage(int templateId)
        {
            sendGoodsAddressPresenter.ShowPDDAddress(templateId);
        }
        #endregion
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public bool CheckIsExit()
        {
            // Reads this setting through ToolServer.ConfigData, not the injected user-config
            // service, with an empty string as the default. The value is then passed unchanged to
            // OrdersPrintPresenter.CheckIsExit.
            string pAssistant = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool",
               "pddToolValue", "");
           return this.OrdersPrintPresenter.CheckIsExit(pAssistant);
        }

        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
           
            // Opens the print-content presenter, which is loaded on first use, for the given
            // template and CaiNiao flag.
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }

        public void SetVisible(string value)
        {
            LogisticNoView = this.LogisticNoView;
            // Does nothing when no view is bound.
            if(LogisticNoView!=null)
            {
                LogisticNoView.SetVisible(value);
            }
        }


        public Sys_shipTemplate GetTemplateByName(string shipTemplateName)
        {
            // Looks the template up by name through the template service.
            return _shipTemplateService.GetTemplateByName(shipTemplateName);
        }

        public void UpdateShiptemplatePrintInfo(string printInfo, string shiptemplatename)
        {
            // Stores printInfo on the template identified by its name.
            _shipTemplateService.UpdateShiptemplatePrintInfo(printInfo,shiptemplatename);
        }
    }
}
