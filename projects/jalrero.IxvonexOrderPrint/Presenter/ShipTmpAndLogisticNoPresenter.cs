/*
 * Provides the presenter behind a ShipTmpAndLogisticNoView control that picks the ship template,
 * printer and logistics numbers, and groups orders for waybill printing. Start binds the control.
 * The state properties then read from that view, and several methods pass straight through to it;
 * others forward to the injected services or to presenters that are resolved lazily through
 * ObjectGetter. The real logic is in grouping orders. GetTotalPrintCount counts how many waybills
 * a set of orders needs. UniteOrder groups orders by shop and recipient, and sends orders with a
 * CAID through CaidMerge and GetUnbindeOrder. Those two ask
 * EncryptAndDecryptDataPresenter.GetMergeOrder which orders may share a package, in requests of at
 * most about 100 orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.View;
using jalrero.IxvonexOrderPrint.IPresenter;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using jalrero.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.Common;
using IPrintSetPresenter = jalrero.IxvonexOrderPrint.IPresenter.IPrintSetPresenter;

namespace jalrero.IxvonexOrderPrint.Presenter
{
    /// <summary>
    /// Implements the order-print presenter interface and the toolbox presenter base, so it can be
    /// obtained through ObjectGetter like the presenters it resolves itself.
    /// </summary>
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        /// <summary>
        /// Only the three services are supplied by the constructor; the presenter fields below
        /// start null and are filled on first use by their properties.
        /// </summary>
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// Cached result of ObjectGetter lookups; each is resolved once and then reused by its
        /// property.
        /// </summary>
        private IEncryptAndDecryptDataPresenter _encryptAndDecryptDataPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter _sendGoodsAddressPresenter;

        /// <summary>
        /// Accepts the services as given; whether they may be null depends on the caller, since no
        /// check is made here.
        /// </summary>
        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice
            , IShipTemplateService shipTemplateService
            , IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 数据解密处理类
        /// </summary>
        public IEncryptAndDecryptDataPresenter EncryptAndDecryptDataPresenter
        {
            get
            {
                // The presenter is resolved on the first read and reused afterwards, so every
                // caller in this class shares one instance.
                if (_encryptAndDecryptDataPresenter == null)
                {
                    _encryptAndDecryptDataPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IEncryptAndDecryptDataPresenter>();
                }
                return _encryptAndDecryptDataPresenter;
            }
        }

        /// <summary>
        /// 订单打印的主界面
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        /// <summary>
        /// 打印机设置界面 
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter
        {
            get
            {
                if (_printSetPresenter == null)
                {
                    _printSetPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IPrintSetPresenter>();
                }
                return _printSetPresenter;
            }
        }

        /// <summary>
        /// 快捷导入订单主界面
        /// </summary>
        public IBatchSendItemPresenter BatchSendItemPresenter
        {
            get
            {
                if (_batchSendItemPresenter == null)
                {
                    _batchSendItemPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IBatchSendItemPresenter>();
                }
                return _batchSendItemPresenter;
            }
        }


        /// <summary>
        /// 热敏打印的设置界面
        /// </summary>
        public IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter
        {
            get
            {
                if (_dzmdSetPrintContentPresenter == null)
                {
                    _dzmdSetPrintContentPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>();
                }
                return _dzmdSetPrintContentPresenter;
            }
            // Assigning a presenter here replaces the cached one; assigning null makes the next
            // read resolve a fresh one through ObjectGetter.
            set
            {
                _dzmdSetPrintContentPresenter = value;
            }
        }

        /// <summary>
        /// 打印机
        /// </summary>
        public string Printer
        {
            get
            {
                // When Start has not bound a view, the printer reads as an empty string rather
                // than null.
                if (LogisticNoView == null)
                {
                    return string.Empty;
                }
                return LogisticNoView.Printer;
            }
        }

        /// <summary>
        /// 自动生成类型
        /// </summary>
        public int AutoType
        {
            get
            {
                // AutoType falls back to 0 without a bound view.
                if (LogisticNoView == null)
                {
                    return 0;
                }
                return LogisticNoView.AutoType;
            }
        }

        /// <summary>
        /// 自动生成物流单号
        /// </summary>
        public bool AutoCreate
        {
            get
            {
                // Without a view, automatic creation reads as off.
                if (LogisticNoView == null)
                {
                    return false;
                }
                return LogisticNoView.AutoCreate;
            }
        }

        /// <summary>
        /// 是否合并物流单号
        /// </summary>
        public bool UniteLogisticNo
        {
            get
            {
                // Unlike the other flags, merging logistics numbers defaults to true when no view
                // is bound.
                if (LogisticNoView == null)
                {
                    return true;
                }
                return LogisticNoView.UniteLogisticNo;
            }
        }
        /// <summary>
        /// Gives the template currently chosen in the view, or null when no view is bound.
        /// </summary>
        public Sys_shipTemplate ShipTemplate
        {
            get
            {
                if (LogisticNoView == null)
                {
                    return null;
                }
                return LogisticNoView.CurrentShipTemplate;
            }
        }
        
        /// <summary>
        /// Set by Start. AutoCreateLogisticNo, AutoSaveLogisticCompany, SaveLogisticOrder and Check
        /// call through it without a null check, so Start must have bound a
        /// ShipTmpAndLogisticNoView first.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="LogisticNoView"></param>
        /// <param name="IsShowPrinter"></param>
        /// <param name="IsMultiPrinter"></param>
        /// <param name="IsShowCount"></param>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {

            // The as-cast leaves LogisticNoView null for any other control type; in that case
            // nothing is initialised, and the state properties return their defaults.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                // The presenter and PrintSetPresenter are assigned before InitalView runs, so they
                // are already set if the view uses them while it initialises.
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }

        /// <summary>
        /// Same binding as the other overload, but it also passes TempId to InitalView so the view
        /// can start with a given template.
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId)
        {

            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount, TempId);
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
            // The out parameter has to be assigned before the view gets it by ref; the view can
            // then replace it with error text, while the grouped orders come back as the return
            // value.
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        /// <summary>
        /// 保存物流公司
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // Same pattern as AutoCreateLogisticNo: errors starts empty, and the view fills it and
            // the result.
            errors = string.Empty;
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        /// <summary>
        /// 保存物流单号
        /// </summary>
        /// <param name="dicPrinterAndOrders"></param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // Passes the nested dictionary through unchanged; all saving is done by the view.
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        /// 获取打印总数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Returns the number of waybills rather than the number of orders.
            int count = 0;
            Dictionary<string, IList<Bill_order>> dicPrint = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listUnPrint = new List<Bill_order>();
            // In merge mode, any order that already has a Deliveryprintno is grouped by that
            // number, whatever its print flag. The remaining orders are grouped by UniteOrder.
            // Each group counts as one waybill. Example: A and B have number "X", C has "Y", and D
            // and E have no number but share a shop and recipient and have no CAID. That gives 2
            // numbered groups plus 1 merged group, so 3.
            if (isUnite)
            {

                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicPrint.ContainsKey(order.Deliveryprintno))
                        {
                            dicPrint[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicPrint[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listUnPrint.Add(order);
                    }
                }

                Dictionary<string, List<Bill_order>> dicUnPrint = UniteOrder(listUnPrint);
                count = dicPrint.Count;
                if (dicUnPrint != null)
                {
                    count += dicUnPrint.Count;
                }

                return count;
            }

            // Without merging, an order joins a numbered group only if it has a Deliveryprintno
            // and Isdeliveryprinted is 1. Every other order counts as one waybill on its own.
            // Example: A and B have "X" and are printed, C has "X" but a flag of 0, and D has no
            // number. That gives 1 group plus 2 singles, so 3.
            foreach (Bill_order order in listOrder)
            {
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (dicPrint.ContainsKey(order.Deliveryprintno))
                    {
                        dicPrint[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicPrint[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    listUnPrint.Add(order);
                }
            }
            count = dicPrint.Count + listUnPrint.Count;
            return count;
        }

        /// <summary>
        /// 订单合并
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            // Result keys are built from shop, phone, name and address, and each value is one
            // group of orders meant to share a waybill.
            Dictionary<string, List<Bill_order>> dicMerge = new Dictionary<string, List<Bill_order>>();
            //临时存放采货单
            Dictionary<int, List<Bill_order>> dicTempCaid = new Dictionary<int, List<Bill_order>>();

            foreach (Bill_order order in listOrder)
            {
                // Orders without a CAID are grouped here by shop, phone, receiver name, district
                // and street. The phone is Receivermobile, or Receiverphone when the mobile is
                // null or empty. Orders that match on all five go into the same group.
                if (string.IsNullOrEmpty(order.CAID))
                {
                    string reciverMobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                    if (dicMerge.ContainsKey(order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress))
                    {
                        dicMerge[order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress].Add(order);
                    }
                    else
                    {
                        dicMerge[order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    // Orders with a CAID are held back per shop, because merging them needs
                    // GetMergeOrder calls, and CaidMerge takes the shop id from the first order of
                    // its list.
                    if (dicTempCaid.ContainsKey(order.Shopid))
                    {
                        dicTempCaid[order.Shopid].Add(order);
                    }
                    else
                    {
                        List<Bill_order> list = new List<Bill_order>();
                        list.Add(order);
                        dicTempCaid.Add(order.Shopid, list);
                    }
                }
            }
            // Each shop's CAID orders are handled on their own, so all orders in a list passed to
            // CaidMerge share a shop.
            foreach (int shop in dicTempCaid.Keys) {
                List<Bill_order> list = dicTempCaid[shop];
                if (list!=null && list.Count>0) {
                    // A shop with fewer than 100 CAID orders is sent to CaidMerge in one request,
                    // and its groups are copied into the result.
                    if (list.Count < 100)
                    {
                        foreach (KeyValuePair<string, List<Bill_order>> list2 in CaidMerge(list)) {
                            dicMerge[list2.Key] = list2.Value;
                        }
                        
                        continue;
                    }
                    else
                    {
                        //CAID合并  
                        Dictionary<string, List<Bill_order>> dicCaidMerge = new Dictionary<string, List<Bill_order>>();
                        // A shop with 100 or more CAID orders is first split locally by shop,
                        // receiver name, phone and street (no district). These keys are used only
                        // inside this step, to shrink each GetMergeOrder request.
                        foreach (Bill_order order in list)
                        {
                            string reciverMobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                            if (dicCaidMerge.ContainsKey(order.Shopid + "_" + order.Receivername + "_" + reciverMobile + "_" + order.Receiverstreetaddress))
                            {
                                dicCaidMerge[order.Shopid + "_" + order.Receivername + "_" + reciverMobile + "_" + order.Receiverstreetaddress].Add(order);
                            }
                            else
                            {
                                dicCaidMerge[order.Shopid + "_" + order.Receivername + "_" + reciverMobile + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                            }
                        }
                        //分割拆分其合并的订单
                        foreach (string key in dicCaidMerge.Keys)
                        {
                            List<Bill_order> cList = dicCaidMerge[key];
                            if (cList != null && cList.Count > 0)
                            {
                                // A recipient with a single order needs no merge query. It gets
                                // its own group, keyed like the non-CAID groups with the CAID
                                // appended.
                                if (cList.Count == 1)
                                {
                                    Bill_order order = cList[0];
                                    string reciverMobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                                    dicMerge[order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.CAID] = cList;
                                }
                                else
                                {
                                    // A recipient group of up to 100 orders fits in one CaidMerge
                                    // request.
                                    if (cList.Count <= 100)
                                    {
                                        foreach (KeyValuePair<string, List<Bill_order>> list2 in CaidMerge(cList))
                                        {
                                            dicMerge[list2.Key] = list2.Value;
                                        }
                                    }
                                    else
                                    {
                                        // ListOrder is the same list object as cList, so the
                                        // removals below also shrink the list held in
                                        // dicCaidMerge. That is safe here because only the
                                        // dictionary's keys are being enumerated, and the
                                        // dictionary itself is not changed.
                                        List<Bill_order> ListOrder = cList;
                                        if (ListOrder != null && ListOrder.Count > 0)
                                        {
                                            // Each pass takes the first remaining order, lets
                                            // GetUnbindeOrder collect the orders that can merge
                                            // with it, stores them as one group under that order's
                                            // key with its CAID, and removes them. Example: 250
                                            // orders where no merges are found. Each pass removes
                                            // only the first order, so 150 passes make
                                            // single-order groups and 100 orders are left for
                                            // CaidMerge.
                                            do
                                            {
                                                // cOrder has to be captured before GetUnbindeOrder
                                                // runs, because that call moves the first order to
                                                // the end of the list.
                                                Bill_order cOrder = ListOrder[0];
                                                List<Bill_order> children = GetUnbindeOrder(ListOrder);
                                                string reciverMobile = !string.IsNullOrEmpty(cOrder.Receivermobile) ? cOrder.Receivermobile : cOrder.Receiverphone;
                                                dicMerge[cOrder.Shopid + "_" + reciverMobile + "_" + cOrder.Receivername + "_" + cOrder.Receiverdistrict + "_" + cOrder.Receiverstreetaddress + "_" + cOrder.CAID] = children;
                                                foreach (Bill_order order in children)
                                                {
                                                    ListOrder.Remove(order);
                                                }
                                            }
                                            while (ListOrder.Count > 100); //剩余订单超过100单(继续分割)

                                            // The remaining 100 or fewer orders are grouped by
                                            // CaidMerge in one request.
                                            if (ListOrder.Count > 0)
                                            {
                                                foreach (KeyValuePair<string, List<Bill_order>> list2 in CaidMerge(ListOrder))
                                                {
                                                    dicMerge[list2.Key] = list2.Value;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return dicMerge;
        }

        /// <summary>
        /// CAID合并
        /// </summary>
        /// <param name="listOrder"></param>
        public Dictionary<string, List<Bill_order>> CaidMerge(List<Bill_order> listOrder)
        {
            // Returns null for null or empty input; UniteOrder only calls it with non-empty lists.
            if (listOrder == null || listOrder.Count == 0)
            {
                return null;
            }
            Dictionary<string, List<Bill_order>> dicCaidMerge = new Dictionary<string, List<Bill_order>>();
            // All orders are assumed to share this shop, which UniteOrder ensures by grouping per
            // shop before calling.
            int shopId = listOrder[0].Shopid;
            // Asks the decrypt presenter which orders can be merged; each returned detail lists
            // order codes in its ids.
            List<SoldOrderIdMergeDetail> mergeList = EncryptAndDecryptDataPresenter.GetMergeOrder(listOrder, shopId);
            // With no merge information, orders are grouped by buyer account, shop, phone, name,
            // district, street and CAID. So only orders that match on all of these share a group.
            if (mergeList == null || mergeList.Count == 0)
            {
                //如果只有一个订单或者没有可合并的订单
                foreach (Bill_order order in listOrder)
                {
                    string reciverMobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                    if (dicCaidMerge.ContainsKey(order.Buyeraccount + "_" + order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.CAID))
                    {
                        dicCaidMerge[order.Buyeraccount + "_" + order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.CAID].Add(order);
                    }
                    else
                    {
                        dicCaidMerge.Add(order.Buyeraccount + "_" + order.Shopid + "_" + reciverMobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.CAID, new List<Bill_order>() { order });
                    }
                }
            }
            else
            {
                foreach (SoldOrderIdMergeDetail mergeDetail in mergeList)
                {
                    List<Bill_order> ListOrder = new List<Bill_order>();
                    foreach (Bill_order order in listOrder)
                    {
                        // Membership is a substring test of the order code against the ids text of
                        // the detail.
                        if (DataConvert.ToString(mergeDetail.ids).Contains(order.Ordercode))
                        {
                            ListOrder.Add(order);
                        }
                    }
                    // Orders named in no detail get no entry in this branch. A group is keyed by
                    // the first matched order's shop, phone, name, district, street and CAID.
                    if (ListOrder.Count > 0)
                    {
                        string reciverMobile = !string.IsNullOrEmpty(ListOrder[0].Receivermobile) ? ListOrder[0].Receivermobile : ListOrder[0].Receiverphone;
                        if (dicCaidMerge.ContainsKey(ListOrder[0].Shopid + "_" + reciverMobile + "_" + ListOrder[0].Receivername + "_" + ListOrder[0].Receiverdistrict + "_" + ListOrder[0].Receiverstreetaddress + "_" + ListOrder[0].CAID))
                        {
                            // When another detail produced the same key, its orders are added to
                            // the existing group. The Contains check on each order stops an order
                            // that appears in several details from being added twice.
                            foreach (Bill_order order in ListOrder)
                            {
                                if (!dicCaidMerge[ListOrder[0].Shopid + "_" + reciverMobile + "_" + ListOrder[0].Receivername + "_" + ListOrder[0].Receiverdistrict + "_" + ListOrder[0].Receiverstreetaddress + "_" + ListOrder[0].CAID].Contains(order))
                                {
                                    dicCaidMerge[ListOrder[0].Shopid + "_" + reciverMobile + "_" + ListOrder[0].Receivername + "_" + ListOrder[0].Receiverdistrict + "_" + ListOrder[0].Receiverstreetaddress + "_" + ListOrder[0].CAID].Add(order);
                                }
                            }
                        }
                        else
                        {
                            // The new group holds the ListOrder list itself; later details with
                            // the same key add to this same list.
                            dicCaidMerge.Add(ListOrder[0].Shopid + "_" + reciverMobile + "_" + ListOrder[0].Receivername + "_" + ListOrder[0].Receiverdistrict + "_" + ListOrder[0].Receiverstreetaddress + "_" + ListOrder[0].CAID, ListOrder);
                        }
                    }
                }
            }
            return dicCaidMerge;
        }

        /// <summary>
        /// 获取不绑定的PackNumber集合
        /// </summary>
        /// <param name="orderList"></param>
        public List<Bill_order> GetUnbindeOrder(IList<Bill_order> orderList)
        {
            // Returns the first order of orderList plus the orders GetMergeOrder reports as
            // mergeable with it, with the first order last.
            List<Bill_order> canMergeList = new List<Bill_order>();

            Bill_order order = orderList[0];
            // The first order is taken out so that it is not part of any block; GetMerge adds it
            // to each block on its own.
            orderList.Remove(order);
            // Splits the rest with a block size of 99. GetMerge adds the first order to each
            // block, so each request carries that order together with its block.
            IList<IList<Bill_order>> list = TextHelper.GetBlockList<Bill_order>(orderList, 99);
            foreach (IList<Bill_order> auOrders in list)
            {
                GetMerge(order, auOrders, ref canMergeList);
            }
            // The first order is always in the result, even when nothing merges with it. That way
            // the caller's removal loop always makes progress.
            canMergeList.Add(order);
            // The first order goes back in at the end of orderList, so the caller's list keeps all
            // its members but in a changed order.
            orderList.Add(order);
            return canMergeList;
        }

        /// <summary>
        /// 获取可合并集合
        /// </summary>
        /// <param name="firstOrder"></param>
        /// <param name="listOrder"></param>
        /// <param name="canMergeList"></param>
        public void GetMerge(Bill_order firstOrder, IList<Bill_order> listOrder, ref List<Bill_order> canMergeList)
        {
            // The block passed in is changed: firstOrder is appended so GetMergeOrder sees it with
            // its block, and it is removed again when merge details come back.
            listOrder.Add(firstOrder);
            List<SoldOrderIdMergeDetail> list = EncryptAndDecryptDataPresenter.GetMergeOrder(listOrder, firstOrder.Shopid);
            if (list != null && list.Count > 0)
            {
                listOrder.Remove(firstOrder);
                foreach (SoldOrderIdMergeDetail mergeDetail in list)
                {
                    // Only a detail whose ids contain firstOrder's code is used. Every other block
                    // order whose code also appears in that detail is added to canMergeList.
                    if (DataConvert.ToString(mergeDetail.ids).Contains(firstOrder.Ordercode))
                    {
                        bool isHas = false;
                        foreach (Bill_order order in listOrder)
                        {
                            // isHas is set for any order in the block, matched or not. So the
                            // first detail that contains firstOrder, in a non-empty block, ends
                            // the search. Example: block [B, C, D] with details "A,B" and "C,D",
                            // and A as the first order. Only B is added before returning.
                            isHas = true;
                            if (DataConvert.ToString(mergeDetail.ids).Contains(order.Ordercode))
                            {
                                canMergeList.Add(order);
                            }
                        }
                        if (isHas)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存打印机和打印机物流单模板
        /// </summary>
        /// <param name="billPrintSet"></param>
        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored, and nothing is saved.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        /// <summary>
        /// 检查
        /// </summary>
        public string Check()
        {
            // The validation text comes entirely from the bound view.
            return LogisticNoView.Check();
        }

        /// <summary>
        /// 检查选择的物流公司是否为电子面单
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            // Whether the company uses electronic waybills is decided by the ship template
            // service.
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        /// <summary>
        /// 根据数据库中的显示字段获取要显示的物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            // Resolves the batch-send presenter on first use and takes its list of companies to
            // show.
            return BatchSendItemPresenter.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取所有打印机
        /// </summary>
        /// <returns>服务器中可以打印的打印机列表</returns>
        public IList<string> GetPrinters()
        {
            // Printer list and printer-to-template records both come from the lazily resolved
            // print-set presenter.
            return PrintSetPresenter.GetPrinters();
        }

        /// <summary>
        /// 获取所有物流公司模板
        /// </summary>
        /// <param name="show">是否显示</param>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            // The show flag is passed through as is; a null value is left to the service to
            // interpret.
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        /// <summary>
        /// 获取打印机物流公司表中所有记录
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return PrintSetPresenter.GetAllPrinterToTmp();
        }

        /// <summary>
        /// 获取物流公司最后
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            // Looks up the logistics number record for the pair of template and printer.
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

        /// <summary>
        /// 批量更新订单物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// 保存物流公司、物流单号关系
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// 保存物流公司模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            // The service saves lists, so the single template is wrapped in a one-item list.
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
            // A missing key yields defaultConfigValue, as decided by the user config service.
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
            // Saving goes through SetUserConfig with the same section group, section and key used
            // for reading.
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// 获取打印机设置
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        /// <summary>
        /// 模板管理(自定义打印表格设置)
        /// </summary>
        public IShipTemplateManagePresenter ShipTemplateManagePresenter
        {
            get
            {
                if (_shipTemplateManagePresenter == null)
                {
                    _shipTemplateManagePresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IShipTemplateManagePresenter>();
                }
                return _shipTemplateManagePresenter;
            }
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }

        /// <summary>
        /// 设置物流公司模板
        /// </summary>
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            // Opens template management through its lazily resolved presenter, passing the
            // template name and the CaiNiao print flag.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }

        /// <summary>
        /// 电子面单设置
        /// </summary>
        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }

        /// <summary>
        /// 物流发货地址设置
        /// </summary>
        public ISendGoodsAddressPresenter sendGoodsAddressPresenter
        {
            get
            {
                if (_sendGoodsAddressPresenter == null)
                {
                    _sendGoodsAddressPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>();
                }
                return _sendGoodsAddressPresenter;
            }
            set
            {
                _sendGoodsAddressPresenter = value;
            }
        }

        /// <summary>
        /// 开通电子面单
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            // Opens the electronic waybill setup for the given template id.
            DzmdShipTemplatePresenter.Start(Id);
        }

        /// <summary>
        /// 打开发货地址设置模块
        /// </summary>
        public void SendGoodsAddressManage(int templateId)
        {
            // Uses the same sender-address presenter as TMSSendGoodsAddressManage, opening its
            // standard address setup.
            sendGoodsAddressPresenter.Start(templateId);
        }

        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        /// <summary>
        /// 更新订单物流单号（取消时用）
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        /// <summary>
        /// 是否存在小熙面单
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // The answer comes from the main order-print presenter.
            return OrdersPrintPresenter.CheckIsExit();
        }

        /// <summary>
        /// 热敏内容设置
        /// </summary>
        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            // Opens thermal print-content settings for the given template through the presenter
            // exposed by dzmdSetPrintContentPresenter.
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }

        /// <summary>
        /// 开通TMS电子面单
        /// </summary>
        public void TMSSendGoodsAddressManage(int templateId)
        {
            // Opens the TMS address view of the sender-address presenter instead of its regular
            // Start.
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
    }
}
