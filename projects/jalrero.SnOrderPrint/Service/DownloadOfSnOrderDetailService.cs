/*
 * Downloads a shop's orders through ToolServer.Suning.Order and saves each one through the
 * injected DAO, reporting progress and the final count through events. Download takes one of three
 * paths: explicit order codes are fetched and saved one by one on the calling thread, while a
 * create-time or update-time range is cut into windows, paged 50 orders at a time, decrypted for
 * name, mobile and address, and handed to background save threads. Those threads read _sysShop and
 * _isCover, share _currentNum under a lock, and each sets an event in _waits that Download waits
 * on before raising DownloadEnded. GetOrderTotalResults repeats the windowing with page size 1
 * only to sum totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using jalrero.Common.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.Service.Common;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using suning_api_sdk.Models.CustomCommonModel;
using suning_api_sdk.Models.CustomCustomModel;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// Download resets the shared fields below at its start and the save threads read them while
    /// running, so calls to Download must not overlap on one instance.
    /// </summary>
    public class DownloadOfSnOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        public DownloadOfSnOrderDetailService(IDownloadOfSnOrderDetailDao DownloadOfIxvonexOrderDetailDao)
        {
            // The same DAO serves the synchronous by-code path and every background save thread.
            _downloadOfSnOrderDetailDao = DownloadOfIxvonexOrderDetailDao;
            base.RegisterDao(_downloadOfSnOrderDetailDao);
        }
        #region 多线程下载订单
        /// <summary>
        /// Static, so one lock is shared by every instance; it serializes the _currentNum increment
        /// and the progress event raised from concurrent save threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        private bool _requestFinish;
        /// <summary>
        /// Caps concurrent saving at three threads, while StartSave can start up to five threads
        /// per page and one more set per page, so the extra threads block in SaveOrder until a slot
        /// is released.
        /// </summary>
        Semaphore semaphore = new Semaphore(3, 3);
        //线程集合
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        //下载主方法
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Reset before choosing a path because save threads from this call add to _currentNum,
            // check _stopThread and register in _threadList and _waits; _stopThread true lets them
            // keep saving.
            _currentNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The by-code path saves synchronously and starts no threads, so it skips the wait
            // below.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // CreateOrUpdate is compared with the enum member's name as a string; any other
                // value, including null, takes the update-time path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTypeDownload.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Blocks until every save thread started by StartSave has signalled its event;
                // without it DownloadEnded would fire while orders are still being written.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }



            // On the threaded paths TotalResults is the number of orders handed to save threads,
            // not the number the DAO actually stored; the failure count passed here is 0 in both
            // branches.
            if (_message.IsOk) //下载成功
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }

           
            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the list is cut into groups of 64 and
        /// each group is waited on in turn; all must be signalled anyway, so the order of the
        /// groups does not matter.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            var dic = new Dictionary<int, List<EventWaitHandle>>();
            // Example with 150 handles: cha is 2, giving groups 0..63 under key 0 and 64..127
            // under key 1; the remainder yu is 22, handles 128..149, stored under key 3. The keys
            // only need to be distinct. Exactly 64 handles gives one full group and no remainder.
            if (waits.Count / 64 > 0)
            {
                var cha = waits.Count / 64;
                var yu = 0;
                for (int i = 0; i < cha; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    var index = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        index++;
                    }
                    dic.Add(i, list);
                }

                // yu is the count left after the full groups, e.g. 130 handles leave 130 - 2*64 =
                // 2.
                if (waits.Count % 64 > 0)
                {
                    yu = waits.Count - cha * 64;
                }

                if (yu > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    var index = 0;
                    for (int i = 0; i < yu; i++)
                    {
                        list.Add(waits[cha * 64 + i]);
                        index++;
                    }

                    dic.Add(cha + 1, list);
                }

                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {

                // Fewer than 64 handles fit into a single WaitAll call.
                WaitHandle.WaitAll(waits.ToArray());
            }

        }
        /// <summary>
        /// 根据订单号单个下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Failed codes are collected as "code;" entries and written to user config under
            // AppConfig/SuningFailCode after the loop, replacing the previous list.
            string Ordefailcode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int sucessnum = 0;
            int failanum = 0;
            // A null or empty OrderCodes returns the new message untouched and leaves the stored
            // fail list as it was.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                //先获取成功订单的数目
                try
                {
                    // Outer separators are trimmed first, so "A;" is treated as a single code. ';'
                    // wins over ',': "A;B;" splits to A and B, "A,B" splits on ',', and "A;B,C"
                    // splits on ';' into A and "B,C".
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                    {
                        String[] orderCodes = null;
                        if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                        {
                            orderCodes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        }
                        else
                        {
                            orderCodes = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                        }
                        // Each code is fetched and saved on the calling thread; progress reports
                        // the codes handled so far (i + 1) and the running success count.
                        for (int i = 0; i < orderCodes.Length; i++)
                        {
                            //剔除不可见的回车
                            var issuccess = SaveOrderDetailByCode(orderCodes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (issuccess)
                            {
                                sucessnum++;
                            }
                            else
                            {
                                failanum++;
                                // The stored failure keeps the code with CRLF removed, followed by
                                // ';'.
                                Ordefailcode = Ordefailcode + orderCodes[i].Replace("\r\n", "") + ";";
                            }
                            FireProgressChanged(i + 1, sucessnum, "已下载" + (i + 1) + "个订单。");
                        }
                        // TotalResults counts only codes that were saved; failures show up in the
                        // fail list, not here.
                        message.TotalResults = sucessnum;
                    }
                    else
                    {
                        // An input with no inner separator is taken as one code, with surrounding
                        // ';', line breaks and spaces trimmed.
                        var issuccess = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        // For example "  X123;\r\n" is sent as "X123".
                        if (issuccess)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // Here the raw input is stored as the failure, without trimming and
                            // without a trailing ';'.
                            Ordefailcode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                    }
                    // IsOk is true even when some codes failed; the per-code helper catches its
                    // own exceptions, so this catch handles errors raised elsewhere in the loop,
                    // such as from a progress handler.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                //保存下载失败的订单
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningFailCode", "SuningCode", Ordefailcode);
            }
            // The fail list is saved even when the catch above ran, holding the codes that failed
            // before the exception.
            return message;
        }

        /// <summary>
        /// Returns true only when the order was fetched with a non-empty orderCode and saved
        /// without an exception; any exception is logged and reported as false so the caller's loop
        /// moves on to the next code.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            var request = new suning_api_sdk.BizRequest.CustomCustomRequest.orderGetGetRequest();
            request.orderCode = code;
            try
            {
                var response = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.OrderGet(request, shopId);
                // A response without an orderCode saves nothing and counts as a failed code.
                if (response != null && !string.IsNullOrEmpty(response.orderCode))
                {
                    // The district and company table is read for every code and passed to
                    // SaveOrderDetail together with the order.
                    DataTable dt = _downloadOfSnOrderDetailDao.GetDistrictIdAndCompanyId();
                    _downloadOfSnOrderDetailDao.SaveOrderDetail(response, shopId, isCover, dt);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
            return true;

        }
        /// <summary>
        /// 根据下单时间下载订单信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            // _sysShop and _isCover must be set before any StartSave call, because the save
            // threads read them rather than receiving them as arguments.
            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            var request = new suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest();
            this._sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            // Page size 50 drives the page count in SaveOrderDetail and matches the single
            // DecryptGet batch used for a page of at most 50 orders.
            request.pageSize = 50;
            try
            {
                // ToolServer.Taobao.TaobaoTime serves as "now". A start earlier than three months
                // before it is moved up to 00:00:00 of that day three months back; later starts
                // are kept.
                DateTime serverTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime sEndTime = endTime;
                if (startTime < serverTime.AddMonths(-3))
                {
                    startTime = Convert.ToDateTime(serverTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                // Windows span at most 30 days. With 70 days remaining, the first window runs from
                // the start to 23:59:59 on start + 29 days, and the next window begins at that
                // same instant; once 30 days or fewer remain, the window ends at endTime.
                while (startTime < endTime)
                {
                    TimeSpan tempTimeSpan = endTime - startTime;
                    if (tempTimeSpan.TotalDays > 30)
                    {
                        sEndTime = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        sEndTime = endTime;
                    }
                    request.startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.endTime = sEndTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // A ';'-separated status list queries the same window once per status,
                    // stopping at the first status whose query fails; an empty State sends no
                    // status filter.
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            var strState = orderConditionEntity.State.Trim(';');
                            string[] strArray = strState.Split(';');
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                request.orderStatus = strArray[i];
                                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (message.IsOk == false)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A single status has any trailing ';' removed before it is sent.
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                            this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    // One failed window ends the whole range, so later windows are not downloaded;
                    // orders already handed to threads are still saved.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    startTime = sEndTime;
                }

            }
            catch (Exception ex)
            {
                // Any exception resets the count to 0, even for orders whose save threads were
                // already started.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        private void SaveOrderDetail(DownloadMessage message, suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId, bool isCover)
        {
            string Ordefailcode = string.Empty;
            // Page 1 is requested first only to read totalSize and the error code; the paging loop
            // below requests page 1 again.
            request.pageNo = 1;
            var response = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.OrderQuery(request, shopId);
            suning_api_sdk.Models.ResponseError ResponseError = null;
            suning_api_sdk.Models.ResponseHead ResponseHead = null;
            if (response != null)
            {
                ResponseError = response.respError;
                ResponseHead = response.respHead;
            }
            // An error code containing "no-result" means the window or status has no orders; it
            // counts as success so the caller moves on.
            if (ResponseError != null && ResponseError.error_code.Contains("no-result"))
            {
                message.IsOk = true;
                return;
            }
            if (ResponseHead != null)
            {
                message.IsOk = true;
                int totalResult = 0;
                totalResult = DataConvert.ToInt(ResponseHead.totalSize);
                // The decimal cast keeps the fraction so the division rounds up: totalSize 101
                // with page size 50 gives 2.02, so 3 pages; totalSize 0 gives 0 pages, skips the
                // loop and leaves IsOk true.
                long pageEnd = DataConvert.ToLong(Math.Ceiling(((decimal)totalResult / request.pageSize)));
                for (var pageNo = 1; pageNo <= pageEnd; pageNo++)
                {
                    //失败退出的订单记录数量
                    var outnum = 0;

                    request.pageNo = pageNo;
                    response = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.OrderQuery(request, shopId);
                    // A missing page response stops paging, sets IsOk false and zeroes
                    // TotalResults, which also stops the caller's window and status loops; threads
                    // started for earlier pages keep saving.
                    if (response == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        break;
                    }
                    ResponseHead = response.respHead;
                    // A page that returns without a head is logged and skipped, and paging
                    // continues with the next page.
                    if (ResponseHead != null)
                    {
                        // Each order's sid is sent as the cipher text with its orderCode as
                        // authId; the returned plain text is JSON holding the customer name,
                        // mobile and address.
                        var decryptGetReqeust = new suning_api_sdk.BizRequest.CustomCommonRequest.DecryptGetRequest();

                        // Plain texts already applied are skipped; because FindAll below matches
                        // every order whose sid equals the cipher text, orders sharing a sid all
                        // receive the values from the first match.
                        List<string> hasDecrypt = new List<string>();
                        // A page of up to 50 orders is decrypted in one DecryptGet call.
                        if (response.orderQuery.Count <= 50)
                        {
                            decryptGetReqeust.paramJson = new List<DecryptGetParamJsonReq>();
                            foreach (var order in response.orderQuery)
                            {
                                var pp = new DecryptGetParamJsonReq();
                                pp.authId = order.orderCode;
                                pp.cipherText = order.sid;
                                decryptGetReqeust.paramJson.Add(pp);
                            }
                            var decryptResponse = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.DecryptGet(decryptGetReqeust, shopId);
                            if (decryptResponse != null && decryptResponse.data.decryptInfos.Count > 0)
                            {
                                foreach (var decryptInfos in decryptResponse.data.decryptInfos)
                                {
                                    if (!hasDecrypt.Contains(decryptInfos.plainText))
                                    {
                                        // Parsed once per distinct plain text and shared by all
                                        // matching orders in the closure below.
                                        jalrero.SnOrderPrint.DbEntity.OrderDecrypt OrderDecrypt = JsonConvert.DeserializeObject<jalrero.SnOrderPrint.DbEntity.OrderDecrypt>(decryptInfos.plainText);
                                        response.orderQuery.FindAll(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery a)
                                        {
                                            return a.sid == decryptInfos.cipherText;
                                        }).ForEach(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery o)
                                        {
                                            // The district, city and province names are removed
                                            // from the decrypted address, every occurrence and in
                                            // that order, e.g. "ProvCityDistStreet 5" with those
                                            // three names becomes "Street 5"; if any of the four
                                            // values is empty, the order keeps the address it
                                            // arrived with.
                                            if (!string.IsNullOrEmpty(OrderDecrypt.customerAddress) && !string.IsNullOrEmpty(o.districtName) && !string.IsNullOrEmpty(o.cityName) && !string.IsNullOrEmpty(o.provinceName))
                                            {
                                                o.customerAddress = OrderDecrypt.customerAddress.Replace(o.districtName, "").Replace(o.cityName, "").Replace(o.provinceName, "");
                                            }
                                            // Name and mobile are overwritten with the decrypted
                                            // values whenever a match is found, even if those
                                            // values are null.
                                            o.customerName = OrderDecrypt.customerName;
                                            o.mobNum = OrderDecrypt.mobNum;
                                        });
                                        hasDecrypt.Add(decryptInfos.plainText);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int z = 0; z < 2; z++)
                            {
                                decryptGetReqeust.paramJson = new List<DecryptGetParamJsonReq>();
                                for (int s = 0; s < response.orderQuery.Count; s++)
                                {
                                    var pp = new DecryptGetParamJsonReq();
                                    pp.authId = response.orderQuery[s + z * 50].orderCode;
                                    pp.cipherText = response.orderQuery[s + z * 50].sid;
                                    decryptGetReqeust.paramJson.Add(pp);
                                }
                                var decryptResponse = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.DecryptGet(decryptGetReqeust, shopId);
                                if (decryptResponse != null && decryptResponse.data.decryptInfos.Count > 0)
                                {
                                    foreach (var decryptInfos in decryptResponse.data.decryptInfos)
                                    {
                                        if (!hasDecrypt.Contains(decryptInfos.plainText))
                                        {
                                            jalrero.SnOrderPrint.DbEntity.OrderDecrypt OrderDecrypt = JsonConvert.DeserializeObject<jalrero.SnOrderPrint.DbEntity.OrderDecrypt>(decryptInfos.plainText);
                                            response.orderQuery.FindAll(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery a)
                                            {
                                                return a.sid == decryptInfos.cipherText;
                                            }).ForEach(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery o)
                                            {
                                                if (!string.IsNullOrEmpty(OrderDecrypt.customerAddress) && !string.IsNullOrEmpty(o.districtName) && !string.IsNullOrEmpty(o.cityName) && !string.IsNullOrEmpty(o.provinceName))
                                                {
                                                    o.customerAddress = OrderDecrypt.customerAddress.Replace(o.districtName, "").Replace(o.cityName, "").Replace(o.provinceName, "");
                                                }
                                                o.customerName = OrderDecrypt.customerName;
                                                o.mobNum = OrderDecrypt.mobNum;
                                            });
                                            hasDecrypt.Add(decryptInfos.plainText);
                                        }
                                    }
                                }
                            }
                        }
                        var totalsucessnum = response.orderQuery.Count;
                        // StartSave only starts threads and returns at once; these orders are
                        // saved after this method returns and are awaited in Download through
                        // _waits.
                        StartSave(response.orderQuery);
                        // TotalResults grows by the number of orders on this page that were handed
                        // to save threads, and it accumulates across pages, statuses and windows
                        // because the same message is reused.
                        message.TotalResults = message.TotalResults + DataConvert.ToInt(response.orderQuery.Count) - outnum;

                    }
                    else
                    {
                        // The page is skipped, and its orders are neither counted nor saved.
                        Log.WriteLog("获取订单列表第" + pageNo + "页出错");
                    }
                }
                //保存下载失败的订单
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSFailCode", "MLSCode", Ordefailcode);
            }
            else
            {
                // Reached when page 1 came back with no head and without a "no-result" error; the
                // error code becomes the message and the caller stops.
                message.IsOk = false;
                message.ErrorMessage = ResponseError.error_code;
            }

        }
        /// <summary>
        /// 开启线程并保存销售订单
        /// </summary>
        private void StartSave(IList<OrderQuery> Info)
        {
            // Null or empty pages start no thread and add nothing to _waits.
            if (Info != null && Info.Count > 0)
            {

                // Pages of more than 20 orders are dealt round-robin into five shares: 50 orders
                // give five shares of 10, and 21 orders give 5, 4, 4, 4, 4.
                IList<OrderQuery> ProductInfo1 = new List<OrderQuery>();
                IList<OrderQuery> ProductInfo2 = new List<OrderQuery>();
                IList<OrderQuery> ProductInfo3 = new List<OrderQuery>();
                IList<OrderQuery> ProductInfo4 = new List<OrderQuery>();
                IList<OrderQuery> ProductInfo5 = new List<OrderQuery>();
                if (Info.Count > 20)
                {
                    for (int i = 0; i < Info.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            // First share: indices 0, 5, 10 and so on.
                            ProductInfo1.Add(Info[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            // Second share: indices 1, 6, 11 and so on.
                            ProductInfo2.Add(Info[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            // Third share: indices 2, 7, 12 and so on.
                            ProductInfo3.Add(Info[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            // Fourth share: indices 3, 8, 13 and so on.
                            ProductInfo4.Add(Info[i]);
                        }
                        else
                        {
                            // Fifth share: indices 4, 9, 14 and so on.
                            ProductInfo5.Add(Info[i]);
                        }
                    }
                }
                else
                {
                    // 20 orders or fewer go to one thread, which gets the page list itself rather
                    // than a copy; the other four shares stay empty and start no thread.
                    ProductInfo1 = Info;
                }
                if (ProductInfo1 != null && ProductInfo1.Count > 0)
                {
                    // The thread receives a one-entry dictionary that pairs its completion event
                    // with its share, because a ParameterizedThreadStart delegate takes a single
                    // object.
                    Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorder = new Dictionary<EventWaitHandle, IList<OrderQuery>>();
                    // The event starts unsignalled and is added to _waits before the thread
                    // starts, so Download waits for it even if the thread finishes at once.
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    Thread thread = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if it exits while they are
                    // still saving.
                    thread.IsBackground = true;
                    dicewhorder.Add(manualResetEvent, ProductInfo1);
                    thread.Start(dicewhorder);
                    // Registered by ManagedThreadId so Stop can abort it; the check avoids a
                    // duplicate-key exception if an id is already present.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }

                if (ProductInfo2 != null && ProductInfo2.Count > 0)
                {
                    // Same setup as the first share, for the second share.
                    Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorder = new Dictionary<EventWaitHandle, IList<OrderQuery>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicewhorder.Add(manualResetEvent, ProductInfo2);
                    thread.Start(dicewhorder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }

                if (ProductInfo3 != null && ProductInfo3.Count > 0)
                {
                    // Same setup for the third share.
                    Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorder = new Dictionary<EventWaitHandle, IList<OrderQuery>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicewhorder.Add(manualResetEvent, ProductInfo3);
                    thread.Start(dicewhorder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }

                if (ProductInfo4 != null && ProductInfo4.Count > 0)
                {
                    // Same setup for the fourth share.
                    Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorder = new Dictionary<EventWaitHandle, IList<OrderQuery>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicewhorder.Add(manualResetEvent, ProductInfo4);
                    thread.Start(dicewhorder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
                if (ProductInfo5 != null && ProductInfo5.Count > 0)
                {
                    // Same setup for the fifth share; with a full page of 50 this makes the fifth
                    // thread for the page.
                    Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorder = new Dictionary<EventWaitHandle, IList<OrderQuery>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    Thread thread = new Thread(SaveOrder);
                    thread.IsBackground = true;
                    dicewhorder.Add(manualResetEvent, ProductInfo5);
                    thread.Start(dicewhorder);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }

            }
        }
        /// <summary>
        /// 保存销售订单
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            // Thread body: takes one of the three semaphore slots, saves its share order by order,
            // then releases the slot, signals its event and ends the thread.
            try
            {
                // If Stop aborts the thread while it waits here, the catch below sets the event so
                // Download's wait can finish; a ThreadAbortException is raised again at the end of
                // the catch, so the thread ends without saving.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary always holds exactly one entry, built in StartSave.
            Dictionary<EventWaitHandle, IList<OrderQuery>> dicewhorders = (Dictionary<EventWaitHandle, IList<OrderQuery>>)dicEwhorder;
            foreach (
                KeyValuePair<EventWaitHandle, IList<OrderQuery>> kv in dicewhorders)
            {
                IList<OrderQuery> tradeFullInfos = kv.Value;
                try
                {
                    // The lookup table is read once per thread and reused for every order in its
                    // share.
                    DataTable districtIdAndCompanyId = _downloadOfSnOrderDetailDao.GetDistrictIdAndCompanyId();
                    foreach (var item in tradeFullInfos)
                    {
                        // Stop sets _stopThread false; the check runs before each order, and the
                        // abort passes through the catch below (which logs it) and the finally, so
                        // the slot is released and the event is set.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (item != null)
                        {

                            // Every threaded save uses the shop and cover flag set on the instance
                            // by the create or update path.
                            _downloadOfSnOrderDetailDao.SaveOrderDetail(item, _sysShop.Id, _isCover, districtIdAndCompanyId);
                            // Under the lock, _currentNum counts orders saved across all threads
                            // of this download and is reported as both the downloaded and the
                            // success count.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends this thread's share; orders after the failing one in the
                    // share are not saved, while other threads carry on.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // The slot is released before the event is set so a waiting thread can start;
                    // Download's WaitAll returns only after every event is set, and Abort then
                    // ends this thread.
                    semaphore.Release();
                    kv.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Same flow as the create-time download, but it uses orderQueryQueryRequest and OrdQuery,
        /// filters by orderLineStatus, uses one-day windows, applies no three-month limit, and
        /// records progress after each window.
        /// </summary>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            var shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            this._isCover = orderConditionEntity.IsCoverProperty;
            var request = new suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest();
            request.pageSize = 50;
            try
            {
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime each = endTime;
                string OrderStart = string.Empty;
                while (startTime < endTime)
                {
                    // More than 1440 minutes left gives a window of exactly one day: from day 1
                    // 08:00 to day 3 20:00 this yields day1 08:00 to day2 08:00, day2 08:00 to
                    // day3 08:00, then day3 08:00 to day3 20:00.
                    if ((endTime - startTime).TotalMinutes > 1440)
                    {
                        each = startTime.AddDays(1);
                    }
                    else
                    {
                        each = endTime;
                    }
                    request.startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.endTime = each.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        // Each status in a ';' list is queried for the same window, stopping at
                        // the first failure, as in the create path.
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            var strState = orderConditionEntity.State.Trim(';');
                            string[] strArray = strState.Split(';');
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                request.orderLineStatus = strArray[i];
                                this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                if (message.IsOk == false)
                                {
                                    break;
                                }

                            }
                        }
                        else
                        {
                            request.orderLineStatus = orderConditionEntity.State.TrimEnd(';');
                            this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                    }
                    else
                    {
                        this.SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    // On failure the loop stops before writing the config, so the stored time
                    // stays at the end of the last window that completed.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    else
                    {
                        //刷新下载成功保存时间
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(orderConditionEntity.ShopId), each.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    // Next window starts where this one ended.
                    startTime = each;
                }

            }
            catch (Exception ex)
            {
                // Any exception zeroes the count; threads already started keep saving, and
                // Download still waits for them.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(DownloadMessage message, suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest request, int shopId, bool isCover)
        {
            // Same paging, decryption and hand-off as the create-time overload, using OrdQuery;
            // Ordefailcode is written to AppConfig/SuningFailCode after paging.
            string Ordefailcode = string.Empty;
            // Page 1 is fetched first only for totalSize and the "no-result" check.
            request.pageNo = 1;
            var response = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.OrdQuery(request, shopId);
            suning_api_sdk.Models.ResponseError ResponseError = null;
            suning_api_sdk.Models.ResponseHead ResponseHead = null;
            if (response != null)
            {
                ResponseError = response.respError;
                ResponseHead = response.respHead;
            }
            // "no-result" means an empty window or status, which counts as success.
            if (ResponseError != null && ResponseError.error_code.Contains("no-result"))
            {
                message.IsOk = true;
                return;
            }
            if (ResponseHead != null)
            {
                message.IsOk = true;
                int totalResult = 0;
                totalResult = DataConvert.ToInt(ResponseHead.totalSize);
                // Rounds up as in the create overload: 120 orders at 50 per page gives 3 pages.
                long pageEnd = DataConvert.ToLong(Math.Ceiling(((decimal)totalResult / request.pageSize)));
                for (var pageNo = 1; pageNo <= pageEnd; pageNo++)
                {
                    //失败退出的订单记录数量
                    var outnum = 0;

                    request.pageNo = pageNo;
                    response = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.OrdQuery(request, shopId);
                    // A missing page response stops paging and marks the whole download as failed
                    // with a count of 0.
                    if (response == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        break;
                    }
                    ResponseHead = response.respHead;
                    if (ResponseHead != null)
                    {
                        var totalnum = response.orderQuery.Count;
                        //先进行解密
                        var decryptGetReqeust = new suning_api_sdk.BizRequest.CustomCommonRequest.DecryptGetRequest();
                        // Distinct plain texts are applied once; every order sharing the cipher
                        // text is updated through FindAll.
                        List<string> hasDecrypt = new List<string>();
                        #region 分成两次请求
                        // Up to 50 orders go in a single DecryptGet request.
                        if (response.orderQuery.Count <= 50)
                        {
                            decryptGetReqeust.paramJson = new List<DecryptGetParamJsonReq>();
                            foreach (var order in response.orderQuery)
                            {
                                var pp = new DecryptGetParamJsonReq();
                                pp.authId = order.orderCode;
                                pp.cipherText = order.sid;
                                decryptGetReqeust.paramJson.Add(pp);
                            }
                            var decryptResponse = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.DecryptGet(decryptGetReqeust, shopId);
                            if (decryptResponse != null && decryptResponse.data.decryptInfos.Count > 0)
                            {
                                foreach (var decryptInfos in decryptResponse.data.decryptInfos)
                                {
                                    if (!hasDecrypt.Contains(decryptInfos.plainText))
                                    {
                                        jalrero.SnOrderPrint.DbEntity.OrderDecrypt OrderDecrypt = JsonConvert.DeserializeObject<jalrero.SnOrderPrint.DbEntity.OrderDecrypt>(decryptInfos.plainText);
                                        response.orderQuery.FindAll(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery a)
                                        {
                                            return a.sid == decryptInfos.cipherText;
                                        }).ForEach(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery o)
                                        {
                                            if (!string.IsNullOrEmpty(OrderDecrypt.customerAddress) && !string.IsNullOrEmpty(o.districtName) && !string.IsNullOrEmpty(o.cityName) && !string.IsNullOrEmpty(o.provinceName))
                                            {
                                                // Province, city and district names are removed from
                                                // the decrypted address only when all four values
                                                // are non-empty.
                                                o.customerAddress = OrderDecrypt.customerAddress.Replace(o.districtName, "").Replace(o.cityName, "").Replace(o.provinceName, "");
                                            }
                                            o.customerName = OrderDecrypt.customerName;
                                            o.mobNum = OrderDecrypt.mobNum;
                                        });
                                        hasDecrypt.Add(decryptInfos.plainText);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int z = 0; z < 2; z++)
                            {
                                decryptGetReqeust.paramJson = new List<DecryptGetParamJsonReq>();
                                for (int s = 0; s < response.orderQuery.Count; s++)
                                {
                                    var pp = new DecryptGetParamJsonReq();
                                    pp.authId = response.orderQuery[s + z * 50].orderCode;
                                    pp.cipherText = response.orderQuery[s + z * 50].sid;
                                    decryptGetReqeust.paramJson.Add(pp);
                                }
                                var decryptResponse = Renrafen.ToolBox.Tool.ToolServer.Suning.Order.DecryptGet(decryptGetReqeust, shopId);
                                if (decryptResponse != null && decryptResponse.data.decryptInfos.Count > 0)
                                {
                                    foreach (var decryptInfos in decryptResponse.data.decryptInfos)
                                    {
                                        if (!hasDecrypt.Contains(decryptInfos.plainText))
                                        {
                                            jalrero.SnOrderPrint.DbEntity.OrderDecrypt OrderDecrypt = JsonConvert.DeserializeObject<jalrero.SnOrderPrint.DbEntity.OrderDecrypt>(decryptInfos.plainText);
                                            response.orderQuery.FindAll(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery a)
                                            {
                                                return a.sid == decryptInfos.cipherText;
                                            }).ForEach(delegate (suning_api_sdk.Models.CustomCustomModel.OrderQuery o)
                                            {
                                                if (!string.IsNullOrEmpty(OrderDecrypt.customerAddress) && !string.IsNullOrEmpty(o.districtName) && !string.IsNullOrEmpty(o.cityName) && !string.IsNullOrEmpty(o.provinceName))
                                                {
                                                    o.customerAddress = OrderDecrypt.customerAddress.Replace(o.districtName, "").Replace(o.cityName, "").Replace(o.provinceName, "");
                                                }
                                                o.customerName = OrderDecrypt.customerName;
                                                o.mobNum = OrderDecrypt.mobNum;
                                            });
                                            hasDecrypt.Add(decryptInfos.plainText);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        // Threads are started here and awaited later in Download.
                        StartSave(response.orderQuery);
                        // Adds the page size to the running total that is shared across statuses
                        // and windows.
                        message.TotalResults = message.TotalResults + DataConvert.ToInt(response.orderQuery.Count) - outnum;
                    }
                    else
                    {
                        // A page without a head is logged, and its orders are not saved.
                        Log.WriteLog("获取订单列表第" + pageNo + "页出错");
                    }
                }
                //保存下载失败的订单
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningFailCode", "SuningCode", Ordefailcode);

            }
            else
            {
                // Page 1 had no head and no "no-result" error, so its error code becomes the
                // failure message.
                message.IsOk = false;
                message.ErrorMessage = ResponseError.error_code;
            }

        }
        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // The flag is cleared first so a thread that is not aborted still stops before its
            // next order; the threads are then aborted one by one.
            _stopThread = false;
            try
            {
                // Keys are copied so that iteration works from a fixed list, since enumerating a
                // Dictionary directly throws if StartSave adds a thread meanwhile.
                var list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || _threadList[list[i]] != null)
                    {
                        _threadList[list[i]].Abort();
                    }
                }
            }
            catch (Exception)
            {
                // An exception during aborting ends the loop; threads not reached still see the
                // cleared flag before their next order.
                _stopThread = false;
            }
        }
        #endregion

        /// <summary>
        /// 根据请求参数获取需要下载的订单总数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // _tatolCount is set only for the time-range paths; for the by-code path it stays 0.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode) //根据指定的订单号下载订单，这种情况只会下载单个订单
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else //根据响应参数下载订单，这种情况下会下载多个订单
            {
                // The create-or-update choice matches Download's, so the count uses the same
                // windows the download will query.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.CreateTypeDownload.ToString())
                {
                    DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                else
                {
                    DownloadMessage message = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(message.TotalResults);
                    return message;
                }
            }
        }
        /// <summary>
        ///  根据指定的订单号下载订单，这种情况只会下载单个订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes with the same trimming and split rules as SaveOrderDetailByCode,
            // without any API calls, so "A;;B" counts 3 here, just as the download loop handles 3
            // entries.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            // Null or empty input returns IsOk true with TotalResults left unset.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0 || orderConditionEntity.OrderCodes.Trim(',').IndexOf(",") >= 0)
                {
                    String[] orderCodes = null;
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        orderCodes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    }
                    else
                    {
                        orderCodes = orderConditionEntity.OrderCodes.Trim(',').Split(',');
                    }
                    message.TotalResults = orderCodes.Length;
                }
                else
                {
                    // Input with no inner separator counts as one code.
                    message.TotalResults = 1;
                }
            }
            return message;
        }
        /// <summary>
        /// 获取根据下单时间获取订单总数信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Uses the same three-month limit and 30-day windows as the create-time download,
            // summing totalSize through GetMessage for each window and status.
            DownloadMessage message = new DownloadMessage();
            var request = new suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest();
            try
            {
                DateTime serverTime = ToolServer.Taobao.TaobaoTime;
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime sEndTime = endTime;
                if (startTime < serverTime.AddMonths(-3))
                {
                    // Clamped the same way as the download, so the count covers the same range.
                    startTime = Convert.ToDateTime(serverTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }
                while (startTime < endTime)
                {
                    TimeSpan tempTimeSpan = endTime - startTime;
                    if (tempTimeSpan.TotalDays > 30)
                    {
                        sEndTime = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        sEndTime = endTime;
                    }
                    request.startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.endTime = sEndTime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            var strState = orderConditionEntity.State.Trim(';');
                            string[] strArray = strState.Split(';');
                            // Each status is counted separately for the window and the results are
                            // added together.
                            foreach (string state in strArray)
                            {
                                request.orderStatus = (state);
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk || !message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.orderStatus = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }
                    // Every window is counted; a failed request inside GetMessage lowers the total
                    // instead of stopping the loop.
                    startTime = sEndTime;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }
        /// <summary>
        /// 获取订单列表的信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId)
        {
            // Page size 1 keeps the response minimal, since only respHead.totalSize is read; the
            // request object is shared, so this overwrites the values set by the caller.
            request.pageNo = (1);
            request.pageSize = (1);
            suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse response = ToolServer.Suning.Order.OrderQuery(request, shopId);
            // A missing response leaves the total unchanged but keeps IsOk true, recording only
            // the error text; for example, windows reporting 120, nothing and 30 give TotalResults
            // 150 with IsOk true.
            if (response == null)
            {
                Log.WriteLog("OrderQueryResponse请求失败");
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderQueryResponse请求失败";
                return;
            }
            suning_api_sdk.Models.ResponseHead ResponseHead = response.respHead;

            if (ResponseHead != null)
            {
                message.IsOk = true;
                // Totals accumulate across every window and status that shares this message.
                message.TotalResults = message.TotalResults + ResponseHead.totalSize;
                return;
            }
            else
            {
                // No head: the total is unchanged, IsOk stays true, and the error code from
                // respError is recorded.
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = response.respError.error_code;
            }
        }
        /// <summary>
        /// 获取订单列表的信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetUpdateMessage(DownloadMessage message, suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest request, int shopId)
        {
            // Same counting as GetMessage, through OrdQuery and orderQueryQueryRequest for the
            // update-time path.
            request.pageNo = (1);
            request.pageSize = (1);
            suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse response = ToolServer.Suning.Order.OrdQuery(request, shopId);
            // A missing response still leaves IsOk true, so counting carries on with the next
            // window.
            if (response == null)
            {
                Log.WriteLog("OrderQueryResponse请求失败");
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderQueryResponse请求失败";
                return;
            }
            suning_api_sdk.Models.ResponseHead ResponseHead = response.respHead;

            if (ResponseHead != null)
            {
                message.IsOk = true;
                // Adds this window's and status's totalSize to the running sum.
                message.TotalResults = message.TotalResults + ResponseHead.totalSize;
                return;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = response.respError.error_code;
            }
        }
        /// <summary>
        /// 获取根据修改时间获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Uses the same one-day windows as the update-time download, without the three-month
            // limit, summing totals through GetUpdateMessage.
            DownloadMessage message = new DownloadMessage();
            var request = new suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest();
            try
            {
                DateTime startTime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                DateTime each = endTime;
                while (startTime < endTime)
                {
                    // More than 24 hours left gives a one-day window; otherwise the window runs to
                    // endTime.
                    if ((endTime - startTime).TotalMinutes > 1440)
                    {
                        each = startTime.AddDays(1);
                    }
                    else
                    {
                        each = endTime;
                    }
                    request.startTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    request.endTime = each.ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                        {
                            var strState = orderConditionEntity.State.Trim(';');
                            string[] strArray = strState.Split(';');
                            for (int i = 0; i < strArray.Length; i++)
                            {
                                request.orderLineStatus = (strArray[i]);
                                GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.orderLineStatus = orderConditionEntity.State.TrimEnd(';');
                            GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                    }
                    // The window is advanced before the IsOk check, so a break leaves startTime at
                    // the next window's start.
                    startTime = each;
                    if (!message.IsOk)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return message;
        }

        #region Properties

        /// <summary>
        /// 区分是什么软件
        /// </summary>
        public string ToolCode { get; set; }


        #endregion

        #region Field

        /// <summary>
        /// Read by both the synchronous by-code save and the background SaveOrder threads.
        /// </summary>
        private IDownloadOfSnOrderDetailDao _downloadOfSnOrderDetailDao;
        /// <summary>
        /// Replaced at the start of every Download and returned from it.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Set by the create and update paths before any thread starts; SaveOrder reads its Id for
        /// every order.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// The cover flag passed to the DAO for every threaded save.
        /// </summary>
        private bool _isCover;
        /// <summary>
        /// Orders saved by all threads of the current download; reset in Download and incremented
        /// only under _lockobj.
        /// </summary>
        private int _currentNum;
        /// <summary>
        /// Static, so its value is shared by every instance; it holds the last total computed by
        /// GetOrderTotalResults.
        /// </summary>
        private static int _tatolCount;
        private bool _FirstIn;
        #endregion

        #region Events
        /// <summary>
        /// True lets save threads continue; Download sets it true and Stop sets it false, and
        /// SaveOrder checks it before each order.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Completion events, one per started save thread, created in StartSave and awaited by
        /// Download.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Raised from the calling thread on the by-code path and from save threads under _lockobj
        /// on the threaded paths, so handlers may run off the caller's thread.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        #endregion

        #region Private Helper Method
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raises the event only when a handler is attached; called once at the end of each
        /// Download.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        //定时刷新店铺授权
        private void RefreshToken(int shopId)
        {
            // The last refresh time is kept in user config keyed by shop id; an empty value forces
            // a refresh.
            string refreshSession = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            bool IsTrue;
            // TimeSpan.Days counts whole days, so a gap of 1 day 23 hours does not refresh and a
            // gap of 2 days does.
            if (string.IsNullOrEmpty(refreshSession) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(refreshSession)).Days > 1)
            {
                IsTrue = Renrafen.ToolBox.Tool.ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (IsTrue)
                {
                    // The time is stored only after a successful refresh, so a failed refresh is
                    // retried on the next call.
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + IsTrue.ToString());
            }
        } 
        #endregion
    }
}
