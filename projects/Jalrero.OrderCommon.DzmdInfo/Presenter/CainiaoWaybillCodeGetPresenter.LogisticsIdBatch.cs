/*
 * Requests Cainiao cloud-print waybill numbers for a batch of order groups, where each inner list
 * is the set of orders packed as one parcel and its first order stands for the group. Groups whose
 * template names certain freight carriers, and batches whose first order has TmallDelivery set,
 * are sent one group at a time through the single-order GetLogisticsID overload. Otherwise one
 * request is built as a hand-concatenated JSON string: a shared sender, then one
 * trade_order_info_dtos entry per group. Each returned module is matched back to its group by
 * object_id, the group's first order code, and its waybill, routing and encryption data are
 * written onto the orders and saved through _service and PrintCommonPresenter. An empty module
 * list falls back to the one-group path, and an unencrypted module with no routing code can be
 * cancelled and re-requested singly.
 */
using DevExpress.XtraEditors;
using Jalrero.Common;
using Jalrero.OrderCommon.Common.Bll.BllExtend;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Define;
using Jalrero.OrderCommon.Common.Define.DefineStruct;
using Jalrero.OrderCommon.Common.Define.Enum;
using Jalrero.OrderCommon.Common.DefineConst;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Presenter.OrderLogisticNoGetPresenter;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo.Service.OrderLogisticNoGetService;
using Jalrero.OrderCommon.Warehouse.IService;
using Fqsdk;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// Every group must hold at least one order, because item[0] is read before any count
        /// check. Nothing is returned: results are written onto the Bill_orders objects, stored
        /// through _service and PrintCommonPresenter, and failures of the batch call are only
        /// logged.
        /// </summary>
        public void GetLogisticsID(IList<IList<Bill_orders>> orders, bool isJoin, int shopID, bool isFenxiao, int sysId)
        {
            // Becomes true only when the first group goes down the per-group carrier path; it then
            // makes the method return before any batch request is built.
            bool isHasOther = false;
            foreach (var item in orders)
            {
                Bill_orders itemOrder = item[0];
                // Joins the group's order codes with commas and no trailing comma, e.g. codes A,
                // B, C give "A,B,C"; a one-order group gives just "A".
                string orderCodes = string.Empty;
                if (item.Count > 1)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        if (i == item.Count - 1)
                        {
                            orderCodes += item[i].Ordercode;
                        }
                        else
                        {
                            orderCodes = orderCodes + item[i].Ordercode + ",";
                        }
                    }
                }
                else
                {
                    orderCodes = item[0].Ordercode;
                }
                if (item.Count > 0)
                {
                    // The break leaves the whole foreach, not just this group. When the first
                    // group's template names one of these carriers, every group is handled here
                    // one at a time. Otherwise the first group ends this pass.
                    if (!isHasOther && !item[0].Logisticsprinttmpname.Contains("韵达快运")
                        && !item[0].Logisticsprinttmpname.Contains("速尔")
                        && !item[0].Logisticsprinttmpname.Contains("德邦快运")
                        && !item[0].Logisticsprinttmpname.Contains("安能快运"))
                        break;
                    isHasOther = true;
                    // Requests a waybill for this one group through the single-order overload,
                    // passing the joined codes so the whole group shares one number.
                    itemOrder = GetLogisticsID(itemOrder, isJoin, shopID, orderCodes, isFenxiao, sysId);
                    // A non-empty ErrorMsg skips the group silently and the loop moves on to the
                    // next group.
                    if (string.IsNullOrEmpty(itemOrder.ErrorMsg))
                    {
                        // The returned order is passed with every order of the group, first and
                        // rest alike, so all of them receive the same waybill data before the
                        // update.
                        PrintCommonPresenter.GetBill(item[0], itemOrder, shopID);
                        if (item.Count > 1)
                        {
                            for (int i = 1; i < item.Count; i++)
                            {
                                PrintCommonPresenter.GetBill(item[i], itemOrder, shopID);
                            }
                        }
                        // The group is copied into a fresh list so it can be stored with one
                        // UpdateOrderLogisticNo call.
                        IList<Bill_orders> orderlist = new List<Bill_orders>();
                        foreach (var orderitem in item)
                        {
                            orderlist.Add(orderitem);
                        }
                        _service.UpdateOrderLogisticNo(sysId, orderlist);
                        // Counts one waybill against the single-order result under the same source
                        // label used by every count record in this method.
                        PrintCommonPresenter.SaveWaybillCountRecord(itemOrder, sysId, "淘宝菜鸟接口", 1);
                    }
                }
            }
            // All groups were already handled one at a time, so the batch request must not run.
            if (isHasOther)
                return;
            
            //未弹出框接口
            if (orders != null)
            {
                int j = 0;
                string orderCodes = string.Empty;
                string userId = string.Empty;
                string User_id = string.Empty;
                string UserNickName = string.Empty;
                string ItemName = string.Empty;
                string logisticsCodes = string.Empty;
                string receiverAddress = string.Empty;
                string receiverName = string.Empty;
                string codes = string.Empty;
                // User setting read up front; only the exact text "false" turns encryption off
                // later, and any other value falls through to the per-system list.
                string cnEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");

                // Starts blank so the TmallDelivery check below still has an object to read.
                Bill_orders itemOrder = new Bill_orders();

                OrderParasViewEntity oParas = new OrderParasViewEntity();
                // Per-group order parameters, keyed by the group's first order code, so that
                // response handling can look up the same values used in the request.
                IDictionary<string, OrderParasViewEntity> groupParas = new Dictionary<string, OrderParasViewEntity>();
                Sys_shop shopInfo = ToolServer.ShopData.GetShopById(shopID);
                if (orders != null && orders[0] != null)
                {
                    // Parameters of the very first order, built with empty order codes, supply the
                    // batch-wide values: cp_code, sender phone and contact, and the template URL
                    // lookup.
                    oParas = GetOrderParas(orders[0][0], shopID, "", sysId, isFenxiao);
                   itemOrder = orders[0][0];
                }

                // When the first order of the batch has TmallDelivery equal to 1, every group is
                // requested on its own, exactly as in the carrier loop above, and no batch call is
                // made.
                if (itemOrder.TmallDelivery == 1)
                {
                    foreach (var item in orders)
                    {
                        orderCodes = string.Empty;
                        if (item.Count > 1)
                        {
                            for (int i = 0; i < item.Count; i++)
                            {
                                if (i == item.Count - 1)
                                {
                                    orderCodes += item[i].Ordercode;
                                }
                                else
                                {
                                    orderCodes = orderCodes + item[i].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            orderCodes = item[0].Ordercode;
                        }
                        itemOrder = GetLogisticsID(item[0], isJoin, shopID, orderCodes, isFenxiao, sysId);
                        if (string.IsNullOrEmpty(itemOrder.ErrorMsg))
                        {
                            PrintCommonPresenter.GetBill(item[0], itemOrder, shopID);
                            if (item.Count > 1)
                            {
                                for (int i = 1; i < item.Count; i++)
                                {
                                    PrintCommonPresenter.GetBill(item[i], itemOrder, shopID);
                                }
                            }
                            IList<Bill_orders> orderlist = new List<Bill_orders>();
                            foreach (var orderitem in item)
                            {
                                orderlist.Add(orderitem);
                            }
                            _service.UpdateOrderLogisticNo(sysId, orderlist);
                            PrintCommonPresenter.SaveWaybillCountRecord(itemOrder, sysId, "淘宝菜鸟接口", 1);
                        }
                    }
                    // Stops here so the batch request is never sent for these orders.
                    return;
                }
                if (oParas.DeliveryAddress != null)
                {
                    // Sender name comes from the delivery address contact of the first order's
                    // parameters; it stays empty when no delivery address was resolved.
                    UserNickName = PrintCommonPresenter.GetConvertStr(oParas.DeliveryAddress.Contact);
                }
                if (itemOrder != null)
                {
                    // Sender address parts come from the first order's Join fields: JoinProvince
                    // to userId, JoinCity to User_id, JoinArea to ItemName and JoinDetailAddress
                    // to logisticsCodes. These variables are reused later for the print history.
                    userId = string.IsNullOrEmpty(itemOrder.JoinProvince) ? string.Empty : PrintCommonPresenter.GetConvertStr(itemOrder.JoinProvince);
                    User_id = string.IsNullOrEmpty(itemOrder.JoinCity) ? string.Empty : PrintCommonPresenter.GetConvertStr(itemOrder.JoinCity);
                    ItemName = string.IsNullOrEmpty(itemOrder.JoinArea) ? string.Empty : PrintCommonPresenter.GetConvertStr(itemOrder.JoinArea);
                    logisticsCodes = string.IsNullOrEmpty(itemOrder.JoinDetailAddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(itemOrder.JoinDetailAddress);
                }
                // The request body is built as text; values wrapped in ToJsonStringContent are
                // escaped, while the converted sender and receiver strings are inserted as
                // returned by GetConvertStr.
                CainiaoWaybillIiGetRequest api = new CainiaoWaybillIiGetRequest();
                api.ParamWaybillCloudPrintApplyNewRequest = @"{""cp_code"":""" + ToJsonStringContent(oParas.CpCode) + @""",";
                // Sender object with address and contact, taken once from the first order and
                // shared by every entry in the batch.
                api.ParamWaybillCloudPrintApplyNewRequest += "\"sender\":" + "{\"address\":{\"city\":\"" + User_id + "\",\"detail\":\"" + logisticsCodes + "\",\"district\":\"" + ItemName + "\",\"province\":\"" + userId + "\"},\"mobile\":\"" + ToJsonStringContent(oParas.SendPhone) + "\",\"name\":\"" + UserNickName + "\"},";
                
                string templateURL = string.Empty;
                // Only a shop whose app key equals this literal gets its template from GetUrl by
                // carrier code; all other shops use GetbzUrl, which also takes the shop id.
                if (shopInfo.Appkey == "<APP_KEY>")
                {
                    templateURL = PrintCommonPresenter.GetUrl(oParas.CpCode);
                }
                else
                {
                    templateURL = PrintCommonPresenter.GetbzUrl(shopID,oParas.CpCode);
                }
                
                
                if (orders != null)
                {
                    // Opens the array of per-group entries; the array is closed together with
                    // need_encrypt further down.
                    codes += "\"trade_order_info_dtos\":[";
                    foreach (var item in orders)
                    {
                        // 1-based position of the group, compared with orders.Count to leave the
                        // comma off the last entry.
                        j++;
                        // A null or empty group falls back to a blank order so the entry can still
                        // be formed.
                        Bill_orders logisticItem = new Bill_orders();
                        if (item != null && item.Count > 0)
                        {
                            logisticItem = item[0];
                        }
                        // Parameters are rebuilt for each group from its first order and that
                        // order's OrderCodes, so recipient, channel and trade list differ per
                        // entry.
                        oParas = GetOrderParas(logisticItem, shopID, logisticItem.OrderCodes, sysId, isFenxiao);
                        // Keyed by the same code sent as object_id, so a returned module can be
                        // traced back to this group's parameters.
                        groupParas[logisticItem.Ordercode] = oParas;
                        // The package item count is the number of comma-separated codes, e.g.
                        // OrderCodes "A,B,C" gives count "3".
                        string[] strOrderCodesArray = logisticItem.OrderCodes.Split(',');
                        if (logisticItem != null)
                        {
                            receiverAddress = string.IsNullOrEmpty(logisticItem.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(logisticItem.Receiverstreetaddress);
                            receiverName = string.IsNullOrEmpty(logisticItem.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(logisticItem.Receivername);
                        }
                        // Entries with no item name get a fixed default name instead of an empty
                        // string.
                        if (string.IsNullOrEmpty(oParas.ItemName))
                        {
                            oParas.ItemName = "优选商品";
                        }
                        // For the same app key as the template check, user_id is forced to the
                        // shop's own user id.
                        if (shopInfo.Appkey == "<APP_KEY>")
                        {
                            oParas.User_id = shopInfo.UserId.ToString();
                        }
                        // The two branches build the same entry and differ only in the trailing
                        // comma, so the last group closes the array cleanly.
                        if (j == orders.Count)
                        {
                            // object_id is the group's first order code; response modules carry it
                            // back as ObjectId, and it is the only link from a waybill to its
                            // group.
                            codes += "{" + GetService(oParas.CpCode, logisticItem.Payment) + ",\"object_id\":\"" + ToJsonStringContent(logisticItem.Ordercode) + "\"," + "\"order_info\":{\"order_channels_type\":\"" + ToJsonStringContent(oParas.SourceFrom) + "\",\"trade_order_list\":" + oParas.Codes + "}," + "\"package_info\":{\"items\":[{" + "\"count\":\"" + strOrderCodesArray.Length + "\"," + "\"name\":\"" + ToJsonStringContent(oParas.ItemName) + "\"}]}," + "\"recipient\":" + "{\"address\":{\"city\":\"" + ToJsonStringContent(oParas.City) + "\",\"detail\":\"" + receiverAddress + "\",\"district\":\"" + ToJsonStringContent(oParas.Area) + "\",\"province\":\"" + ToJsonStringContent(oParas.Province) + "\"},\"mobile\":\"" + ToJsonStringContent(oParas.ConsigneePhone) + "\",\"name\":\"" + receiverName + "\"}," + "\"template_url\":\"" + ToJsonStringContent(templateURL) + "\",\"user_id\":\"" + ToJsonStringContent(oParas.User_id) + "\"}";
                        }
                        else
                        {
                            codes += "{" + GetService(oParas.CpCode, logisticItem.Payment) + ",\"object_id\":\"" + ToJsonStringContent(logisticItem.Ordercode) + "\"," + "\"order_info\":{\"order_channels_type\":\"" + ToJsonStringContent(oParas.SourceFrom) + "\",\"trade_order_list\":" + oParas.Codes + "}," + "\"package_info\":{\"items\":[{" + "\"count\":\"" + strOrderCodesArray.Length + "\"," + "\"name\":\"" + ToJsonStringContent(oParas.ItemName) + "\"}]}," + "\"recipient\":" + "{\"address\":{\"city\":\"" + ToJsonStringContent(oParas.City) + "\",\"detail\":\"" + receiverAddress + "\",\"district\":\"" + ToJsonStringContent(oParas.Area) + "\",\"province\":\"" + ToJsonStringContent(oParas.Province) + "\"},\"mobile\":\"" + ToJsonStringContent(oParas.ConsigneePhone) + "\",\"name\":\"" + receiverName + "\"}," + "\"template_url\":\"" + ToJsonStringContent(templateURL) + "\",\"user_id\":\"" + ToJsonStringContent(oParas.User_id) + "\"},";
                        }
                    }

                    //不加密
                    if (cnEncypt == "false")
                    {
                        // Encryption turned off by user setting: the array is closed and
                        // need_encrypt is sent as false.
                        codes += @"],""need_encrypt"":false";
                    }
                    else
                    {
                        bool isExSysId = false;
                        // System setting holding a comma-separated list of system ids; e.g.
                        // "12,40" with sysId 40 sends need_encrypt true, while an empty setting or
                        // an unlisted id sends false.
                        string sysIds = ToolServer.ConfigData.GetSysConfig("AppConfig", "CNEncrypt", 
                            "CNEncryptValue", "");
                        if (!string.IsNullOrEmpty(sysIds))
                        {
                            string[] sysIdsArray = sysIds.Split(',');
                            if (sysIdsArray != null)
                            {
                                foreach (var item in sysIdsArray)
                                {
                                    if (item == sysId.ToString())
                                    {
                                        isExSysId = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (isExSysId)
                            codes += @"],""need_encrypt"":true";
                        else
                            codes += @"],""need_encrypt"":false";
                    }
 
                }
                // Appends the entry array and need_encrypt, then the closing brace of the object
                // opened with cp_code.
                api.ParamWaybillCloudPrintApplyNewRequest += codes;
                api.ParamWaybillCloudPrintApplyNewRequest += @"}";
                
                // One call for the whole batch, made with the shop's credentials by shop id.
                CainiaoWaybillIiGetResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiGet(api, shopID);
                // A null response only logs an error; a response with an empty module list falls
                // back to one request per group below.
                if (response != null)
                {
                    IList<CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain> domain = response.Modules;
                    if (domain != null && domain.Count > 0)
                    {
                        // Each module is one waybill; which group it belongs to is found only by
                        // matching its ObjectId.
                        foreach (CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain item in domain)
                        {
                            string packageCenterName = string.Empty;
                            string packageCenterCode = string.Empty;
                            string shippingBranchName = string.Empty;
                            string shippingBranchCode = string.Empty;
                            string shortAddress = string.Empty;
                            string routeCode = string.Empty;
                            string shippingCode = string.Empty;
                            string shippingService = string.Empty;
                            string shippingTitle = string.Empty;
                            string encryptedData = string.Empty;
                            string signature = string.Empty;
                            string templateUrl = string.Empty;
                            string ver = string.Empty;
                            // Reset for every module; set once the module has been applied to a
                            // group so the group scan can stop.
                            bool isSucce = false;
                            bool isEncryptedData = false;
                            // PrintData is parsed as a JSON object; the plain substring test
                            // below, not the parsed content, decides which fields are read.
                            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(item.PrintData);
                            // Encrypted print data only carries encryptedData, signature,
                            // templateURL and ver, so the routing fields below stay empty for it.
                            if (item.PrintData.Contains("encryptedData"))
                            {
                                isEncryptedData = true;
                                if (jsonObj != null)
                                {
                                    if ((JValue)jsonObj["encryptedData"] != null)
                                        encryptedData = DataConvert.ToString(((JValue)jsonObj["encryptedData"]).Value);
                                    if ((JValue)jsonObj["signature"] != null)
                                        signature = DataConvert.ToString(((JValue)jsonObj["signature"]).Value);
                                    if ((JValue)jsonObj["templateURL"] != null)
                                        templateUrl = DataConvert.ToString(((JValue)jsonObj["templateURL"]).Value);
                                    if ((JValue)jsonObj["ver"] != null)
                                        ver = DataConvert.ToString(((JValue)jsonObj["ver"]).Value);
                                }
                            }
                            else
                            {
                                if (jsonObj != null)
                                {
                                    // Each path is read as a whole, so a missing section leaves the
                                    // value empty.
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.consolidation.name") != null)
                                        packageCenterName = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.consolidation.name")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.consolidation.code") != null)
                                        packageCenterCode = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.consolidation.code")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.origin.name") != null)
                                        shippingBranchName = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.origin.name")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.origin.code") != null)
                                        shippingBranchCode = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.origin.code")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.sortation.name") != null)
                                        shortAddress = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.sortation.name")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.routingInfo.routeCode") != null)
                                        routeCode = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.routingInfo.routeCode")).Value);
                                    if ((JValue)jsonObj.SelectToken("data.shippingOption.code") != null)
                                        shippingCode = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.shippingOption.code")).Value);
                                    //速递给付提取方式
                                    try
                                    {
                                        // The indexer chain is not null-safe: a missing level
                                        // yields null and the next index throws, so the catch
                                        // leaves shippingService empty instead of failing the
                                        // module.
                                        if ((JValue)jsonObj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"] != null)
                                            shippingService = DataConvert.ToString(((JValue)jsonObj["data"]["shippingOption"]["services"]["SVC-PROMISE-DELIVERY"]["promise-type"]).Value);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if ((JValue)jsonObj.SelectToken("data.shippingOption.title") != null)
                                        shippingTitle = DataConvert.ToString(((JValue)jsonObj.SelectToken("data.shippingOption.title")).Value);
                                }
                            }

                            // Groups are scanned in order until the one whose codes contain this
                            // module's ObjectId is found.
                            foreach (var list in orders)
                            {
                                Bill_orders newOrder = list[0];
                                // Every order code of the group, not just the first, so ObjectId
                                // matching works whichever code was sent.
                                IList<string> orderCodesList = new List<string>();
                                foreach (var orderitem in list)
                                {
                                    orderCodesList.Add(orderitem.Ordercode);
                                }
                                // Automation user setting, "true" by default; with it on, an
                                // unencrypted module with neither sortation name nor route code is
                                // not kept.
                                string printCainiaoOrderBySingle = ToolServer.ConfigData.GetUserConfig("AppConfig", "Automation", "AutomationValue", "true");
                                //打印菜鸟订单,是1，没有包裹区域分拨码，没有按电子面单规定的区域分拨码
                                if (printCainiaoOrderBySingle == "true" && string.IsNullOrEmpty(shortAddress) 
                                    && string.IsNullOrEmpty(routeCode) && !isEncryptedData)
                                {
                                    // Not this module's group, so the scan moves on without
                                    // touching it.
                                    if (!orderCodesList.Contains(item.ObjectId))
                                    {
                                        continue;
                                    }

                                    // The batch waybill is cancelled by its code and then recorded
                                    // with type 2, before a fresh number is requested for this
                                    // group alone.
                                    CancelPrintedOrder(0, "", item.WaybillCode, newOrder.Logisticscompanyid, "", shopID);

                                    newOrder.Logisticsno = item.WaybillCode;
                                    PrintCommonPresenter.SaveWaybillCountRecord(newOrder, sysId, "淘宝菜鸟接口", 2);
                                    //获取单号
                                    Bill_orders itemOrder1 = GetLogisticsID(newOrder, isJoin, shopID, newOrder.OrderCodes, isFenxiao, sysId);
                                    // The group is re-requested through the single-order overload
                                    // with its OrderCodes; on error the scan for this module ends
                                    // and the group keeps the cancelled waybill number set above.
                                    if (!string.IsNullOrEmpty(itemOrder1.ErrorMsg))
                                    {
                                        // Ends the group scan for this module; other modules are
                                        // still processed.
                                        break;
                                    }
                                    // The single-order result is applied to every order of the
                                    // group, saved, and counted with type 1, as in the carrier
                                    // loop.
                                    PrintCommonPresenter.GetBill(list[0], itemOrder1, shopID);
                                    if (list.Count > 1)
                                    {
                                        for (int i = 1; i < list.Count; i++)
                                        {
                                            PrintCommonPresenter.GetBill(list[i], itemOrder1, shopID);
                                        }
                                    }
                                    IList<Bill_orders> orderlist = new List<Bill_orders>();
                                    foreach (var orderitem in list)
                                    {
                                        orderlist.Add(orderitem);
                                    }
                                    _service.UpdateOrderLogisticNo(sysId, orderlist);
                                    PrintCommonPresenter.SaveWaybillCountRecord(itemOrder1, sysId, "淘宝菜鸟接口", 1); 
                                    //下载加密客户端所需要的数据
                                    Bill_SplitEncryptedDatas splitData = new Bill_SplitEncryptedDatas();
                                    // Encryption data comes from the single-order result here, not
                                    // from the parsed batch module.
                                    splitData.LogisticsNo = itemOrder1.Logisticsno;
                                    splitData.EncryptedData = itemOrder1.EncryptedData;
                                    splitData.Signature = itemOrder1.Signature;
                                    splitData.Ver = itemOrder1.Ver;
                                    _service.InsertSplitEncryptedData(splitData);
                                    // The group was handled by the single request, so the batch
                                    // data below is never applied to it.
                                    break;
                                }
                                // Restores the parameters this group was sent with; without the
                                // key, the values left from the last request entry would be used.
                                if (groupParas.ContainsKey(newOrder.Ordercode))
                                    oParas = groupParas[newOrder.Ordercode];
                                receiverAddress = string.IsNullOrEmpty(newOrder.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(newOrder.Receiverstreetaddress);
                                receiverName = string.IsNullOrEmpty(newOrder.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(newOrder.Receivername);
                                // The ObjectId test does not depend on orderitem, so either every
                                // order of the group is updated or none is.
                                foreach (var orderitem in list)
                                {
                                    if (orderCodesList.Contains(item.ObjectId))
                                    {
                                        isSucce = true;
                                        // Every order of the group shares the module's waybill,
                                        // encryption and routing data.
                                        orderitem.Logisticsno = item.WaybillCode;
                                        orderitem.EncryptedData = encryptedData;
                                        orderitem.Signature = signature;
                                        orderitem.TemplateUrl = templateUrl;
                                        orderitem.Ver = ver;
                                        orderitem.ShortAddress = shortAddress;
                                        orderitem.RouteCode = routeCode;
                                        // The route code is stored twice, as RouteCode and as
                                        // KcSaleCheckInCode.
                                        orderitem.KcSaleCheckInCode = routeCode;
                                        orderitem.SellShopName = oParas.SellShopName;
                                        // Both destination fields are province followed directly
                                        // by city with no separator, e.g. province "P" and city
                                        // "C" give "PC".
                                        orderitem.HTKYDestAddress = oParas.Province + oParas.City;
                                        orderitem.STODesteAddress = oParas.Province + oParas.City;
                                        orderitem.PackageCenterCode = packageCenterCode;
                                        orderitem.PackageCenterName = packageCenterName;
                                        // Centre code and name joined with a comma, e.g. code "A1"
                                        // and name "N" give "A1,N"; with neither found the value
                                        // is just ",".
                                        orderitem.KcSaleCheckCode = packageCenterCode + "," + packageCenterName;
                                        orderitem.IsPackage = 0;
                                        orderitem.ShippingBranchName = shippingBranchName;
                                        orderitem.ShippingBranchCode = shippingBranchCode;
                                        orderitem.CN_ShopID = shopID;
                                        orderitem.CN_IsJoin = isJoin;
                                        orderitem.CN_IsFenxiao = isFenxiao;
                                        orderitem.PrintedShopId = shopID;
                                        // MonthAccount and CardNumber come from user settings and
                                        // default to empty.
                                        orderitem.MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                                        orderitem.CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                                        orderitem.ShippingCode = shippingCode;
                                        orderitem.ShippingService = shippingService;
                                        orderitem.ShippingTitle = shippingTitle;
                                        // Orders with IsCaiNiaoPrint set keep their printed flag;
                                        // only the others are marked as printed here.
                                        if (!orderitem.IsCaiNiaoPrint)
                                        {
                                            orderitem.Islogisticsprinted = 1;
                                        }
                                        // Each order is stored and counted on its own, so a group
                                        // of three writes three updates and three count records.
                                        IList<Bill_orders> orderlist = new List<Bill_orders>();
                                        orderlist.Add(orderitem);
                                        _service.UpdateOrderLogisticNo(sysId, orderlist);
                                        PrintCommonPresenter.SaveWaybillCountRecord(orderitem, sysId, "淘宝菜鸟接口", 1); //本地发货订单写入单据打印数量记录
                                        //下载加密客户端所需要的数据
                                        Bill_SplitEncryptedDatas splitData = new Bill_SplitEncryptedDatas();
                                        // newOrder is list[0], the first order updated in this
                                        // loop, so its Logisticsno already holds the module's
                                        // waybill code when this is read.
                                        splitData.LogisticsNo = newOrder.Logisticsno;
                                        splitData.EncryptedData = encryptedData;
                                        splitData.Signature = signature;
                                        splitData.Ver = ver;
                                        _service.InsertSplitEncryptedData(splitData);
                                        //写入打印历史
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, orderitem.Logisticsno, orderitem.Logisticscompanyid, UserNickName
                                            , oParas.SendPhone, userId, User_id, ItemName, logisticsCodes, receiverName
                                            , oParas.ConsigneePhone, oParas.Province, oParas.City, oParas.Area, receiverAddress, newOrder.Ordercode, newOrder.Shopid, newOrder.Postfee.ToString());
                                    }
                                }
                                //如果单订单合并成功或者已经成功，则退出循环
                                if (isSucce)
                                    break;
                            }
                        }
                        // Both the request and the raw response body are logged on success, and
                        // the method then ends without any fallback.
                        Log.WriteLog("获取面单号接口正确,请求参数为：" + api.ParamWaybillCloudPrintApplyNewRequest);
                        Log.WriteLog("获取面单号接口正确,返回结果为：" + response.Body);
                        return;
                    }
                    else
                    {
                        // No modules came back, so each group is requested on its own exactly as
                        // in the carrier loop; errors per group are skipped silently.
                        foreach (var item in orders)
                        {
                            orderCodes = string.Empty;
                            if (item.Count > 1)
                            {
                                for (int i = 0; i < item.Count; i++)
                                {
                                    if (i == item.Count - 1)
                                    {
                                        orderCodes += item[i].Ordercode;
                                    }
                                    else
                                    {
                                        orderCodes = orderCodes + item[i].Ordercode + ",";
                                    }
                                }
                            }
                            else
                            {
                                orderCodes = item[0].Ordercode;
                            }
                            itemOrder = GetLogisticsID(item[0], isJoin, shopID, orderCodes, isFenxiao, sysId);
                            if (string.IsNullOrEmpty(itemOrder.ErrorMsg))
                            {
                                PrintCommonPresenter.GetBill(item[0], itemOrder, shopID);
                                if (item.Count > 1)
                                {
                                    for (int i = 1; i < item.Count; i++)
                                    {
                                        PrintCommonPresenter.GetBill(item[i], itemOrder, shopID);
                                    }
                                }
                                IList<Bill_orders> orderlist = new List<Bill_orders>();
                                foreach (var orderitem in item)
                                {
                                    orderlist.Add(orderitem);
                                }
                                _service.UpdateOrderLogisticNo(sysId, orderlist);
                                PrintCommonPresenter.SaveWaybillCountRecord(itemOrder, sysId, "淘宝菜鸟接口", 1); //本地发货订单写入单据打印数量记录
                            }
                        }
                    }
                }
                else
                {
                    // Only logging happens on a null response: no order is changed and no fallback
                    // request is made.
                    Log.WriteLog("获取面单号接口错误,请求参数为：" + api.ParamWaybillCloudPrintApplyNewRequest);
                    Log.WriteLog("获取面单号接口错误：" + (response != null ? response.SubErrMsg : string.Empty));
                }
            }
        }

        /// <summary>
        /// Escapes a value for insertion between quotes already present in the hand-built JSON.
        /// </summary>
        private static string ToJsonStringContent(string value)
        {
            // Null becomes an empty string; JsonConvert.ToString returns a quoted, escaped JSON
            // literal, e.g. a"b gives "a\"b" with the outer quotes.
            string quoted = JsonConvert.ToString(value ?? string.Empty);
            // Strips the outer quotes, so a"b ends up as a\"b and an empty or null value as an
            // empty string.
            return quoted.Substring(1, quoted.Length - 2);
        }
    }
}
