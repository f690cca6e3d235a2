/*
 * Reports order-data access to the platform's risk-check (antispam order query) interface, usually
 * on a background thread. antispamStartThread packs the orders and operation into an
 * AntispamEntity and hands it to the object overload, which unpacks it into the main
 * antispamOrderQuery. That method first finds a shop whose token currently works via
 * GetVerificationShopId. It then groups order numbers by shop with GetOrderListByShop, picks the
 * field names for the operation from GetIdentifyInfoName, splits large groups with GetBlockList
 * and sends one request per block. The thread entry points and antispamOrderQuery log failures
 * through Log.WriteLog instead of throwing them to the caller.
 */
using JALDATRO.Request;
using JALDATRO.Response;
using jalrero.DOUYINOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Threading;

namespace jalrero.DOUYINOrderPrint.Common
{
    public class LogOrderQuery
    {
        /// <summary>
        /// Carrier for the two arguments, because a ParameterizedThreadStart delegate accepts only
        /// one object.
        /// </summary>
        public class AntispamEntity
        {
            public IList<Bill_order> billOrderList { get; set; }
            public AntispamOrderQueryRequest.OperationType operation { get; set; }
        }

        public static bool _isExport = false;
        /// <summary>
        /// 开线程 记录风险检查日志
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="operation"></param>
        public void antispamStartThread(IList<Bill_order> billOrderList,AntispamOrderQueryRequest.OperationType operation = AntispamOrderQueryRequest.OperationType.batch_download)
        {
            try
            {
                AntispamEntity antispamEntity = new AntispamEntity();
                antispamEntity.billOrderList = billOrderList;
                antispamEntity.operation = operation;
                Thread thread = new Thread(new ParameterizedThreadStart(antispamOrderQuery));
                // Background thread, so the caller returns at once and a pending upload does not
                // keep the process alive at exit.
                thread.IsBackground = true;
                thread.Start(antispamEntity);
            }
            catch (Exception ex)
            {
                // Only failures while creating or starting the thread land here; errors inside the
                // upload are logged by the thread itself.
                Log.WriteLog("商户订单查询 风险检查接口(开线程)报错，" + ex);
            }
        }
        /// <summary>
        /// 上传风险检查日志
        /// </summary>
        /// <param name="obj"></param>
        public void antispamOrderQuery(object obj)
        {
            try
            {
                // `as` yields null for any other object type; the member access that follows then
                // throws and the catch below logs it.
                AntispamEntity antispamEntity = obj as AntispamEntity;
                this.antispamOrderQuery(antispamEntity.billOrderList,antispamEntity.operation);
            }
            catch (Exception ex) { 
                Log.WriteLog("商户订单查询 风险检查接口(开线程)报错，" + ex); 
            }
            finally
            {
                Thread.CurrentThread.Abort();//关闭线程       
            }
        }
        /// <summary>
        /// 上传风险检查日志
        /// </summary>
        /// <param name="billOrderList"></param>
        public void antispamOrderQuery(IList<Bill_order> billOrderList, AntispamOrderQueryRequest.OperationType operation)
        {
            try
            {
                //获取验证使用的店铺Id
                int shopId = GetVerificationShopId();
                // Without a verified shop no request can be sent, so the upload is skipped without
                // a log entry; when one is found, this one shop id is passed with every request
                // below, whichever shop the orders belong to.
                if (shopId <= 0)
                {
                    return;
                }
                // Filled through ref by GetShopInfo for each shop; declared outside the loop, so
                // the same two variables are reused from shop to shop.
                string accountId = string.Empty;
                string mobile = string.Empty;
                //获取店铺订单数据(按店铺进行分组)
                Dictionary<int, List<long>> shopOrderList = this.GetOrderListByShop(billOrderList);
                // Empty when the input is null or empty, or when grouping failed on the first
                // order.
                if (shopOrderList.Count == 0)
                {
                    Log.WriteLog("店铺订单数据为空");
                    return;
                }
                foreach (int shopId_tmp in shopOrderList.Keys)
                {
                    //店铺信息
                    Sys_shop objShop = ToolServer.ShopData.GetShopById(shopId_tmp);
                    // A shop id that cannot be resolved ends the whole method here, so the shops
                    // after it in the dictionary are not sent either.
                    if (objShop == null)
                    {
                        return;
                    }
                    //从服务器获取 accountId mobile
                    ToolServer.BaseData.GetShopInfo(objShop.Appkey, ref accountId, ref mobile);
                    // Both values are needed for account_id; a shop missing either is skipped and
                    // the next shop is tried.
                    if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(mobile))
                    {
                        Log.WriteLog("店铺Id或手机号从服务器拉取失败! openId:" + objShop.Appkey);
                        continue;
                    }
                    //获取授权需要(查看/修改)的对应数据信息参数
                    List<long> shopIds = new List<long>();
                    // shop_ids carries the shop's Appkey converted to a number, not the local
                    // Shopid used as the dictionary key.
                    shopIds.Add(DataConvert.ToLong(objShop.Appkey));
                    // Fixed set of sensitive-data type codes, sent unchanged with every request.
                    List<int> savitiveType = new List<int>();
                    savitiveType.Add(1);
                    savitiveType.Add(2);
                    savitiveType.Add(4);
                    savitiveType.Add(7);
                    // The field list is looked up by operation; an operation with no entry in
                    // GetIdentifyInfoName throws KeyNotFoundException, which the outer catch logs,
                    // ending the run. Indexing billOrderList[0] is reached only after grouping
                    // found at least one order, so the list is non-empty here.
                    List<AntispamOrderQueryRequest.identifyInfo> identifyInfoName = this.GetIdentifyInfoList(billOrderList[0], operation);

                    //分批查询订单
                    IList<IList<long>> shopOrders = new List<IList<long>>(){ shopOrderList[shopId_tmp] };
                    // Groups above 5000 orders are split, e.g. 12000 orders become blocks of 5000,
                    // 5000 and 2000, giving three requests; groups of 5000 or fewer go as one
                    // block.
                    if (shopOrderList[shopId_tmp].Count > 5000)
                    {
                        shopOrders = this.GetBlockList<long>(shopOrderList[shopId_tmp], 5000);
                    }

                    // The loop variable is typed List<long>; this holds because both the initial
                    // element and the blocks built by GetBlockList are List<long> instances.
                    foreach (List<long> blockShopOrders in shopOrders)
                    {
                        AntispamOrderQueryRequest.QueryParam queryparam = new AntispamOrderQueryRequest.QueryParam();
                        // account_id is the fetched accountId with a fixed prefix.
                        queryparam.account_id = "htyd" + accountId;
                        queryparam.app_key = "YOUR_APP_KEY";
                        queryparam.shop_ids = shopIds;
                        queryparam.order_ids = blockShopOrders;
                        queryparam.operation = operation;
                        // operate_time and event_time come from separate reads of the current time
                        // stamp helpers.
                        queryparam.operate_time = ToolServer.BaseData.TimeStampToSecondsToString;
                        queryparam.url = "https://openapi.jinritemai.com";
                        queryparam.ip = ToolServer.BaseData.CilentIP;
                        queryparam.mac = ToolServer.BaseData.MacValue;
                        queryparam.identifyInfoList = identifyInfoName;
                        queryparam.sensitive_data_list = savitiveType;
                        queryparam.device_type = "Windows";
                        queryparam.user_agent = "Top4Net";

                        AntispamOrderQueryRequest request = new AntispamOrderQueryRequest();
                        request.queryparam = queryparam;
                        request.event_time = ToolServer.BaseData.TimeStampToSecondsToLong;
                        // Only batch_download requests are written to the log.
                        if (operation == AntispamOrderQueryRequest.OperationType.batch_download)
                        {
                            Log.WriteLog("/antispam/orderQuery 风险检查接口请求参数：{\"queryparam\":" + JsonConvert.SerializeObject(request.queryparam) + ",\"event_time\":" + request.event_time + "}");
                        }
                        //业务处理
                        AntispamOrderQueryResponse resp = ToolServer.MELLEDOR.Order.AntispamOrderQuery(request, shopId);
                        //处理响应结果
                        if (resp == null || resp.data == null || resp.data.decision == null)
                        {
                            // A response without data or decision counts as failed: its body is
                            // logged when there is one, then the loop moves on to the next block.
                            if (resp != null)
                            {
                                Log.WriteLog("风险检查接口错误,返回结果为：" + resp.Body);
                            }
                            Log.WriteLog("上传风险检查日志失败! openId:" + objShop.Appkey + "，操作类型：" + operation.ToString());
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed lookup or remote call, abandons the remaining
                // shops and blocks.
                Log.WriteLog("商户订单查询 风险检查接口报错，" + ex);
            }
        }

        /// <summary>
        /// 根据不同操作类型 获取日志中的敏感信息列表
        /// </summary>
        /// <param name="billOrder"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public List<AntispamOrderQueryRequest.identifyInfo> GetIdentifyInfoList(Bill_order billOrder, AntispamOrderQueryRequest.OperationType operation)
        {
            // The whole map is rebuilt on each call, so the configuration values read inside it
            // are current; the result is selected by operation.
            Dictionary<AntispamOrderQueryRequest.OperationType, List<AntispamOrderQueryRequest.identifyInfo>> antispamIdentify = this.GetIdentifyInfoName();
            return antispamIdentify[operation];
        }

        /// <summary>
        ///获得风险检查接口需要的对应数据的信息名
        /// </summary>
        /// <returns></returns>
        public Dictionary<AntispamOrderQueryRequest.OperationType, List<AntispamOrderQueryRequest.identifyInfo>> GetIdentifyInfoName()
        {
            // Each identifyInfo pairs a field name with an encrypted flag; every operation maps to
            // the list of fields reported for it.
            Dictionary<AntispamOrderQueryRequest.OperationType, List<AntispamOrderQueryRequest.identifyInfo>> dic = new Dictionary<AntispamOrderQueryRequest.OperationType, List<AntispamOrderQueryRequest.identifyInfo>>();
            List<AntispamOrderQueryRequest.identifyInfo> identifyInfoList = new List<AntispamOrderQueryRequest.identifyInfo>();
            //订单列表查看-待发货
            {
                identifyInfoList = new List<AntispamOrderQueryRequest.identifyInfo>();
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_receiver", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_tel", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_addr", encrypted = false });

                // query_private reports receiver, phone and address, all flagged unencrypted.
                dic.Add(AntispamOrderQueryRequest.OperationType.query_private, identifyInfoList);
            }
            //订单搜索查看
            {
                identifyInfoList = new List<AntispamOrderQueryRequest.identifyInfo>();
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "after_sale_status", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "buyer_words", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "code", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "company", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "company_name", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "create_time", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "delivery_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "exp_ship_time", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "order_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "order_status", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "origin_amount", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "parent_order_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "pay_time", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "pay_type", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_addr", encrypted = true });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_amount", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_receiver", encrypted = true });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_tel", encrypted = true });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "product_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "product_name", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "product_pic", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "promotion_platform_amount", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "promotion_shop_amount", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "seller_words", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "ship_time", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "shop_name", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "sku_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "sku_order_id", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "spec", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "tracking_no", encrypted = false });
                // The four query_* operations share this one list instance, so a change made
                // through one key shows up under all four.
                dic.Add(AntispamOrderQueryRequest.OperationType.query_shop_info, identifyInfoList);
                dic.Add(AntispamOrderQueryRequest.OperationType.query_item_info, identifyInfoList);
                dic.Add(AntispamOrderQueryRequest.OperationType.query_aftersale_info, identifyInfoList);
                dic.Add(AntispamOrderQueryRequest.OperationType.query_receipt_info, identifyInfoList);
            }
            //淘宝助手打印
            {
                //淘宝助手打印 - 以抖快递的设置为准
                string dytool = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
                // Both settings are read from the user configuration on every call, with defaults
                // of an empty string and ByShop.
                string cainiaoPrintShopType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                identifyInfoList = new List<AntispamOrderQueryRequest.identifyInfo>();
                // Receiver, phone and address are flagged encrypted only when both settings match;
                // otherwise all three are flagged unencrypted. product_name and item_num are added
                // in both cases.
                if (cainiaoPrintShopType == "ByMELLEDOR" && dytool == "dytool")//dytool(淘宝助手) 获取到的隐私不需要解密
                {
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_receiver", encrypted = true });
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_tel", encrypted = true });
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_addr", encrypted = true });
                }
                else//非dytool 获取到的隐私需要解密
                {
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_receiver", encrypted = false });
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_tel", encrypted = false });
                    identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "post_addr", encrypted = false });
                }
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "product_name", encrypted = false });
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "item_num", encrypted = false });
                dic.Add(AntispamOrderQueryRequest.OperationType.light_print_waybill, identifyInfoList);
            }
            //击中搜索买家传播报错
            {
                identifyInfoList = new List<AntispamOrderQueryRequest.identifyInfo>();
                identifyInfoList.Add(new AntispamOrderQueryRequest.identifyInfo() { name = "order_id", encrypted = false });
                // batch_download, the default operation of antispamStartThread, reports only
                // order_id.
                dic.Add(AntispamOrderQueryRequest.OperationType.batch_download, identifyInfoList);
            }
            return dic;
        }
        
        /// <summary>
        /// 根据订单将数据分组
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <returns></returns>
        public Dictionary<int, List<long>> GetOrderListByShop(IList<Bill_order> billOrderList)
        {
            // Keys are local Shopid values; each value lists that shop's order codes in input
            // order, duplicates kept, with every letter A removed before conversion, so the string
            // 123A becomes 123 before DataConvert.ToLong runs.
            Dictionary<int, List<long>> keyValueList = new Dictionary<int, List<long>>();
            try
            {
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        //跑分组方法(按店铺)
                        if (keyValueList.ContainsKey(billOrder.Shopid))
                        {
                            keyValueList[billOrder.Shopid].Add(DataConvert.ToLong(billOrder.Ordercode.Replace("A", "")));
                        }
                        else
                        {
                            List<long> tempList = new List<long>();
                            tempList.Add(DataConvert.ToLong(billOrder.Ordercode.Replace("A", "")));
                            keyValueList.Add(billOrder.Shopid, tempList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure, such as a null Ordercode, stops grouping; the partial dictionary
                // built so far is still returned.
                Log.WriteLog("订单按店铺分组报错，" + ex);
            }

            return keyValueList;
        }

        /// <summary>
        /// 将列表进行分组(指定每组数据的长度)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">列表</param>
        /// <param name="blockSize">指定组中数据的长度</param>
        /// <returns>分组后的数据列表</returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Block sizes below 20 are raised to 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            // The input list itself is returned as the single block, not a copy.
            if (blockSize >= list.Count)//当指定的长度大于列表的长度时 直接返回数据
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> blockLists = new List<IList<T>>();
            List<T> tempList = new List<T>();
            int index = -1;
            foreach (T tCode in list)
            {
                tempList.Add(tCode);
                index++;
                // index is the zero-based position; a block closes after every blockSize items,
                // e.g. with blockSize 5000 after positions 4999 and 9999.
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if (tempList.Count > 0)
                    {
                        blockLists.Add(tempList);
                    }
                    tempList = new List<T>();
                }
                // The remainder is added after the last item; when the count is an exact multiple,
                // tempList was just reset and is empty, so no empty block appears, e.g. 10000
                // items with 5000 give exactly two blocks.
                if (index == list.Count - 1 && tempList.Count > 0)
                {
                    blockLists.Add(tempList);
                }
            }
            return blockLists;
        }

        /// <summary>
        /// 获取验证使用的店铺Id
        /// </summary>
        /// <returns></returns>
        private static int GetVerificationShopId()
        {
            // Tries the shops of the current system in order and stops at the first whose order
            // search succeeds, returning its Id, or 0 when none succeeds or there are no shops.
            // Each shop tried costs one remote call.
            return ToolServer.ShopData.GetShopsBySys(SysHelper.CurrSysId).FirstOrDefault(a =>
            {
                DateTime nowTime = DateTime.Now;
                // Unix time in seconds of five minutes ago in UTC, the start of the search window;
                // with Size 1 at most one order is requested.
                TimeSpan flagTime = nowTime.AddMinutes(-5).ToUniversalTime() - new DateTime(1970, 1, 1);
                OrderSearchListRequest olrquest = new OrderSearchListRequest
                {
                    OrderBy = "create_time",
                    Page = 0,
                    Size = 1,
                    CreateTimeStart = (long)flagTime.TotalSeconds,
                    CreateTimeEnd = ToolServer.BaseData.TimeStampToSecondsToLong
                };
                var resultRequest = ToolServer.MELLEDOR.Order.OrderSearchList(olrquest, a.Id);
                // A shop passes when the call returns data and the body does not mention
                // access_token in any letter case.
                return resultRequest != null && resultRequest.Data != null && !resultRequest.Body.ToLower().Contains("access_token");
            })?.Id ?? 0;
        }
    }
}
