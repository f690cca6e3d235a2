/*
 * Connects the shipping-template and logistics-number view to the template, print-set and
 * user-config services and to other presenters, mostly by forwarding calls. Start must run first:
 * it binds the view and hands it this presenter and the print-set presenter, and the view-backed
 * properties return fixed defaults until then. Other presenters are fetched from ObjectGetter on
 * first use and cached in fields. The one piece of real logic is counting print jobs:
 * GetTotalPrintCount groups orders, UniteOrder forms merge groups, and OaidMerge, GetUnbindeOrder
 * and GetMerge ask the remote order-merge service which OAID orders of a shop may share one
 * waybill.
 */
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.AliC2MOrderPrint.IPresenter.IPrintSetPresenter;
using Renrafen.ToolBox.Tool;
using jalrero.AliC2MOrderPrint.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using DalreTro.Request;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        #region Members

        /// <summary>
        /// Services supplied by the constructor; methods below call them directly, so each must be
        /// non-null when its method runs.
        /// </summary>
        private IUserConfigService _userConfigservice;
        private IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;

        /// <summary>
        /// Cache fields for the lazily resolved presenters; each stays null until its property is
        /// first read or set.
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;

        private IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        private IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private ISendGoodsAddressPresenter _sendGoodsAddressPresenter;


        #endregion
        #region Constructor

        /// <summary>
        /// Only services are injected here; presenters are resolved on demand by the properties
        /// below.
        /// </summary>
        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            this._userConfigservice = userConfigservice;
            this._shipTemplateService = shipTemplateService;
            this._printSetService = printSetService;
        }
        #endregion

        #region Methods
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                // Resolved once on first read and reused afterwards; every presenter property in
                // this class follows the same pattern.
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
        /// <summary>
        /// Unlike the three properties above, this one has a setter, so a caller can replace the
        /// cached presenter; setting null makes the next read fetch a new one from ObjectGetter.
        /// </summary>
        public IDzmdSetPrintContentPresenter dzmdSetPrintContentPresenter
        {
            get
            {
                if (_dzmdSetPrintContentPresenter == null)
                {
                    _dzmdSetPrintContentPresenter = ObjectGetter.GetPresenter<IDzmdSetPrintContentPresenter>();
                }
                return _dzmdSetPrintContentPresenter;
            }
            set
            {
                _dzmdSetPrintContentPresenter = value;
            }
        }


        public string Printer
        {
            get
            {
                // Every view-backed property returns a default while no view is bound: an empty
                // printer here, 0 for AutoType, false for AutoCreate, true for UniteLogisticNo and
                // null for ShipTemplate.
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
                    // With no view bound, uniting is the default, while AutoCreate defaults to
                    // off.
                    return true;
                }
                return LogisticNoView.UniteLogisticNo;
            }
        }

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
        /// Set by Start; null before that, or when Start received a control that is not a
        /// ShipTmpAndLogisticNoView.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter,bool IsShowCount)
        {
            // The as cast leaves the property null for any other control type; nothing is then
            // initialised and the view-backed properties keep their defaults.
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                // Both back-references are set before InitalView runs, so they are already in
                // place while the view initialises.
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = this.PrintSetPresenter;

                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }
        /// <summary>
        /// Same as the overload above, but also passes TempId on to InitalView.
        /// </summary>
        public void Start(XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId)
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
        /// Requires Start to have bound a view, because LogisticNoView is dereferenced without a
        /// null check. errors starts empty and the view may fill it through the ref parameter.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }
        /// <summary>
        /// Same forwarding pattern as AutoCreateLogisticNo, with the same need for a bound view.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }
        /// <summary>
        /// Passes the nested grouping to the view unchanged; a bound view is required here too.
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }

        /// <summary>
        /// Counts how many waybills printing listOrder would produce. With isUnite, orders sharing
        /// a non-empty Deliveryprintno count once, and the remaining orders count once per group
        /// that UniteOrder forms. Example: two orders on number A, one on B, and two unnumbered
        /// orders for the same shop and recipient with no OAID or CAID give 2 + 1 = 3.
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            int printCount = 0;

            Dictionary<string, IList<Bill_order>> dicDeliveryPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNoAlreadyPrint = new List<Bill_order>();
            if (isUnite)
            {
                // In unite mode an order is grouped by Deliveryprintno whether or not
                // Isdeliveryprinted is set.
                foreach (var item in listOrder)
                {
                    if (!string.IsNullOrEmpty(item.Deliveryprintno))
                    {
                        if (dicDeliveryPrintNoAndOrders.ContainsKey(item.Deliveryprintno))
                        {
                            dicDeliveryPrintNoAndOrders[item.Deliveryprintno].Add(item);
                        }
                        else
                        {
                            dicDeliveryPrintNoAndOrders[item.Deliveryprintno] = new List<Bill_order>() { item };
                        }
                    }
                    else
                    {
                        listNoAlreadyPrint.Add(item);
                    }
                }
                // UniteOrder may call the remote merge service for orders that have an OAID, so
                // this count can involve network calls.
                Dictionary<string, List<Bill_order>> dicNeedUnit = UniteOrder(listNoAlreadyPrint);
                printCount = dicDeliveryPrintNoAndOrders.Count;
                if (dicNeedUnit != null)
                {
                    printCount = printCount + dicNeedUnit.Count;
                }

                return printCount;
            }
            else
            {
                foreach (var item in listOrder)
                {
                    // Here Isdeliveryprinted must also be 1, and any other order counts on its
                    // own. Example: A and A both printed, C numbered but not printed, and D
                    // unnumbered give 1 + 2 = 3.
                    if (!string.IsNullOrEmpty(item.Deliveryprintno) && item.Isdeliveryprinted == 1)
                    {
                        if (dicDeliveryPrintNoAndOrders.ContainsKey(item.Deliveryprintno))
                        {
                            dicDeliveryPrintNoAndOrders[item.Deliveryprintno].Add(item);
                        }
                        else
                        {
                            dicDeliveryPrintNoAndOrders[item.Deliveryprintno] = new List<Bill_order>() { item };
                        }
                    }
                    else
                    {
                        listNoAlreadyPrint.Add(item);
                    }
                }
                printCount = dicDeliveryPrintNoAndOrders.Count + listNoAlreadyPrint.Count;
                return printCount;
            }

        }
        /// <summary>
        /// Groups orders that can ship under one waybill and returns them under composite string
        /// keys. Orders with an OAID are set aside per Shopid for the remote merge. Orders with
        /// neither OAID nor CAID are grouped locally by shop, phone, name, district and street
        /// address. Orders with a CAID but no OAID are grouped by BaseCode. Groups are stored
        /// through the indexer, so a later group with an equal key replaces the earlier one.
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicAccountAndOrders = new Dictionary<string, List<Bill_order>>();
            Dictionary<int, List<Bill_order>> TaobaoOrder = new Dictionary<int, List<Bill_order>>();
            foreach (var order in listOrder)
            {
                // Mobile is preferred, and the landline is used only when mobile is empty; the
                // same choice recurs wherever a key contains a phone.
                string phone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                if (!string.IsNullOrEmpty(order.OAID))
                {
                    if (TaobaoOrder.ContainsKey(order.Shopid))
                    {
                        TaobaoOrder[order.Shopid].Add(order);
                    }
                    else
                    {
                        List<Bill_order> list = new List<Bill_order>();
                        list.Add(order);
                        TaobaoOrder.Add(order.Shopid, list);
                    }
                    continue;
                }
                else if (string.IsNullOrEmpty(order.CAID))
                {
                    if (dicAccountAndOrders.ContainsKey(order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress))
                    {
                        dicAccountAndOrders[order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress].Add(order);
                    }
                    else
                    {
                        dicAccountAndOrders[order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                    }
                    continue;

                }
                // Reached only when OAID is empty and CAID is not.
                if (dicAccountAndOrders.ContainsKey(order.BaseCode))
                {
                    dicAccountAndOrders[order.BaseCode].Add(order);
                }
                else
                {
                    dicAccountAndOrders[order.BaseCode] = new List<Bill_order>() { order };
                }
                
            }

            // Each shop's OAID orders are merged separately, so every OaidMerge call here receives
            // orders of one shop and sends that shop id.
            foreach (int item in TaobaoOrder.Keys)
            {
                List<Bill_order> list = TaobaoOrder[item];
                if (list != null && list.Count > 0)
                {
                    // Shops with fewer than 100 OAID orders go to OaidMerge in a single request.
                    // Larger shops are first split by shop, name, mobile and street address, and
                    // each part is handled according to its size.
                    if (list.Count < 100)
                    {
                        Dictionary<string, List<Bill_order>> dicMergeTaobao = new Dictionary<string, List<Bill_order>>();
                        dicMergeTaobao = OaidMerge(list);
                        foreach (var key in dicMergeTaobao.Keys)
                        {
                            dicAccountAndOrders[key] = dicMergeTaobao[key];
                        }

                        continue;
                    }
                    Dictionary<string, List<Bill_order>> dicSameNameLogistic = new Dictionary<string, List<Bill_order>>();
                    Dictionary<string, List<Bill_order>> dicMerge = new Dictionary<string, List<Bill_order>>();
                    foreach (var order in list)
                    {
                        // This key uses Receivermobile alone, with no landline fallback and no
                        // district.
                        if (dicSameNameLogistic.ContainsKey(order.Shopid.ToString() + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverstreetaddress))
                        {
                            dicSameNameLogistic[order.Shopid.ToString() + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverstreetaddress].Add(order);
                        }
                        else
                        {
                            dicSameNameLogistic[order.Shopid.ToString() + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                        }
                    }
                    foreach (var key in dicSameNameLogistic.Keys)
                    {
                        List<Bill_order> mergeList = dicSameNameLogistic[key];
                        if(mergeList!=null && mergeList.Count > 0)
                        {
                            // A lone order needs no remote call and is keyed in the same
                            // seven-part format that OaidMerge produces, ending in the OAID.
                            if (mergeList.Count == 1)
                            {
                                Bill_order order = mergeList[0];
                                string phone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                                dicAccountAndOrders[order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress+ "_" + order.OAID] = mergeList;
                            }
                            else
                            {
                                // Parts of up to and including 100 orders go to OaidMerge whole,
                                // whereas the shop-level test above requires strictly fewer than
                                // 100.
                                if (mergeList.Count <= 100)
                                {
                                    dicMerge = new Dictionary<string, List<Bill_order>>();
                                    dicMerge = OaidMerge(mergeList);
                                    foreach (var orderkey in dicMerge.Keys)
                                    {
                                        dicAccountAndOrders[orderkey] = dicMerge[orderkey];
                                    }
                                    continue;
                                }
                                // currentMergetList is the same list object stored in
                                // dicSameNameLogistic, and this loop shrinks it. Each pass takes
                                // the current first order, asks GetUnbindeOrder which orders merge
                                // with it, stores that group under the first order's key and
                                // removes the group from the list. Passes repeat while more than
                                // 100 orders remain, and the remainder then goes to OaidMerge.
                                // Example: with 250 orders where nothing merges, each pass removes
                                // one order, so after 150 passes 100 are left for OaidMerge.
                                List<Bill_order> currentMergetList = mergeList;
                                if (currentMergetList != null && currentMergetList.Count > 0)
                                {
                                    do
                                    {
                                        // Captured before GetUnbindeOrder reorders the list; the
                                        // group key is built from this order.
                                        Bill_order firstOrderInfo = currentMergetList[0];
                                        List<Bill_order> itemOrders = GetUnbindeOrder(currentMergetList);
                                        string phone = !string.IsNullOrEmpty(firstOrderInfo.Receivermobile) ? firstOrderInfo.Receivermobile : firstOrderInfo.Receiverphone;
                                        dicAccountAndOrders[firstOrderInfo.Buyeraccount + "_" + firstOrderInfo.Shopid.ToString() + "_" + phone + "_" + firstOrderInfo.Receivername + "_" + firstOrderInfo.Receiverdistrict + "_" + firstOrderInfo.Receiverstreetaddress + "_" + firstOrderInfo.OAID] = itemOrders;
                                        foreach (Bill_order itemOrder in itemOrders)
                                        {
                                            // itemOrders always contains the first order, so each
                                            // pass removes at least one order and the loop
                                            // terminates.
                                            currentMergetList.Remove(itemOrder);
                                        }
                                    } while (currentMergetList.Count > 100);

                                    if (currentMergetList.Count > 0)
                                    {
                                        dicMerge = new Dictionary<string, List<Bill_order>>();
                                        dicMerge = OaidMerge(currentMergetList);
                                        foreach (var orderkey in dicMerge.Keys)
                                        {
                                            dicAccountAndOrders[orderkey] = dicMerge[orderkey];
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                        
                    }
                }
                
            }

            return dicAccountAndOrders;

        }

        /// <summary>
        /// Asks the remote merge service which orders in listOrder can share a waybill and groups
        /// them by its answer. The request lists each order's Ordercode and OAID and sends the
        /// Shopid of the last order; the callers here pass orders of a single shop, and an empty
        /// list sends 0. Each returned group becomes a list keyed by buyer account, shop, phone,
        /// name, district, street and OAID of its first matching order. Orders that appear in no
        /// returned group are left out.
        /// </summary>
        public Dictionary<string, List<Bill_order>> OaidMerge(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dicAccountAndOrders = new Dictionary<string, List<Bill_order>>();
            int ixvonexId = 0;
            ixvonexTradeSoldOrderIdMergeRequest merge = new ixvonexTradeSoldOrderIdMergeRequest();
            List<MergeItems> its = new List<MergeItems>();
            foreach (var order in listOrder)
            {
                its.Add(new MergeItems() {
                    orderId = order.Ordercode,
                    oaid = order.OAID
                });
                ixvonexId = order.Shopid;
            }
            merge.items = its;
            var response = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.ixvonexTradeSoldOrderIdMerge(merge, ixvonexId);
            // Only the first response entry is read. If the call yields no usable result, the else
            // branch below groups every order locally by the same seven-part key, so no order is
            // dropped.
            if (response != null &&
                response.Responses != null &&
                response.Responses.Count > 0 &&
                response.Responses[0].Result != null)
            {
                // For each returned group, matching orders are found by scanning listOrder for
                // Ordercodes contained in the group's ids, so they keep listOrder's order.
                foreach (var result in response.Responses[0].Result.result)
                {
                    List<Bill_order> itemOrders = new List<Bill_order>();
                        foreach (var listorder in listOrder)
                        {
                            if (result.ids.Contains(listorder.Ordercode))
                            {
                                itemOrders.Add(listorder);
                            }
                        }
                    if (itemOrders.Count > 0)
                    {
                        string phone = !string.IsNullOrEmpty(itemOrders[0].Receivermobile) ? itemOrders[0].Receivermobile : itemOrders[0].Receiverphone;
                        // Two returned groups whose first orders produce the same key are
                        // combined, and the Contains check prevents an order from being listed
                        // twice.
                        if (dicAccountAndOrders.ContainsKey(itemOrders[0].Buyeraccount + "_" + itemOrders[0].Shopid.ToString() + "_" + phone + "_" + itemOrders[0].Receivername + "_" + itemOrders[0].Receiverdistrict + "_" + itemOrders[0].Receiverstreetaddress + "_" + itemOrders[0].OAID))
                        {
                            foreach (Bill_order item in itemOrders)
                            {
                                if (!dicAccountAndOrders[itemOrders[0].Buyeraccount + "_" + itemOrders[0].Shopid.ToString() + "_" + phone + "_" + itemOrders[0].Receivername + "_" + itemOrders[0].Receiverdistrict + "_" + itemOrders[0].Receiverstreetaddress + "_" + itemOrders[0].OAID].Contains(item))
                                {
                                    dicAccountAndOrders[itemOrders[0].Buyeraccount + "_" + itemOrders[0].Shopid.ToString() + "_" + phone + "_" + itemOrders[0].Receivername + "_" + itemOrders[0].Receiverdistrict + "_" + itemOrders[0].Receiverstreetaddress + "_" + itemOrders[0].OAID].Add(item);
                                }
                            }
                        }
                        else
                        {
                            dicAccountAndOrders.Add(itemOrders[0].Buyeraccount + "_" + itemOrders[0].Shopid.ToString() + "_" + phone + "_" + itemOrders[0].Receivername + "_" + itemOrders[0].Receiverdistrict + "_" + itemOrders[0].Receiverstreetaddress + "_" + itemOrders[0].OAID, itemOrders);
                        }
                    }
                    

                }
            }
            else
            {
                foreach (var order in listOrder)
                {
                    string phone = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                    if (dicAccountAndOrders.ContainsKey(order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID))
                    {
                        dicAccountAndOrders[order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID].Add(order);
                    }
                    else
                    {
                        dicAccountAndOrders.Add(order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + phone + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID, new List<Bill_order>() { order });
                    }
                }
            }
            return dicAccountAndOrders;
        }

        /// <summary>
        /// Finds the orders in orderList that the remote service will merge with its first order,
        /// and returns them with that first order appended last. The first order is removed, the
        /// rest are passed to TextHelper.GetBlockList with 99, and GetMerge is called once per
        /// block, adding the first order to each request. The first order is then appended to the
        /// end of orderList, so the caller's list is reordered but keeps all its members.
        /// </summary>
        public List<Bill_order> GetUnbindeOrder(IList<Bill_order> orderList)
        {
            List<Bill_order> mergeList = new List<Bill_order>();
            Bill_order firstOrder = orderList[0];
            orderList.Remove(firstOrder);
            IList<IList<Bill_order>> billOrderArrayList = TextHelper.GetBlockList<Bill_order>(orderList, 99);
            foreach (var item in billOrderArrayList)
            {
                GetMerge(firstOrder, item, ref mergeList);
            }
            mergeList.Add(firstOrder);
            orderList.Add(firstOrder);
            return mergeList;
        }

        /// <summary>
        /// Sends firstOrder together with listOrder to the merge service and appends to
        /// canMergeList those listOrder members that the service places in the same group as
        /// firstOrder. It stops at the first returned group that contains firstOrder, and
        /// firstOrder itself is not added here. A missing or empty response adds nothing.
        /// </summary>
        public void GetMerge(Bill_order firstOrder, IList<Bill_order> listOrder, ref List<Bill_order> canMergeList)
        {

            ixvonexTradeSoldOrderIdMergeRequest merge = new ixvonexTradeSoldOrderIdMergeRequest();
            List<MergeItems> its = new List<MergeItems>();
            its.Add(new MergeItems()
            {
                oaid = firstOrder.OAID,
                orderId = firstOrder.Ordercode
            });
            foreach (var order in listOrder)
            {
                its.Add(new MergeItems()
                {
                    oaid = order.OAID,
                    orderId = order.Ordercode
                });
            }
            merge.items = its;
            var response = Renrafen.ToolBox.Tool.ToolServer.C2M.Order.ixvonexTradeSoldOrderIdMerge(merge, firstOrder.Shopid);
            if (response != null &&
                response.Responses != null &&
                response.Responses.Count > 0 &&
                response.Responses[0].Result != null)
            {
                foreach (var result in response.Responses[0].Result.result)
                {
                    bool flag = false;
                    foreach (var listorder in listOrder)
                    {
                        // Block members are collected only from a group that also contains
                        // firstOrder; setting the flag ends the scan after this group.
                        if (result.ids.Contains(firstOrder.Ordercode))
                        {
                            flag = true;
                            if (result.ids.Contains(listorder.Ordercode))
                            {
                                canMergeList.Add(listorder);
                            }
                        }
                    }
                    if (flag)
                        break;
                }

            }

        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            // A null print set is ignored and nothing is saved.
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }

        public string Check()
        {
            // Forwards to the bound view, so Start must have run with a ShipTmpAndLogisticNoView.
            return LogisticNoView.Check();
        }

        /// <summary>
        /// 判断是否是电子面单
        /// </summary>
        /// <param name="shipCompanyname"></param>
        /// <returns></returns>
        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        public DataTable GetShowShipCompnay()
        {
            // The table comes from the batch-send presenter, which is resolved on first use.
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
            // The service takes a list, so the single template is wrapped in a one-item list.
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate>() { template });
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {

            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);

        }



        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Writes through SetUserConfig, the counterpart of the GetUserConfig call above.
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        #region Presenter属性
        /// <summary>
        /// Settable, so a caller can supply a presenter in place of the one fetched from
        /// ObjectGetter.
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
            set
            {
                _shipTemplateManagePresenter = value;
            }
        }
        #endregion

        public void OnShipTemplateManage(string templateName,bool isCaiNiaoPrint)
        {
            // Opens template management through the lazily resolved presenter, passing the
            // template name and the print-mode flag.
            ShipTemplateManagePresenter.Start(templateName, isCaiNiaoPrint);
        }
        #region Presenter属性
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
            set
            {
                _dzmdShipTemplatePresenter = value;
            }
        }
        #endregion
        #region Presenter属性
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
            set
            {
                _sendGoodsAddressPresenter = value;
            }
        }
        #endregion
        /// <summary>
        /// 调用电子面单模版管理
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            // Starts the lazily resolved presenter for the given template Id.
            DzmdShipTemplatePresenter.Start(Id);
        }

        /// <summary>
        /// 发货地址管理
        /// </summary>
        /// <param name="templateId"></param>
        public void SendGoodsAddressManage(int templateId)
        {
            // Uses the lazily resolved address presenter, which a caller may also replace through
            // its setter.
            sendGoodsAddressPresenter.Start(templateId);
        }
        /// <summary>
        /// 根据Id获取快递模版
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }
        /// <summary>
        /// 查看打印内容是否已经打开
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            // Answered by the orders-print presenter, which is resolved on first use.
            return this.OrdersPrintPresenter.CheckIsExit();
        }

        /// <summary>
        /// 展示打印内容
        /// </summary>
        /// <param name="template"></param>
        /// <param name="isCaiNiao"></param>
        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            // Uses the dzmdSetPrintContentPresenter property, so any presenter supplied through
            // its setter is started instead of one from ObjectGetter.
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }

        public void TMSSendGoodsAddressManage(int templateId)
        {
            // Uses the same address presenter as SendGoodsAddressManage, but calls ShowTMSAddress
            // instead of Start.
            sendGoodsAddressPresenter.ShowTMSAddress(templateId);
        }
        #endregion
    }
}
