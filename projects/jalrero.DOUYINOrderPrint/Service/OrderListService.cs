/*
 * Service layer behind the order list. Most public methods pass straight through to the order DAO
 * or to ToolServer lookups; the rest check orders against remote services for refunds,
 * cancellations, changed receiver addresses and shipping state. These remote checks follow one
 * path: order codes lose the "A" suffix, are grouped by shop and cut into pages, posted as form
 * data through DoPost, and the JSON reply is parsed with Newtonsoft.Json. Several checks fan out
 * to background threads that read a shop field set by the caller and write into result lists or
 * static dictionaries under locks. The caller blocks until a thread counter reaches zero or all
 * wait handles are set before moving on to the next shop, then writes results back through the DAO
 * as SQL batches, saved orders and message records.
 */
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// Public entry points reset instance fields (result lists, _RefundShop, Shop, _waits) at their
    /// start, and worker threads read those fields, so two overlapping runs of the same check on
    /// one instance share that state. _threadCount and the two address dictionaries are static, so
    /// every instance shares them.
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        #region appsecret
        /// <summary>
        /// appsecret
        /// </summary>
        private string appsecret = "YOUR_APP_SECRET";
        #endregion

        /// <summary>
        /// Main order store: nearly every pass-through method and every write-back in the remote
        /// checks goes through it.
        /// </summary>
        private IOrderListDao _dao;
        /// <summary>
        /// Used for OrderStateConvert in GetOrderState, which maps the remote order status to the
        /// local state code.
        /// </summary>
        private IDownloadOfBRINERENDetailDao _Downdao;
        /// <summary>
        /// Used by GetDeliveryOrdersExpressCheck, which raises its IsTurn flag around the paged
        /// logistics update and lowers it afterwards.
        /// </summary>
        private IBillOrderExpressCheckService _billOrderExpressCheckService;
        /// <summary>
        /// Builds the print and logistics indexes for bill orders in CreatePrintIndex and
        /// CreateLogisticsIndex.
        /// </summary>
        private IToolDao _toolDao;
        /// <summary>
        /// Encrypts receiver fields and fetches their masked forms in TradeAddress,
        /// UpdateReceiverMsg and UpdateMismatchEncryptOrder.
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;
        /// <summary>
        /// Supplies the ship-company rows behind GetCompanyIds.
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;
        /// <summary>
        /// Same interface type as _Downdao but injected as its own argument;
        /// UpdateMismatchEncryptOrder uses it to save re-downloaded order details.
        /// </summary>
        private IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao;

        /// <summary>
        /// 当前检查退款的网店
        /// </summary>
        private Sys_shop _RefundShop;

        /// <summary>
        /// 线程等待句柄集合
        /// </summary>
        private List<EventWaitHandle> _waits;

        /// <summary>
        /// 当前检查地址的网店
        /// </summary>
        private Sys_shop Shop;

        /// <summary>
        /// 线程集合
        /// </summary>
        private Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Guards waitDeliveryOrderCodeList, noDeliveryorderCodeList and afterSaleOrderCodeList
        /// while GetOrderState threads add to them, so each contains-then-add pair stays atomic.
        /// </summary>
        private static readonly object _object = new object();
        /// <summary>
        /// Static, so every instance of the service shares it. CheckAddress replaces it at the
        /// start of each call, and StartThreadCheck threads fill it with tag 111 addresses keyed by
        /// order code.
        /// </summary>
        private static Dictionary<string, ChangeAddress> NewdicAddress = new Dictionary<string, ChangeAddress>();
        /// <summary>
        /// Shared in the same way as NewdicAddress but holds tag 105 addresses. Guarded by
        /// _ChangeAddresslock.
        /// </summary>
        private static Dictionary<string, ChangeAddress> ChangedicAddress = new Dictionary<string, ChangeAddress>();
        /// <summary>
        /// Each address dictionary has its own lock, so tag 111 and tag 105 writes from different
        /// threads do not wait on each other.
        /// </summary>
        private static object _NewAddresslock = new object();
        private static object _ChangeAddresslock = new object();

        /// <summary>
        /// Stores each injected dependency without checks. Downdao and downloadOfBRINERENDetailDao
        /// share one interface but fill different fields, as described on the fields above.
        /// </summary>
        public OrderListService(IOrderListDao dao, IDownloadOfBRINERENDetailDao Downdao, IBillOrderExpressCheckService billOrderExpressCheckService, IToolDao toolDao, IShipTemplateDao shipTemplateDao, IEncryptAndDecryptDataDao encryptAndDecryptDataDao, IDownloadOfBRINERENDetailDao downloadOfBRINERENDetailDao)
        {
            _dao = dao;
            _Downdao = Downdao;
            _billOrderExpressCheckService = billOrderExpressCheckService;
            _toolDao = toolDao;
            _shipTemplateDao = shipTemplateDao;
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
            _downloadOfBRINERENDetailDao = downloadOfBRINERENDetailDao;
        }

        #region 检查售后退货订单
        /// <summary>
        /// Both lists are replaced at the start of GetAfterSaleOrders and filled by the worker
        /// threads under _lockOrder. The method returns them once its thread count has dropped to
        /// zero.
        /// </summary>
        private IList<Bill_order> billOrderAfterSaleList;
        private IList<Bill_order> billOrderCancalSaleList;
        private Semaphore semaphore;

        /// <summary>
        /// 异步锁
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Serializes adds to the after-sale and cancel result lists, so the contains-then-add pair
        /// stays atomic across the two worker threads of each page.
        /// </summary>
        private static readonly object _lockOrder = new object();

        /// <summary>
        /// 线程数
        /// </summary>
        private static int _threadCount = 0;

        #region 轮询检测退款msg方法  ApiClient.GetOrderRefundList

        /// <summary>
        /// 检查售后退货订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, out IList<Bill_order> calcalOrderList)
        {
            // Fresh lists on every call, so a call with a null or empty order list still returns
            // empty lists rather than null.
            billOrderAfterSaleList = new List<Bill_order>();
            billOrderCancalSaleList = new List<Bill_order>();
            semaphore = new Semaphore(2, 2);
            if (orderList != null && orderList.Count > 0)
            {
                #region 按店铺分类

                // Groups orders by Shopid, because each remote request carries one shop's key.
                Dictionary<int, IList<Bill_order>> dicOrderList = new Dictionary<int, IList<Bill_order>>();
                foreach (var order in orderList)
                {
                    if (dicOrderList.ContainsKey(order.Shopid))
                    {
                        dicOrderList[order.Shopid].Add(order);
                    }
                    else
                    {
                        dicOrderList.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }

                #endregion

                if (dicOrderList != null && dicOrderList.Count > 0)
                {
                    foreach (var shopId in dicOrderList.Keys)
                    {
                        if (dicOrderList[shopId] != null && dicOrderList[shopId].Count > 0)
                        {
                            #region 调用接口检查订单是否是退款退货

                            // Kept in a field because the worker threads read its Appkey. The wait
                            // loop at the end of this shop stops the field from being overwritten
                            // while threads still use it.
                            _RefundShop = ToolServer.ShopData.GetShopById(shopId);
                            Dictionary<string, IList<Bill_order>> dicOrderListCode = new Dictionary<string, IList<Bill_order>>();

                            // Pages hold at most 99 orders. For example, 250 orders give
                            // Math.Ceiling(250 / 99.00) = 3 pages, covering indexes 0–98, 99–197
                            // and 198–249.
                            double PageCount = Math.Ceiling(dicOrderList[shopId].Count / 99.00);
                            for (int i = 0; i < PageCount; i++)
                            {
                                List<string> listOrderCode = new List<string>();
                                IList<Bill_order> ordermodel = new List<Bill_order>();

                                for (int j = (i * 99); j < (i + 1) * 99; j++)
                                {
                                    if (j >= dicOrderList[shopId].Count)
                                    {
                                        break;
                                    }
                                    // Codes are sent without "A" and de-duplicated. An order
                                    // stored as "123" and one stored as "123A" are sent once as
                                    // "123", while both order objects stay in the page's order
                                    // list.
                                    string ordercode = dicOrderList[shopId][j].Ordercode.Replace("A", "");
                                    if (!listOrderCode.Contains(ordercode))
                                    {
                                        listOrderCode.Add(ordercode);
                                    }
                                    ordermodel.Add(dicOrderList[shopId][j]);
                                }
                                // The serialized code array is both the request payload and the
                                // dictionary key that ties the reply back to its page of orders.
                                string JsonCode = JsonConvert.SerializeObject(listOrderCode);
                                if (!string.IsNullOrEmpty(JsonCode))
                                {
                                    dicOrderListCode.Add(JsonCode, ordermodel);
                                }
                            }
                            foreach (var jsonKey in dicOrderListCode.Keys)
                            {
                                // Each page starts two threads and adds 2 to the counter, so
                                // waiting while the count is 4 or more keeps at most two pages in
                                // flight. DoEvents keeps the message loop running during the wait.
                                while (_threadCount >= 4)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(100);
                                }
                                Dictionary<string, IList<Bill_order>> dicAfterSaleKey = new Dictionary<string, IList<Bill_order>>();
                                dicAfterSaleKey.Add(jsonKey, dicOrderListCode[jsonKey]);
                                // Both threads receive the same one-entry dictionary, and each
                                // only reads it.
                                Thread thread = new Thread(CheckAfterSaleOrders) { IsBackground = true };
                                thread.Start(dicAfterSaleKey);
                                Thread thread2 = new Thread(CheckCancalSaleOrders) { IsBackground = true };
                                thread2.Start(dicAfterSaleKey);
                                // The increment runs under _lockObj because the threads' finally
                                // blocks decrement the same counter under that lock.
                                lock (_lockObj)
                                {
                                    _threadCount = _threadCount + 2;
                                }
                            }

                            // Blocks until every thread for this shop has finished, before the
                            // loop moves on and overwrites _RefundShop.
                            while (_threadCount > 0)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }

                            #endregion
                        }
                    }
                }
            }
            // calcalOrderList receives orders the remote side reported as cancelled. The return
            // value holds orders whose every stored product appears in an after-sale record.
            calcalOrderList = billOrderCancalSaleList;
            return billOrderAfterSaleList;
        }

        /// <summary>
        /// 多线程
        /// </summary>
        /// <param name="obj"></param>
        private void CheckAfterSaleOrders(object obj)
        {
            // Worker started by GetAfterSaleOrders. The argument is a one-entry dictionary: its
            // key is the JSON array of order codes and its value is that page's orders.
            try
            {
                //调用线程传送的数据   
                Dictionary<string, IList<Bill_order>> dicOrders = obj as Dictionary<string, IList<Bill_order>>;

                foreach (var JsonKey in dicOrders.Keys)
                {
                    if (string.IsNullOrEmpty(JsonKey))
                    {
                        continue;
                    }
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    // Reads the shop set by GetAfterSaleOrders. The per-shop wait there keeps this
                    // value fixed while this thread runs.
                    string ShopId = _RefundShop.Appkey;
                    data.Add("shopId", ShopId);
                    data.Add("data", JsonKey);
                    // "refund" asks for after-sale records. CheckCancalSaleOrders sends the same
                    // payload with "cancel".
                    data.Add("method", "refund");
                    // Rebuilt for each request because GetSszgpassword changes with the current
                    // minute.
                    data.Add("renrafenPassword", GetSszgpassword());

                    string str = DoPost("http://douyin.vendor-api.example/api/DouYinGetRefundHandlerV2.ashx", data);

                    // DoPost returns an empty string on any failure. Deserializing that gives
                    // null, so the null check skips the page without logging.
                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (json != null)
                    {
                        // A non-empty errMsg means the request failed. The page is logged and
                        // skipped, so none of its orders enter the result.
                        if (!string.IsNullOrEmpty(json["errMsg"].ToString().Replace("\"", "")))
                        {
                            Renrafen.CommonUtil.Log.WriteLog("过滤售后订单失败!" + json["errMsg"].ToString());
                            continue;
                        }
                        // The data field holds JSON text, so it is turned into a string and parsed
                        // again into an array of records.
                        JArray json_orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(json["data"]));
                        if (json_orders != null && json_orders.Count > 0)
                        {
                            Dictionary<string, IList<string>> DicOrders = new Dictionary<string, IList<string>>();
                            for (int i = 0; i < json_orders.Count; i++)
                            {
                                string _OrderCode = json_orders[i]["OrderCode"].ToString().Replace("\"", "").Trim();
                                string _ChaildOrderCode = json_orders[i]["ChildOrderCode"].ToString().Replace("\"", "").Trim();
                                // A substring test on the serialized array: records for orders
                                // outside this page are dropped.
                                if (!JsonKey.Contains(_OrderCode))
                                {
                                    continue;
                                }
                                // An empty or "0" child code marks an after-sale on the whole
                                // order. The order code is then used as the child code, so it
                                // matches only products whose ChildOrderCode equals that order
                                // code.
                                if (string.IsNullOrEmpty(_ChaildOrderCode) || _ChaildOrderCode == "0")
                                {
                                    _ChaildOrderCode = _OrderCode;
                                }
                                // Builds a map from each order code to every child code the reply
                                // listed for it, repeats included.
                                if (DicOrders.ContainsKey(_OrderCode))
                                {
                                    DicOrders[_OrderCode].Add(_ChaildOrderCode);
                                }
                                else
                                {
                                    IList<string> _ChildOrderCode = new List<string>();
                                    _ChildOrderCode.Add(_ChaildOrderCode);
                                    DicOrders.Add(_OrderCode, _ChildOrderCode);
                                }
                            }
                            if (DicOrders != null && DicOrders.Count > 0)
                            {
                                foreach (var afterSaleKey in DicOrders.Keys)
                                {
                                    // The cast relies on the page list being the List<Bill_order>
                                    // created in GetAfterSaleOrders. Codes are compared with "A"
                                    // removed, and the first matching stored order is taken.
                                    Bill_order _Order = (dicOrders[JsonKey] as List<Bill_order>).Find(p => p.Ordercode.Replace("A", "") == afterSaleKey);
                                    // Products come from the local database, not from the reply,
                                    // so an order with no stored products is never flagged.
                                    IList<Bill_orderProduct> product = _dao.GetOrderProductListByOrderCode(afterSaleKey);
                                    if (product != null && product.Count > 0)
                                    {
                                        // Stays true only if each stored product's ChildOrderCode
                                        // appears among the reply's child codes. For example,
                                        // products C1 and C2 with reply codes [C1] give false;
                                        // [C1, C2] give true.
                                        bool isAll = true;
                                        IList<string> listchildOrderCode = DicOrders[afterSaleKey];
                                        foreach (var item in product)
                                        {
                                            if (!listchildOrderCode.Contains(item.ChildOrderCode))
                                            {
                                                isAll = false;
                                            }
                                        }
                                        if (isAll)
                                        {
                                            lock (_lockOrder)
                                            {
                                                // _Order is null when no stored code matches after
                                                // removing "A". An order already in the list is not
                                                // added again.
                                                if (_Order != null && !billOrderAfterSaleList.Contains(_Order))
                                                {
                                                    billOrderAfterSaleList.Add(_Order);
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
            catch (Exception e)
            {
                // Exceptions are only logged, so the finally block still releases this thread's
                // share of the counter.
                Renrafen.CommonUtil.Log.WriteLog("检查售后订单失败,原因：" + e.ToString());
            }
            finally
            {
                // Must run on every path; otherwise the wait loops in GetAfterSaleOrders never
                // reach their exit condition.
                lock (_lockObj)
                {
                    _threadCount--;
                }
                // Runs after the counter has been released, ending this worker thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 多线程
        /// </summary>
        /// <param name="obj"></param>
        private void CheckCancalSaleOrders(object obj)
        {
            // Same request flow as CheckAfterSaleOrders, with method "cancel". Every returned
            // order that belongs to the page is collected, without any per-product check.
            try
            {
                //调用线程传送的数据   
                Dictionary<string, IList<Bill_order>> dicOrders = obj as Dictionary<string, IList<Bill_order>>;

                foreach (var JsonKey in dicOrders.Keys)
                {
                    if (string.IsNullOrEmpty(JsonKey))
                    {
                        continue;
                    }
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    string ShopId = _RefundShop.Appkey;
                    data.Add("shopId", ShopId);
                    data.Add("data", JsonKey);
                    data.Add("method", "cancel");
                    data.Add("renrafenPassword", GetSszgpassword());
                    string str = DoPost("http://douyin.vendor-api.example/api/DouYinGetRefundHandlerV2.ashx", data);

                    JObject json = (JObject)JsonConvert.DeserializeObject(str);
                    if (json != null)
                    {
                        if (!string.IsNullOrEmpty(json["errMsg"].ToString().Replace("\"", "")))
                        {
                            Renrafen.CommonUtil.Log.WriteLog("过滤取消订单失败!" + json["errMsg"].ToString());
                            continue;
                        }
                        JArray json_orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(json["data"]));
                        if (json_orders != null && json_orders.Count > 0)
                        {
                            for (int i = 0; i < json_orders.Count; i++)
                            {
                                // Substring filter on the page's JSON key, as in
                                // CheckAfterSaleOrders.
                                if (JsonKey.Contains(json_orders[i]["OrderCode"].ToString().Replace("\"", "")))
                                {
                                    // Matching appends "A" to the returned code and compares
                                    // exactly. Only stored orders whose Ordercode is that code
                                    // plus "A" are collected, so a stored "123" is not matched by
                                    // a returned "123".
                                    Bill_order _Order = (dicOrders[JsonKey] as List<Bill_order>).Find(p => p.Ordercode == json_orders[i]["OrderCode"].ToString().Replace("\"", "").Trim() + "A");
                                    if (_Order != null)
                                    {
                                        lock (_lockOrder)
                                        {
                                            if (!billOrderCancalSaleList.Contains(_Order))
                                            {
                                                billOrderCancalSaleList.Add(_Order);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("检查取消订单失败,原因：" + e.ToString());
            }
            finally
            {
                // Released on every path, for the same reason as in CheckAfterSaleOrders.
                lock (_lockObj)
                {
                    _threadCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 请求接口，POST表单参数
        /// </summary>
        /// <returns></returns>
        public static string DoPost(string url, Dictionary<string, string> parameters)
        {
            // Posts the parameters as a form body and returns the response text. Any exception,
            // including a timeout or an HTTP error status raised by GetResponse, yields an empty
            // string, which callers treat as no data.
            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // BuildQuery skips empty names and values, so a parameter with an empty value is
                // not sent at all.
                string query = BuildQuery(parameters);

                postData = Encoding.UTF8.GetBytes(query);


                // The body is written and the stream closed before GetResponse sends the request
                // and waits for the reply.
                Stream writer = req.GetRequestStream();
                writer.Write(postData, 0, postData.Length);
                writer.Close();
                writer.Dispose();

                string result;
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                // Falls back to UTF-8 when the response declares no charset.
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encod = Encoding.GetEncoding(charset);

                result = GetResponseAsString(rsp, encod);

                return result;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 如果不是日志确认过，不要任意调整
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            // Joins name=value pairs with & in the dictionary's enumeration order, and values go
            // in unencoded. For example, shopId=k1 and data=["1"] become shopId=k1&data=["1"].
            StringBuilder query = new StringBuilder();
            bool hasParam = false;
            foreach (var kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // Puts & only between pairs that were written, so a skipped entry leaves no
                    // stray separator.
                    if (hasParam)
                    {
                        query.Append("&");
                    }
                    query.Append(name);
                    query.Append("=");
                    string encodedValue = null;
                    encodedValue = value;
                    query.Append(encodedValue);
                    hasParam = true;
                }
            }

            return query.ToString();
        }

        /// <summary>  
        /// 创建Web访问对象 
        /// </summary>  
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            // Keep-alive request with a 10000 ms timeout, which applies to both GetRequestStream
            // and GetResponse.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 10000;
            return req;
        }

        /// <summary>  
        /// 把响应流转换为文本。
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            // Reads the whole body with the given encoding. The finally block closes the reader,
            // the stream and the response even when reading throws, so the response cannot be
            // reused afterwards.
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }

        /// <summary>
        /// http请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            // At most four attempts: count runs from 0 through 3 and is raised in finally on every
            // pass, including after continue.
            int count = 0;
            string str = "";

            while (count <= 3)
            {
                HttpWebResponse res = null;
                Stream stream = null;
                StreamReader sr = null;
                string result = "";
                try
                {
                    // ServicePointManager settings are process-wide, so assigning the callback
                    // here makes every later HttpWebRequest in the process use
                    // CheckValidationResult too.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    HttpWebRequest req = UrlUtil.GetHttpWebRequest(url);
                    req.Method = "GET";
                    req.KeepAlive = false;
                    res = (HttpWebResponse)req.GetResponse();
                    stream = res.GetResponseStream();
                    sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
                    result = sr.ReadToEnd();
                    // Parsing comes before the empty check. A body that is not a JSON object
                    // throws, is logged and triggers the next attempt at once. An empty body
                    // parses to null and waits one second before retrying.
                    JObject json = (JObject)JsonConvert.DeserializeObject(result);
                    if (!string.IsNullOrEmpty(result))
                    {
                        str = result;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                }
                catch (Exception e)
                {
                    Renrafen.CommonUtil.Log.WriteLog(e);
                    continue;
                }
                finally
                {
                    count++;
                    if (sr != null) { sr.Close(); sr.Dispose(); }
                    if (stream != null) { stream.Close(); stream.Dispose(); }
                    if (res != null) { res.Close(); }
                }
            }

            // Empty string when every attempt failed.
            return str;
        }

        // 仅接受校验通过的证书
        public static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // Accepts a certificate only when there are no SslPolicyErrors, so a name mismatch or
            // chain error fails the TLS handshake.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 获得SszgpassWord
        /// </summary>
        /// <returns></returns>
        public static string GetSszgpassword()
        {
            // The result is a fixed prefix followed by the minutes elapsed since midnight on the
            // ToolServer clock. At 10:30:15 that is 630.25, formatted with the current culture, so
            // the value changes from minute to minute.
            string sszgpassword = "YOUR_PASSWORD_PREFIX";
            // Midnight is found by formatting the clock's date and parsing it back with a zero
            // time.
            DateTime sNow = DateTime.Parse(ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan diff2 = ToolServer.Taobao.TaobaoTime.Subtract(sNow); sszgpassword += diff2.TotalMinutes.ToString();
            return sszgpassword;
        }
        #endregion
        #endregion

        #region 订单列表白蓝上方的店铺选项卡
        /// <summary>
        /// 订单列表白蓝上方的店铺选项卡
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Shops for the current system, with an extra "all shops" entry of value "0" inserted
            // at index 0.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            list.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return list;
        }

        /// <summary>
        /// 获取所有网店
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }
        #endregion

        #region 获取所有物流公司

        /// <summary>
        /// 获取所有物流公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Maps each ship company to a Bean whose Value is the id as text and whose Name is the
            // company name. A null source list gives an empty result.
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList <Bean> list = new List<Bean>();
            if (shipCompanyList != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany company in shipCompanyList)
                {
                    bean = new Bean();
                    bean.Value = company.Id.ToString();
                    bean.Name = company.Name;
                    list.Add(bean);
                }
            }
            return list;
        }

        #endregion

        #region 获取订单详情
        /// <summary>
        /// 获取订单详情页面初始化信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>date.Orders：订单信息，date.ProvinceList：省份，date.ExpressCompanyList：物流公司，date.LogisticsCompanies：内设物流公司</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }
        #endregion

        #region 保存订单详情
        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);

        }

        /// <summary>
        /// 批量保存订单修改
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public void SaveOrderListDetail(IList<Bill_order> list)
        {
            // Saves the whole list in one DAO call. CheckAddress uses the same DAO method for
            // orders it auto-updates.
            _dao.SaveListOrderDetail(list);

        }
        #endregion

        #region 根据物流单号获取订单详情

        /// <summary>
        /// 根据物流单号获取订单详情
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
        #endregion

        #region 保存商品简称
        /// <summary>
        /// 保存商品简称
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }
        #endregion

        #region 保存商品详情
        /// <summary>
        /// 保存商品详情
        /// </summary>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }
        #endregion

        #region 根据搜索条件获取订单列表数据
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="orderListSearchCondition">搜索条件</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 根据搜索条件获取分页数据
        /// </summary>
        /// <param name="highSearchCondition">搜索条件</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }
        #endregion

        #region 批量弃用订单
        /// <summary>
        /// 批量将订单改成弃用状态
        /// </summary>
        /// <param name="codeList">编号集合</param>
        /// <returns></returns>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList); 
        }
        #endregion

        #region 批量恢复订单
        /// <summary>
        /// 批量将订单改成正常状态
        /// </summary>
        /// <param name="codeList">编号集合</param>
        /// <returns></returns>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList); 
        }
        #endregion

        #region 获取省份
        /// <summary>
        /// 获取省份对应的列表
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            // Parent id 0 selects the top level of the district tree for the given system. Each
            // entry becomes a Bean of district name and id text, and a null lookup gives an empty
            // list.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict town in districtList)
                {
                    bean = new Bean();
                    bean.Name = town.District;
                    bean.Value = town.Id.ToString();

                    list.Add(bean);
                }
            }
            return list;
        }
        #endregion

        #region 根据省份id获取支持城市
        /// <summary>
        /// 根据省份id获取支持城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            // Same mapping as GetProvince, one level down: the children of provinceId.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
                if (districtList != null)
                {
                    foreach (Sys_sysDistrict city in districtList)
                    {
                        bean = new Bean();
                        bean.Name = city.District;
                        bean.Value = city.Id.ToString();

                        list.Add(bean);
                    }
                }
                return list;
            }
        #endregion

        #region 根据市id获取所有区
        /// <summary>
        /// 根据市id获取所有区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            // Same mapping again, for the children of cityId.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict district in districtList)
                {
                    bean = new Bean();
                    bean.Name = district.District;
                    bean.Value = district.Id.ToString();

                    list.Add(bean);
                }
            }
            return list;
        }
        #endregion

        #region 物流订阅
        /// <summary>
        /// 物流订阅
        /// </summary>
        /// <param name="logistisctNo"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The query URL comes from configuration, with a built-in default. The company code
            // and the tracking number are appended to it.
            string apiUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company or an empty URL returns an empty list and leaves message
            // unchanged.
            if (shipCompany == null || String.IsNullOrEmpty(apiUrl))
            {
                return new List<DeliveryDetails>();
            }
            string code=shipCompany.Code;
            // The final URL is the configured base, then the company's Code, then "&postid=" and
            // the tracking number.
            apiUrl=apiUrl+code+ "&postid=" + logistisctNo;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiUrl);
            var response = (HttpWebResponse)request.GetResponse();
            var myResponseStream = response.GetResponseStream();
            var myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myStreamReader.Dispose();
            myResponseStream.Close();
            string str = retString;
            IList<DeliveryDetails> detailsLists = new List<DeliveryDetails>();
            PackageDeliveryInfo packageDeliveryInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<PackageDeliveryInfo>(str);
            // Only a message of "ok" fills the list and copies that message out. Any other reply
            // yields an empty list and leaves message unchanged.
            if (packageDeliveryInfo.message == "ok")
            {
                message = packageDeliveryInfo.message;
                foreach (var item in packageDeliveryInfo.data)
                {
                    // Each data item is parsed again as DeliveryDetails, and only time, context
                    // and ftime are copied into a fresh object.
                    DeliveryDetails details = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails d = new DeliveryDetails();
                    d.time = details.time;
                    d.context = details.context;
                    d.ftime = details.ftime;
                    detailsLists.Add(d);
                }
            }
            return detailsLists;
        }
        #endregion

        #region 根据订单号获取订单列表包含收件人加密密文信息

        /// <summary>
        /// 根据订单号获取订单列表包含收件人加密密文信息，只需要已下载的订单信息
        /// </summary>
        /// <param name="orderCodes">订单号集合（例如：11111,1112232）</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // UpdateMismatchEncryptOrder uses this to reload receiver fields after saving
            // re-downloaded details.
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }
        #endregion

        #region 获取订单的所有商品
        /// <summary>
        /// 获取订单的所有商品
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>所有商品</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }
        #endregion

        #region 设置订单物流或配货打印状态

        /// <summary>
        /// 设置订单物流或配货打印状态
        /// </summary>
        /// <param name="orderIdList">订单id集合</param>
        /// <param name="isPrinted"></param>
        /// <param name="isLogistisc"></param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return  _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }
        #endregion

        #region 根据订单id获取订单详情
        /// <summary>
        /// 根据订单id获取订单详情
        /// </summary>
        /// <param name="id">订单id</param>
        /// <returns>订单详情</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }
        #endregion

        #region 更新订单
        /// <summary>
        /// 更新订单对象数据表
        /// </summary>
        /// <param name="bill_order">要更新的对象</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }
        #endregion

        #region 根据订单Id获取 原始订单信息含OrderId,Receiverdistrict,ReceiverAddressDetail,ReceiverName,ReceiverMobile

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }
        #endregion

        #region 订单统一列表
        /// <summary>
        /// 订单统一列表
        /// </summary>
        /// <param name="shopId">网店shopId</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }
        #endregion

        #region  根据状态加载数据
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();           
        }

        /// <summary>
        /// 加载打印数据
        /// </summary>
        /// <param name="printTime">打印时间</param>
        /// <param name="printIndex">打印时间</param>
        /// <returns>订单列表35个字段包含子订单id</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }
        #endregion

        #region 获取打印订单列表 国际小包

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }
        #endregion

        #region 获取订单历史总数
        /// <summary>
        /// 获取订单历史总数
        /// </summary>
        /// <param name="totalCount">总数，包括所有订单</param>
        /// <param name="monthCount">该月订单总数</param>
        /// <returns></returns>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts come back through the ref parameters, so whatever values the caller
            // passes in are handed on to the DAO.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }
        #endregion

        #region 获取总页数
        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="orderListSearchCondition">搜索条件</param>
        /// <param name="orderCount">订单总数</param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Returns the page count and, through orderCount, the total number of matching orders,
            // both taken from the DAO.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }
        #endregion

        #region 订单状态转换
        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="state">接口订单状态</param>
        /// <returns></returns>
        private int OrderStateConvert(int state)
        {
            // Maps remote status codes to local state codes: 1→0, 2→1, 3→2, 4→4, 5→3, 6/7/8→5,
            // 21→6, and anything else→0. For example, 5 yields 3, so remote 4 and 5 swap order
            // locally.
            switch (state)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 4;
                case 5:
                    return 3;
                case 6:
                case 7:
                case 8:
                    return 5;
                case 21:
                    return 6;
                default:
                    return 0;
            }
        }
        #endregion

        #region  忽略测试数据
        public void DelOrder()
        {
            _dao.DelOrder();
        }
        #endregion

        #region 设置发货状态
        /// <summary>
        /// 设置发货状态
        /// </summary>
        /// <param name="Arr">订单id集合</param>
        /// <param name="IsDelivery">是否发货</param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _dao.SetDeliveryState(Arr, IsDelivery);
        }
        #endregion

        #region 更新并获取库存状态
        private IList<string> waitDeliveryOrderCodeList;//要发货订单
        private IList<string> noDeliveryorderCodeList;//未下架订单
        private IList<string> afterSaleOrderCodeList;//售后订单

        #region
        /// <summary>
        /// 获取要发货订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<string>> GetOrdersList()
        {
            // If MultiThreadExecution is already running on this instance, waits in 200 ms steps
            // while pumping messages, then starts a run of its own.
            while(_isRunNow)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
            // Fills the three result lists synchronously, so they are read only after every worker
            // thread has signalled.
            MultiThreadExecution();
            Dictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
            if (waitDeliveryOrderCodeList != null && waitDeliveryOrderCodeList.Count > 0)
            {
                // Keys are local state codes, and after-sale orders use the literal 7. Empty lists
                // are left out, so when no orders qualify the dictionary is empty.
                dic.Add((int)DbEntity.OrderState.WaitDelivery, waitDeliveryOrderCodeList);
            }
            if (noDeliveryorderCodeList != null && noDeliveryorderCodeList.Count > 0)
            {
                dic.Add((int)DbEntity.OrderState.NoDelivered, noDeliveryorderCodeList);
            }
            if (afterSaleOrderCodeList != null && afterSaleOrderCodeList.Count > 0)
            {
                dic.Add(7, afterSaleOrderCodeList);
            }
            return dic;
        }

        #region 多线程

        /// <summary>
        /// 多线程
        /// </summary>
        private void MultiThreadExecution()
        {
            // Set before the work starts and cleared in finally, so callers waiting in
            // GetOrdersList resume even when this run throws.
            _isRunNow = true;
            try
            {
            // The result lists are replaced on each run. GetOrderState threads add to these same
            // instances under _object.
            waitDeliveryOrderCodeList = new List<string>();
            noDeliveryorderCodeList = new List<string>();
            afterSaleOrderCodeList = new List<string>();
            // Pending order codes grouped by shop id. Shops are processed one at a time.
            IDictionary<int, IList<string>> dic = _dao.GetWaiDeliveryOrders();
            if (dic != null && dic.Count > 0)
            {
                foreach (int key in dic.Keys)
                {
                    List<EventWaitHandle> waitHandles = new List<EventWaitHandle>();
                    if (dic[key] != null && dic[key].Count > 0)
                    {
                        // More than two codes are split by index parity across two threads. For
                        // example, five codes give list1 with indexes 0, 2 and 4 and list2 with
                        // indexes 1 and 3; two or fewer codes go to a single thread.
                        if (dic[key].Count > 2)
                        {
                            IList<string> list1 = new List<string>();
                            IList<string> list2 = new List<string>();
                            for (int j = 0; j < dic[key].Count; j++)
                            {
                                if (j % 2 == 0)
                                {
                                    list1.Add(dic[key][j]);
                                }
                                else if (j % 2 == 1)
                                {
                                    list2.Add(dic[key][j]);
                                }
                            }
                            if (list1.Count > 0)
                            {
                                // Each thread gets its own ManualResetEvent, passed as the key of
                                // its work dictionary. GetOrderState sets it when the thread
                                // finishes.
                                ManualResetEvent EWH1 = new ManualResetEvent(false);
                                waitHandles.Add((EventWaitHandle)EWH1);
                                IDictionary<int, IList<string>> dicOne = new Dictionary<int, IList<string>>();
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> dicThread = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                dicOne.Add(key, list1);
                                dicThread.Add((EventWaitHandle)EWH1, dicOne);
                                Thread thread1 = new Thread(GetOrderState) { IsBackground = true };
                                thread1.Start(dicThread);
                            }
                            if (list2.Count > 0)
                            {
                                ManualResetEvent EWH2 = new ManualResetEvent(false);
                                waitHandles.Add((EventWaitHandle)EWH2);
                                IDictionary<int, IList<string>> dicTwo = new Dictionary<int, IList<string>>();
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> dicThread = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                dicTwo.Add(key, list2);
                                dicThread.Add((EventWaitHandle)EWH2, dicTwo);
                                Thread thread2 = new Thread(GetOrderState) { IsBackground = true };
                                thread2.Start(dicThread);
                            }
                        }
                        else
                        {
                            ManualResetEvent EWH1 = new ManualResetEvent(false);
                            waitHandles.Add((EventWaitHandle)EWH1);
                            IDictionary<int, IList<string>> dicOne = new Dictionary<int, IList<string>>();
                            Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> dicThread = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                            dicOne.Add(key, dic[key]);
                            dicThread.Add((EventWaitHandle)EWH1, dicOne);
                            Thread thread1 = new Thread(GetOrderState) { IsBackground = true };
                            thread1.Start(dicThread);
                        }
                        // Blocks until this shop's threads have signalled, so shops are checked
                        // one after another.
                        WaitAllThreadListClose(waitHandles);
                    }
                }
            }
            }
            finally
            {
                _isRunNow = false;
            }
        }
        #endregion

        /// <summary>
        /// 判断是否重复执行
        /// </summary>
        private  bool _isRunNow = false;

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="obj">网店id集合</param>
        public  void GetOrderState(object obj)
        {
            // Worker for MultiThreadExecution. The argument maps one wait handle to a shop id and
            // its order codes; each code is looked up through RepeatCallInterface and filed into
            // one of the three result lists.
            try
            {
                string processname = Process.GetCurrentProcess().ProcessName;
                //调用线程传送的数据   
                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> dic = obj as Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>;
                #region 循环
                foreach (EventWaitHandle key in dic.Keys)
                {
                    try
                    {
                        #region 调用网上店接口
                        IList<string> ordercodes = new List<string>();
                        IDictionary<int, IList<string>> ordercodes1 = dic[key];
                        if (ordercodes1 != null && ordercodes1.Count > 0)
                        {
                            foreach (int _key in ordercodes1.Keys)
                            {
                                try
                                {
                                    ordercodes = ordercodes1[_key];
                                    if (ordercodes != null && ordercodes.Count > 0)
                                    {
                                        foreach (string ordercode in ordercodes)
                                        {
                                            try
                                            {
                                                // Retries up to three times, and the result may
                                                // still carry an error code or be null.
                                                JALDATRO.Response.NewOrderDetailResponse response = RepeatCallInterface(ordercode, _key);
                                                if (response != null)
                                                {
                                                    if (response.Code != null && response.Code != "0")
                                                    {
                                                        // Error code "30003" stops querying the rest of this
                                                        // shop's codes in this thread. Other error codes are
                                                        // only logged, and the next code is tried.
                                                        if (response.Code == "30003")
                                                        {
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            Log.WriteLog("response.message:" + response.message);
                                                        }
                                                    }
                                                    else if (response.Data != null && response.Data.ShopOrderDetail != null && response.Data.ShopOrderDetail.sku_order_list != null)
                                                    {
                                                        JALDATRO.Response.OrderData orderData = response.Data;
                                                        #region 将网上店订单格式转换成数据库格式
                                                        // Converts the remote order_status through _Downdao,
                                                        // with 0 as the second argument.
                                                        int _state = _Downdao.OrderStateConvert(DataConvert.ToInt(orderData.ShopOrderDetail.order_status), 0);
                                                        DateTime initTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                                                        // exp_ship_time is in Unix seconds. The epoch is
                                                        // first turned into local time, so a value of 86400
                                                        // lands one day after that local epoch.
                                                        DateTime time = initTime.AddSeconds(DataConvert.ToDouble(orderData.ShopOrderDetail.exp_ship_time));//秒数转换成日期

                                                        IList<JALDATRO.Response.SkuOrderList> skuOrderLists = (IList<JALDATRO.Response.SkuOrderList>)orderData.ShopOrderDetail.sku_order_list;
                                                        #region 售后
                                                        if (skuOrderLists != null)
                                                        {
                                                            int itemCount = 0;
                                                            int aftersaleCount = 0;
                                                            foreach (JALDATRO.Response.SkuOrderList origingsaleSkuOrderList in skuOrderLists)
                                                            {
                                                                #region 退货状态

                                                                // Each unit of each SKU is counted once, so a SKU
                                                                // with item_num 3 adds 3 to itemCount.
                                                                for (int i = 0; i < origingsaleSkuOrderList.item_num; i++)
                                                                {
                                                                    itemCount++;
                                                                    int refundstate = 0;
                                                                    // after_sale_status above 0, other than 28 and 29,
                                                                    // gives refundstate 2 and counts as after-sale; 0 or
                                                                    // below gives -1; 28 or 29 gives 5 and does not
                                                                    // count. For example, SKUs with item_num 2 (status
                                                                    // 6) and 1 (status 0) give itemCount 3 and
                                                                    // aftersaleCount 2.
                                                                    if (DataConvert.ToInt(origingsaleSkuOrderList.after_sale_info.after_sale_status) > 0 && DataConvert.ToInt(origingsaleSkuOrderList.after_sale_info.after_sale_status) != 28 && DataConvert.ToInt(origingsaleSkuOrderList.after_sale_info.after_sale_status) != 29)
                                                                    {
                                                                        refundstate = 2;
                                                                    }
                                                                    else if (DataConvert.ToInt(origingsaleSkuOrderList.after_sale_info.after_sale_status) <= 0)
                                                                    {
                                                                        refundstate = -1;
                                                                    }
                                                                    else
                                                                    {
                                                                        refundstate = 5;
                                                                    }
                                                                    if (refundstate != 5 && refundstate > 0)
                                                                    {
                                                                        aftersaleCount++;
                                                                    }
                                                                }
                                                                #endregion
                                                            }
                                                            // The order switches to RequireRefundRefund only
                                                            // when the two counts are equal. In the example
                                                            // above it keeps its converted state.
                                                            if (aftersaleCount == itemCount)
                                                            {
                                                                _state = (int)DbEntity.OrderState.RequireRefundRefund;
                                                            }
                                                        }
                                                        #endregion
                                                        #endregion
                                                        lock (_object)
                                                        {
                                                            // time1 is 24 hours ago and time2 is 168 hours (7
                                                            // days) ago; together they bound the no-delivery
                                                            // window.
                                                            DateTime time1 = DateTime.Now.AddHours(-24);
                                                            DateTime time2 = DateTime.Now.AddHours(-168);
                                                            // Checks run in order: waiting or packaged first,
                                                            // then the two refund states, then the ship-time
                                                            // window. The Contains checks keep each code at most
                                                            // once per list.
                                                            if (_state == (int)DbEntity.OrderState.WaitDelivery || _state == (int)DbEntity.OrderState.Packaged)
                                                            {
                                                                if (!waitDeliveryOrderCodeList.Contains(ordercode))
                                                                {
                                                                    waitDeliveryOrderCodeList.Add(ordercode);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (_state == (int)DbEntity.OrderState.RequireRefundRefund || _state == (int)DbEntity.OrderState.RequireRefund)
                                                                {
                                                                    if (!afterSaleOrderCodeList.Contains(ordercode))
                                                                    {
                                                                        afterSaleOrderCodeList.Add(ordercode);
                                                                    }
                                                                }
                                                                else if (DateTime.Compare(time, time2) > 0 && DateTime.Compare(time1, time) > 0)
                                                                {
                                                                    // Reached only when the expected ship time lies
                                                                    // strictly between 168 and 24 hours ago. A time 30
                                                                    // hours ago qualifies; one 10 hours or 8 days ago
                                                                    // does not.
                                                                    if (!noDeliveryorderCodeList.Contains(ordercode))
                                                                    {
                                                                        noDeliveryorderCodeList.Add(ordercode);
                                                                    }
                                                                }
                                                            }
                                                        }


                                                    }
                                                }
                                                else
                                                {
                                                    Log.WriteLog("获取订单状态出错");
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Log.WriteLog("获取订单状态出错，原因：" + e?.ToString());
                                                // An exception on one code is logged and ends the
                                                // loop over this shop's remaining codes in this
                                                // thread.
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.WriteLog(e);
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e);
                        break;
                    }
                    // Signals the handle this thread was given, so WaitAllThreadListClose can
                    // return.
                    key.Set();
                }
                #endregion
                return;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return;
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 重复调用接口
        /// </summary>
        /// <param name="ordercode">订单号</param>
        /// <param name="shopId">网店id</param>
        /// <returns></returns>
        public JALDATRO.Response.NewOrderDetailResponse RepeatCallInterface(string ordercode, int shopId)
        {
            JALDATRO.Request.NewOrderDetailRequest request = new JALDATRO.Request.NewOrderDetailRequest();
            // The remote lookup takes the order id without the "A" suffix.
            request.OrderId = ordercode.Replace("A", "");
            JALDATRO.Response.NewOrderDetailResponse response = new JALDATRO.Response.NewOrderDetailResponse();
            // Up to three calls. A non-null response with a null or "0" Code ends the loop after a
            // 50 ms pause; an error code is logged and retried, and a null response is retried
            // without logging, each after 100 ms.
            for (int j = 0; j < 3; j++)
            {
                Application.DoEvents();
                response = ToolServer.MELLEDOR.Order.NewOrderDetail(request, shopId);
                if (response != null)
                {
                    if (response.Code != null && response.Code != "0")
                    {
                        Log.WriteLog("response.message:" + response.message);
                    }
                    else
                    {
                        Thread.Sleep(50);
                        break;
                    }
                }
                Thread.Sleep(100);
            }
            // Returns the last response, which is null or still carries an error code when every
            // attempt failed.
            return response;
        }

        /// <summary>
        /// 多线程方法结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so longer lists are waited on in
            // chunks of 64, one chunk after another. A null or empty list returns at once.
            Dictionary<int, List<EventWaitHandle>> dicList = new Dictionary<int, List<EventWaitHandle>>();
            if (waits != null && waits.Count > 0)
            {
                if ((waits.Count / 64) > 0)
                {
                    // For example, 150 handles give m = 2 full chunks (indexes 0–63 and 64–127)
                    // and n = 22 left over (128–149), stored under key m + 1 = 3.
                    int m = waits.Count / 64;
                    int n = 0;
                    for (int i = 0; i < m; i++)
                    {
                        List<EventWaitHandle> _waits = new List<EventWaitHandle>();
                        int num1 = 0;
                        for (int j = i * 64; j < (i + 1) * 64; j++)
                        {
                            _waits.Add(waits[j]);
                            num1++;
                        }
                        dicList.Add(i, _waits);
                    }
                    if (waits.Count % 64 > 0)
                    {
                        n = waits.Count - m * 64;
                    }
                    if (n > 0)
                    {
                        List<EventWaitHandle> _waits = new List<EventWaitHandle>();
                        int num2 = 0;
                        for (int k = 0; k < n; k++)
                        {
                            _waits.Add(waits[(m * 64) + k]);
                            num2++;
                        }
                        dicList.Add(m + 1, _waits);
                    }
                    foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in dicList)
                    {
                        if (kvp.Value.Count > 0)
                        {
                            WaitHandle[] _waits = kvp.Value.ToArray();
                            WaitHandle.WaitAll(_waits);
                        }
                    }
                }
                else
                {
                    // Fewer than 64 handles are waited on in a single call.
                    WaitHandle[] _waits = waits.ToArray();
                    WaitHandle.WaitAll(_waits);
                }
            }
        }

        #endregion

        /// <summary>
        /// 验证是否下载了配送信息
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            int pageIndex = 0;
            int totalCount = 0;
            string message = string.Empty;
            IList<string> list = new List<string>();
            // The first page is read before the total is known, and the total comes back through
            // ref totalCount.
            IList<Bill_order> list1 = _dao.GetOrderList(1, ref totalCount, true);
            if (totalCount > 0)
            {
                // Pages hold 10000 orders. A total of 25001 gives 2 full pages plus one partial
                // page, so pages 1 to 3 are processed, with page 1 reused from the first call.
                pageIndex = totalCount / 10000;
                if ((totalCount % 10000) > 0)
                {
                    pageIndex++;
                }
                for (int i = 1; i <= pageIndex; i++)
                {
                    if (i >= 2)
                    {
                        list1 = _dao.GetOrderList(i, ref totalCount, true);
                    }
                    // IsTurn is raised while each page goes through UpdateLogisticsMessage, and
                    // lowered once after the loop.
                    _billOrderExpressCheckService.IsTurn = true;
                    _billOrderExpressCheckService.UpdateLogisticsMessage(list1, ref message);
                    // Codes are collected only when the update left message empty. ExpressState
                    // above -1 selects the orders, each code at most once.
                    if (list1 != null && list1.Count > 0 && string.IsNullOrEmpty(message))
                    {
                        foreach (var item in list1)
                        {
                            if (item.ExpressState > -1 && !list.Contains(item.Ordercode))
                            {
                                list.Add(item.Ordercode);
                            }
                        }
                    }
                }
            }
            _billOrderExpressCheckService.IsTurn = false;
            return list;
        }
        #endregion

        #region 根据订单商品获取订单

        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _dao.GetOrderProduct(OrderCode);
        }

        public void SavelogisticsBySql(List<string> sqls)
        {
            // Hands the caller-built statements to the DAO unchanged.
            _dao.SavelogisticsBySql(sqls);
        }
        #endregion

        #region 批量执行SQL
        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            // Overload without the second argument. The checks in this class call the two-argument
            // form with false instead.
            _dao.TransactionExecuteNonQuery(sqls);
        }
        #endregion

        #region 创建索引
        /// <summary>
        /// 创建索引
        /// </summary>
        public void CreatePrintIndex()
        {
            _toolDao.InsertPrintIndexForBillOrder();
        }

        /// <summary>
        /// 创建物流索引
        /// </summary>
        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }
        #endregion

        #region 快递分拣策略
        /// <summary>
        /// 获取地区id和物流公司id
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取快递分拣策略中的物流公司
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            // Layout of the list: first a header entry of value "-1", whose text depends on
            // whether any strategy rows exist; then one entry per configured company that still
            // resolves to a named ship company; last an entry of value "-2" for orders without a
            // strategy.
            List<Bean> list = new List<Bean>();
            DataTable table = _shipTemplateDao.GetCompanyIds();
            string title = string.Empty;
            if (table != null && table.Rows.Count > 0)
            {
                title = "快递分拣策略查询";
            }
            else
            {
                title = "请先设置快递分拣策略";
            }
            Bean firstBean = new Bean();
            firstBean.Name = title;
            firstBean.Value = "-1";
            list.Add(firstBean);
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    string companyName = string.Empty;
                    // Rows whose company id no longer resolves, or whose company name is empty,
                    // are left out.
                    Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(row["shipCompanyId"].ToString()));
                    if (shipCompany != null)
                    {
                        companyName = shipCompany.Name;
                    }
                    if (!string.IsNullOrEmpty(companyName))
                    {
                        Bean bean = new Bean();
                        bean.Name = companyName;
                        bean.Value = row["shipCompanyId"].ToString();
                        list.Add(bean);
                    }
                }
            }
            Bean lastBean = new Bean();
            lastBean.Name = "未设置策略订单";
            lastBean.Value = "-2";
            list.Add(lastBean);
            return list;
        }
        #endregion

        #region 根据订单号获取订单
        /// <summary>
        /// 根据订单号获取订单
        /// </summary>
        /// <param name="ordercode">订单号</param>
        /// <returns></returns>
        public Bill_order GetOrderByOrdercode(string ordercode)
        {
            return _dao.GetOrderByOrdercode(ordercode);
        }
        #endregion

        #region 检查全部订单收件地址是否修改
      
        /// <summary>
        /// 验证收件地址是否修改（通过转寄地址和安心购服务）
        /// </summary>
        /// <param name="list">订单列表</param>
        public void CheckAddress(ref IList<Bill_order> list, bool AutoUpdataOrder,out IList<Bill_order> dichangeorder, out int ChangeCount,out string ChangeOrdercode)
        {
            // The static dictionaries are replaced here, before any thread starts, so this call's
            // threads write into fresh ones. Calls from other instances share the same
            // dictionaries.
            NewdicAddress = new Dictionary<string, ChangeAddress>();
            ChangedicAddress = new Dictionary<string, ChangeAddress>();
            ChangeCount = 0;
            ChangeOrdercode = string.Empty;
            // Handles accumulate across every shop of this call. Handles from earlier shops are
            // already set, so waiting on them again returns at once.
            _waits = new List<EventWaitHandle>();
            //线程集合
            _threadList = new Dictionary<int, Thread>();
            dichangeorder = new List<Bill_order>();
            if (list != null)
            {
                Dictionary<int, List<string>> DicOrders = new Dictionary<int, List<string>>();//整理的订单列表,先根据店铺分类，然后每1个订单为一个集合

                foreach (Bill_order order in list)
                {
                    // Orders with IsTrade 3 are skipped. The others have IsChangeAddress reset and
                    // their codes, without "A", grouped by shop.
                    if (order.IsTrade != 3)
                    {
                        order.IsChangeAddress = false;
                        if (!DicOrders.ContainsKey(order.Shopid))
                        {
                            DicOrders[order.Shopid] = new List<string>();
                        }
                        DicOrders[order.Shopid].Add(order.Ordercode.Replace("A", ""));
                    }
                }

                foreach (var key in DicOrders)
                {
                    // The Shop field assigned next is read by the threads for its Appkey, so it
                    // stays fixed until the wait below returns.
                    if (key.Value != null && key.Value.Count > 0)
                    {
                        
                        //获取网店
                        Shop = ToolServer.ShopData.GetShopById(key.Key);
                        // Codes are cut into blocks of 99 (GetBlockList raises anything below 20
                        // to 20), and SplitList deals the blocks round-robin to at most three
                        // threads. For example, 250 codes give blocks of 99, 99 and 52, one per
                        // thread.
                        var groupList = GetBlockList(key.Value, 99);
                        //分成3个线程执行
                        foreach (var Jsonlist in SplitList(groupList, 3))
                        {
                            if (Jsonlist.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IList<IList<string>>> threadWaitMessage = new Dictionary<EventWaitHandle, IList<IList<string>>>();
                                ManualResetEvent EWH = new ManualResetEvent(false);
                                _waits.Add(EWH);
                                // StartThreadCheck receives its handle and its blocks in a
                                // one-entry dictionary, and sets the handle when it is done.
                                Thread thread = new Thread(StartThreadCheck);
                                thread.IsBackground = true;
                                threadWaitMessage.Add(EWH, Jsonlist);                                
                                thread.Start(threadWaitMessage);
                                //把线程放到线程集合里，如果在某某些情况下线程退出，知道是什么原因导致线程退出
                                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                                {
                                    // Started threads are kept by managed thread id; this is the
                                    // only place the dictionary is written.
                                    _threadList.Add(thread.ManagedThreadId, thread);
                                }
                            }
                        }
                        if (_waits.Count > 0)
                        {
                            //等待线程结束
                            WaitAllThreadListClose(_waits); //使该线程处于阻塞(等待)状态，直至所有其它线程都执行完毕退出。
                        }
                    }
                }
                List<string> sqls = new List<string>();                
                // Forwarded addresses (tag 105) are compared with the caller's orders. An address
                // matches an order when the two codes are equal after removing "A".
                if (ChangedicAddress.Count > 0)
                {
                    IList<bill_RefundMsg> msgList = new List<bill_RefundMsg>();
                    IList<Bill_order> editorder = new List<Bill_order>();
                    foreach (var list1 in ChangedicAddress)
                    {
                        foreach (Bill_order order in list)
                        {
                            if (list1.Key.Replace("A", "") == order.Ordercode.Replace("A", ""))
                            {
                                // An order counts as changed when its stored district or street
                                // text does not contain the new text, or when a non-empty new name
                                // or phone differs from the stored one. Because the test is
                                // containment, a stored street that includes the new text as a
                                // substring counts as unchanged.
                                if (!order.Receiverdistrict.Contains(list1.Value.Receiverdistrict) || !order.Receiverstreetaddress.Contains(list1.Value.Receiverstreetaddress) || ((!string.IsNullOrEmpty(list1.Value.Name) && order.Receivername != list1.Value.Name) || (!string.IsNullOrEmpty(list1.Value.tel) && order.Receivermobile != list1.Value.tel)))
                                {
                                    // Without AutoUpdataOrder the order is only counted. With it,
                                    // a type 2 message records the old and new values, and the
                                    // order is rewritten in memory with IsTrade 1.
                                    if (AutoUpdataOrder)
                                    {
                                        Sys_shop editshop = ToolServer.ShopData.GetShopById(order.Shopid);                                 
                                        msgList.Add(new bill_RefundMsg() { shopId=editshop.Appkey, Type = 2, orderCode = order.Ordercode, Name = order.Receivername, Tel = order.Receiverphone, Receiverdistrict = order.Receiverdistrict, Receiverstreetaddress = order.Receiverstreetaddress, NewName = !string.IsNullOrEmpty(list1.Value.Name) ? list1.Value.Name : order.Receivername, NewTel = !string.IsNullOrEmpty(list1.Value.tel) ? list1.Value.tel : order.Receiverphone, NewReceiverdistrict = list1.Value.Receiverdistrict, NewReceiverstreetaddress = list1.Value.Receiverstreetaddress, IsTrade = 1, modifyTime = DateTime.Now });
                                        order.Receiverdistrict = list1.Value.Receiverdistrict;
                                        order.Receiverdistrictid = list1.Value.Receiverdistrictid;
                                        order.Receiverstreetaddress = list1.Value.Receiverstreetaddress;
                                        if (!string.IsNullOrEmpty(list1.Value.Name))
                                        {
                                            order.Receivername = list1.Value.Name;
                                        }
                                        if (!string.IsNullOrEmpty(list1.Value.tel))
                                        {
                                            order.Receiverphone = list1.Value.tel;
                                            order.Receivermobile = list1.Value.tel;
                                        }
                                        order.IsTrade = 1;
                                        editorder.Add(order);
                                    }
                                    ChangeCount++;
                                    // ChangeOrdercode is a comma-terminated list: changed orders
                                    // "100A" and "200" give "100A,200,". The break stops at the
                                    // first matching order for each address.
                                    ChangeOrdercode = ChangeOrdercode + order.Ordercode + ",";
                                    break;
                                }
                            }
                        }
                    }
                    // Orders and messages are saved only when auto-update is on, since only then
                    // were they collected.
                    if (editorder.Count>0)
                    {
                        if (AutoUpdataOrder)
                        {
                            _dao.SaveListOrderDetail(editorder);
                            _dao.AddRefundMsgList<bill_RefundMsg>(msgList);
                        }
                    }
                }
                // Tag 111 addresses are not applied. The new values go into the New* fields; the
                // order is marked IsTrade 2 in memory and by a SQL update, returned through
                // dichangeorder, and recorded as a type 3 message with IsTrade 0.
                if (NewdicAddress.Count > 0)
                {
                    IList<bill_RefundMsg> msgList = new List<bill_RefundMsg>();
                    foreach (var list1 in NewdicAddress)
                    {
                        foreach (Bill_order order in list)
                        {
                            if (list1.Key.Replace("A", "") == order.Ordercode.Replace("A", ""))
                            {
                                if (!order.Receiverdistrict.Contains(list1.Value.Receiverdistrict) || !order.Receiverstreetaddress.Contains(list1.Value.Receiverstreetaddress) || ((!string.IsNullOrEmpty(list1.Value.Name) && order.Receivername != list1.Value.Name) || (!string.IsNullOrEmpty(list1.Value.tel) && order.Receivermobile != list1.Value.tel)))
                                {
                                    order.NewReceiverdistrict = list1.Value.Receiverdistrict;
                                    order.NewReceiverstreetaddress = list1.Value.Receiverstreetaddress;
                                    order.NewReceiverdistrictid = list1.Value.Receiverdistrictid;
                                    order.NewName = !string.IsNullOrEmpty(list1.Value.Name) ? list1.Value.Name : order.NewName;
                                    order.Newtel = !string.IsNullOrEmpty(list1.Value.tel) ? list1.Value.tel : order.Newtel;
                                    order.Approved = "";
                                    order.IsChangeAddress = false;
                                    order.IsTrade = 2;
                                    dichangeorder.Add(order);
                                    //发送站内信
                                    Sys_shop editshop = ToolServer.ShopData.GetShopById(order.Shopid);
                                    msgList.Add(new bill_RefundMsg() { shopId= editshop.Appkey, Type = 3, orderCode = order.Ordercode, Name = order.Receivername, Tel = order.Receiverphone, Receiverdistrict = order.Receiverdistrict, Receiverstreetaddress = order.Receiverstreetaddress, NewName = !string.IsNullOrEmpty(list1.Value.Name) ? list1.Value.Name : order.Receivername, NewTel = !string.IsNullOrEmpty(list1.Value.tel) ? list1.Value.tel : order.Receiverphone, NewReceiverdistrict = list1.Value.Receiverdistrict, NewReceiverstreetaddress = list1.Value.Receiverstreetaddress, IsTrade = 0, modifyTime = DateTime.Now });
                                    // The order code passes through EscapeSql before it is
                                    // formatted into the statement.
                                    sqls.Add(string.Format(" update bill_order set IsTrade=2 where ordercode='{0}' ", EscapeSql(order.Ordercode)));
                                    break;
                                }
                            }
                        }
                    }
                    if (msgList.Count>0)
                    {
                        _dao.AddRefundMsgList<bill_RefundMsg>(msgList);
                    }
                }
                if (sqls.Count > 0)
                {
                    // All IsTrade 2 updates run together, in one TransactionExecuteNonQuery call.
                    _dao.TransactionExecuteNonQuery(sqls, false);
                }
            }
        }

        /// <summary>
        /// 多线程验证收件地址
        /// </summary>
        /// <param name="obj"></param>
        private void StartThreadCheck(object obj)
        {
            //调用线程传送的数据   
            Dictionary<EventWaitHandle, IList<IList<string>>> dic = obj as Dictionary<EventWaitHandle, IList<IList<string>>>;
            #region 循环
            // Each dictionary holds one handle. The try covers every block, so an exception in any
            // block ends this thread's work and its remaining blocks go unchecked.
            foreach (EventWaitHandle key in dic.Keys)
            {
                try
                {
                    #region 调用网上店接口
                    foreach (IList<string> ordercodes in dic[key])
                    {
                        if (ordercodes == null || ordercodes.Count <= 0)
                        {
                            continue;
                        }
                        Dictionary<string, string> data = new Dictionary<string, string>();
                        // CheckAddress sets Shop before starting the thread and keeps it fixed
                        // until its own wait finishes.
                        string ShopId = Shop.Appkey;
                        data.Add("shopId", ShopId);
                        // Each block of up to 99 codes is posted as a JSON array with method
                        // "address".
                        data.Add("data", JsonConvert.SerializeObject(ordercodes));
                        data.Add("method", "address");
                        data.Add("renrafenPassword", GetSszgpassword());

                        string str = DoPost("http://douyin.vendor-api.example/api/DouYinGetRefundHandlerV2.ashx", data);
                        JObject json = (JObject)JsonConvert.DeserializeObject(str);
                        if (json != null)
                        {
                            if (!string.IsNullOrEmpty(json["errMsg"].ToString().Replace("\"", "")))
                            {
                                Log.WriteLog("检查地址修改失败!" + json["errMsg"].ToString());
                                continue;
                            }
                            JArray json_orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(json["data"]));
                            if (json_orders != null && json_orders.Count > 0)
                            {
                                for (int i = 0; i < json_orders.Count; i++)
                                {
                                    string tag = json_orders[i]["Tag"].ToString().Replace("\"", "");//标签 111是待发货地址，105是转寄地址
                                    // P_id is the order-code key, and a later record for the same
                                    // code overwrites an earlier one in the dictionaries.
                                    string _OrderCode = json_orders[i]["P_id"].ToString().Replace("\"", "");
                                    if (tag == "111")
                                    {
                                        //待发货订单
                                        JObject Recjson = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(FilteStr(json_orders[i]["ReceiverMsg"].ToString())).ToString());
                                        // FilteStr first repairs the loosely quoted form.
                                        // ReceiverMsg is JSON text wrapped in a JSON string, hence
                                        // the double deserialization, and its addr, name and tel
                                        // go through SerializeAddress.
                                        ChangeAddress address = SerializeAddress(Recjson["addr"].ToString(), Recjson["name"].ToString(), Recjson["tel"].ToString());
                                        lock (_NewAddresslock)
                                        {
                                            NewdicAddress[_OrderCode] = address;
                                        }
                                    }
                                    else if (tag == "105")
                                    {
                                        //转寄地址
                                        JObject Recjson = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(FilteStr(json_orders[i]["ReceiverMsg"].ToString())).ToString());
                                        ChangeAddress address = SerializeAddress(Recjson["addr"].ToString(), Recjson["name"].ToString(), Recjson["tel"].ToString());
                                        lock (_ChangeAddresslock)
                                        {
                                            ChangedicAddress[_OrderCode] = address;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    Log.WriteLog("调用接口检测地址失败!" + e.Message);
                    continue;
                }
                finally
                {
                    // The signal comes before the thread is ended, so the wait in CheckAddress
                    // returns even after an exception.
                    key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
            #endregion
        }
        #endregion

        #region 检测售后退货退款取消

        /// <summary>
        /// 轮询检测退款msg方法  ApiClient.GetOrderRefundList
        /// </summary>
        public void Polling_Refund(string shopid,string StartTime,out int RefundCount)
        {
            // Pages through after-sale messages (type 0) for one shop since StartTime, 100 per
            // page. The loop stops on an empty reply, missing data, or an empty array.
            IList<string> ordercodelist = new List<string>();
            RefundCount = 0;
            int num = 1;
            int pagesize = 100;
            IList<bill_RefundMsg> msgList = new List<bill_RefundMsg>();
            Dictionary<string, IList<afterSale>> dicAfterSale = new Dictionary<string, IList<afterSale>>();
            while (true)
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("type", "0");
                data.Add("shop_id", shopid);
                data.Add("starttime", StartTime);
                data.Add("sszgpassword",  GetSszgpassword());
                data.Add("page", num.ToString());
                data.Add("pageSize", pagesize.ToString());
                // The signature is the MD5 of the secret, the sorted name+value pairs and the
                // secret again. On the first page the middle part reads
                // page1pageSize100shop_id…sszgpassword…starttime…type0.
                string str1 = appsecret + GetStr(data) + appsecret;
                // sign is added after GetStr, so it is not part of the signed text. GetStr has
                // already reordered data in place.
                data.Add("sign", GetMD5(str1));
                string str = DoPost("http://douyin.vendor-api.example/api/DyMsgHanlder.ashx", data);
                if (string.IsNullOrEmpty(str))
                {
                    break;
                }
                // The body is a JSON string whose content is the JSON object, hence the double
                // deserialization. The data field is unwrapped the same way below.
                JObject json = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(str).ToString());
                if (json == null || (json as JObject)["data"] == null)
                {
                    break;
                }
                JArray json_orders = (JArray)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(DataConvert.ToString((json as JObject)["data"])).ToString());
                if (json_orders == null || json_orders.Count <= 0)
                {
                    break;
                }
                for (int i = 0; i < json_orders.Count; i++)
                {
                    string _OrderCode = json_orders[i]["OrderCode"].ToString().Replace("\"", "").Trim();
                    string _ChaildOrderCode = json_orders[i]["ChildOrderCode"].ToString().Replace("\"", "").Trim();
                    string _Aftersale_Status = json_orders[i]["Aftersale_Status"].ToString().Replace("\"", "").Trim();
                    // An empty or "0" child code means the whole order, so the order code is used
                    // as the child code.
                    if (string.IsNullOrEmpty(_ChaildOrderCode) || _ChaildOrderCode == "0")
                    {
                        _ChaildOrderCode = _OrderCode;
                    }
                    afterSale afterSale = new afterSale();
                    afterSale.aftersaleStatus = _Aftersale_Status;
                    afterSale.childOrderCode = _ChaildOrderCode;
                    if (dicAfterSale.ContainsKey(_OrderCode))
                    {
                        dicAfterSale[_OrderCode].Add(afterSale);
                    }
                    else
                    {
                        IList<afterSale> _afterSales = new List<afterSale>();
                        _afterSales.Add(afterSale);
                        dicAfterSale.Add(_OrderCode, _afterSales);
                    }
                }
                // Unlike the other polling methods, there is no short-page check here, so the loop
                // always asks for one more page and ends only on an empty or failed reply.
                num = num + 1;
            }
            if (dicAfterSale != null && dicAfterSale.Count > 0)
            {
                foreach (var afterSaleKey in dicAfterSale.Keys)
                {
                    Bill_order _Order = _dao.GetOrderByOrdercode(afterSaleKey);
                    IList<Bill_orderProduct> product = _dao.GetOrderProductListByOrderCode(afterSaleKey);
                    if (product != null && product.Count > 0)
                    {
                        bool isAll = true;
                        IList<afterSale> afterSales = dicAfterSale[afterSaleKey];
                        foreach (var item in product)
                        {
                            // isAll turns false only for a stored product that is missing from the
                            // reply and has Refundstate -1 or 5; a missing product in any other
                            // refund state still passes. For example, P1 listed and P2 missing
                            // with Refundstate 2 gives true, while P2 with -1 gives false.
                            if (afterSales.ToList().Find(p => p.childOrderCode == item.ChildOrderCode) == null)
                            {
                                if (item.Refundstate == -1 || item.Refundstate == 5)
                                {
                                    isAll = false;
                                }
                            }
                        }
                        if (isAll)
                        {
                            //修改订单
                            if (!ordercodelist.Contains(afterSaleKey))
                            {
                                ordercodelist.Add(afterSaleKey);
                            }
                            // A type 1 message is added only if none exists yet for this code. The
                            // first reported entry supplies OrderState.
                            bill_RefundMsg msg = _dao.GetRefundMsgListByCode(afterSaleKey, "1");
                            if (msg == null || msg.Id <= 0)
                            {
                                msgList.Add(new bill_RefundMsg() { shopId= shopid, Type = 1, orderCode = afterSaleKey, OrderState = afterSales[0].aftersaleStatus, Name = _Order.Receivername, Tel = _Order.Receiverphone, Receiverdistrict = _Order.Receiverdistrict, Receiverstreetaddress = _Order.Receiverstreetaddress, modifyTime = DateTime.Now });
                            }
                        }
                    }
                }
            }
			if (msgList.Count > 0)
            {
               _dao.AddRefundMsgList<bill_RefundMsg>(msgList);
            }
            // The number of distinct orders that passed the check, whether or not a new message
            // was written for them.
            RefundCount = ordercodelist.Count;
        }

        #endregion

        #region 检测换货修改地址

        /// <summary>
        /// 检测换货修改地址
        /// </summary>
        public void TradeAddress(int id,string appkey, string StartTime,out int AddreessAutoCount,out int AddreessAppliedCount)
        {
            // Pages through address-change messages (type 1) for a shop. Tag 111 changes are
            // recorded as requests (IsTrade 2, message type 3), and tag 105 changes are written
            // into the order (IsTrade 1, message type 2). SQL statements and new messages are
            // saved after the last page.
            AddreessAutoCount = 0;
            AddreessAppliedCount = 0;
            int num = 1;
            int pagesize = 100;
            List<string> sqls = new List<string>();
            IList<bill_RefundMsg> msgList = new List<bill_RefundMsg>();
            while (true)
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("type", "1");
                data.Add("shop_id", appkey);
                data.Add("starttime", StartTime);
                data.Add("sszgpassword", GetSszgpassword());
                data.Add("page", num.ToString());
                data.Add("pageSize", pagesize.ToString());
                string str1 = appsecret + GetStr(data) + appsecret;
                data.Add("sign", GetMD5(str1));
                string str = DoPost("http://douyin.vendor-api.example/api/DyMsgHanlder.ashx", data);
                if (string.IsNullOrEmpty(str))
                {
                    break;
                }
                JObject json = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(str).ToString());
                if (json == null || json["data"] == null)
                {
                    break;
                }
                if (json != null && json["data"] != null)
                {
                    JArray json_orders = (JArray)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(DataConvert.ToString(json["data"])).ToString());
                    if (json_orders == null || json_orders.Count <= 0)
                    {
                        break;
                    }
                    for (int i = 0; i < json_orders.Count; i++)
                    {
                        string tag = json_orders[i]["Tag"].ToString().Replace("\"", "");//标签 111是待发货地址，105是转寄地址
                        string _OrderCode = json_orders[i]["P_id"].ToString().Replace("\"", "");

                        #region 原订单地址

                        // PostReceiverMsg holds the original address. Its values are used only for
                        // the messages about orders not stored locally.
                        JObject Origjson = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(FilteStr(json_orders[i]["PostReceiverMsg"].ToString())).ToString());
                        ChangeAddress origAddress = new ChangeAddress();
                        if (Origjson != null)
                        {
                            origAddress = SerializeAddress(Origjson["addr"].ToString(), Origjson["name"].ToString(), Origjson["tel"].ToString());
                        }

                        #endregion

                        #region " 换货后的订单地址  "

                        JObject jsonMsg = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(FilteStr(json_orders[i]["ReceiverMsg"].ToString())).ToString());
                        ChangeAddress address = SerializeAddress(jsonMsg["addr"].ToString(), jsonMsg["name"].ToString(), jsonMsg["tel"].ToString());

                        // A temporary order carries the encrypted fields so the decrypt DAO can
                        // fill in its plain fields, which are then copied into address.
                        Bill_order order = new Bill_order();
                        order.Ordercode = _OrderCode;
                        order.Shopid = id;
                        #region 解密用收件人加密密文解密新订单的收件人姓名，电话
                        if (jsonMsg["encrypt_name"] != null && !string.IsNullOrEmpty(jsonMsg["encrypt_name"].ToString().Replace("\"", "")))
                        {
                            order.EncryptReceiverName = jsonMsg["encrypt_name"].ToString().Replace("\"", "");
                            string errorMsg = string.Empty;
                            bool isDecryptOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "name", ref errorMsg);
                            if (isDecryptOk)
                            {
                                address.Name = order.Receivername;
                                address.EncryptReceiverName = order.EncryptReceiverName;
                            }
                        }
                        if (jsonMsg["encrypt_tel"] != null && !string.IsNullOrEmpty(jsonMsg["encrypt_tel"].ToString().Replace("\"", "")))
                        {
                            order.EncryptReceiverPhone = jsonMsg["encrypt_tel"].ToString().Replace("\"", "");
                            string errorMsg = string.Empty;
                            bool isDecryptOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "phone", ref errorMsg);
                            if (isDecryptOk)
                            {
                                address.tel = order.Receivermobile;
                                address.EncryptReceiverPhone = order.EncryptReceiverPhone;
                            }
                        }
                        // The address ciphertext comes from encrypt_detail via SerializeAddress.
                        // When decryption succeeds, the street name is put in front of the plain
                        // address.
                        if (!string.IsNullOrEmpty(address.EncryptReceiverAddress))
                        {
                            order.EncryptReceiverAddress = address.EncryptReceiverAddress;
                            string errorMsg = string.Empty;
                            bool isDecryptOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "address", ref errorMsg);
                            if (isDecryptOk)
                            {
                                address.Receiverstreetaddress = address.ReceiverStreeName + order.Receiverstreetaddress;
                                address.EncryptReceiverAddress = order.EncryptReceiverAddress;
                            }
                        }
                        #endregion

                        #endregion

                        // Only stored orders with IsTrade 0 are compared; other orders are skipped
                        // whatever the tag.
                        Bill_order _Order = _dao.GetOrderByOrdercode(_OrderCode);
                        //转寄地址和换货后的地址和原订单比较
                        if (_Order != null && _Order.IsTrade == 0)
                        {
                            // Changed when a non-empty new name or phone is not contained in the
                            // stored value, or when the stored district or street does not contain
                            // the new text.
                            if (
                               (!string.IsNullOrEmpty(address.Name) && !_Order.Receivername.Contains(address.Name))
                            || (!string.IsNullOrEmpty(address.tel) && !_Order.Receiverphone.Contains(address.tel))
                            || !_Order.Receiverdistrict.Contains(address.Receiverdistrict)
                            || !_Order.Receiverstreetaddress.Contains(address.Receiverstreetaddress)
                            )
                            {
                                if (tag == "111") //待发货订单
                                {
                                    AddreessAppliedCount++;
                                    string newOrdercode = _OrderCode;
                                    if (!newOrdercode.Contains("A"))
                                    {
                                        newOrdercode += "A";
                                    }
                                    // The second code is newOrdercode with every "A" removed. P_id
                                    // "123A" matches "123A" or "123", while P_id "123" yields
                                    // "123" twice.
                                    sqls.Add(string.Format(" update bill_order set IsTrade=2 where ordercode='{0}' or ordercode='{1}' ", EscapeSql(_OrderCode), EscapeSql(newOrdercode.Replace("A", ""))));
                                    // An existing type 3 message is overwritten with the current
                                    // values; otherwise a new one is queued.
                                    bill_RefundMsg msg = _dao.GetRefundMsgListByCode(_OrderCode, "3");
                                    if (msg != null)
                                    {
                                        msg.shopId = appkey;
                                        msg.Type = 3;
                                        msg.orderCode = _OrderCode;
                                        msg.Name = _Order.Receivername;
                                        msg.Tel = string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone;
                                        msg.Receiverdistrict = _Order.Receiverdistrict;
                                        msg.Receiverstreetaddress = _Order.Receiverstreetaddress;
                                        msg.NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : _Order.Receivername;
                                        msg.NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : ( string.IsNullOrEmpty(_Order.Receiverphone)?_Order.Receivermobile: _Order.Receiverphone);
                                        msg.NewReceiverdistrict = address.Receiverdistrict;
                                        msg.NewReceiverstreetaddress = address.Receiverstreetaddress;
                                        msg.NewReceiverdistrictid = address.Receiverdistrictid;
                                        msg.EncryptReceiverName = address.EncryptReceiverName;
                                        // Each index value is derived from its ciphertext through
                                        // TextHelper.GetIndexMsg, together with the field kind.
                                        msg.IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name");
                                        msg.EncryptReceiverPhone = address.EncryptReceiverPhone;
                                        msg.IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone");
                                        msg.EncryptReceiverAddress = address.EncryptReceiverAddress;
                                        msg.IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address");
                                        msg.IsTrade = 0;
                                        msg.modifyTime = DateTime.Now;
                                        _dao.UpdataRefundMsg(msg);
                                    }
                                    else
                                    {
                                        msgList.Add(new bill_RefundMsg() { shopId = appkey, Type = 3, orderCode = _OrderCode, Name = _Order.Receivername, Tel = string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone, Receiverdistrict = _Order.Receiverdistrict, Receiverstreetaddress = _Order.Receiverstreetaddress, NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : _Order.Receivername, NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : (string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone), NewReceiverdistrict = address.Receiverdistrict, NewReceiverstreetaddress = address.Receiverstreetaddress, NewReceiverdistrictid= address.Receiverdistrictid, EncryptReceiverName = address.EncryptReceiverName, IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name"), EncryptReceiverPhone = address.EncryptReceiverPhone, IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone"), EncryptReceiverAddress = address.EncryptReceiverAddress, IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address"), IsTrade = 0, modifyTime = DateTime.Now });
                                    }
                                }
                                else if (tag == "105") //转寄地址
                                {
                                    // Tag 105 addresses are written straight into the order row
                                    // with IsTrade 1. An empty new name or phone falls back to the
                                    // stored value, using Receiverphone when it is present and
                                    // Receivermobile otherwise.
                                    AddreessAutoCount++;
                                    string Receiverdistrict = string.Empty;
                                    string Receiverstreetaddress = string.Empty;
                                    string Receiverdistrictid = string.Empty;
                                    string Receivername = string.Empty;
                                    string Receivermobile = string.Empty;
                                    Receiverdistrict = address.Receiverdistrict;
                                    Receiverstreetaddress = address.Receiverstreetaddress;
                                    Receiverdistrictid = address.Receiverdistrictid.ToString();
                                    Receivername = !string.IsNullOrEmpty(address.Name) ? address.Name : _Order.Receivername;
                                    Receivermobile = !string.IsNullOrEmpty(address.tel) ? address.tel : (string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone);
                                    string newOrdercode = _OrderCode;
                                    if (!newOrdercode.Contains("A"))
                                    {
                                        newOrdercode += "A";
                                    }
                                    // Every value passes through EscapeSql, and mobile and phone
                                    // both take placeholder {4}, so they get the same value.
                                    sqls.Add(string.Format(" update bill_order set IsTrade=1,receiverdistrictid='{0}',receiverdistrict='{1}',receiverstreetaddress='{2}',receivername='{3}',receivermobile='{4}', receiverphone='{4}', encryptReceiverName='{5}',indexReceiverName='{6}',encryptReceiverPhone='{7}',indexReceiverPhone='{8}',encryptReceiverAddress='{9}',indexReceiverAddress='{10}' where ordercode='{11}' or ordercode='{12}'", EscapeSql(Receiverdistrictid), EscapeSql(Receiverdistrict), EscapeSql(Receiverstreetaddress), EscapeSql(Receivername), EscapeSql(Receivermobile), EscapeSql(address.EncryptReceiverName), EscapeSql(TextHelper.GetIndexMsg(address.EncryptReceiverName, "name")), EscapeSql(address.EncryptReceiverPhone), EscapeSql(TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone")), EscapeSql(address.EncryptReceiverAddress), EscapeSql(TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address")), EscapeSql(_OrderCode), EscapeSql(newOrdercode.Replace("A", ""))));
                                    bill_RefundMsg msg = _dao.GetRefundMsgListByCode(_OrderCode, "2");
                                    if (msg != null)
                                    {
                                        msg.shopId = appkey;
                                        msg.Type = 2;
                                        msg.orderCode = _OrderCode;
                                        msg.Name = _Order.Receivername;
                                        msg.Tel = string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone;
                                        msg.Receiverdistrict = _Order.Receiverdistrict;
                                        msg.Receiverstreetaddress = _Order.Receiverstreetaddress;
                                        msg.NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : _Order.Receivername;
                                        msg.NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : (string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone);
                                        msg.NewReceiverdistrict = address.Receiverdistrict;
                                        msg.NewReceiverstreetaddress = address.Receiverstreetaddress;
                                        msg.NewReceiverdistrictid = address.Receiverdistrictid;
                                        msg.EncryptReceiverName = address.EncryptReceiverName;
                                        msg.IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name");
                                        msg.EncryptReceiverPhone = address.EncryptReceiverPhone;
                                        msg.IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone");
                                        msg.EncryptReceiverAddress = address.EncryptReceiverAddress;
                                        msg.IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address");
                                        msg.IsTrade = 1;
                                        msg.modifyTime = DateTime.Now;
                                        _dao.UpdataRefundMsg(msg);
                                    }
                                    else
                                    {
                                        msgList.Add(new bill_RefundMsg() { shopId = appkey, Type = 2, orderCode = _OrderCode, Name = _Order.Receivername, Tel = string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone, Receiverdistrict = _Order.Receiverdistrict, Receiverstreetaddress = _Order.Receiverstreetaddress, NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : _Order.Receivername, NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : (string.IsNullOrEmpty(_Order.Receiverphone) ? _Order.Receivermobile : _Order.Receiverphone), NewReceiverdistrict = address.Receiverdistrict, NewReceiverstreetaddress = address.Receiverstreetaddress, NewReceiverdistrictid = address.Receiverdistrictid, EncryptReceiverName = address.EncryptReceiverName, IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name"), EncryptReceiverPhone = address.EncryptReceiverPhone, IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone"), EncryptReceiverAddress = address.EncryptReceiverAddress, IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address"), IsTrade = 1, modifyTime = DateTime.Now });
                                    }
                                }
                            }
                        }
                        else if (_Order == null)
                        {
                            //转寄地址和换货后的地址和原订单比较
                            if (tag == "111")
                            {
                                // Orders not stored locally get a type 3 message only for tag 111,
                                // and only when both the original and the new street address are
                                // present. Name and phone come from the original address.
                                if (!string.IsNullOrEmpty(origAddress.Receiverstreetaddress) && !string.IsNullOrEmpty(address.Receiverstreetaddress))
                                {
                                    bill_RefundMsg msg = _dao.GetRefundMsgListByCode(_OrderCode, "3");
                                    if (msg != null)
                                    {
                                        msg.shopId = appkey;
                                        msg.Type = 3;
                                        msg.orderCode = _OrderCode;
                                        msg.Name = origAddress.Name;
                                        msg.Tel = origAddress.tel;
                                        msg.Receiverdistrict = origAddress.Receiverdistrict;
                                        msg.Receiverstreetaddress = origAddress.Receiverstreetaddress;
                                        msg.NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : origAddress.Name;
                                        msg.NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : origAddress.tel;
                                        msg.NewReceiverdistrict = address.Receiverdistrict;
                                        msg.NewReceiverstreetaddress = address.Receiverstreetaddress;
                                        msg.NewReceiverdistrictid = address.Receiverdistrictid;
                                        msg.EncryptReceiverName = address.EncryptReceiverName;
                                        msg.IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name");
                                        msg.EncryptReceiverPhone = address.EncryptReceiverPhone;
                                        msg.IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone");
                                        msg.EncryptReceiverAddress = address.EncryptReceiverAddress;
                                        msg.IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address");
                                        msg.IsTrade = 0;
                                        msg.modifyTime = DateTime.Now;
                                        _dao.UpdataRefundMsg(msg);
                                    }                                    
                                    else
                                    {
                                        msgList.Add(new bill_RefundMsg() { shopId = appkey, Type = 3, orderCode = _OrderCode, Name = origAddress.Name, Tel = origAddress.tel, Receiverdistrict = origAddress.Receiverdistrict, Receiverstreetaddress = origAddress.Receiverstreetaddress, NewName = !string.IsNullOrEmpty(address.Name) ? address.Name : origAddress.Name, NewTel = !string.IsNullOrEmpty(address.tel) ? address.tel : origAddress.tel, NewReceiverdistrict = address.Receiverdistrict, NewReceiverstreetaddress = address.Receiverstreetaddress, NewReceiverdistrictid = address.Receiverdistrictid, EncryptReceiverName = address.EncryptReceiverName, IndexReceiverName = TextHelper.GetIndexMsg(address.EncryptReceiverName, "name"), EncryptReceiverPhone = address.EncryptReceiverPhone, IndexReceiverPhone = TextHelper.GetIndexMsg(address.EncryptReceiverPhone, "phone"), EncryptReceiverAddress = address.EncryptReceiverAddress, IndexReceiverAddress = TextHelper.GetIndexMsg(address.EncryptReceiverAddress, "address"), IsTrade = 0, modifyTime = DateTime.Now });
                                    }
                                }
                            }
                        }
                    }
                    // A page shorter than 100 entries is the last one.
                    if (json_orders.Count < 100)
                    {
                        break;
                    }
                }
                num = num + 1;
            }
            if (sqls.Count > 0)
            {
                _dao.TransactionExecuteNonQuery(sqls,false);
            }
            if (msgList.Count > 0)
            {
                _dao.AddRefundMsgList<bill_RefundMsg>(msgList);
            }
        }

        #endregion

        #region 检测取消状态

        /// <summary>
        /// 检测取消状态
        /// </summary>
        public void Polling_Cancal(string shopid, string StartTime, out int CancalCount)
        {
            // Pages through cancellation messages (type 2) for a shop. Each stored order not
            // already in state 4 is set to state 4 with IsRefund 2, and a type 4 message is queued
            // if none exists.
            CancalCount = 0;
            int num = 1;
            int pagesize = 100;
            List<string> sqls = new List<string>();
            IList<bill_RefundMsg> msgList = new List<bill_RefundMsg>();
            while (true)
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("type", "2");
                data.Add("shop_id", shopid);
                data.Add("starttime", StartTime);
                data.Add("sszgpassword",  GetSszgpassword());
                data.Add("page", num.ToString());
                data.Add("pageSize", pagesize.ToString());
                string str1 = appsecret + GetStr(data) + appsecret;
                data.Add("sign", GetMD5(str1));
                string str = DoPost("http://douyin.vendor-api.example/api/DyMsgHanlder.ashx", data);
                if (string.IsNullOrEmpty(str))
                {
                    break;
                }
                JObject json = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(str).ToString());
                if (json == null || json["data"] == null)
                {
                    break;
                }
                if (json != null && json["data"] != null)
                {
                    JArray json_orders = (JArray)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(DataConvert.ToString(json["data"])).ToString());
                    if (json_orders == null || json_orders.Count <= 0)
                    {
                        break;
                    }
                    for (int i = 0; i < json_orders.Count; i++)
                    {
                        string _OrderCode = json_orders[i]["P_id"].ToString().Replace("\"", "");
                        Bill_order _Order = _dao.GetOrderByOrdercode(_OrderCode);
                        if (_Order != null)
                        {
                            // Orders already in state 4 are neither counted nor updated, so
                            // polling the same messages again does not count them twice.
                            if (_Order.State != 4)
                            {
                                CancalCount++;
                                string newOrdercode = _OrderCode;
                                if (!newOrdercode.Contains("A"))
                                {
                                    newOrdercode += "A";
                                }
                                // Same code pair as in TradeAddress: the raw P_id and the P_id
                                // with every "A" removed.
                                sqls.Add(string.Format(" update bill_order set state='{0}',IsRefund=2 where ordercode='{1}' or ordercode='{2}' ", "4", EscapeSql(_OrderCode), EscapeSql(newOrdercode.Replace("A", ""))));
                                bill_RefundMsg msg = _dao.GetRefundMsgListByCode(_OrderCode, "4");
                                if (msg == null || msg.Id <= 0)
                                { 
                                    // OrderState takes the raw OrderStatus from the reply, with
                                    // quotes removed.
                                    msgList.Add(new bill_RefundMsg() { shopId = shopid, Type = 4, orderCode = _OrderCode, OrderState = json_orders[i]["OrderStatus"].ToString().Replace("\"", ""), Name = _Order.Receivername, Tel = _Order.Receiverphone, Receiverdistrict = _Order.Receiverdistrict, Receiverstreetaddress = _Order.Receiverstreetaddress, modifyTime = DateTime.Now });
                                }
                            }
                        }
                    }
                    if (json_orders.Count < 100)
                    {
                        break;
                    }
                }
                num = num + 1;
            }
            // The updates run as one batch after all pages, then the messages are added.
            if (sqls.Count > 0)
            {
                _dao.TransactionExecuteNonQuery(sqls,false);
            }
            if (msgList.Count > 0)
            {
                _dao.AddRefundMsgList<bill_RefundMsg>(msgList);
            }
        }

        #endregion

        #region SQL字符串转义
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' SQL literal: O'Brien
            // becomes O''Brien. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 收件人Msg json格式化

        public string FilteStr(string value)
        {
            try
            {
                // If the value already parses as JSON text wrapped in a JSON string, it is
                // returned unchanged.
                JObject or = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(value).ToString());
                return value;
            }
            catch
            {
                // Otherwise the loose form is rewritten as quoted JSON: two backslashes become
                // backslash-quote, and the name, tel and addr markers gain quotes. The last
                // character is then replaced by a closing quote and brace.
                string retStr = value.Replace("\\\\", "\\\"").Replace("\"{name:", "{\"name\":\"").Replace(",tel:", "\",\"tel\":\"").Replace(",addr:", "\",\"addr\":\"");
                return retStr.Substring(0, retStr.Length - 1) + "\"}";
            }
        }
        #endregion

        #region 拆分列表
        /// <summary>
        /// 拆分列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">集合</param>
        /// <param name="num">保留个数</param>
        /// <returns></returns>
        public IList<IList<T>> SplitList<T>(IList<T> list, int num)
        {
            // A non-positive num returns the whole list as a single part.
            if (num <= 0)
                return new List<IList<T>> { list };
            // Deals items round-robin into min(num, Count) lists. For example, blocks b0…b4 with
            // num 3 give [b0, b3], [b1, b4] and [b2]; an empty list gives no parts.
            var count = num;
            if (num > list.Count)
            {
                count = list.Count;
            }

            var result = new List<IList<T>>();
            for (var i = 0; i < count; i++)
                result.Add(new List<T>());

            var index = 0;
            foreach (var str in list)
            {
                result[index].Add(str);
                index++;
                if (index >= num)
                    index = 0;
            }

            return result;
        }

        /// <summary>
        /// 按照指定大小，将List拆分为多个List
        /// </summary>
        /// <typeparam name="T">列表项的类型</typeparam>
        /// <param name="list">原始列表</param>
        /// <param name="blockSize">指定大小</param>
        /// <returns>拆分后的列表</returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Block sizes below 20 are raised to 20. A list no longer than the block size is
            // returned as the single block itself, not as a copy.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> outList = new List<IList<T>>();
            List<T> tempList = new List<T>();
            foreach (var item in list)
            {
                tempList.Add(item);
                // A block closes after every blockSize-th position and after the last item. For
                // example, 250 items in blocks of 99 close after positions 98, 197 and 249, giving
                // blocks of 99, 99 and 52.
                int count = list.IndexOf(item);
                if ((count + 1) % blockSize == 0 && count > 0)
                {
                    if (tempList.Count > 0) { outList.Add(tempList); }
                    tempList = new List<T>();
                }
                if (count == list.Count - 1)
                {
                    if (tempList.Count > 0) { outList.Add(tempList); }
                }
            }
            return outList;
        }

        #endregion
        
        #region 解析收件人和地址格式

        public ChangeAddress SerializeAddress(string Receiver, string Name, string Tel)
        {
            // Turns an address JSON into a ChangeAddress. It reads the province, city, town and
            // street names, the detail text and the encrypted detail, then resolves a district id
            // through ToolServer lookups with several fallbacks.
            int receiverdistrictid = 0;//地区
            string province = string.Empty;//省
            string city = string.Empty;//市
            string town = string.Empty;//区
            string ReceiverStreeName = string.Empty;//街道
            string detail = string.Empty;//详细地址
            string encryptDetail = string.Empty;//加密详细地址
            string strReceiveraddress = string.Empty;//详细地址
            string encryptReceiverAddress = string.Empty;//加密密文
            JObject obj = null;
            try
            {
                // Receiver is JSON text wrapped in a JSON string, so it is deserialized twice. On
                // failure, a doubled closing brace after a quote is reduced to one and parsing is
                // retried; a second failure throws to the caller.
                obj = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(Receiver).ToString());
            }
            catch
            {
                Receiver = Receiver.Replace("\"}}", "\"}");
                obj = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(Receiver).ToString());
            }
            // Each part is read only when present and non-empty, with quotes and surrounding
            // spaces removed.
            if (obj["province"] != null && obj["province"]["name"] != null && !string.IsNullOrEmpty(obj["province"]["name"].ToString()))
            {
                province = obj["province"]["name"].ToString().Trim().Replace("\"", "");//省

            }
            if (obj["city"] != null && obj["city"]["name"] != null && !string.IsNullOrEmpty(obj["city"]["name"].ToString()))
            {
                city = obj["city"]["name"].ToString().Trim().Replace("\"", "");//市
            }
            if (obj["town"] != null && obj["town"]["name"] != null && !string.IsNullOrEmpty(obj["town"]["name"].ToString()))
            {
                town = obj["town"]["name"].ToString().Trim().Replace("\"", "");//区
            }
            if (obj["street"] != null && obj["street"]["name"] != null && !string.IsNullOrEmpty(obj["street"]["name"].ToString()))
            {
                ReceiverStreeName = obj["street"]["name"].ToString().Trim().Replace("\"", "");//街道
            }
            if (obj["detail"] != null && !string.IsNullOrEmpty(obj["detail"].ToString()))
            {
                detail = obj["detail"].ToString().Trim().Replace("\"", "");//详细地址
            }
            if (obj["encrypt_detail"] != null && !string.IsNullOrEmpty(obj["encrypt_detail"].ToString()))
            {
                encryptDetail = obj["encrypt_detail"].ToString().Trim().Replace("\"", "");//加密详细地址
            }
            // The street name goes in front of the detail, so street "S" with detail "No. 1" gives
            // "SNo. 1".
            if (!string.IsNullOrEmpty(ReceiverStreeName))
            {
                detail = ReceiverStreeName + detail;
            }
            if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(town))
            {
                // When all three names are present, districts under the city are searched for the
                // town, first by exact match and then by containment.
                IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, city);//比较省和市
                if (districtList != null && districtList.Count > 0)
                {
                    var district = districtList.ToList().Find(p => p.District == town);
                    if (district == null && town != null) district = districtList.ToList().Find(p => p.District.Contains(town));
                    if (district == null)
                    {
                        //如果区不对   匹配
                        if (!string.IsNullOrEmpty(town))
                        {
                            // A trailing 区, 县 or 市 is dropped when the name is longer than two
                            // characters, and containment is tried again. A four-character town
                            // ending in 区 is then searched by its first three characters.
                            if (town.Substring(town.Length - 1, 1) == "区" || town.Substring(town.Length - 1, 1) == "县" || town.Substring(town.Length - 1, 1) == "市")
                            {
                                if (town.Length > 2)
                                {
                                    town = town.Substring(0, town.Length - 1);
                                }
                            }
                        }
                        if (town != null) district = districtList.ToList().Find(p => p.District.Contains(town));
                    }
                    if (district == null)
                    {
                        //如果还是匹配不到区域  将从配置中取得区域的新名称
                        Dictionary<string, Dictionary<string, string>> dicNewNameDistrict = GetNewNameDistrictDic();
                        // Renamed districts from configuration. The city key and the town are
                        // compared by substring in both directions, first as written and then with
                        // 区, 县 and 市 removed; a hit searches for the district containing the
                        // mapped name.
                        foreach (string cityName in dicNewNameDistrict.Keys)
                        {
                            if (cityName.IndexOf(city) >= 0 || city.IndexOf(cityName) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = dicNewNameDistrict[cityName];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    if (town.IndexOf(newName) >= 0 || newName.IndexOf(town) >= 0)
                                    {
                                        district = districtList.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                    else if (town.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(town.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        district = districtList.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            if (district != null)
                            {
                                break;
                            }
                        }
                    }
                    if (district != null)
                    {
                        receiverdistrictid = district.Id;
                    }
                    else
                    {
                        //如果是市区对应的区域找不到，则到选定的省对应的区域找
                        Sys_sysDistrict districtP = districtList.ToList().Find(p => p.Parent.Contains(province));
                        // Falls back to a district whose parent contains the province name. The
                        // four municipalities named here skip that fallback and go to a lookup by
                        // city name.
                        if (districtP != null && province.IndexOf("北京") < 0 && province.IndexOf("天津") < 0 && province.IndexOf("上海") < 0 && province.IndexOf("重庆") < 0)
                        {
                            receiverdistrictid = districtP.Id;
                        }
                        else
                        {
                            //如果还是找不到，则按市名称查找
                            Sys_sysDistrict districtC = ToolServer.BaseData.GetDistrictByName(1, city);
                            if (districtC != null)
                            {
                                receiverdistrictid = districtC.Id;
                            }
                        }
                    }
                }
                else
                {
                    // When nothing is stored under the city name, the province's children are
                    // searched for one containing the city name.
                    districtList = ToolServer.BaseData.GetDistrictByParentName(1, province);//比较省
                    if (districtList != null && districtList.Count > 0)
                    {
                        var district = districtList.ToList().Find(p => p.District.Contains(city));
                        if (district != null)
                        {
                            receiverdistrictid = district.Id;
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city))
            {
                Sys_sysDistrict districtC = ToolServer.BaseData.GetDistrictByName(1, province);
                if (districtC == null)
                {
                    IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, province);//比较省
                    if (districtList != null && districtList.Count > 0)
                    {
                        districtC = districtList[0];
                    }
                    if (districtC != null)
                    {
                        receiverdistrictid = districtC.Id;
                    }
                }
            }
            if (receiverdistrictid <= 0)
            {
                // For a town containing 镇 in a city whose name contains 东莞 or 中山, the town is kept
                // in front of the street text; otherwise the town is removed along with the
                // province and city names. For example, town T with detail "TRoad 1" gives "TRoad
                // 1" in the first case and "Road 1" in the second.
                if (!string.IsNullOrEmpty(town) && town.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        string Receiverdistrict = province + " " + city;
                        strReceiveraddress = town + detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                    else
                    {
                        string Receiverdistrict = province + " " + city + " " + town;
                        strReceiveraddress = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                }
                else if (string.IsNullOrEmpty(town))
                {
                    string Receiverdistrict = province + " " + city;
                    strReceiveraddress = detail.Replace(province, "").Replace(city, "");
                }
                else
                {
                    string Receiverdistrict = province + " " + city + " " + town;
                    strReceiveraddress = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(town) && town.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        string Receiverdistrict = province + " " + city;
                        strReceiveraddress = town + detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                    else
                    {
                        string Receiverdistrict = province + " " + city + " " + town;
                        strReceiveraddress = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                }
                else if (string.IsNullOrEmpty(town))
                {
                    string Receiverdistrict = province + " " + city;
                    strReceiveraddress = detail.Replace(province, "").Replace(city, "");
                }
                else
                {
                    string Receiverdistrict = province + " " + city + " " + town;
                    strReceiveraddress = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                }
            }
            
            ChangeAddress address = new ChangeAddress();
            address.EncryptReceiverAddress = encryptDetail;
            address.ReceiverStreeName = ReceiverStreeName;
            address.Receiverdistrictid = receiverdistrictid;
            // Always the three names joined by spaces, so an empty part leaves a double space. The
            // id stays 0 when no lookup succeeded.
            address.Receiverdistrict = province + " " + city + " " + town;
            address.Receiverstreetaddress = strReceiveraddress;
            // Quotes are stripped from the name and phone.
            address.Name = Name.Replace("\"", "");
            address.tel = Tel.Replace("\"", "");
            return address;
        }
        #endregion
        
        #region 访问转寄地址的规则

        /// <summary>
        /// 从配置中取得地区新名称，用于判断地区名称是否是新名称
        /// </summary>
        /// <returns>数据结构是：市|新名称:老名称,新名称:老名称;市|新名称:老名称;</returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Config format is entries split by ';', each of the form 'city|name:name,name:name'.
            // For example, "C1|N1:O1,N2:O2;C2|N3:O3" gives {C1: {N1: O1, N2: O2}, C2: {N3: O3}}.
            // Parts without exactly one '|' or one ':' are skipped, a repeated key keeps its last
            // value, and empty config gives an empty dictionary.
            string strNewNameDistrict = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> dicNewNameDistrict = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(strNewNameDistrict))
            {
                foreach (string str in strNewNameDistrict.Split(';'))
                {
                    string[] arrstr = str.Split('|');
                    if (arrstr.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewNameDic = new Dictionary<string, string>();
                        foreach (string str2 in arrstr[1].Split(','))
                        {
                            string[] arrstr2 = str2.Split(':');
                            if (arrstr2.Length == 2)
                            {
                                oldAndNewNameDic[arrstr2[0]] = arrstr2[1];
                            }
                        }
                        dicNewNameDistrict[arrstr[0]] = oldAndNewNameDic;//市作为外键，匹配其中的地区关系字典
                    }
                }
                return dicNewNameDistrict;
            }
            return dicNewNameDistrict;
        }

        #endregion
        
        #region 放开
        /// <summary>
        /// Sorts the dictionary in place, then concatenates each name and value with no separators,
        /// skipping empty ones. The result forms the middle of the signed text in the polling
        /// methods.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            parameters = SortDictionary_Asc(parameters);
            foreach (var kv in parameters)
            {
                string name = kv.Key;
                string value = kv.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    query.Append(name + value);
                }
            }

            return query.ToString();
        }

        public string GetMD5(string ConvertString)
        {
            // Returns the 32-character uppercase hex MD5 of the string's bytes, taken from
            // Encoding.Default, which is what UTF8Encoding.Default resolves to.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return BitConverter.ToString(md5.ComputeHash(UTF8Encoding.Default.GetBytes(ConvertString))).Replace("-", "");
        }
        /// <summary>
        /// asc
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>        
        protected IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            //将键值对存储到List集合中，便于排序从小到大
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //按键从小到大排序
            list.Sort(delegate (KeyValuePair<string, string> s1, KeyValuePair<string, string> s2)
            {
                // Keys are compared with string.CompareTo, which is culture-sensitive. The
                // dictionary passed in is itself cleared, refilled in that order and returned.
                return s1.Key.CompareTo(s2.Key);
            });
            //重新赋回dic
            dic.Clear();
            foreach (KeyValuePair<string, string> pair in list)
            {
                dic.Add(pair.Key, pair.Value);
            }

            return dic;
        }
        #endregion

        #region 更新收件人信息
        /// <summary>
        /// 更新收件人姓名、电话、地址并重新加密
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="newReceivername">新收件人姓名</param>
        /// <param name="newReceivermobile">新收件人电话</param>
        /// <param name="newReceiverstreetaddress">新收件人地址</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg)
        {
            try
            {
                // Each non-empty new value is set as plain text, encrypted, and then its masked
                // form is fetched back into the order. Fields are handled in the order name,
                // phone, address.
                if (!string.IsNullOrEmpty(newReceivername))
                {
                    Log.WriteLog("更新收件人姓名，原脱敏：" + order.Receivername + ";原密文：" + order.EncryptReceiverName);
                    order.Receivername = newReceivername;
                    bool isNameOk = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order>() { order }, "name", ref errorMsg);
                    if (isNameOk)
                    {
                        isNameOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "name", ref errorMsg);
                    }
                    // Returning at the first failure leaves any fields already processed in their
                    // updated state, and errorMsg carries the DAO's message.
                    if (!isNameOk)
                    {
                        return false;
                    }
                    Log.WriteLog("更新收件人姓名，新脱敏：" + order.Receivername + ";新密文：" + order.EncryptReceiverName);
                }
                if (!string.IsNullOrEmpty(newReceivermobile))
                {
                    Log.WriteLog("更新收件人电话，原脱敏：" + order.Receivermobile + ";原密文：" + order.EncryptReceiverPhone);
                    order.Receivermobile = newReceivermobile;
                    bool isPhoneOk = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order>() { order }, "phone", ref errorMsg);
                    if (isPhoneOk)
                    {
                        isPhoneOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "phone", ref errorMsg);
                    }
                    if (!isPhoneOk)
                    {
                        return false;
                    }
                    Log.WriteLog("更新收件人电话，新脱敏：" + order.Receivermobile + ";新密文：" + order.EncryptReceiverPhone);
                }
                if (!string.IsNullOrEmpty(newReceiverstreetaddress))
                {
                    Log.WriteLog("更新收件人地址，原脱敏：" + order.Receiverstreetaddress + ";原密文：" + order.EncryptReceiverAddress);
                    order.Receiverstreetaddress = newReceiverstreetaddress;
                    bool isAddressOk = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order>() { order }, "address", ref errorMsg);
                    if (isAddressOk)
                    {
                        isAddressOk = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order>() { order }, "address", ref errorMsg);
                    }
                    if (!isAddressOk)
                    {
                        return false;
                    }
                    Log.WriteLog("更新收件人地址，新脱敏：" + order.Receiverstreetaddress + ";新密文：" + order.EncryptReceiverAddress);
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions are reported through errorMsg and a false return rather than
                // rethrown.
                errorMsg = e.Message.ToString();
                Log.WriteLog("更新收件人信息报错，原因：" + e?.ToString());
                return false;
            }
        }
        #endregion

        #region 更新密文不匹配的订单
        /// <summary>
        /// 重新下载密文不匹配的订单，并更新订单列表中的收件人信息
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        /// <param name="noMatchEncryptOrderCodes">密文不匹配的订单号及网店id</param>
        public void UpdateMismatchEncryptOrder(IList<Bill_order> billOrderList, Dictionary<string, int> noMatchEncryptOrderCodes)
        {
            if (noMatchEncryptOrderCodes != null && noMatchEncryptOrderCodes.Count > 0)
            {
                IList<string> orderCodes = new List<string>();
                foreach (string orderCode in noMatchEncryptOrderCodes.Keys)
                {
                    // Every code goes into the reload list, including codes whose download fails,
                    // so those orders are refreshed from what is already stored.
                    orderCodes.Add(orderCode);
                    int shopId = noMatchEncryptOrderCodes[orderCode];
                    JALDATRO.Request.NewOrderDetailRequest request = new JALDATRO.Request.NewOrderDetailRequest();
                    // The key is requested exactly as passed in; unlike RepeatCallInterface, no
                    // "A" is removed.
                    request.OrderId = orderCode;
                    JALDATRO.Response.NewOrderDetailResponse response = ToolServer.MELLEDOR.Order.NewOrderDetail(request, shopId);
                    if (response == null || response.Data == null || response.Data.ShopOrderDetail == null)
                    {
                        Log.WriteLog("订单:" + orderCode + "下载失败");
                    }
                    else
                    {
                        List<JALDATRO.Response.ShopOrderDetail> orderDetails = new List<JALDATRO.Response.ShopOrderDetail>() { response.Data.ShopOrderDetail };
                        // The masked name, phone and address are fetched before the detail is
                        // saved through the download DAO with an empty DataTable.
                        _encryptAndDecryptDataDao.GetBatchSensitiveData(orderDetails, shopId, "name");
                        _encryptAndDecryptDataDao.GetBatchSensitiveData(orderDetails, shopId, "phone");
                        _encryptAndDecryptDataDao.GetBatchSensitiveData(orderDetails, shopId, "address");
                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                        _downloadOfBRINERENDetailDao.SaveOrderDetail(orderDetails, shop, new DataTable());
                    }
                }
                if (orderCodes.Count > 0)
                {
                    // Reloads the stored orders and copies their plain, encrypted and index
                    // receiver fields onto the caller's order objects with the same Ordercode.
                    IList<Bill_order> orders = GetOrderListByOrderCodes(orderCodes);
                    if (orders != null && orders.Count > 0)
                    {
                        foreach (Bill_order order in orders)
                        {
                            Bill_order targetOrder = billOrderList.ToList().Find(p => p.Ordercode == order.Ordercode);
                            targetOrder.Receivername = order.Receivername;
                            targetOrder.Receivermobile = order.Receivermobile;
                            targetOrder.Receiverstreetaddress = order.Receiverstreetaddress;
                            targetOrder.EncryptReceiverName = order.EncryptReceiverName;
                            targetOrder.EncryptReceiverPhone = order.EncryptReceiverPhone;
                            targetOrder.EncryptReceiverAddress = order.EncryptReceiverAddress;
                            targetOrder.IndexReceiverName = order.IndexReceiverName;
                            targetOrder.IndexReceiverPhone = order.IndexReceiverPhone;
                            targetOrder.IndexReceiverAddress = order.IndexReceiverAddress;
                        }
                    }
                }
            }
        }
        #endregion

        #region 收件人地址相关信息
        /// <summary>
        /// 转寄地址对象
        /// </summary>
        public class ChangeAddress
        {
            /// <summary>
            /// 收货人姓名
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 收货人电话
            /// </summary>
            public string tel { get; set; }
            /// <summary>
            /// 收货地区Id
            /// </summary>
            public int Receiverdistrictid { get; set; }
            /// <summary>
            /// 收货地区
            /// </summary>
            public string Receiverdistrict { get; set; }

            /// <summary>
            /// 地址详情
            /// </summary>
            public string Receiverstreetaddress { get; set; }
            /// <summary>
            /// 街道名称
            /// </summary>
            public string ReceiverStreeName { get; set; }

            /// <summary>
            /// 收货人加密姓名
            /// </summary>
            public string EncryptReceiverName { get; set; }
            /// <summary>
            /// 收货人加密手机
            /// </summary>
            public string EncryptReceiverPhone { get; set; }
            /// <summary>
            /// 收货加密地址
            /// </summary>
            public string EncryptReceiverAddress { get; set; }
        }
        #endregion
        
        #region 售后接口获取的订单对象
        /// <summary>
        /// 售后接口获取的订单对象
        /// </summary>
        public class afterSale
        {
            /// <summary>
            /// 子订单号（0则是整单）
            /// </summary>
            public string childOrderCode { get; set; }
            /// <summary>
            /// 售后状态
            /// </summary>
            public string aftersaleStatus { get; set; }
        }
        #endregion
    }
}
