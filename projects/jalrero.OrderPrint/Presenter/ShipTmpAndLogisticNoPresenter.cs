/*
 * Groups orders into shipments and connects a ShipTmpAndLogisticNoView to the user-config,
 * ship-template and print-set services and to several lazily resolved presenters. Start must run
 * first with a ShipTmpAndLogisticNoView, because the logistic-number, save and check methods pass
 * their work straight to LogisticNoView and would dereference null otherwise. The heaviest path is
 * UniteOrder. Orders without an OAID are grouped locally by receiver fields. Orders with one are
 * grouped by shop and sent to the Taobao OAID merge call, through OaidMerge or, for large
 * single-buyer sets, through GetUnbindeOrder, GetMerge and GetBlockList. Merged groups are then
 * split by delivery code, their shared delivery fields are copied onto each order, and NoasdpAds
 * records codes appended along the way.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.OrderPrint.Presenter
{
    public class ShipTmpAndLogisticNoPresenter:IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        /// <summary>
        /// Services set only by the constructor; no member of the class reassigns them. A null
        /// passed in shows up as a NullReferenceException only when a forwarding method that uses
        /// it is called.
        /// </summary>
        private IService.IUserConfigService _userConfigservice;
        private IService.IShipTemplateService _shipTemplateService;
        private IService.IPrintSetService _printSetService;

        /// <summary>
        /// Backing fields for the lazy presenter properties below. Each stays null until its
        /// property is first read, and the properties that have setters let a caller replace the
        /// cached instance.
        /// </summary>
        private IPrintSetPresenter _printSetPresenter;
        private IBatchSendItemPresenter _batchSendItemPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter _dzmdSetPrintContentPresenter;
        private Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter _shipTemplateManagePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;
        private Jalrero.OrderCommon.DzmdInfo.IPresenter.ISendGoodsAddressPresenter _sendGoodsAddressPresenter;

        public ShipTmpAndLogisticNoPresenter(IService.IUserConfigService userConfigservice, IService.IShipTemplateService shipTemplateService, IService.IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }
        /// <summary>
        /// Resolves the presenter through ObjectGetter on first read and reuses it afterwards, so
        /// Start gives the view this same cached instance.
        /// </summary>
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
        /// Same lazy pattern, but assigning null through the setter makes the next read resolve a
        /// fresh instance.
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
            set
            {
                _dzmdSetPrintContentPresenter = value;
            }
        }


        /// <summary>
        /// These read-throughs give fixed fallbacks while no view is attached: an empty printer
        /// name, AutoType 0, AutoCreate false, UniteLogisticNo true and no ship template.
        /// </summary>
        public string Printer
        {
            get { return LogisticNoView == null ? string.Empty : LogisticNoView.Printer; }
        }
        public int AutoType
        {
            get { return LogisticNoView == null ? 0 : LogisticNoView.AutoType; }
        }
        public bool AutoCreate
        {
            get { return LogisticNoView == null ? false : LogisticNoView.AutoCreate; }
        }
        public bool UniteLogisticNo
        {
            get { return LogisticNoView == null ? true : LogisticNoView.UniteLogisticNo; }
        }
        public Sys_shipTemplate ShipTemplate
        {
            get { return LogisticNoView == null ? null : LogisticNoView.CurrentShipTemplate; }
        }
        /// <summary>
        /// Null until UniteOrder first runs, which replaces the list on every call. It ends up
        /// holding each of the codes "201" and "202" at most once. A code is added only when it was
        /// appended from the second or a later qualifying order of a group, not when it came with
        /// the group's first AsdpAds value.
        /// </summary>
        public List<string> NoasdpAds { get; private set; }
        /// <summary>
        /// Set by Start from the control it receives; a control of any other type leaves it null.
        /// </summary>
        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        /// <summary>
        /// The cast yields null for any other control type, and then nothing is wired. The
        /// back-reference and PrintSetPresenter are assigned before InitalView, so they are already
        /// in place while the view initializes.
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            this.LogisticNoView = LogisticNoView as ShipTmpAndLogisticNoView;
            if (this.LogisticNoView != null)
            {
                this.LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                this.LogisticNoView.PrintSetPresenter = PrintSetPresenter;
                this.LogisticNoView.InitalView(IsShowPrinter, IsMultiPrinter, IsShowCount);
            }
        }
        /// <summary>
        /// Same wiring as the overload above, with TempId passed on to InitalView.
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl LogisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int TempId)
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
        /// 获取已创建的订单，以创建运单信息分组返回
        /// </summary>
        /// <param name="isUnite">是否合并订单</param>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // The view's out argument overwrites this empty string, so errors carries whatever the
            // view reports. LogisticNoView must already be set by Start.
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, out errors);
        }
        /// <summary>
        /// 获取已创建的订单，以创建运单信息分组返回
        /// </summary>
        /// <param name="isUnite">是否合并订单</param>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            // Forwards like AutoCreateLogisticNo and has the same need for an attached view.
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, out errors);
        }
        /// <summary>
        /// 保存配送单对应的所有订单信息到数据库
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            LogisticNoView.SaveLogisticOrder(dicPrinterAndOrders);
        }
        /// <summary>
        /// 获取打印所需份数
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            int PrintCount = 0;
            Dictionary<string, IList<Bill_order>> dicUniteOrder = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNotUnite = new List<Bill_order>();
            // When merging, every order with a Deliveryprintno joins the group for that number,
            // whatever its printed flag, and each distinct number counts once. Example: print
            // numbers A, A and B add 2.
            if (isUnite)
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicUniteOrder.ContainsKey(order.Deliveryprintno))
                        {
                            dicUniteOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicUniteOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listNotUnite.Add(order);
                    }
                }

                // Orders without a print number go through UniteOrder, so counting makes OAID
                // merge calls, resets NoasdpAds and may rewrite delivery fields on those orders;
                // each resulting group adds one.
                Dictionary<string, List<Bill_order>> dicDivideOrder = UniteOrder(listNotUnite);
                PrintCount = dicUniteOrder.Count;
                if (dicDivideOrder != null)
                    PrintCount += dicDivideOrder.Count;
                return PrintCount;
            }
            else
            {
                // Without merging, only orders that share a print number and have
                // Isdeliveryprinted equal to 1 collapse into one count; any other order counts
                // alone.
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicUniteOrder.ContainsKey(order.Deliveryprintno))
                        {
                            dicUniteOrder[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicUniteOrder[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listNotUnite.Add(order);
                    }
                }
                // Example: five orders, two printed with print number A and three with none, give
                // 1 + 3 = 4.
                PrintCount = dicUniteOrder.Count + listNotUnite.Count;
                return PrintCount;
            }
        }
        /// <summary>
        /// 对订单进行合并
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            // Reset before grouping, so it reflects only this call.
            NoasdpAds = new List<string>();
            // Final groups, keyed by text built from order fields; later passes add and replace
            // keys.
            Dictionary<string, List<Bill_order>> dicDivideMerge = new Dictionary<string, List<Bill_order>>();
            // Orders that have an OAID, bucketed by shop id so that each merge request covers a
            // single shop.
            Dictionary<int, List<Bill_order>> dicTidMerge = new Dictionary<int, List<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                // Orders without an OAID are grouped locally, with no remote call, by shop,
                // contact number, receiver name, district and street address. Two such orders from
                // one shop to the same name, number and address share a group.
                if (string.IsNullOrEmpty(order.OAID))
                {
                    // The receiver mobile is used, or the phone when the mobile is empty; the same
                    // fallback is used in every key below.
                    string mobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                    if (dicDivideMerge.ContainsKey(order.Shopid + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress))
                    {
                        dicDivideMerge[order.Shopid + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress].Add(order);
                    }
                    else
                    {
                        dicDivideMerge[order.Shopid + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    if (dicTidMerge.ContainsKey(order.Shopid))
                    {
                        dicTidMerge[order.Shopid].Add(order);
                    }
                    else
                    {
                        List<Bill_order> list = new List<Bill_order>();
                        list.Add(order);
                        dicTidMerge.Add(order.Shopid, list);
                    }
                }
            }
            // Each shop's OAID orders are merged through the Taobao call, directly when the shop
            // has fewer than 100 of them, otherwise buyer by buyer.
            foreach (int shopId in dicTidMerge.Keys)
            {
                List<Bill_order> tidList = dicTidMerge[shopId];
                if (tidList != null && tidList.Count > 0)
                {
                    // Fewer than 100 orders go to OaidMerge in one request, and each group it
                    // returns replaces any entry with the same key.
                    if (tidList.Count < 100)
                    {
                        Dictionary<string, List<Bill_order>> dicOaidMerge = new Dictionary<string, List<Bill_order>>();
                        dicOaidMerge = OaidMerge(tidList);
                        foreach (KeyValuePair<string, List<Bill_order>> kv in dicOaidMerge)
                        {
                            dicDivideMerge[kv.Key] = kv.Value;
                        }
                    }
                    else
                    {
                        // With 100 or more orders, the shop's list is first split by Buyeraccount
                        // and shop id, so each later request covers one buyer.
                        Dictionary<string, List<Bill_order>> dicBuyerMerge = new Dictionary<string, List<Bill_order>>();
                        Dictionary<string, List<Bill_order>> dicOaidMerge = new Dictionary<string, List<Bill_order>>();
                        foreach (Bill_order order in tidList)
                        {
                            if (dicBuyerMerge.ContainsKey(order.Buyeraccount + "_" + order.Shopid))
                            {
                                dicBuyerMerge[order.Buyeraccount + "_" + order.Shopid].Add(order);
                            }
                            else
                            {
                                dicBuyerMerge[order.Buyeraccount + "_" + order.Shopid] = new List<Bill_order>() { order };
                            }
                        }
                        foreach (string key in dicBuyerMerge.Keys)
                        {
                            List<Bill_order> sameBuyerList = dicBuyerMerge[key];
                            if (sameBuyerList != null && sameBuyerList.Count > 0)
                            {
                                //如果同一个买家的购买，只有一个单子，则不进行oaid合单查询
                                if (sameBuyerList.Count == 1)
                                {
                                    // A lone order is stored without a remote call, under a key
                                    // made of buyer, shop, contact number, receiver fields and
                                    // OAID.
                                    Bill_order order = sameBuyerList[0];
                                    string mobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                                    dicDivideMerge[order.Buyeraccount + "_" + order.Shopid + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID] = sameBuyerList;
                                }
                                else
                                {
                                    // Between 2 and 100 orders for one buyer fit in a single
                                    // OaidMerge request.
                                    if (sameBuyerList.Count <= 100)
                                    {
                                        dicOaidMerge = new Dictionary<string, List<Bill_order>>();
                                        dicOaidMerge = OaidMerge(sameBuyerList);
                                        foreach (KeyValuePair<string, List<Bill_order>> kv in dicOaidMerge)
                                        {
                                            dicDivideMerge[kv.Key] = kv.Value;
                                        }
                                    }
                                    else
                                    {
                                        // singleList is the same list object held in
                                        // dicBuyerMerge, so the removals below shrink that entry
                                        // too.
                                        List<Bill_order> singleList = sameBuyerList;
                                        if (singleList != null && singleList.Count > 0)
                                        {
                                            // Each pass takes the first remaining order and asks,
                                            // through GetUnbindeOrder, which of the rest can join
                                            // it. It then stores that group and removes its
                                            // members. The do-while runs at least once and repeats
                                            // until at most 100 orders remain. Example: 250 orders
                                            // with no matches make three requests in the first
                                            // pass (blocks of 99, 99 and 51) and leave 249.
                                            do
                                            {
                                                Bill_order firstOrder = singleList.ToList().First();
                                                // GetUnbindeOrder removes firstOrder from singleList
                                                // itself, so the removal loop below finds it already
                                                // gone and only removes the matched orders.
                                                List<Bill_order> unbindOrder = GetUnbindeOrder(singleList);
                                                string mobile = !string.IsNullOrEmpty(firstOrder.Receivermobile) ? firstOrder.Receivermobile : firstOrder.Receiverphone;
                                                // A later group whose first order gives the same key
                                                // is stored under that key with a GUID suffix.
                                                string groupKey = firstOrder.Buyeraccount + "_" + firstOrder.Shopid + "_" + mobile + "_" + firstOrder.Receivername + "_" + firstOrder.Receiverdistrict + "_" + firstOrder.Receiverstreetaddress + "_" + firstOrder.OAID;
                                                if (dicDivideMerge.ContainsKey(groupKey))
                                                    groupKey += "_" + Guid.NewGuid().ToString();
                                                dicDivideMerge[groupKey] = unbindOrder;
                                                foreach (Bill_order uOrder in unbindOrder)
                                                {
                                                    singleList.Remove(uOrder);
                                                }
                                            }
                                            while (singleList.Count > 100);
                                            // The remainder, now 100 or fewer, goes to OaidMerge
                                            // in one request. Keys already used by earlier passes
                                            // get a GUID suffix instead of being overwritten.
                                            if (singleList.Count > 0)
                                            {
                                                dicOaidMerge = new Dictionary<string, List<Bill_order>>();
                                                dicOaidMerge = OaidMerge(singleList);
                                                foreach (KeyValuePair<string, List<Bill_order>> kv in dicOaidMerge)
                                                {
                                                    if (dicDivideMerge.ContainsKey(kv.Key))
                                                        dicDivideMerge[kv.Key + "_" + Guid.NewGuid().ToString()] = kv.Value;
                                                    else
                                                        dicDivideMerge[kv.Key] = kv.Value;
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
            // Second pass: every group of two or more orders is split by Delivery_cps, and
            // single-order groups keep their key untouched.
            Dictionary<string, List<Bill_order>> buyDic = new Dictionary<string, List<Bill_order>>();
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, List<Bill_order>> kv in dicDivideMerge)
            {
                if (kv.Value.Count > 1)
                {
                    keys.Add(kv.Key);
                    Dictionary<string, List<Bill_order>> dic = new Dictionary<string, List<Bill_order>>();
                    // Orders with no delivery code, or whose code contains the 未下发配送编码 marker, are
                    // held aside and not used as a split key.
                    List<Bill_order> emptyCpscode = new List<Bill_order>();
                    for (int i = 0; i < kv.Value.Count; i++)
                    {
                        if (string.IsNullOrEmpty(kv.Value[i].Delivery_cps) || (!string.IsNullOrEmpty(kv.Value[i].Delivery_cps) && kv.Value[i].Delivery_cps.Contains("未下发配送编码")))
                        {
                            emptyCpscode.Add(kv.Value[i]);
                        }
                        else
                        {
                            if (dic.ContainsKey(kv.Key + "_" + kv.Value[i].Delivery_cps))
                            {
                                dic[kv.Key + "_" + kv.Value[i].Delivery_cps].Add(kv.Value[i]);
                            }
                            else
                            {
                                dic.Add(kv.Key + "_" + kv.Value[i].Delivery_cps, new List<Bill_order>() { kv.Value[i] });
                            }
                        }
                    }
                    // Held-aside orders are appended to the first sub-group the enumeration
                    // yields, and then that loop stops. If every order was held aside, they form
                    // one sub-group of their own. Example: codes X, X, Y and one empty give [X, X,
                    // empty] and [Y] when X comes first.
                    if (emptyCpscode.Count > 0)
                    {
                        if (dic.Count > 0)
                        {
                            foreach (KeyValuePair<string, List<Bill_order>> kva in dic)
                            {
                                for (int i = 0; i < emptyCpscode.Count; i++)
                                {
                                    kva.Value.Add(emptyCpscode[i]);
                                }
                                break;
                            }
                        }
                        else
                        {
                            dic.Add(Guid.NewGuid().ToString(), emptyCpscode);
                        }
                    }


                    // Each sub-group gets a fresh GUID key, so the field-built key is dropped even
                    // when every order shared one code and no split happened.
                    foreach (KeyValuePair<string, List<Bill_order>> kva in dic)
                    {
                        buyDic.Add(Guid.NewGuid().ToString(), kva.Value);
                    }
                }
            }
            // Removal and insertion wait until the loop ends because a Dictionary cannot be
            // changed while it is being enumerated.
            for (int i = 0; i < keys.Count; i++)
            {
                dicDivideMerge.Remove(keys[i]);
            }
            foreach (KeyValuePair<string, List<Bill_order>> kv in buyDic)
            {
                dicDivideMerge.Add(kv.Key, kv.Value);
            }

            // Third pass: within each group, values from orders whose asdpBizType contains
            // logistics_upgrade are gathered and then copied onto every order of the group,
            // including orders of other types.
            foreach (KeyValuePair<string, List<Bill_order>> kv in dicDivideMerge)
            {
                DateTime Delivery_time = DateTime.MinValue;
                DateTime Sign_time = DateTime.MinValue;
                string asdpBizType = string.Empty;
                string AsdpAds = string.Empty;
                string cpsCode = string.Empty;
                foreach (Bill_order order in kv.Value)
                {
                    // A null asdpBizType is skipped; only orders whose type contains
                    // "logistics_upgrade" add values here.
                    if (order.asdpBizType != null && order.asdpBizType.Contains("logistics_upgrade"))
                    {
                        // Keeps the earliest Delivery_time among those orders. Empty strings and
                        // values that convert to DateTime.MinValue are ignored, and MinValue also
                        // marks that no time has been found yet.
                        if (!string.IsNullOrEmpty(order.Delivery_time) && DataConvert.ToDateTime(order.Delivery_time) != DateTime.MinValue)
                        {
                            if (Delivery_time == DateTime.MinValue)
                            {
                                Delivery_time = DataConvert.ToDateTime(order.Delivery_time);
                            }
                            else
                            {
                                if (Delivery_time > DataConvert.ToDateTime(order.Delivery_time))
                                {
                                    Delivery_time = DataConvert.ToDateTime(order.Delivery_time);
                                }
                            }
                        }
                        // Sign_time follows the same earliest-value rule.
                        if (!string.IsNullOrEmpty(order.Sign_time) && DataConvert.ToDateTime(order.Sign_time) != DateTime.MinValue)
                        {
                            if (Sign_time == DateTime.MinValue)
                            {
                                Sign_time = DataConvert.ToDateTime(order.Sign_time);
                            }
                            else
                            {
                                if (Sign_time > DataConvert.ToDateTime(order.Sign_time))
                                {
                                    Sign_time = DataConvert.ToDateTime(order.Sign_time);
                                }
                            }
                        }
                        // The last type seen wins. The enclosing test already requires a non-null
                        // type containing logistics_upgrade, so this test always passes here.
                        if (!string.IsNullOrEmpty(order.asdpBizType))
                        {
                            asdpBizType = order.asdpBizType;
                        }


                        // The first order with AsdpAds supplies the starting value. Later orders
                        // can only add 201 and 202, each once, and each such addition is also
                        // recorded in NoasdpAds.
                        if (!string.IsNullOrEmpty(order.AsdpAds))
                        {
                            if (AsdpAds == "")
                                AsdpAds = order.AsdpAds + ",";
                            else
                            {
                                if (!AsdpAds.Contains("201") && order.AsdpAds.Contains("201"))
                                {
                                    AsdpAds += ",201";
                                    if (!NoasdpAds.Contains("201"))
                                        NoasdpAds.Add("201");
                                }
                                if (!AsdpAds.Contains("202") && order.AsdpAds.Contains("202"))
                                {
                                    AsdpAds += ",202";
                                    if (!NoasdpAds.Contains("202"))
                                        NoasdpAds.Add("202");
                                }
                            }
                            // The trailing comma is trimmed on each pass, and each later append
                            // starts with a comma; "201" plus ",202" becomes "201,202".
                            AsdpAds = AsdpAds.Trim(',');
                        }

                        // The last non-empty Delivery_cps among these orders wins.
                        if (!string.IsNullOrEmpty(order.Delivery_cps))
                        {
                            cpsCode = order.Delivery_cps;
                        }



                    }
                }

                // Orders are left untouched unless at least one value was gathered.
                if (Delivery_time != DateTime.MinValue || Sign_time != DateTime.MinValue || !string.IsNullOrEmpty(asdpBizType) || !string.IsNullOrEmpty(AsdpAds) || !string.IsNullOrEmpty(cpsCode))
                {
                    foreach (Bill_order order in kv.Value)
                    {
                        // Times overwrite every order in the group, in yyyy-MM-dd HH:mm:ss form,
                        // so each order ends up with the group's earliest time. AsdpAds also
                        // overwrites, while asdpBizType and Delivery_cps only fill orders whose
                        // own value is empty.
                        if (Delivery_time != DateTime.MinValue)
                        {
                            order.Delivery_time = Delivery_time.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (Sign_time != DateTime.MinValue)
                        {
                            order.Sign_time = Sign_time.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (!string.IsNullOrEmpty(asdpBizType))
                        {
                            if (string.IsNullOrEmpty(order.asdpBizType))
                            {
                                order.asdpBizType = asdpBizType;
                            }
                        }
                        if (!string.IsNullOrEmpty(AsdpAds))
                        {
                            order.AsdpAds = AsdpAds;

                        }
                        if (!string.IsNullOrEmpty(cpsCode))
                        {
                            if (string.IsNullOrEmpty(order.Delivery_cps))
                            {
                                order.Delivery_cps = cpsCode;
                            }
                        }
                    }
                }
            }
            // Returned keys are field-built text for single-order groups and GUIDs for groups of
            // two or more.
            return dicDivideMerge;
        }
        /// <summary>
        /// 获取当前订单能合并的订单
        /// </summary>
        public List<Bill_order> GetUnbindeOrder(IList<Bill_order> orderList)
        {
            // Expects at least one order. The first order is taken out of the caller's list, which
            // shrinks as a side effect, and becomes the anchor of the returned group.
            Bill_order firstOrder = orderList[0];
            orderList.Remove(firstOrder);
            List<Bill_order> unBindList = new List<Bill_order>();
            unBindList.Add(firstOrder);
            // The rest go in blocks of 99, so each request holds the anchor plus at most 99
            // others. GetBlockList returns the list itself as one block when it holds 99 or fewer.
            IList<IList<Bill_order>> blockOrderList = GetBlockList<Bill_order>(orderList, 99);
            foreach (IList<Bill_order> listOrder in blockOrderList)
            {
                // Each block can add orders to unBindList. A block whose request fails adds
                // nothing, which leaves the anchor alone or with matches from other blocks.
                GetMerge(firstOrder, listOrder, ref unBindList);
            }
            return unBindList;
        }
        /// <summary>
        /// 获取合并地址的订单
        /// </summary>
        public void GetMerge(Bill_order firstOrder, IList<Bill_order> listOrder, ref List<Bill_order> canMergeList)
        {
            // The anchor goes first in the merge list, followed by every order of the block, each
            // given as its OAID and Ordercode. The request is sent for the anchor's shop.
            TopOaidMergeRequest req = new TopOaidMergeRequest();
            List<TopOaidMergeRequest.OrderMergeDomain> omlist = new List<TopOaidMergeRequest.OrderMergeDomain>();
            omlist.Add(new TopOaidMergeRequest.OrderMergeDomain() { Oaid = firstOrder.OAID, Tid = firstOrder.Ordercode });
            foreach (Bill_order order in listOrder)
            {
                omlist.Add(new TopOaidMergeRequest.OrderMergeDomain() { Oaid = order.OAID, Tid = order.Ordercode });
            }
            req.MergeList_ = omlist;
            TopOaidMergeResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Trade.TopOaidMerge(req, firstOrder.Shopid);
            // A missing, failed or empty response adds nothing.
            if (response != null && !response.IsError && response.TidList != null && response.TidList.Count > 0)
            {
                // Only the first returned entry whose text contains the anchor's Ordercode is
                // used. Orders of the block whose Ordercode also appears in that text are added,
                // and then the loop breaks.
                foreach (string tids in response.TidList)
                {
                    bool isMerge = false;
                    foreach (Bill_order order in listOrder)
                    {
                        if (tids.Contains(firstOrder.Ordercode))
                        {
                            isMerge = true;
                            if (tids.Contains(order.Ordercode))
                            {
                                canMergeList.Add(order);
                            }
                        }
                    }
                    if (isMerge)
                        break;
                }
            }
        }
        /// <summary>
        /// Splits a list into consecutive blocks; a requested size under 20 is raised to 20.
        /// </summary>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            // A list no larger than the block size comes back as itself in a one-element list, not
            // as a copy, so an empty list yields one empty block.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> blockList = new List<IList<T>>();
            List<T> singleList = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                singleList.Add(list[i]);
                // A block closes after every blockSize items, and the remainder is added after the
                // last item. Example: 250 items with size 99 give blocks of 99, 99 and 52.
                if ((i + 1) % blockSize == 0 && i > 0 && singleList.Count > 0)
                {
                    blockList.Add(singleList);
                    singleList = new List<T>();
                }

                if (i == list.Count - 1 && singleList.Count > 0)
                {
                    blockList.Add(singleList);
                }
            }
            return blockList;
        }
        /// <summary>
        /// oaid合并
        /// </summary>
        public Dictionary<string, List<Bill_order>> OaidMerge(List<Bill_order> listOrder)
        {
            // Sends all given orders in one merge request and groups them by the entries it
            // returns.
            Dictionary<string, List<Bill_order>> dicMergeOrder = new Dictionary<string, List<Bill_order>>();
            int shopId = 0;
            TopOaidMergeRequest req = new TopOaidMergeRequest();
            List<TopOaidMergeRequest.OrderMergeDomain> omlist = new List<TopOaidMergeRequest.OrderMergeDomain>();
            foreach (Bill_order order in listOrder)
            {
                omlist.Add(new TopOaidMergeRequest.OrderMergeDomain() { Oaid = order.OAID, Tid = order.Ordercode });
                // The request uses the shop id of the last order. UniteOrder only passes non-empty
                // lists drawn from a single shop.
                shopId = order.Shopid;
            }
            req.MergeList_ = omlist;
            TopOaidMergeResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Trade.TopOaidMerge(req, shopId);

            // On success, each returned entry becomes a group of the orders whose Ordercode it
            // contains. The key is built from the first matched order's buyer, shop, contact
            // number, receiver fields and OAID. An order whose code appears in no entry is left
            // out of the result.
            if (response != null && !response.IsError && response.TidList != null && response.TidList.Count > 0)
            {
                foreach (string tids in response.TidList)
                {
                    List<Bill_order> mergeOrder = new List<Bill_order>();
                    foreach (Bill_order order in listOrder)
                    {
                        if (tids.Contains(order.Ordercode))
                        {
                            mergeOrder.Add(order);
                        }
                    }
                    if (mergeOrder.Count > 0)
                    {
                        string mobile = !string.IsNullOrEmpty(mergeOrder[0].Receivermobile) ? mergeOrder[0].Receivermobile : mergeOrder[0].Receiverphone;
                        // When two entries produce the same key, their orders are combined, and
                        // orders already in the group are not added twice.
                        if (dicMergeOrder.ContainsKey(mergeOrder[0].Buyeraccount + "_" + mergeOrder[0].Shopid.ToString() + "_" + mobile + "_" + mergeOrder[0].Receivername + "_" + mergeOrder[0].Receiverdistrict + "_" + mergeOrder[0].Receiverstreetaddress + "_" + mergeOrder[0].OAID))
                        {
                            foreach (Bill_order order in mergeOrder)
                            {
                                if (!dicMergeOrder[mergeOrder[0].Buyeraccount + "_" + mergeOrder[0].Shopid.ToString() + "_" + mobile + "_" + mergeOrder[0].Receivername + "_" + mergeOrder[0].Receiverdistrict + "_" + mergeOrder[0].Receiverstreetaddress + "_" + mergeOrder[0].OAID].Contains(order))
                                {
                                    dicMergeOrder[mergeOrder[0].Buyeraccount + "_" + mergeOrder[0].Shopid.ToString() + "_" + mobile + "_" + mergeOrder[0].Receivername + "_" + mergeOrder[0].Receiverdistrict + "_" + mergeOrder[0].Receiverstreetaddress + "_" + mergeOrder[0].OAID].Add(order);
                                }
                            }
                        }
                        else
                        {
                            dicMergeOrder.Add(mergeOrder[0].Buyeraccount + "_" + mergeOrder[0].Shopid.ToString() + "_" + mobile + "_" + mergeOrder[0].Receivername + "_" + mergeOrder[0].Receiverdistrict + "_" + mergeOrder[0].Receiverstreetaddress + "_" + mergeOrder[0].OAID, mergeOrder);
                        }
                    }
                }
            }
            else
            {
                // On a missing, failed or empty response, orders are grouped locally by the same
                // seven-part key, so only orders with identical buyer, shop, contact, receiver
                // fields and OAID share a group.
                foreach (Bill_order order in listOrder)
                {
                    string mobile = !string.IsNullOrEmpty(order.Receivermobile) ? order.Receivermobile : order.Receiverphone;
                    if (dicMergeOrder.ContainsKey(order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID))
                    {
                        dicMergeOrder[order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID].Add(order);
                    }
                    else
                    {
                        dicMergeOrder.Add(order.Buyeraccount + "_" + order.Shopid.ToString() + "_" + mobile + "_" + order.Receivername + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress + "_" + order.OAID, new List<Bill_order>() { order });
                    }
                }
            }
            return dicMergeOrder;
        }

        /// <summary>
        /// A null print set is ignored rather than passed to the service.
        /// </summary>
        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            if (billPrintSet != null)
            {
                _printSetService.SavePrintSet(billPrintSet);
            }
        }
        /// <summary>
        /// Forwards to the view, which may update cpCode through the ref argument; Start must have
        /// attached a view first.
        /// </summary>
        public string Check(ref string cpCode)
        {
            return LogisticNoView.Check(ref cpCode);
        }
        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }
        /// <summary>
        /// Goes through the lazy presenter property, so the first call fetches the presenter;
        /// GetPrinters and GetAllPrinterToTmp below work the same way.
        /// </summary>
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
        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        /// <summary>
        /// The service takes a list, so the single template is wrapped in a one-item list.
        /// </summary>
        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate> { template });
        }
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }
        /// <summary>
        /// Saving maps onto the service's SetUserConfig method.
        /// </summary>
        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }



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
        /// <summary>
        /// Like CanDzmdManage, SendGoodsAddressManage and ShowSetContent below, this reads its lazy
        /// presenter property and passes its arguments to Start unchanged.
        /// </summary>
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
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
            set
            {
                _dzmdShipTemplatePresenter = value;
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
            set
            {
                _sendGoodsAddressPresenter = value;
            }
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


        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            dzmdSetPrintContentPresenter.Start(template, isCaiNiao);
        }
    }
}
