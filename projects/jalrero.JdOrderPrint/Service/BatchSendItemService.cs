/*
 * Ships marketplace orders in batch or one at a time by sending carrier and waybill data to the
 * platform order API through ToolServer.JD, then marking each accepted order as shipped in the
 * database. A batch starts on a background thread that deals the orders round-robin to up to five
 * worker threads. Each worker signals a ManualResetEvent when its share is done, and the
 * coordinating thread waits on all of them. Workers update the shared counters and the result list
 * under one static lock, and they report through progress and finished events marshalled onto the
 * thread of ToolServer.InvokeLabel. OrderShipMent sends a first shipment for orders awaiting
 * delivery, or a waybill update for orders already shipped, and keeps a semicolon-separated
 * carrier and waybill history on the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.IDao;
using System.Data.SqlClient;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using jalrero.JdOrderPrint.DbEntity.Enum;
namespace jalrero.JdOrderPrint.Service
{
    /// <summary>
    /// 批量发货操作
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Counts orders handled so far, successes and failures alike, null entries included;
        /// progress reports it, and the batch counts as complete once it reaches _totalCount.
        /// </summary>
        int _curIndex = 0;
        /// <summary>
        /// Set by SendItem and cleared by Stop; workers read it before each order, so clearing it
        /// stops a batch between orders but never in the middle of one.
        /// </summary>
        bool _inExc = false;
        /// <summary>
        /// Guards the finished event so that SendProgressChanged raises it at most once per batch;
        /// SendItem resets it.
        /// </summary>
        bool _finishFired = false;
        int _totalCount = 0;
        int _successCount = 0;  //成功发货
        int _failCount = 0; //失败条数
        /// <summary>
        /// Holds one wait handle per started worker; Send rebuilds it for each batch and hands it
        /// to WaitAllThreadListClose.
        /// </summary>
        List<EventWaitHandle> _waits;
        IBatchSendItemDao _dao;
        //批量发货信息缓存
        Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        IBatchEditPrintInfoDao _editPrintInfoDao;
        /// <summary>
        /// Gets one entry per order that reaches a result, but none for null entries in the input;
        /// SendItem replaces it, and the whole list is passed to SendItemFinished.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        /// <summary>
        /// Static, so every instance of this service in the process shares this one lock, not only
        /// one batch.
        /// </summary>
        private static readonly object _lockobj = new object();


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="editPrintInfoDao"></param>
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
        }

        /// <summary>
        /// 获取要执行发货的订单
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null or empty input returns null rather than an empty list, so callers must check
            // for null before iterating.
            if (listOrderId == null || listOrderId.Count == 0)
                return null;
            return _dao.GetBillOrder(listOrderId);
        }


        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 执行发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters and the finish guard are reset before the thread starts, because the
            // workers and the progress handlers read them as soon as they run.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            _finishFired = false;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;          //开始时，记录总共待发货订单数
            _inExc = true;                          //开始发货
            // Returns at once, and the work runs on a background thread, so results arrive only
            // through SendItemProgressChanged and SendItemFinished. With an empty list no worker
            // starts, and since _waits stays empty in Send, no finished event is raised.
            Thread t = new Thread(Send);
            t.IsBackground = true;
            t.Start(listOrder);

        }


        /// <summary>
        /// 发货(多线程)
        /// </summary>
        /// <param name="billOrder"></param>
        private void Send(object billOrder)
        {
            try
            {
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> orderList = billOrder as IList<Bill_order>;

                // Orders are dealt round-robin by index modulo five. With 12 orders, indices 0, 5,
                // 10 go to list 1; 1, 6, 11 to list 2; 2, 7 to list 3; 3, 8 to list 4; and 4, 9 to
                // list 5. Each list keeps the input order.
                IList<Bill_order> listOrder1 = new List<Bill_order>();
                IList<Bill_order> listOrder2 = new List<Bill_order>();
                IList<Bill_order> listOrder3 = new List<Bill_order>();
                IList<Bill_order> listOrder4 = new List<Bill_order>();
                IList<Bill_order> listOrder5 = new List<Bill_order>();

                for (int i = 0; i < orderList.Count; i++)
                {
                    if (i % 5 == 0)
                        listOrder1.Add(orderList[i]);
                    else if (i % 5 == 1)
                        listOrder2.Add(orderList[i]);
                    else if (i % 5 == 2)
                        listOrder3.Add(orderList[i]);
                    else if (i % 5 == 3)
                        listOrder4.Add(orderList[i]);
                    else
                        listOrder5.Add(orderList[i]);
                }
                // Each non-empty list gets its own background thread and a ManualResetEvent
                // created unsignalled. The pair travels in a one-entry dictionary because a thread
                // start takes a single object argument. Empty lists start no thread, so fewer than
                // five orders means fewer workers.
                if (listOrder1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> waitAndOrderList1 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitOne1 = new ManualResetEvent(false);
                    _waits.Add(waitOne1);
                    waitAndOrderList1.Add(waitOne1, listOrder1);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(waitAndOrderList1);
                }
                if (listOrder2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> waitAndOrderList2 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitOne2 = new ManualResetEvent(false);
                    _waits.Add(waitOne2);
                    waitAndOrderList2.Add(waitOne2, listOrder2);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(waitAndOrderList2);
                }
                if (listOrder3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> waitAndOrderList3 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitOne3 = new ManualResetEvent(false);
                    _waits.Add(waitOne3);
                    waitAndOrderList3.Add(waitOne3, listOrder3);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(waitAndOrderList3);
                }
                if (listOrder4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> waitAndOrderList4 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitOne4 = new ManualResetEvent(false);
                    _waits.Add(waitOne4);
                    waitAndOrderList4.Add(waitOne4, listOrder4);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(waitAndOrderList4);
                }
                if (listOrder5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> waitAndOrderList5 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitOne5 = new ManualResetEvent(false);
                    _waits.Add(waitOne5);
                    waitAndOrderList5.Add(waitOne5, listOrder5);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(waitAndOrderList5);
                }
                // WaitAllThreadListClose blocks this thread until every worker has set its handle.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                    // When every order was counted, the last SendProgressChanged call has already
                    // raised the finished event. A count below the total means some worker broke
                    // out early, so the event is raised here with the partial result list.
                    if (_curIndex < _totalCount)
                    {
                        FireUpdateFinishedSafe(listSendState);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions on this thread are only logged, not rethrown, so a failure before the
                // final check leaves the finished event unraised.
                Log.WriteLog(ex.Message);
            }
        }

        private void StartSend(object billOrders)
        {
            // The dictionary always holds the single pair built in Send, so the outer loop runs
            // once per worker.
            Dictionary<EventWaitHandle, IList<Bill_order>> dicWaitAndOrderList = billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>;
            foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> item in dicWaitAndOrderList)
            {
                IList<Bill_order> orderList = item.Value;
                Sys_shop shop = null;
                SendItemStateEntity sendState = null;
                foreach (var billOrder in orderList)
                {
                    // A null entry counts as a failure and advances the index, but it adds no
                    // state entry and raises no progress event.
                    if (billOrder == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            continue;
                        }
                    }
                    // A stopped worker leaves the loop here and still sets its wait handle, so the
                    // coordinating thread resumes and raises the finished event.
                    if (_inExc == false)
                        break;
                    // Each order gets a fresh state record that starts as a success; any of the
                    // checks below can turn it into a failure.
                    sendState = new SendItemStateEntity();
                    sendState.orderId = billOrder.Id;

                    sendState.Success = true;
                    // The shop cache is read here but filled only by ScanCodeSendItem, so a shop
                    // that no scan has looked up yet is fetched through ToolServer.ShopData for
                    // each of its orders.
                    if (dicIdAndShop.ContainsKey(billOrder.Shopid))
                        shop = dicIdAndShop[billOrder.Shopid];
                    else
                        shop = ToolServer.ShopData.GetShopById(billOrder.Shopid);
                    // A missing shop ends this order as a failure with its own message; progress
                    // is raised only after the lock is released.
                    if (shop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + billOrder.Shopid + ")");
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            sendState.Success = false;
                            sendState.Errors = "获取网店数据失败";
                            listSendState.Add(sendState);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }
                    string errMsg = string.Empty;
                    string Remark = shop.Remark;
                    // Only shops whose Remark equals the SOP, LBP or SOPL enum name are shipped
                    // through OrderShipMent; any other value fails the order with an unsupported
                    // message and makes no platform call.
                    if (Remark == VenderTypeEnum.SOP.ToString() || Remark == VenderTypeEnum.LBP.ToString() || Remark == VenderTypeEnum.SOPL.ToString())
                    {
                        try
                        {
                            // A thrown platform call becomes this order's error message, so one
                            // failing order does not stop the worker.
                            errMsg = OrderShipMent(shop, billOrder);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("发货异常(orderId=" + billOrder.Id + ")：" + ex.Message);
                            errMsg = ex.Message;
                        }
                    }
                    else
                        errMsg = "不支持发货";
                    // Everything in this block runs under the shared lock, so the database updates
                    // of all workers are serialized, and the counters, index and result list
                    // change together.
                    lock (_lockobj)
                    {
                        // Any non-empty message means the order was rejected; the empty string
                        // that OrderShipMent returns on success leads to the shipped update.
                        if (errMsg != null && errMsg.Length > 0)
                        {
                            sendState.Success = false;
                        }
                        else
                        {
                            // The order is marked shipped in memory first. If UpdateOrder then
                            // throws, the record turns into a failure while the in-memory object
                            // keeps the shipped state and the new times.
                            billOrder.State = (int)OrderStateEnum.已发货;
                            billOrder.Modifytime = DateTime.Now;
                            billOrder.Deliverytime = DateTime.Now;//发货时间
                            try
                            {
                                _dao.UpdateOrder(billOrder);
                                Log.WriteLog("订单编码:" + billOrder.Ordercode + ",运单号:" + billOrder.Logisticsno + "，发货成功。发货时间:" + DateTime.Now.ToString());
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("发货异常(orderId=" + billOrder.Id + ")：" + ex.Message);
                                sendState.Success = false;
                                errMsg = ex.Message;
                            }
                        }
                        sendState.Errors = errMsg;
                        if (sendState.Success)
                            _successCount++;
                        else
                            _failCount++;
                        // Grows by one per order on every path, so it equals successes plus
                        // failures when the batch ends normally.
                        _curIndex++;
                        listSendState.Add(sendState);
                    }
                    // Called outside the lock; it may reach SendProgressChanged, which raises the
                    // finished event once the index reaches the total.
                    FireProgressChangedSafe();
                }
                // Set after the inner loop ends, so WaitAllThreadListClose can return once every
                // worker has passed this point.
                item.Key.Set();
            }
        }

        /// <summary>
        /// SOP订单的出库
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SopOrderOutstorage(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // Maps the system carrier id to the platform carrier id for the shop's system; without
            // a mapping the order fails with a message and no platform call is made.
            var logisticsEntify = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (logisticsEntify == null)
                return "系统对应的京东平台物流公司不存在";
            BeltaRel.Request.Order.OrderSopOutstorageRequest orderOutstorageRequest = new BeltaRel.Request.Order.OrderSopOutstorageRequest();
            orderOutstorageRequest.LogisticsId = logisticsEntify.Value;
            orderOutstorageRequest.OrderId = order.Ordercode;
            // Only the text before the first hyphen is sent as the waybill: "ABC123-2" becomes
            // "ABC123", and a value without a hyphen is sent whole.
            if (order.Logisticsno.Contains("-"))
                orderOutstorageRequest.Waybill = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
            else
                orderOutstorageRequest.Waybill = order.Logisticsno;
            BeltaRel.Response.Order.OrderSopOutstorageResponse resp = null;
            resp = ToolServer.JD.Order.OrderSopOutstorage(orderOutstorageRequest, shop.Id);
            // ErrCode "0" means success and maps to an empty string, which is the success signal
            // that callers test for.
            if (resp.ErrCode.Equals("0"))
                return string.Empty;
            else
            {
                // Two specific error texts, one of them built from the order code, send the order
                // through the overseas delivery call, which receives the untrimmed Logisticsno.
                if (resp.ZhErrMsg == "海外购商家不能调用这个接口" || resp.ZhErrMsg == order.Ordercode + "订单已出库")
                {
                    BeltaRel.Request.Order.OverseasOrderSopDeliveryRequest overseasOrderSopDeliveryRequest = new BeltaRel.Request.Order.OverseasOrderSopDeliveryRequest();
                    overseasOrderSopDeliveryRequest.LogisticsId = logisticsEntify.Value;
                    overseasOrderSopDeliveryRequest.OrderId = order.Ordercode;
                    overseasOrderSopDeliveryRequest.Waybill = order.Logisticsno;
                    BeltaRel.Response.Order.OverseasOrderSopDeliveryResponse sopResp = null;
                    sopResp = ToolServer.JD.Order.OverseasOrderSopDelivery(overseasOrderSopDeliveryRequest, shop.Id);
                    if (sopResp.ErrCode.Equals("0"))
                        return string.Empty;
                    else
                    {
                        // This one pair of error codes from the two calls is accepted as success
                        // and returns an empty string.
                        if (sopResp.ErrCode.Equals("10100015") && resp.ErrCode.Equals("10400001"))
                            return string.Empty;
                        Log.WriteLog("发货失败的订单编号:" + order.Ordercode + "失败原因:" + resp.ZhErrMsg);
                        return sopResp.ZhErrMsg;
                    }
                }
                else
                {
                    Log.WriteLog("发货失败的订单编号:" + order.Ordercode + "失败原因:" + resp.ZhErrMsg);
                    return resp.ZhErrMsg;
                }
            }
        }

        /// <summary>
        /// LBP订单的出库
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string LBPOrderOutstorage(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            var logisticsEntify = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (logisticsEntify == null)
                return "系统对应的京东平台物流公司不存在";
            BeltaRel.Request.Order.OrderLbpOutstorageRequest orderOutstorageRequest = new BeltaRel.Request.Order.OrderLbpOutstorageRequest();
            orderOutstorageRequest.LogisticsId = logisticsEntify.Value;
            orderOutstorageRequest.OrderId = order.Ordercode;
            if (order.Logisticsno.Contains("-"))
                orderOutstorageRequest.Waybill = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
            else
                orderOutstorageRequest.Waybill = order.Logisticsno;
            // Unlike the SOP request, the LBP and SOPL requests also carry the package count, sent
            // as a string.
            orderOutstorageRequest.PackageNum = order.PackageNum.ToString();
            BeltaRel.Response.Order.OrderLbpOutstorageResponse resp = null;
            resp = ToolServer.JD.Order.OrderLbpOutstorage(orderOutstorageRequest, shop.Id);
            // Any ErrCode other than "0" returns the platform's message unchanged, without
            // logging.
            if (resp.ErrCode.Equals("0"))
                return string.Empty;
            else
                return resp.ZhErrMsg;
        }

        /// <summary>
        /// SOPL订单的出库
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SOPLOrderOutstorage(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            var logisticsEntify = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (logisticsEntify == null)
                return "系统对应的京东平台物流公司不存在";
            BeltaRel.Request.Order.OrderSoplOutstorageRequest orderOutstorageRequest = new BeltaRel.Request.Order.OrderSoplOutstorageRequest();
            orderOutstorageRequest.LogisticsId = logisticsEntify.Value;
            orderOutstorageRequest.OrderId = order.Ordercode;
            if (order.Logisticsno.Contains("-"))
                orderOutstorageRequest.Waybill = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
            else
                orderOutstorageRequest.Waybill = order.Logisticsno;
            orderOutstorageRequest.PackageNum = order.PackageNum.ToString();
            BeltaRel.Response.Order.OrderSoplOutstorageResponse resp = null;
            resp = ToolServer.JD.Order.OrderSoplOutstorage(orderOutstorageRequest, shop.Id);
            if (resp.ErrCode.Equals("0"))
                return string.Empty;
            else
                return resp.ZhErrMsg;
        }

        /// <summary>
        /// 回传订单的状态信息
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string OrderShipMent(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            //待发货单笔回传
            if (order.State == (int)OrderStateEnum.待发货 || order.OrderTypeName == "京仓订单")
            {
                // Orders awaiting shipment take this first-shipment path, and so does any order
                // whose OrderTypeName matches the literal above, whatever its state. The result
                // stays empty only when the platform reports success.
                string result = string.Empty;
                var logisticsEntify = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (logisticsEntify == null)
                    return "系统对应的京东平台物流公司不存在";
                BeltaRel.Request.Order.OrderShipmentRequest requestobj = new BeltaRel.Request.Order.OrderShipmentRequest();
                requestobj.LogisticsId = logisticsEntify.Value;
                requestobj.OrderId = order.Ordercode;
                if (order.Logisticsno.Contains("-"))
                    requestobj.Waybill = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                else
                    requestobj.Waybill = order.Logisticsno;
                BeltaRel.Response.Order.OrderShipmentResponse resp = null;
                // A null response, or a response with no result object, yields the generic failure
                // message; a result with Success true leaves the result empty.
                resp = ToolServer.JD.Order.OrderShipMent(requestobj, shop.Id);
                if (resp != null)
                {
                    if (resp.OrderShipmentResult != null)
                    {
                        if (resp.OrderShipmentResult.Success == false)
                        {
                            result = resp.OrderShipmentResult.ChineseErrCode;
                            // On either of the two specific error texts, the overseas delivery
                            // call is tried with the untrimmed waybill, and its success clears the
                            // earlier error. If that call returns no OrderShipmentResult, the
                            // result keeps the first call's error text.
                            if (resp.OrderShipmentResult.ChineseErrCode == "海外购商家不能调用这个接口" || resp.OrderShipmentResult.ChineseErrCode == order.Ordercode + "订单已出库")
                            {
                                BeltaRel.Request.Order.OverseasOrderSopDeliveryRequest overseasOrderSopDeliveryRequest = new BeltaRel.Request.Order.OverseasOrderSopDeliveryRequest();
                                overseasOrderSopDeliveryRequest.LogisticsId = logisticsEntify.Value;
                                overseasOrderSopDeliveryRequest.OrderId = order.Ordercode;
                                overseasOrderSopDeliveryRequest.Waybill = order.Logisticsno;
                                BeltaRel.Response.Order.OverseasOrderSopDeliveryResponse sopResp = null;
                                sopResp = ToolServer.JD.Order.OverseasOrderSopDelivery(overseasOrderSopDeliveryRequest, shop.Id);
                                if (sopResp.OrderShipmentResult != null)
                                {
                                    if (sopResp.OrderShipmentResult.Success == false)
                                    {
                                        // This one pair of error codes is accepted as success.
                                        if (sopResp.ErrCode.Equals("10100015") && resp.ErrCode.Equals("10400001"))
                                        { result = string.Empty; }
                                        else
                                        {
                                            Log.WriteLog("发货失败的订单编号:" + order.Ordercode + "失败原因:" + sopResp.OrderShipmentResult.ChineseErrCode);
                                            result = sopResp.OrderShipmentResult.ChineseErrCode;
                                        }
                                    }
                                    else
                                        result = string.Empty;
                                }
                            }
                        }
                    }
                    else
                    {
                        result = "发货失败";
                    }
                }
                else
                {
                    result = "发货失败";
                }
                // Only a successful shipment appends one "carrierId,waybill,packageNum;" entry to
                // LogisticsCodeHistory; the already-shipped branch reads these entries back later.
                if (string.IsNullOrEmpty(result))
                    order.LogisticsCodeHistory += requestobj.LogisticsId + "," + requestobj.Waybill + "," + requestobj.PackageNum + ";";
                return result;
            }
            else if (order.State == (int)OrderStateEnum.已发货)
            {
                // Already-shipped orders take the update path. The history is rebuilt into a list
                // of carriers, each with its distinct waybills, and the whole list is sent to
                // replace the platform's logistics data for the order.
                Sys_sysShipCompany logiCompanyEntify = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
                if (logiCompanyEntify == null)
                    return "系统对应的京东平台物流公司不存在";
                List<LogisticsModle> logisticsLists = new List<LogisticsModle>();
                // Empty segments, such as the one after the trailing semicolon, and entries
                // without exactly three comma-separated fields are skipped. LogisticsCodeHistory
                // must not be null here, because Split is called on it directly.
                foreach (var logiCodeHis in order.LogisticsCodeHistory.Split(';'))
                {
                    if (string.IsNullOrEmpty(logiCodeHis))
                    {
                        continue;
                    }
                    string[] logiencodes = logiCodeHis.Split(',');
                    if (logiencodes == null || logiencodes.Length != 3)
                    {
                        continue;
                    }
                    string logiCoprId = logiencodes[0];
                    string logiNo = logiencodes[1];
                    int logiScope = DataConvert.ToInt(logiencodes[2]);
                    // Entries are grouped by carrier id, duplicate waybills within one carrier are
                    // dropped, and each new group is created with scope 0.
                    LogisticsModle logiModle = logisticsLists.Find(delegate (LogisticsModle a) { return a.logiCoprId == logiCoprId; });
                    if (logiModle != null)
                    {
                        if (!logiModle.logiNoList.Contains(logiencodes[1]))
                        {
                            logiModle.logiNoList.Add(logiNo);
                        }
                    }
                    else
                    {
                        logisticsLists.Add(new LogisticsModle()
                        {
                            logiCoprId = logiCoprId,
                            logiScope = 0,
                            logiNoList = new List<string>() { logiencodes[1] }
                        });
                    }
                }
                // The current waybill, trimmed at the first hyphen, is merged into the group of
                // the order's mapped carrier. For example, history "11,W1,0;11,W2,0;" with mapped
                // carrier 12 and Logisticsno "W3-1" gives the groups 11:[W1,W2] and 12:[W3].
                string curLogiNo = string.Empty;
                string _LogisticsId = logiCompanyEntify.Value;
                if (order.Logisticsno.Contains("-"))
                    curLogiNo = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                else
                    curLogiNo = order.Logisticsno;
                LogisticsModle curLogiModle = logisticsLists.Find(delegate (LogisticsModle a) { return a.logiCoprId == _LogisticsId; });
                if (curLogiModle == null)
                {
                    logisticsLists.Add(new LogisticsModle()
                    {
                        logiCoprId = _LogisticsId,
                        logiScope = 0,
                        logiNoList = new List<string>() { curLogiNo }
                    });
                }
                else
                {
                    if (!curLogiModle.logiNoList.Contains(curLogiNo))
                    {
                        curLogiModle.logiNoList.Add(curLogiNo);
                    }
                }

                BeltaRel.Request.Order.OrdersoplogisticsUpdateRequest updateobj = new BeltaRel.Request.Order.OrdersoplogisticsUpdateRequest();
                // The order code is inserted into the JSON text without quotes, so the field is a
                // valid JSON number only when Ordercode is all digits.
                updateobj.oneGlobalOrderModelNoLogistic = "{ \"orderId\":" + order.Ordercode
                    + " }";
                // Newtonsoft uses the LogisticsModle property names as the JSON keys, so renaming
                // those properties changes the request body.
                updateobj.logisticsGlobalModelList = JsonConvert.SerializeObject(logisticsLists);
                var resp = ToolServer.JD.Order.OrdersoplogisticsUpdate(updateobj, shop.Id);
                // A failed logistics update is logged and returned as an error message, so the
                // caller does not mark the order as shipped.
                if (resp == null || resp.returnType == null || !resp.returnType.success)
                {
                    Log.WriteLog("回传运单号信息失败!" + (resp != null && !string.IsNullOrEmpty(resp.Body) ? resp.Body : "body为空"));
                    return "回传运单号信息失败!";
                }
                // The rewritten history holds three fields per entry (carrier,waybill,scope;), so
                // the loop above reads these entries back on a later call.
                StringBuilder sb = new StringBuilder();
                // Only after the platform accepts the update is the history rewritten from the
                // merged groups. Continuing the example above, it becomes
                // "11,W1,0;11,W2,0;12,W3,0;".
                foreach (var itema in logisticsLists)
                {
                    foreach (var itemb in itema.logiNoList)
                    {
                        sb.Append(itema.logiCoprId + "," + itemb + "," + itema.logiScope + ";");
                    }
                }
                if (sb.Length > 0)
                    order.LogisticsCodeHistory = sb.ToString();
                return string.Empty;
            }

            // An order that is in neither branch gets an error message, so callers do not mark
            // it as shipped.
            return "订单状态不支持发货";
        }
        /// <summary>
        /// A carrier group sent in the update request: a carrier id, a scope value and that
        /// carrier's distinct waybills.
        /// </summary>
        public class LogisticsModle
        {
            public string logiCoprId { get; set; }
            public int logiScope { get; set; }
            public List<string> logiNoList { get; set; }
        }

        /// <summary>
        /// 根据地址Id获取发货地址信息
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            // The full address map is fetched on every call. A positive Deliveryaddressid must be
            // a key of that map, since the indexer throws KeyNotFoundException otherwise; zero or
            // a negative id falls back to the address looked up by shop id.
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();
            Dictionary<int, Bill_deliveryAddress> dicDelivery = _dao.GetDeliveryInfoById();
            if (billOrder.Deliveryaddressid > 0)
            {
                deliveryAddress = dicDelivery[billOrder.Deliveryaddressid];
            }
            else
            {
                deliveryAddress = _dao.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return deliveryAddress;
        }

        /// <summary>
        /// 多线程模式，等待所有线程结束后返回
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so a larger list is split into chunks
            // of up to 64 that are waited on one after another. For example, 130 handles give two
            // full chunks and a remainder of 2. Send adds at most five handles, so its calls take
            // the single-call path.
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int len = waits.Count / 64;
                int left = 0;
                for (int i = 0; i < len; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        list.Add(waits[k]);
                        j++;
                    }
                    dicWaits.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                    left = (waits.Count - len * 64);
                if (left > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = 0; k < left; k++)
                    {
                        list.Add(waits[len * 64 + k]);
                        j++;
                    }
                    dicWaits.Add(len + 1, list);
                }
                foreach (var item in dicWaits)
                {
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle[] _waits = item.Value.ToArray();
                        WaitHandle.WaitAll(_waits);
                    }
                }
            }
            else
            {
                EventWaitHandle[] _waits = waits.ToArray();
                WaitHandle.WaitAll(_waits);
            }
        }

        /// <summary>
        /// Only clears the flag: the order each worker is sending finishes, and the orders still
        /// queued in each worker are skipped.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// 批量操作
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;

        /// <summary>
        /// Runs on the UI thread when marshalled there. With a total of 10, an index of 4, 3
        /// successes and 1 failure, the message reports 6 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            // Workers that finish together can each reach this check with _curIndex already at the
            // total, so the finished event is raised only by the first of them.
            if (_curIndex >= _totalCount && MarkFinished())
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        /// <summary>
        /// Test-and-set under the lock: the first caller in a batch gets true, and every later
        /// caller gets false until SendItem resets the flag.
        /// </summary>
        private bool MarkFinished()
        {
            lock (_lockobj)
            {
                if (_finishFired)
                    return false;
                _finishFired = true;
                return true;
            }
        }

        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// Invoke is synchronous, so a worker waits here until the progress handler has returned on
        /// the UI thread.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel ppcdel = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(ppcdel);
            }
            else
                SendProgressChanged();
        }

        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// Uses the same marshalling as progress; the list passed on is the live result list, not a
        /// copy.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel ppcdel = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(ppcdel, new object[] { listSendState });
            }
            else
                SendFinished(listSendState);
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
                SendItemFinished(listSendState);
        }


        /// <summary>
        /// 获取系统的图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 通过Id，获取网店信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps the five known states to display text through OrderStateGetter; any other state
        /// value gives an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.待发货)
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.待发货);
            else if (state == (int)OrderStateEnum.已发货)
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.已发货);
            else if (state == (int)OrderStateEnum.打印)
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.打印);
            else if (state == (int)OrderStateEnum.已打印)
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.已打印);
            else if (state == (int)OrderStateEnum.发货中)
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.发货中);
            return "";
        }

        /// <summary>
        /// Orders found by waybill have their states refreshed from the platform before they are
        /// returned; this method does not write the adjusted states back.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            IList<Bill_order> listOrder = _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(listOrder);
            return listOrder;
        }
        /// <summary>
        /// Only orders awaiting shipment are grouped by shop and queried one by one; an order the
        /// platform reports as "LOCKED" is set to the in-progress state in memory only.
        /// </summary>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> toUpdate = new Dictionary<int, IList<Bill_order>>();

            if (orderList != null && orderList.Count > 0)
            {
                //筛选需要查询平台状态的订单
                foreach (var order in orderList)
                {
                    if (order.State == (int)OrderStateEnum.待发货)
                    {
                        if (toUpdate.ContainsKey(order.Shopid))
                        {
                            toUpdate[order.Shopid].Add(order);
                        }
                        else
                        {
                            toUpdate.Add(order.Shopid, new List<Bill_order>() { order });
                        }
                    }
                }

                if (toUpdate != null && toUpdate.Count > 0)
                {
                    foreach (var shopId in toUpdate.Keys)
                    {
                        if (toUpdate[shopId] != null && toUpdate[shopId].Count > 0)
                        {
                            //调平台接口查询京东订单状态
                            foreach (var order in toUpdate[shopId])
                            {
                                if (order.State == (int)OrderStateEnum.待发货)
                                {
                                    // The shop is looked up for each order without the cache. Its
                                    // Remark picks the API: SOP, LBP and SOPL shops use OrderGet
                                    // and other shops use OrderFbpGet, both asking only for the
                                    // order state.
                                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                                    if (shop.Remark == VenderTypeEnum.SOP.ToString() || shop.Remark == VenderTypeEnum.LBP.ToString() || shop.Remark == VenderTypeEnum.SOPL.ToString())
                                    {
                                        BeltaRel.Request.Order.OrderGetRequest req = new BeltaRel.Request.Order.OrderGetRequest();
                                        req.OrderId = order.Ordercode;
                                        req.OptionalFields = "orderState";   //订单状态

                                        BeltaRel.Response.Order.OrderGetResponse resp = ToolServer.JD.Order.OrderGet(req, shop.Id);
                                        if (resp != null && resp.OrderDetailInfo.OrderInfo != null && resp.OrderDetailInfo.OrderInfo.OrderState == "LOCKED")
                                        {
                                            order.State = (int)OrderStateEnum.发货中;
                                        }
                                    }
                                    else
                                    {
                                        BeltaRel.Request.Order.OrderFbpGetRequest req = new BeltaRel.Request.Order.OrderFbpGetRequest();
                                        req.OrderId = order.Ordercode;
                                        req.OptionalFields = "orderState";   //订单状态

                                        BeltaRel.Response.Order.OrderFbpGetResponse resp = ToolServer.JD.Order.OrderFbpGet(req, shop.Id);
                                        if (resp != null && resp.OrderDetailInfo.OrderInfo != null && resp.OrderDetailInfo.OrderInfo.OrderState == "LOCKED")
                                        {
                                            order.State = (int)OrderStateEnum.发货中;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Single-order path that runs on the caller's thread, outside the batch counters. It
        /// shares the shop lookup and OrderShipMent with the batch but saves the shipped state
        /// itself.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            try
            {
                string errMsg = string.Empty;
                Sys_shop shop = null;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                    shop = dicIdAndShop[order.Shopid];
                else
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    errMsg = "获取网店数据失败";
                }
                else
                {
                    lock (_lockobj)
                    {
                        // Re-checked under the shared lock so that two scans for the same shop
                        // cannot both add it, which would throw on a duplicate key.
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, shop);
                        }
                    }
                    try
                    {
                        string Remark = shop.Remark;
                        if (Remark == VenderTypeEnum.SOP.ToString() || Remark == VenderTypeEnum.LBP.ToString() || Remark == VenderTypeEnum.SOPL.ToString())
                        {
                            errMsg = OrderShipMent(shop, order);
                        }
                        else
                            errMsg = "不支持发货";
                    }
                    catch (Exception ex)
                    {
                        // A platform exception becomes a fixed message carrying the order code;
                        // the exception text goes only to the log.
                        errMsg = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + "，" + errMsg);
                    }
                }
                // On success the order is updated and saved. If UpdateOrder throws, the outer
                // catch returns an error message even though the platform has accepted the
                // shipment.
                if (string.IsNullOrEmpty(errMsg))//平台回传成功说明发货成功
                {
                    order.State = (int)OrderStateEnum.已发货;
                    order.Modifytime = DateTime.Now;
                    order.Deliverytime = DateTime.Now;//发货时间
                    _dao.UpdateOrder(order);
                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now.ToString());
                }
                return errMsg;
            }
            catch (Exception ex)
            {
                // The exception is concatenated through ToString, so both the log line and the
                // returned text include the full exception with its stack trace.
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;
            }
        }
    }
}
