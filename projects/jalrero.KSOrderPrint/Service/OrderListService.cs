/*
 * Serves the order-list screens and the delivery tools. Most public methods pass straight through
 * to the order DAO. Shop, courier and district data from ToolServer is turned into Bean name/value
 * lists for selectors. Tracking lookup builds a query URL from a configured prefix, the courier
 * code and the tracking number, then parses the JSON reply. CheckOrderState splits each shop's
 * order ids into blocks handled by background threads; these call the KS order-detail API, save
 * orders whose first refund status is set and not excluded, and collect those ids in a static
 * list. It must finish one shop's threads before the next shop, because the workers read the
 * current shop from a field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Threading;
using System.Diagnostics;
using KSSDK.Response;
using System.Windows.Forms;
using KSSDK.Request;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.KSOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// Order data access. Most public methods forward to it unchanged, so their handling of
        /// null or empty input is whatever the DAO does.
        /// </summary>
        private IOrderListDao _dao;

        /// <summary>
        /// Used only by the CheckOrderState worker threads, to store the fetched KS detail of
        /// orders flagged as having a refund state.
        /// </summary>
        private IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao;

        /// <summary>
        /// Used only by UpdateReceiverMsg, for the encrypt call and then the sensitive-data call on
        /// each changed receiver field.
        /// </summary>
        private IEncryptAndDecryptDataDao _encryptAndDecryptDataDao;

        public OrderListService(IOrderListDao dao, IDownloadOfBRINERENDetailDao downloadOfBRINERENDetailDao, IEncryptAndDecryptDataDao encryptAndDecryptDataDao)
        {
            _dao = dao;
            _downloadOfBRINERENDetailDao = downloadOfBRINERENDetailDao;
            _encryptAndDecryptDataDao = encryptAndDecryptDataDao;
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Shops are filtered to the current system id; the next line changes the returned
            // list, so it must be modifiable.
            var beanShops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            // A pseudo entry with Value "0" and the all-shops label is placed first. Selectors
            // bound to this list show that choice ahead of the real shops, which keep ToolServer's
            // order.
            beanShops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanShops;
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取快递公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Each courier becomes a Bean whose Value is the numeric Id as text and whose Name is
            // the display name. A null list from ToolServer gives an empty list, never null.
            IList<Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> list = new List<Bean>();
            if (companyList != null)
            {
                Bean bean = null;
                foreach (var item in companyList)
                {
                    bean = new Bean();
                    bean.Value = item.Id.ToString();
                    bean.Name = item.Name;
                    list.Add(bean);
                }
            }
            return list;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="billorder">订单</param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流单号查询订单数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单商品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单商品
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 通过高级查询条件获取列表数据
        /// </summary>
        /// <param name="highSearchCondition">高级查询条件</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取省份
        /// </summary>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            // Parent id 0 asks for top-level districts, that is provinces. The same lookup is
            // reused with a province id for cities and a city id for areas, so the three methods
            // differ only in the parent passed.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 通过省份Id获取城市
        /// </summary>
        /// <param name="provinceId">省份Id</param>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 通过城市Id获取区域
        /// </summary>
        /// <param name="cityId">城市Id</param>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取物流跟踪信息
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">快递Id</param>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            //快递物流信息查询接口（http://www.kuaidi100.com/query?type=yuantong&postid=11111111111）
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            //通过快递Id获取快递公司编码
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // The configured value is a URL prefix ending in the courier-type parameter. With no
            // courier record or an empty prefix there is nothing to query, so an empty list is
            // returned and message is left unchanged.
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            // Example: prefix P, courier Code yt and number 123 give P + "yt&postid=123". The
            // number is appended exactly as given.
            url += shipCompany.Code + "&postid=" + logistisctNo;
            //请求物流接口
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // The request is synchronous and blocks the calling thread until the service answers.
            // A failed or non-success HTTP response surfaces to the caller as a WebException.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            // The body is decoded as UTF-8 whatever charset the response declares.
            StreamReader streamReader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            var resultStr = streamReader.ReadToEnd();
            streamReader.Close();
            streamReader.Dispose();
            stream.Close();
            var tempStr = resultStr;
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();
            // The whole reply is deserialized at once; the data items stay loosely typed here and
            // are converted one by one below.
            PackageDeliveryInfo packageDeliveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(tempStr);
            //message（当message=ok时，方返回数据）
            if (packageDeliveryInfo.message == "ok")
            {
                // message is written only on success. For any other reply the caller's previous
                // value survives and the list comes back empty.
                message = packageDeliveryInfo.message;
                foreach (var item in packageDeliveryInfo.data)
                {
                    // Each item is turned back into JSON text via ToString and parsed into
                    // DeliveryDetails. Only time, context and ftime are set on the new object
                    // added to the result, in the order the service sent the items.
                    DeliveryDetails dd = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails deliveryDetails = new DeliveryDetails();
                    deliveryDetails.time = dd.time;
                    deliveryDetails.context = dd.context;
                    deliveryDetails.ftime = dd.ftime;
                    deliveryDetailsList.Add(deliveryDetails);
                }
            }
            return deliveryDetailsList;
        }

        #region 物流打印增改查

        /// <summary>
        /// 通过OrderCodes批量获取订单
        /// </summary>
        /// <param name="orderCodes"></param>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 通过订单Id获取商品List
        /// </summary>
        /// <param name="orderCode">订单ID</param>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 批量设置订单物流/发货单的打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 获取拆分出未上传单据单据
        /// </summary>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获取拆分单据集合
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 获取待上传订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }


        /// <summary>
        /// 获取指定条件订单
        /// </summary>
        /// <param name="printTime">最后打印时间</param>
        /// <param name="printIndex">最后打印标识</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取历史订单数量
        /// </summary>
        /// <param name="totalCount">总数量</param>
        /// <param name="monthCount">月份数量</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 获取订单列表查询结果的总页数
        /// </summary>
        /// <param name="searchCondition">订单列表查询条件</param>
        /// <param name="orderCount">订单数量</param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        #endregion

        #region 售后订单
        /// <summary>
        /// 获取订单售后状态
        /// </summary>
        /// <param name="orderList">集合</param>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            //批量订单获取状态
            IList<Bill_order> afterOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dicOrderList = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (dicOrderList.ContainsKey(item.Shopid))
                    {
                        dicOrderList[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrderList.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }
                if (dicOrderList != null && dicOrderList.Count > 0)
                {
                    foreach (var k in dicOrderList.Keys)
                    {
                        if (dicOrderList[k] != null && dicOrderList[k].Count > 0)
                        {
                            foreach (var item in dicOrderList[k])
                            {

                            }
                        }
                    }
                }

            }
            return afterOrderList;
        }
        #endregion

        /// <summary>
        /// 删除订单(为测试脚本兼容)
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 更新订单的发货单下载状态
        /// </summary>
        /// <param name="Arr">订单ID集合</param>
        /// <param name="IsDelivery">下载状态</param>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _dao.SetDeliveryState(Arr, IsDelivery);
        }


        #region 批量检测订单状态

        /// <summary>
        /// 获取分版数据
        /// </summary>
        /// <param name="Orders">待检测的订单</param>
        /// <returns></returns>      
        public IList<string> CheckOrderState(Dictionary<int, IList<string>> Orders)
        {
            // The timer only feeds the summary log line written at the end.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Per-run state is reset here: thread map, wait handles, current shop and the result
            // list. OrderCode is static, so this reset affects every instance.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            shop = null;
            OrderCode = new List<string>();
            Dictionary<int, IList<string>> oidList = new Dictionary<int, IList<string>>();
            // The concurrency limit scales with cores. For example, 4 cores give 4*2+2 = 10 slots,
            // which replace the default semaphore of 5. A single core gives 4, which is not above
            // 5, so the existing semaphore is kept.
            int max = Environment.ProcessorCount * 2 + 2;
            if (max > 5)
            {
                semaphore = new Semaphore(max, max);
            }
            int tempint = 0;
            // Keys are shop ids and values are that shop's order ids. Shops ToolServer cannot find
            // are skipped and are not counted in the logged total.
            foreach (var item in Orders)
            {
                shop = ToolServer.ShopData.GetShopById(item.Key);
                if (shop != null)
                {
                    tempint = tempint + item.Value.Count;
                    // Starts the worker threads for this shop and returns without waiting for
                    // them.
                    UpdataOrderState(item.Value);
                    // The wait is needed before moving to the next shop, because every worker
                    // reads the shop field for its API calls and saves. _waits keeps growing
                    // across shops, but events already set return at once, since a
                    // ManualResetEvent stays signalled.
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }

                }
            }
            stopWatch.Stop();
            Renrafen.CommonUtil.Log.WriteLog(string.Format("检测售后订单! 共计{0}条数据,售后订单数量为{1}条,累计耗时:{2}秒", tempint, OrderCode.Count, stopWatch.Elapsed.TotalSeconds));
            // Returns the static list itself; its contents are the ids found during this run.
            return OrderCode;
        }

        #region private 

        Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Limits how many worker threads call the API at once. CheckOrderState replaces this
        /// default of 5 on any machine with two or more cores.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// 线程等待数组
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// The shop being checked. CheckOrderState sets it, and the workers read it for shop.Id in
        /// the API call and when saving the detail.
        /// </summary>
        private Sys_shop shop;

        /// <summary>
        /// Order ids found to have a refund state. It is static, and workers add to it concurrently
        /// under _lock.
        /// </summary>
        private static IList<string> OrderCode;


        private void UpdataOrderState(IList<string> orderList)
        {
            // The target block size is the order count divided by the same core factor. Example:
            // 250 ids on 8 cores give 250 / 18 = 13. GetBlockList raises that to its minimum of
            // 20, giving 12 blocks of 20 and one of 10, so 13 threads.
            int everyNum = orderList.Count / (Environment.ProcessorCount * 2 + 2);

            var list = GetBlockList(orderList, everyNum);
            // Each non-empty block gets its own event and background thread. The event and block
            // travel together in a one-entry dictionary because a parameterized thread start takes
            // a single object.
            foreach (var item in list)
            {
                if (item.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent resetEvent = new ManualResetEvent(false);
                    // The event is added to _waits before its thread starts, so the later wait
                    // always includes it.
                    _waits.Add(resetEvent);
                    Thread thread = new Thread(this.SaveOrder);
                    // Background threads do not keep the process alive when the application exits.
                    thread.IsBackground = true;
                    dic.Add(resetEvent, item);
                    thread.Start(dic);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
            }
        }


        /// <summary>
        /// Serializes the contains-then-add on the shared OrderCode list, so concurrent workers
        /// neither add an id twice nor corrupt the list.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 保存具体订单
        /// </summary>
        /// <param name="para"></param>
        private void SaveOrder(object para)
        {
            // The parameter is the one-entry dictionary built in UpdataOrderState: the key is the
            // event to signal and the value is this block's order ids.
            var dic = (Dictionary<EventWaitHandle, IList<string>>)para;
            // Blocks until a semaphore slot is free; the matching Release is in the finally below.
            semaphore.WaitOne();
            foreach (var item in dic)
            {
                IList<string> oidList = item.Value;
                try
                {
                    foreach (var oid in oidList)
                    {
                        // Empty ids are skipped without a request.
                        if (!string.IsNullOrEmpty(oid))
                        {
                            OpenOrderDetailRequest request = new OpenOrderDetailRequest();
                            request.oid = oid;
                            // One detail request is made per order id, using the shop id from the
                            // shared field.
                            OpenOrderDetailResponse detail = ToolServer.KS.Order.OpenOrderDetail(request, shop.Id);
                            if (detail != null && detail.Data != null)
                            {
                                bool isOnVerify = false;
                                // Only the first refund entry is inspected. The order counts when
                                // its refundStatus is non-empty and neither "0" nor "70". With no
                                // refund entries, an empty status or either excluded code, the
                                // order is left alone.
                                if (detail.Data.orderRefundList != null && detail.Data.orderRefundList.Count > 0 && !string.IsNullOrEmpty(detail.Data.orderRefundList[0].refundStatus) && detail.Data.orderRefundList[0].refundStatus != "0" && detail.Data.orderRefundList[0].refundStatus != "70")
                                {
                                    isOnVerify = true;
                                }
                                if (isOnVerify)
                                {
                                    // The detail is saved before the id is recorded, so an
                                    // exception while saving keeps the id out of the result.
                                    _downloadOfBRINERENDetailDao.SaveOrderDetail(detail.Data, shop, null);
                                    lock (_lock)
                                    {
                                        // The Contains check keeps each id only once, even if it
                                        // appears in several blocks or shops.
                                        if (!OrderCode.Contains(oid))
                                        {
                                            OrderCode.Add(oid);

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one order ends the whole block: the remaining ids in it are
                    // not checked, and the error is only logged.
                    Renrafen.CommonUtil.Log.WriteLog("更新订单状态失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Release and the event signal sit in finally, so the semaphore slot and the
                    // waiting caller are freed after both success and failure.
                    semaphore.Release();
                    item.Key.Set();
                    System.Threading.Thread.CurrentThread.Abort();
                }

            }

        }

        /// <summary>
        /// 集合
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles. Larger lists are therefore split into
            // groups of 64 plus a remainder, and each group is waited on in turn.
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                // Example: 150 handles give outCount 2 (indices 0-63 and 64-127) and inCount 150 -
                // 128 = 22 for indices 128-149. Exactly 128 handles give two full groups and no
                // remainder.
                int outCount = waits.Count / 64;
                int inCount = 0;
                for (int i = 0; i < outCount; i++)
                {
                    List<EventWaitHandle> tempList = new List<EventWaitHandle>();
                    int num = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        tempList.Add(waits[k]);
                        num++;
                    }
                    dic.Add(i, tempList);
                }
                if (waits.Count % 64 > 0)
                {
                    inCount = waits.Count - outCount * 64;
                }
                if (inCount > 0)
                {
                    List<EventWaitHandle> tempList = new List<EventWaitHandle>();
                    int num = 0;
                    for (int k = 0; k < inCount; k++)
                    {
                        tempList.Add(waits[outCount * 64 + k]);
                        num++;
                    }
                    // The remainder's key only needs to differ from the full groups' keys 0 to
                    // outCount-1. Every group must finish anyway, so the waiting order does not
                    // change the outcome.
                    dic.Add(outCount + 1, tempList);
                }

                WaitHandle[] tempWatit = null;
                foreach (var dicItem in dic)
                {
                    if (dicItem.Value.Count > 0)
                    {
                        tempWatit = dicItem.Value.ToArray();
                        WaitHandle.WaitAll(tempWatit);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles need only one WaitAll. The caller invokes this method only
                // when the list is not empty.
                WaitHandle[] tempWatit = waits.ToArray();
                WaitHandle.WaitAll(tempWatit);
            }
        }

        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Blocks never hold fewer than 20 items. A requested size of 0, which happens when
            // there are fewer orders than the core factor, becomes 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            // When everything fits in one block, the input list itself is returned as the only
            // block. An empty input therefore yields one empty block, which UpdataOrderState
            // skips.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }
            IList<IList<T>> tempList = new List<IList<T>>();
            List<T> tempb = new List<T>();
            foreach (var item in list)
            {
                tempb.Add(item);
                // Each item's position comes from IndexOf, so for a list of distinct items a block
                // closes at every multiple of blockSize. Example: 45 items with size 20 close
                // blocks after indices 19 and 39, and the last 5 are added at index 44.
                int indexT = list.IndexOf(item);
                if ((indexT + 1) % blockSize == 0 && indexT > 0)
                {
                    if (tempb.Count > 0)
                    {
                        tempList.Add(tempb);
                    }
                    tempb = new List<T>();
                }
                // The Count check stops the final block being added twice when the length is an
                // exact multiple of blockSize. With 40 items, the block closed at index 39 leaves
                // tempb empty.
                if (indexT == list.Count - 1 && tempb.Count > 0)
                {
                    tempList.Add(tempb);
                }
            }

            return tempList;
        }

        #endregion


        /// <summary>
        /// 更新收件人信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="newReceivername"></param>
        /// <param name="newReceivermobile"></param>
        /// <param name="newReceiverstreetaddress"></param>
        /// <returns></returns>
        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg)
        {
            // Fields are handled in the order name, phone, address, each only when its new value
            // is non-empty. The order passed by ref is changed in place, so a failure on a later
            // field leaves the earlier fields already updated.
            try
            {
                if (!string.IsNullOrEmpty(newReceivername))
                {
                    //更新收件人姓名
                    order.Receivername = newReceivername;
                    //替换加密信息
                    bool result = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order> { order }, "name", ref errorMsg);
                    // The sensitive-data call runs only after the encrypt call for the same field
                    // succeeds. If either fails the method returns false at once, with errorMsg as
                    // passed through both calls.
                    if (result)
                    {
                        //加密关键信息
                        result = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order> { order }, "name", ref errorMsg);
                    }
                    if (!result) return false;
                }

                // Same two-step sequence as for the name, with the "phone" field tag.
                if (!string.IsNullOrEmpty(newReceivermobile))
                {
                    //更新收件人电话
                    order.Receivermobile = newReceivermobile;
                    //替换加密信息
                    bool result = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order> { order }, "phone", ref errorMsg);
                    if (result)
                    {
                        //加密关键信息
                        result = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order> { order }, "phone", ref errorMsg);
                    }
                    if (!result) return false;
                }

                // Same two-step sequence, with the "address" field tag.
                if (!string.IsNullOrEmpty(newReceiverstreetaddress))
                {
                    //更新收件人地址
                    order.Receiverstreetaddress = newReceiverstreetaddress;
                    //替换加密信息
                    bool result = _encryptAndDecryptDataDao.GetBatchEncryptData(new List<Bill_order> { order }, "address", ref errorMsg);
                    if (result)
                    {
                        //加密关键信息
                        result = _encryptAndDecryptDataDao.GetBatchSensitiveData(new List<Bill_order> { order }, "address", ref errorMsg);
                    }
                    if (!result) return false;
                }

                // Reached when every supplied field succeeded. It is also reached when all three
                // new values are empty, in which case nothing changes.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the DAO calls becomes false with its message in errorMsg, so
                // callers only need to check the return value and errorMsg.
                errorMsg = ex.Message.ToString();
                Renrafen.CommonUtil.Log.WriteLog("更新收件人信息报错，原因：" + ex.Message);
                return false;
            }


        }

        #endregion
    }
}
