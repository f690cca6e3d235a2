/*
 * Sends shipment records for orders to the platform through ToolServer.MELLEDOR.Order. For split
 * shipments, it also writes the returned pack ids back to bill_orderProduct rows. Each public
 * method first cuts tracking numbers at the first '-' and then hands off to a private sender,
 * which resolves the carrier through ToolServer.BaseData, builds the request and reads the
 * response. DealItem ships one whole order, ChildItem groups child order lines into one package
 * per tracking number, and ChildAddSinglePack puts all given lines, possibly from several orders,
 * into a single package. Each method returns an empty string on success and an error text
 * otherwise, and the split paths save their row updates through the injected IOrderListService in
 * one batch.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using JALDATRO.Request;
using JALDATRO.Response;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.IService; 
using Renrafen.ToolBox.Common; 
using Renrafen.ToolBox.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class BRINERENApiService
    {
        /// <summary>
        /// Used only by the split-shipment paths to run the generated update statements; DealItem
        /// writes nothing to the database here.
        /// </summary>
        private IOrderListService _orderListService;
        public BRINERENApiService(IOrderListService orderListService)
        {
            this._orderListService = orderListService;
        }

        /// <summary>
        /// 处理发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Sys_shop shop, Bill_order order)
        {
            //是否包含-
            if (order.Logisticsno.Contains("-"))
            {
                // Keeps only the part before the first '-', so "123456-1" becomes "123456".
                // Logisticsno must be non-null because Contains is called on it, and the change is
                // made on the caller's order object, so it stays trimmed after the call.
                order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
            }
            return this.Send(shop, order);
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string Send(Sys_shop shop, Bill_order order)
        {
            // Sends one logistics record for the whole order. It returns "" on success, the
            // platform's message when the answer is anything other than "success", and a fixed
            // failure text when no response object comes back.
            OrderLogisticsAddRequest request = new OrderLogisticsAddRequest();
            OrderLogisticsAddResponse response = null;
            // The carrier lookup first tries this system's mapping for the local company id
            // (SysHelper.CurrSysId). Only when that yields null does it fall back to the plain
            // company record, whose Name then serves as both name and value. If both lookups fail,
            // name and value stay empty.
            Sys_sysShipCompany sysshipcompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);

            string value = string.Empty;
            string name = string.Empty;
            if (sysshipcompany == null)
            {
                Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
                if (company != null)
                {
                    name = company.Name;
                    value = company.Name;
                }
            }
            else
            {
                value = sysshipcompany.Value;
                name = sysshipcompany.Name;
            }
            request.Company = name;
            request.OrderId = order.Ordercode;
            // A value that converts to a positive integer is sent as LogisticsId and anything else
            // as CompanyCode. For example, value "15" sets LogisticsId, while a company name taken
            // from the fallback lookup goes to CompanyCode.
            if (DataConvert.ToInt(value) > 0)
            {
                request.LogisticsId = value;
            }
            else
            {
                request.CompanyCode = value;
            }
            request.LogisticsCode = order.Logisticsno;
            // The call is made for the store identified by shop.Id.
            response = ToolServer.MELLEDOR.Order.LogAdd(request, shop.Id);
            if (response != null)
            {
                // Success is detected only by the exact message text "success"; any other text
                // goes back to the caller as the error.
                if (response.message == "success")
                {
                    return "";
                }
                return response.message;
            }
            return "发货请求失败";
        }


        //////////////////拆单上传开始/////////////////////
        /// <summary>
        /// 处理发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="ordercode"></param>
        /// <param name="Products"></param>
        /// <returns></returns>
        public string ChildItem(Sys_shop shop,string ordercode, List<Bill_orderProduct> Products)
        {
            //是否包含-
            foreach (Bill_orderProduct product in Products)
            {
                // This is the same cut as in DealItem, applied to each line's logistics_code. It
                // makes lines whose numbers differ only after the '-' fall into the same package
                // below: "8899-1" and "8899-2" both become "8899". Products and each
                // logistics_code must be non-null for this loop.
                if (product.logistics_code.Contains("-"))
                {
                    product.logistics_code = product.logistics_code.Substring(0, product.logistics_code.IndexOf('-'));
                }
            }
            return this.ChildSend(shop, ordercode, Products);
        }

        /// <summary>
        /// 合并发货(批量)
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="ordercode"></param>
        /// <param name="Products"></param>
        /// <returns></returns>
        private string ChildSend(Sys_shop shop, string ordercode, List<Bill_orderProduct> Products)
        {
            // Stays empty unless the platform call fails, so an empty return means either success
            // or nothing to send.
            string strmsg = string.Empty;
            // A null or empty list returns success without any platform call or database write.
            if (Products == null || Products.Count <= 0)
            {
                return "";
            }

            OrderLogisticsAddMultiPackRequest mrequest = new OrderLogisticsAddMultiPackRequest();
            mrequest.order_id = ordercode;
            // A fresh GUID is generated for each call and sent as the request id.
            mrequest.request_id =System.Guid.NewGuid().ToString();

            List<JALDATRO.Request.pack_item> pack_list = new List<JALDATRO.Request.pack_item>();
            //记录每单商品所在的物流及id
            Dictionary<string, IList<Bill_orderProduct>> dic = new Dictionary<string, IList<Bill_orderProduct>>();
            // Groups lines by trimmed tracking number, and each key becomes one pack_item. Lines
            // with codes A, A and B produce two packages: one holding two shipped orders and one
            // holding one.
            foreach (Bill_orderProduct product in Products)
            {
               
                //记录相同物流的子订单
                if (!dic.ContainsKey(product.logistics_code))
                {
                    dic.Add(product.logistics_code, new List<Bill_orderProduct>());
                }
                dic[product.logistics_code].Add(product);
            }

            foreach (IList<Bill_orderProduct> listchildOrder in dic.Values)
            {

                JALDATRO.Request.pack_item pitem = new JALDATRO.Request.pack_item();
                List<JALDATRO.Request.shipped_order_item> shipped_order_info = new List<JALDATRO.Request.shipped_order_item>();
               
                for (int i = 0; i < listchildOrder.Count; i++)
                {
                    // Carrier data is resolved once per package from its first line, because
                    // logistics_code is set right after. Later lines in the group reuse it even if
                    // their logistics_companyId differs. If the group key is an empty string, this
                    // check stays true and the lookup repeats for each line.
                    if (string.IsNullOrEmpty(pitem.logistics_code))
                    {
                        // This is the same two-step carrier lookup as in Send, but here the value
                        // goes straight into logistics_id without the numeric test.
                        Sys_sysShipCompany sysshipcompany = ToolServer.BaseData.ConvertShipCompanyBySysId(Renrafen.CommonUtil.DataConvert.ToInt(listchildOrder[i].logistics_companyId), SysHelper.CurrSysId);

                        string value = string.Empty;
                        string name = string.Empty;
                        if (sysshipcompany == null)
                        {
                            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(Renrafen.CommonUtil.DataConvert.ToInt(listchildOrder[i].logistics_companyId));
                            if (company != null)
                            {
                                name = company.Name;
                                value = company.Name;
                            }
                        }
                        else
                        {
                            value = sysshipcompany.Value;
                            name = sysshipcompany.Name;
                        }
                        pitem.logistics_id = value;
                        pitem.logistics_code = listchildOrder[i].logistics_code;
                        pitem.company = name;
                    }

                    List<string> listItemIds = new List<string>();
                    string[] childItemIds = listchildOrder[i].itemids.Split(',');
                    foreach (string ItemId in childItemIds)
                    {
                        if (!listItemIds.Contains(ItemId))
                        {
                            listItemIds.Add(ItemId);
                        }
                    }
                    // Each child order is reported with shipped_num 1 and an empty
                    // shipped_item_ids list, identified only by its ChildOrderCode.
                    shipped_order_info.Add(new JALDATRO.Request.shipped_order_item()
                                    {
                                        shipped_item_ids = new List<string>(),
                                        shipped_num = 1,
                                        shipped_order_id = listchildOrder[i].ChildOrderCode
                                        
                                    });
                }
                pitem.shipped_order_info = shipped_order_info;
                pack_list.Add(pitem);
            }
            mrequest.pack_list = pack_list;
            OrderLogisticsAddMultiPackResponse resone = ToolServer.MELLEDOR.Order.LogisticsAddMultiPack(mrequest, shop.Id);
            // The logistics_time written to every updated row comes from
            // ToolServer.Taobao.TaobaoTime, formatted as yyyy-MM-dd HH:mm:ss.
            string nowTime = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss");
            List<string> sqlorder = new List<string>();
            // Success requires a non-empty returned pack_list and the message "success"; only then
            // are updates built. A response that fails these checks but has a Body is logged and
            // its message returned, and a response with neither gives a fixed failure text.
            if (resone != null && resone.data != null && resone.data.pack_list != null && resone.data.pack_list.Count > 0 && resone.message == "success")
            {
                foreach (JALDATRO.Response.pack_item item in resone.data.pack_list)
                {
                    string packid = item.pack_id;
                    foreach (var temItem in item.shipped_order_info)
                    {
                        // Returned shipped orders are matched back to local lines by
                        // ChildOrderCode, so each row gets the pack_id the platform assigned to
                        // its package. Text values pass through EscapeSql, while Id is inserted as
                        // is.
                        var singleChildOrder = Products.Find(a => a.ChildOrderCode == temItem.shipped_order_id);
                        sqlorder.Add(string.Format(" update  bill_orderProduct set pack_id='{0}',logistics_time='{1}',logistics_code='{2}', logistics_companyId='{3}'  where id={4}", EscapeSql(packid), nowTime, EscapeSql(singleChildOrder.logistics_code), EscapeSql(singleChildOrder.logistics_companyId), singleChildOrder.Id));
                    }
                }
            }
            else if (resone != null && !string.IsNullOrEmpty(resone.Body))
            {
                Log.WriteLog("拆单发货失败!:结果:" + resone.Body);
                strmsg = resone.message;
            }
            else
            {
                strmsg = "发货请求失败!";
            }
            if (sqlorder.Count > 0)
            {
                // All updates are handed over in one call, and only when the platform accepted the
                // packages.
                _orderListService.SavelogisticsBySql(sqlorder);
            }
            return strmsg;
        }




           /// <summary>
        /// 处理发货订单-->合并发货，支持多子订单发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="logisticscode"></param>
        /// <param name="Products"></param>
        /// <returns></returns>
        public string ChildAddSinglePack(Sys_shop shop, string logisticscode, List<Bill_orderProduct> Products)
        {
            //是否包含-
            foreach (Bill_orderProduct product in Products)
            {
                // This is the same cut as in ChildItem. Products must be non-null here, since this
                // loop runs before the empty check in ChildAddSinglePackSend.
                if (product.logistics_code.Contains("-"))
                {
                    product.logistics_code = product.logistics_code.Substring(0, product.logistics_code.IndexOf('-'));
                }
            }
            return this.ChildAddSinglePackSend(shop, logisticscode, Products);
        }
        /// <summary>
        /// 合并发货-->将同一个物流的多子订单统一提交
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="logisticscode"></param>
        /// <param name="Products"></param>
        /// <returns></returns>
        private string ChildAddSinglePackSend(Sys_shop shop, string logisticscode, List<Bill_orderProduct> Products)
        {
            string strmsg = string.Empty;

            // Holds distinct parent order codes, because one package may hold lines from several
            // orders; lines from orders X, X and Y give an order_id_list of [X, Y].
            List<string> listOrder = new List<string>();
            string companyValue = string.Empty;
            string logisticsCode = string.Empty;
            string companyName = string.Empty;
            List<JALDATRO.Request.OrderLogisticsAddSinglePackRequest.shipped_order_Singleitem> shipped_order_info = new List<JALDATRO.Request.OrderLogisticsAddSinglePackRequest.shipped_order_Singleitem>();
            OrderLogisticsAddSinglePackRequest mrequest = new OrderLogisticsAddSinglePackRequest();
            // A null or empty list returns success with no request sent.
            if (Products == null || Products.Count <= 0)
            {
                return "";
            }
          
            // The carrier and tracking number for the whole package are taken from the first line
            // only, so every line sent here is treated as sharing them.
            Bill_orderProduct product = Products[0];
            Sys_sysShipCompany sysshipcompany = ToolServer.BaseData.ConvertShipCompanyBySysId(Renrafen.CommonUtil.DataConvert.ToInt(product.logistics_companyId), SysHelper.CurrSysId);

            string value = string.Empty;
            string name = string.Empty;
            if (sysshipcompany == null)
            {
                Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(Renrafen.CommonUtil.DataConvert.ToInt(product.logistics_companyId));
                if (company != null)
                {
                    name = company.Name;
                    value = company.Name;
                }
            }
            else
            {
                value = sysshipcompany.Value;
                name = sysshipcompany.Name;
            }
            companyValue = value;
            logisticsCode = product.logistics_code;
            companyName = name;

            foreach (Bill_orderProduct childOrder in Products)
            {
                if (!listOrder.Contains(childOrder.Ordercode))
                {
                    listOrder.Add(childOrder.Ordercode);
                }

                // Every line becomes its own shipped entry with shipped_num 1 and an empty
                // shipped_item_ids list, keyed by ChildOrderCode.
                JALDATRO.Request.OrderLogisticsAddSinglePackRequest.shipped_order_Singleitem Singleitem = new JALDATRO.Request.OrderLogisticsAddSinglePackRequest.shipped_order_Singleitem();
                List<string> listItemIds = new List<string>();
                string[] childItemIds = childOrder.itemids.Split(',');
                foreach (string ItemId in childItemIds)
                {
                    if (!listItemIds.Contains(ItemId))
                    {
                        listItemIds.Add(ItemId);
                    }
                }
                Singleitem.shipped_item_ids = new List<string>();
                Singleitem.shipped_num = 1;
                Singleitem.shipped_order_id = childOrder.ChildOrderCode;
                shipped_order_info.Add(Singleitem);

            }

            mrequest.company = companyName;
            mrequest.order_id_list = listOrder;
            mrequest.logistics_code = logisticsCode;
            mrequest.logistics_id = companyValue;
            mrequest.shipped_order_info = shipped_order_info;
            // A new GUID per call is sent as the request id.
            mrequest.request_id = System.Guid.NewGuid().ToString();
            OrderLogisticsAddSinglePackResponse resone = ToolServer.MELLEDOR.Order.LogisticsAddSinglePack(mrequest, shop.Id);
            List<string> sqlorder = new List<string>();
            string nowTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Here success is judged only by a non-empty pack_id, not by the message text. Every
            // input line then gets that single pack_id written back with its own code and company
            // id.
            if (resone != null && resone.data != null && !string.IsNullOrEmpty(resone.data.pack_id))
            {
                List<int> allOrderIds = new List<int>();
                foreach (Bill_orderProduct item in Products)
                {
                    if (!allOrderIds.Contains(item.Bill_order_id))
                    {
                        allOrderIds.Add(item.Bill_order_id);
                    }
                    sqlorder.Add(string.Format(" update  bill_orderProduct set pack_id='{0}',logistics_time='{1}',logistics_code='{2}', logistics_companyId='{3}'  where id={4}", EscapeSql(resone.data.pack_id), nowTime, EscapeSql(item.logistics_code), EscapeSql(item.logistics_companyId), item.Id));
                    
                }
            }
            else if (resone != null && !string.IsNullOrEmpty(resone.Body))
            {
                // Failure handling matches ChildSend: the body is logged and the platform message
                // returned, or a fixed text is returned when there is no response body.
                Log.WriteLog("合并发货失败!:结果:" + resone.Body);
                strmsg = resone.message;
            }
            else
            {
                strmsg = "发货请求失败!";
            }
            if (sqlorder.Count > 0)
            {
                _orderListService.SavelogisticsBySql(sqlorder);
            }
            return strmsg;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Convert.ToString turns a null object into an empty string. Doubling single quotes
            // keeps a value such as a'b inside its SQL string literal as a''b.
            string text = Convert.ToString(value);
            return text == null ? string.Empty : text.Replace("'", "''");
        }
    }
}
