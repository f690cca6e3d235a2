/*
 * Checks electronic waybill numbers already bound to orders against the Taobao waybill detail
 * query, and runs the electronic waybill print flow for selected orders. GetNoDeliveryOrder walks
 * each logistics company entry and each shop. For every subscribed carrier code it calls
 * GetDeliveryMessage, and each time it narrows the order set to orders whose waybill numbers the
 * service did not recognise. TMSPrint saves the orders and can filter them by province
 * reachability after asking the user. It then groups them through AutoSaveLogisticCompany,
 * requests waybill codes through TmsWaybillCodeGetPresenter and copies the results back onto the
 * orders. Finally it records failures or split-print records and hands the groups to single or
 * batch print views. The shipping template in ShipTmpAndLogisticNoPresenter and several user
 * config keys are read as shared state.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using DevExpress.XtraEditors;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// 获取不支持的电子面单列表
        /// </summary>
        /// <param name="dicOrderList"></param>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder(Dictionary<int, IList<Bill_order>> dicOrderList)
        {
            // Collects the order codes returned by GetDeliveryMessage across every company entry,
            // shop and carrier code. Codes repeated between separate calls are not filtered out
            // here.
            IList<string> noOrderCodeList = new List<string>();
            // A null or empty dictionary returns an empty list without querying anything.
            if (dicOrderList != null && dicOrderList.Count > 0)
            {
                // Each key is passed to IsBuyService as the logistics company id. The value is the
                // set of orders still to check, and it shrinks as carrier codes are tried.
                foreach (var logisticsCompanyId in dicOrderList)
                {
                    var orderCodeList = logisticsCompanyId.Value;
                    // Shops for system 1 are looked up first. Shops for system 11 are used only
                    // when system 1 has none. The lookup is repeated for each company entry.
                    var dzShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(1);
                    IList<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> wlist = null;

                    if (dzShop == null || dzShop.Count <= 0)
                    {
                        var mthzShopsBySys = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(11);
                        if (mthzShopsBySys == null || mthzShopsBySys.Count <= 0)
                        {
                            // Returns as soon as neither shop set exists, so later company entries
                            // are skipped. Codes already gathered for earlier entries are kept.
                            return noOrderCodeList;
                        }
                        foreach (var s in mthzShopsBySys)
                        {
                            // Subscription list for this company and shop. The CpCode of each
                            // entry is a carrier code to query.
                            wlist = GetDzmdApiInfo.IsBuyService(logisticsCompanyId.Key, s.Id);

                            // Stays empty when the shop has no subscriptions. The check that ends
                            // the shop loop sits inside the subscription test, so such a shop
                            // never stops the walk.
                            IList<Bill_order> orderListVal = new List<Bill_order>();

                            if (wlist != null && wlist.Count > 0)
                            {
                                foreach (var w in wlist)
                                {
                                    var sCode = w.CpCode;

                                    // orderListVal receives the orders whose waybill numbers the
                                    // service reported as nonexistent under this carrier code.
                                    var message = GetDeliveryMessage(sCode, orderCodeList, s.Id, out orderListVal);

                                    if (message != null && message.Count > 0)
                                    {
                                        foreach (var m in message)
                                        {
                                            noOrderCodeList.Add(m);
                                        }

                                    }

                                    if (orderListVal == null || orderListVal.Count <= 0)
                                    {
                                        // Every waybill number was found under this code, so no
                                        // further carrier codes are tried for this shop.
                                        break;
                                    }
                                    else
                                    {
                                        // The next carrier code only queries orders the previous
                                        // code did not recognise. Example: 5 orders with 2 unknown
                                        // under the first code means the second code is queried
                                        // with just those 2.
                                        orderCodeList = orderListVal;
                                    }
                                }
                                if (orderListVal == null || orderListVal.Count < 1)
                                {
                                    // Stops trying further shops once a code recognised all
                                    // remaining orders.
                                    break;
                                }
                            }
                        }
                        // Moves on to the next company entry and skips the system-1 loop below,
                        // whose shop set is null or empty on this path.
                        continue;
                    }
                    // Same narrowing walk as the fallback branch, run over the system-1 shops.
                    foreach (var s in dzShop)
                    {
                        wlist = GetDzmdApiInfo.IsBuyService(logisticsCompanyId.Key, s.Id);

                        IList<Bill_order> orderListVal = new List<Bill_order>();
                        if (wlist != null && wlist.Count > 0)
                        {
                            foreach (var w in wlist)
                            {
                                var sCode = w.CpCode;

                                var message = GetDeliveryMessage(sCode, orderCodeList, s.Id, out orderListVal);

                                if (message != null && message.Count > 0)
                                {
                                    foreach (var m in message)
                                    {
                                        noOrderCodeList.Add(m);
                                    }

                                }

                                if (orderListVal == null || orderListVal.Count <= 0)
                                {
                                    break;
                                }
                                else
                                {
                                    orderCodeList = orderListVal;
                                }
                            }
                            if (orderListVal == null || orderListVal.Count < 1)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return noOrderCodeList;
        }


        /// <summary>
        /// 获取到已经使用过的单号
        /// </summary>
        /// <param name="code">快递公司code</param>
        /// <param name="orderList">订单集合</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="NoorderCodeList">返回单号不存在的订单</param>
        /// <returns>返回末绑定订单的订单号集合</returns>
        private IList<string> GetDeliveryMessage(string code, IList<Bill_order> orderList, int shopId, out IList<Bill_order> NoorderCodeList)
        {
            // Orders whose waybill numbers the service reports as nonexistent. They are
            // deduplicated with Contains.
            NoorderCodeList = new List<Bill_order>();
            // Order codes whose waybill numbers exist but have no pickup time. They are
            // deduplicated by code.
            IList<string> noOrderCodeList = new List<string>();
            WaybillDetailQueryRequest request = new WaybillDetailQueryRequest();
            request.CpCode = code;
            request.QueryBy = 0L;//查询已经使用的单号
            // Buckets of at most 10 waybill numbers, keyed from 1, so each service call sends no
            // more than 10 numbers.
            Dictionary<int, List<string>> sCodelist = new Dictionary<int, List<string>>();
            // i counts the non-empty numbers seen so far and j is the current bucket key. Example:
            // 23 numbers give bucket 1 with numbers 1–10, bucket 2 with 11–20 and bucket 3 with
            // 21–23.
            var i = 1;
            var j = 1;
            foreach (var order in orderList)
            {
                // Orders without a waybill number are never sent, so they cannot appear in either
                // output.
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    if (!sCodelist.ContainsKey(j))
                    {
                        sCodelist.Add(j, new List<string>() { order.Logisticsno });
                    }
                    else
                    {
                        sCodelist[j].Add(order.Logisticsno);
                    }
                    // After every tenth number the key advances, so the next number opens a new
                    // bucket.
                    if (i % 10 == 0)
                    {
                        j++;
                    }
                    i++;
                }
            }

            if (sCodelist.Count > 0)
            {
                foreach (var sList in sCodelist)
                {
                    // One request instance serves every bucket; only its list of waybill codes
                    // changes between calls.
                    request.WaybillCodes = sList.Value;
                    WlbWaybillIQuerydetailRequest wlbWaybillIQuerydetailRequest = new WlbWaybillIQuerydetailRequest();
                    wlbWaybillIQuerydetailRequest.WaybillDetailQueryRequest_ = request;
                    // One query per bucket, made with the given shopId.
                    var response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillIQuerydetail(wlbWaybillIQuerydetailRequest, shopId);

                    // A null response skips the bucket, so its orders end up in neither output.
                    if (response != null)
                    {
                        if (response.InexistentWaybillCodes != null && response.InexistentWaybillCodes.Count > 0)
                        {
                            foreach (var logisticsNo in response.InexistentWaybillCodes)
                            {
                                // Matching is by waybill number, so every order sharing a
                                // nonexistent number is collected.
                                IList<Bill_order> orderListVal = (orderList as List<Bill_order>).FindAll(p => p.Logisticsno == logisticsNo);
                                if (orderListVal != null && orderListVal.Count > 0)
                                {
                                    foreach (var orders in orderListVal)
                                    {
                                        // Keeps an order from being added twice when several
                                        // reported numbers or buckets point to it.
                                        if (!NoorderCodeList.Contains(orders))
                                        {
                                            NoorderCodeList.Add(orders);
                                        }
                                    }
                                }
                            }
                        }
                        if (response.WaybillDetails != null && response.WaybillDetails.Count > 0)
                        {
                            foreach (var info in response.WaybillDetails)
                            {
                                // A waybill with an empty pickup time is reported, and every order
                                // code carrying that waybill number is added to the returned list.
                                if (string.IsNullOrEmpty(info.PickupTime))
                                {
                                    IList<Bill_order> orderListVal = (orderList as List<Bill_order>).FindAll(p => p.Logisticsno == info.WaybillCode);
                                    if (orderListVal != null && orderListVal.Count > 0)
                                    {
                                        foreach (var orders in orderListVal)
                                        {
                                            if (!noOrderCodeList.Contains(orders.Ordercode))
                                            {
                                                noOrderCodeList.Add(orders.Ordercode);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return noOrderCodeList;
        }
        /// <summary>
        /// 启动分拆单独打印视图
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Converts each selected order with GetConvertOrder, keeping their order, before
            // opening the split single-print view with them.
            IList<Bill_orders> splitOrders = new List<Bill_orders>();
            foreach (var order in selectedOrders)
            {
                splitOrders.Add(GetConvertOrder(order));
            }
            LogisticsSplitSinglePrintPresenter.InitView(splitOrders);
        }

        /// <summary>
        /// 整理使用打印的电子面单
        /// </summary>
        /// <param name="orderList"></param>
        public void UpLogisticsNosFunction(IList<Bill_order> orderList)
        {
            // Maps a logistics company id to chunks of orders, which are keyed by chunk index.
            IDictionary<int, IDictionary<int, IList<Bill_orders>>> rows = new Dictionary<int, IDictionary<int, IList<Bill_orders>>>();

            IDictionary<int, IList<Bill_orders>> rowIdList = new Dictionary<int, IList<Bill_orders>>();

            // Chunk index, starting at 0.
            int idm = 0;
            if (orderList != null && orderList.Count > 0)
            {
                // i is the position within the current chunk. Reaching 100 resets it and opens a
                // new chunk, so each chunk holds 99 orders. Example: 250 orders give chunks 0 and
                // 1 with 99 each and chunk 2 with 52.
                int i = 1;

                foreach (var bo in orderList)
                {
                    // Only the order code, shop id and waybill number are copied into the chunk
                    // entry.
                    Bill_orders orders = new Bill_orders();
                    orders.Ordercode = bo.Ordercode;
                    orders.Shopid = bo.Shopid;
                    orders.Logisticsno = bo.Logisticsno;
                    if (i == 100)
                    {
                        i = 1;
                        idm++;
                    }
                    if (rowIdList.ContainsKey(idm))
                    {
                        rowIdList[idm].Add(orders);
                    }
                    else
                    {
                        rowIdList.Add(idm, new List<Bill_orders>() { orders });
                    }
                    i++;
                }
            }
            if (rowIdList.Count > 0)
            {
                // Keyed by the first order's company id. A non-empty rowIdList implies orderList
                // had at least one element, so indexing it here is in range.
                rows.Add(orderList[0].Logisticscompanyid, rowIdList);
            }
        }

        /// <summary>
        /// 电子面单打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="sysId"></param>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF,
            bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery, int sysId)
        {
            //先保存发货信息到数据库
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", this.SaveOrder, _billOrderList) as IList<Bill_order>;


            //电子面单绑定绑定省份（后天传递过来目的地代码和对应快递）检查

            var not = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));//本地配置不经过省份到达检测

            // The setting defaults to "false", so the reachability check runs unless the user
            // config turns it off.
            if (!not)
            {
                Dictionary<Bill_order, string> dicMessage = null;//返回是否满足到达条件提示信息
                IList<Bill_order> billOrderList = null;//返回选中的订单
                Dictionary<Bill_order, bool> dicIsTrue = null;//返回是否选中
                int count = 0;//记录未认证的订单数量

                Dictionary<Bill_order, LogisticsPartner> dicLogisticsPartner = null;//返回物流合作方信息

                // Both checkers return the same layout: 0 messages, 1 logistics partners, 2
                // selection flags, 3 order list, 4 number of orders that failed the check.
                object[] checkresult = null;

                bool onlycheckexpress = false;
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // The carrier code of the current shipping template decides which checker
                    // runs.
                    var code = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (code == "QFKD")//仅仅检测全峰快递
                    {
                        onlycheckexpress = true;
                    }
                }

                if (onlycheckexpress)//仅仅检测全峰快递
                {
                    // This checker works on Bill_order directly, so its dictionaries are used as
                    // returned.
                    checkresult = SmartCheckProvinceWithBill(_billOrderList);
                    dicMessage = checkresult[0] as Dictionary<Bill_order, string>;
                    dicLogisticsPartner = checkresult[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dicIsTrue = checkresult[2] as Dictionary<Bill_order, bool>;
                    billOrderList = checkresult[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(checkresult[4]);
                }
                else
                {
                    // This checker works on orders converted to Bill_orders together with the
                    // template. Its dictionaries are mapped back with ConvertDic, and the
                    // converted dicMessage is passed in when converting the partner and selection
                    // dictionaries.
                    checkresult = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> dicMessage2 = checkresult[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> dicLogisticsPartner2 = checkresult[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicIsTrue2 = checkresult[2] as Dictionary<Bill_orders, bool>;
                    billOrderList = checkresult[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(checkresult[4]);

                    dicMessage = ConvertDic(dicMessage2);//返回是否满足到达条件提示信息
                    dicLogisticsPartner = ConvertDic(dicMessage, dicLogisticsPartner2);//返回物流合作方信息
                    dicIsTrue = ConvertDic(dicMessage, dicIsTrue2);//返回是否选中

                }

                // The province dialog is shown only when the check counted orders that failed it.
                if (count > 0)
                {
                    ProvincesOrderListView.showView(dicIsTrue, dicLogisticsPartner, dicMessage, true);
                    // "PRINTALL" keeps every order, "PRINTRIGHT" drops the orders left unchecked,
                    // and any other result cancels printing.
                    string fuctionName = ProvincesOrderListView.ReturnValue;
                    if (fuctionName == "PRINTALL")
                    {

                    }
                    else if (fuctionName == "PRINTRIGHT")
                    {
                        //移除未选中的订单
                        Dictionary<Bill_order, bool> _dic = ProvincesOrderListView.ReturnDic;
                        // For each unchecked order in the dialog's result, the first order with
                        // the same Id is removed. The break right after Remove keeps the foreach
                        // from continuing over the list it just changed.
                        foreach (var order in _dic.Keys)
                        {
                            if (!_dic[order])
                            {
                                foreach (var orderNew in _billOrderList)
                                {
                                    if (orderNew.Id == order.Id)
                                    {
                                        if (_dic[order])
                                        {
                                            break;
                                        }

                                        _billOrderList.Remove(orderNew);
                                        break;

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other dialog result, such as closing it, stops before any waybill is
                        // requested.
                        return;
                    }
                }
                // Also reached when no dialog was shown, so an empty saved list stops the flow
                // here with a message.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billOrderList;
                    return;
                }


            }

            //对订单根据发货方进行合并处理
            //合并订单前保存发货方信息
            //如果是打印电子面单，前提：设置发货方相关信息，分拣码例外
            var autoOrders = ExcuteUseProgessBar.Excute("获取打印编号", this.AutoSaveLogisticCompany, _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;

            // Set only when a default local sender address exists.
            bool isAddOne = false;
            Bill_order order1 = new Bill_order();
            foreach (var deliAddress in autoOrders.Keys)
            {
                // Only the first order of the first group is inspected as a sample of the sender
                // address. With no groups it stays the freshly created order.
                order1 = autoOrders[deliAddress][0];
                break;
            }
            // A zero Deliveryaddressid means the order has no sender address. Printing is blocked
            // only when more than one local sender address exists and none is marked default; with
            // one address or none the flow goes on.
            if (order1.Deliveryaddressid == 0)
            {
                var deliveryAddresses = GetBillDeliveryAddressesList();
                if (deliveryAddresses != null && deliveryAddresses.Count > 1)
                {
                    foreach (var deliAddress in deliveryAddresses)
                    {
                        if (deliAddress.Isdefault)
                        {
                            isAddOne = true;
                            break;
                        }
                    }

                    if (!isAddOne)
                    {
                        MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                        return;
                    }
                }

            }
            
            //合并视图
            if (isView)
            {
                // With isView, only the first sender group is kept, so one group is printed per
                // call.
                Dictionary<string, IList<Bill_order>> d = new Dictionary<string, IList<Bill_order>>();
                foreach (var deliAddress in autoOrders.Keys)
                {
                    d.Add(deliAddress, autoOrders[deliAddress]);
                    break;
                }
                autoOrders = d;
            }
            Dictionary<string, IList<Bill_orders>> ordersInterface = new Dictionary<string, IList<Bill_orders>>();
            //生成物流号优选（自动选择物流网点，是否打包，集包地定位代码）
            foreach (var deliAddress in autoOrders.Keys)
            {
                // Each group is converted for the waybill interface. IsCaiNiaoPrint is set on the
                // source order before conversion.
                var billOrders = new List<Bill_orders>();
                var list = autoOrders[deliAddress];
                foreach (var or in list)
                {
                    or.IsCaiNiaoPrint = isCaiNiaoPrint;
                    var order = GetConvertOrder(or);
                    billOrders.Add(order);
                }
                // Empty groups are not passed on, so ordersInterface can have fewer keys than
                // autoOrders.
                if (billOrders.Count > 0)
                    ordersInterface.Add(deliAddress, billOrders);
            }
            //注册面单提示
            if (isSF)
            {
                // When isSF is set and either the month account or the card number setting is
                // blank, the registration presenter is started before waybills are requested.
                var monthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");//月结账号
                var cardNumber = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");//卡号
                if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))

                {
                    AddDzmdInfoPresenter.Start();
                }
            }
            //调用物流网点接口/优选物流网点
            TmsWaybillCodeGetPresenter.TMSPrint(ordersInterface, isCaiNiaoPrint, sysId, false, null);
            // MLSPrintTime holds a comma-separated history of print timestamps, each written in
            // the 19-character format used below.
            string date = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string date1 = date;

            // When the history has more than five entries, or the entry count plus 19 reaches 200,
            // the oldest entry is dropped before the current time is appended. Example:
            // "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now".
            if (date.Split(',').Length > 5 ||
                date.Split(',').Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                // Rebuilds the history from every entry after the first, each followed by a comma,
                // and then appends the current time.
                date = "";
                foreach (var needDate in date1.Split(','))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }

                    date = date + needDate + ',';
                }

                date = date + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // Otherwise appends after a comma. When the stored value was empty the result
                // starts with that comma.
                date = date + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            date = date.Trim();
            // As a final cap, a history of 200 characters or more loses its first entry: the text
            // from the first comma on is kept, with commas trimmed from both ends.
            if (date.Length >= 200)
            {
                date = date.Substring(date.IndexOf(',')).Trim(',');
            }

            // Saves the updated history back to the same user config key.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", date);

            //物流网点绑定回订单
            foreach (var deliAddress in autoOrders.Keys)
            {
                //订单集合
                foreach (var deli in ordersInterface.Keys)
                {
                    // Both dictionaries use the same sender-group keys, so each group is matched
                    // to its converted copy by key.
                    if (deli == deliAddress)
                    {
                        IList<Bill_orders> orders = ordersInterface[deli];
                        var bigOrders = autoOrders[deliAddress];
                        foreach (var oridi in orders)
                        {
                            foreach (var or in bigOrders)
                            {
                                // Waybill results, such as the number, branch, package centre,
                                // route, account fields, print batch data and error message, are
                                // copied back by order code. Orders with no match keep their
                                // previous values.
                                if (or.Ordercode == oridi.Ordercode)
                                {
                                    or.Logisticsno = oridi.Logisticsno;
                                    or.ShortAddress = oridi.ShortAddress;
                                    or.SellShopName = oridi.SellShopName;
                                    or.PackageCenterCode = oridi.PackageCenterCode;
                                    or.PackageCenterName = oridi.PackageCenterName;
                                    or.IsPackage = oridi.IsPackage;
                                    or.ShippingBranchName = oridi.ShippingBranchName;
                                    or.ShippingBranchCode = oridi.ShippingBranchCode;
                                    or.RouteCode = oridi.RouteCode;
                                    or.MonthAccount = oridi.MonthAccount;
                                    or.CardNumber = oridi.CardNumber;
                                    or.PrintBatchTime = oridi.PrintBatchTime;
                                    or.PrintPageIndex = oridi.PrintPageIndex;
                                    or.Buyernick = oridi.Buyernick;
                                    or.Buyermessage = oridi.Buyermessage;
                                    or.Orderremark = oridi.Orderremark;
                                    or.ErrorMsg = oridi.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            //获取物流号进行打印
            //打印之后需要上传使用过物理网点单号
            string msg = string.Empty;
            foreach (var deliAddress in autoOrders.Keys)
            {

                //订单集合
                var orderList = autoOrders[deliAddress];
                if (orderList.Count > 0)
                {
                    foreach (var orders in orderList)
                    {
                        // A non-empty ErrorMsg marks a failed waybill request. Messages are joined
                        // with "；" for the failure dialog below.
                        if (!string.IsNullOrEmpty(orders.ErrorMsg))
                        {
                            msg = msg + orders.ErrorMsg + "；";
                            // No waybill number was obtained, so the logistics company is cleared
                            // before saving and the order no longer shows as bound to a carrier.
                            if (string.IsNullOrEmpty(orders.Logisticsno))
                            {
                                orders.Logisticscompany = "";
                                orders.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(orders);
                            }
                            else
                            {
                                // A PPCod with exactly four ';'-separated parts restores the
                                // company name, company id, print template name and template id,
                                // in that order, before saving. Example: "A;3;B;7" gives company
                                // "A", id 3, template "B" and template id 7.
                                if (!string.IsNullOrEmpty(orders.PPCod) && orders.PPCod.Contains(";"))
                                {
                                    string[] ppcodes = orders.PPCod.Split(';');
                                    if (ppcodes.Length == 4)
                                    {
                                        orders.Logisticscompany = ppcodes[0];
                                        orders.Logisticscompanyid = DataConvert.ToInt(ppcodes[1]);
                                        orders.Logisticsprinttmpname = ppcodes[2];
                                        orders.Logisticsprinttmpid = DataConvert.ToInt(ppcodes[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(orders);
                            }
                        }
                        else
                        {
                            // For a successful order, a "CN" split record keyed by order code and
                            // waybill number is created and marked as single-printed when none
                            // exists yet. Existing records are left unchanged.
                            var splitRecord = _orderListService.GetSplitRecord(orders.Ordercode, orders.Logisticsno, "CN");
                            if (splitRecord == null)
                            {
                                splitRecord = new Bill_SplitRecord();
                                splitRecord.OrderCode = orders.Ordercode;
                                splitRecord.WaybillCode = orders.Logisticsno;
                                splitRecord.PrintType = "CN";
                                splitRecord.IsSinglePrinted = 1;
                                splitRecord.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(splitRecord);
                            }
                        }
                    }
                }
            }
            // Failures are listed in one dialog, after which printing goes on. Failed orders stay
            // in autoOrders.
            if (!string.IsNullOrEmpty(msg))
            {
                msg = msg.Trim(',');
                var remsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + msg;
                ShowLogisticsNoRecordView.Start(remsg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            string returnMsg = string.Empty;
            // isSingle sends the groups to the single-print service. Otherwise only the print view
            // grids are refreshed.
            if (isSingle)
            {
                //是否连打
                if (isView)
                {
                    //合并打印
                    if (isLogisticsAndDelivery)
                    {
                        // The grid is refreshed before LogisticsPrintedView runs.
                        // isLogisticsAndDelivery chooses the combined delivery and logistics grid
                        // over the logistics-only one.
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(autoOrders);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(autoOrders);
                    }

                    // returnMsg collects any messages produced while printing the groups.
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(autoOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, ordersInterface, ref returnMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(autoOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, ordersInterface, ref returnMsg);
                }
                if (!string.IsNullOrEmpty(returnMsg))
                {
                    // Messages that mention order numbers go to the record dialog; all others are
                    // shown by the single-print view.
                    if (returnMsg.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(returnMsg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(returnMsg);
                    }
                }

                // Works on _billOrderList, which after a "PRINTRIGHT" choice no longer holds the
                // deselected orders.
                UpLogisticsNosFunction(_billOrderList);
            }
            else
            {
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(autoOrders);
                }
                else
                {
                    // The set view is closed before the batch print view is filled.
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(autoOrders);
                }
            }


            // Reports the size of _billOrderList, which still includes orders whose waybill
            // request failed.
            UploadPrintedNums(_billOrderList.Count, true);
        }

    }
}
