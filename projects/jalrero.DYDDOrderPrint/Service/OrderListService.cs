/*
 * Serves an order-printing client: most public methods pass straight through to IOrderListDao or
 * to ToolServer base and shop data, and the rest build list items, call remote order APIs and make
 * plain HTTP requests. Two status scans, GetAfterSaleOrders and MultiThreadExecution, group order
 * codes by shop and join them into comma-separated batches of ten. Each batch is handed to a
 * background thread, with at most three running at once, counted by static counters under locks.
 * The calling thread pumps the message loop until that shop's threads have finished, then moves to
 * the next shop. Worker threads share instance lists that GetAfterSaleOrders and GetOrdersList
 * replace at the start of every call and return when the scan ends. The counters and locks are
 * static, so they are shared by every instance, while the result lists and _isRunNow belong to one
 * instance.
 */
#region using...
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using System.Threading;
using System.Text;
using System.Net;
using System.Data;
using System.IO;
using Jalrero.OrderCommon.DzmdInfo;
using ELVIVEL.Response;
using ELVIVEL.Request;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using ELVIVEL;
using jalrero.DYDDOrderPrint.Common.OrderDecryption.Common;
using jalrero.DYDDOrderPrint.Common.OrderDecryption;
using jalrero.DYDDOrderPrint.Common.OrderEncryption.Request.OrderEncryption;
using jalrero.DYDDOrderPrint.Common.OrderEncryption.Response;
using jalrero.DYDDOrderPrint.Common.OrderEncryption;
using Jalrero.OrderCommon.Common;
#endregion

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// The thread counters and their lock objects above are static, so scans running on two
    /// instances at once would share the same limit of three threads and wait on each other's
    /// counts, while the result lists below are per instance.
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        #region 属性
        /// <summary>
        /// 获取代发订单核查物流数据接口的线程控制数
        /// </summary>
        private static int _threadMessageCount = 0;
        /// <summary>
        /// 线程锁
        /// </summary>
        private static readonly object _lockMessageObj = new object();

        //全局锁(用于获取待发起售订单并放入集合)
        private static readonly object _object = new object();

        /// <summary>
        /// 检查售后订单的线程控制数
        /// </summary>
        private static int _threadCount = 0;
        /// <summary>
        /// 售后订单线程计数锁
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// 售后订单集合锁
        /// </summary>
        private static readonly object _lockOrder = new object();

        /// <summary>
        /// Order data access; most public members below forward to it unchanged, and the status
        /// scans read their input codes from it.
        /// </summary>
        private IOrderListDao _dao;
        private IDownloadOfDYDDDetailDao _Downdao;
        /// <summary>
        /// Used only by CreatePrintIndex and CreateLogisticsIndex.
        /// </summary>
        private IToolDao _toolDao;
        /// <summary>
        /// Used only by GetCompanyIds, which reads the strategy rows that carry shipCompanyId.
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// 是否正在进行订单信息的检查
        /// </summary>
        private bool _isRunNow = false;

        /// <summary>
        /// 已发货的订单单号集合
        /// </summary>
        private IList<string> sentOrderCodeList = null;

        /// <summary>
        /// 超时的预发货订单单号集合
        /// </summary>
        private IList<string> timeoutDeliveryOrderCodeList = null;

        /// <summary>
        /// 售后订单单号集合
        /// </summary>
        private IList<string> afterSaleOrderCodeList = null;
        /// <summary>
        /// GetDeliveryOrdersExpressCheck sets its IsTurn flag before each page of
        /// UpdateLogisticsMessage calls and clears it when the loop ends.
        /// </summary>
        private IBillOrderExpressCheckService _billOrderExpressCheckService;
        /// <summary>
        /// UpdateReceiverMsg uses this to encrypt each receiver field it changes, one key type per
        /// field.
        /// </summary>
        private IDecryptAndEncryptMsgDao _decryptAndEncryptMsgDao;

        /// <summary>
        /// 售后订单集合
        /// </summary>
        private IList<Bill_order> billOrderAfterSaleList;

        /// <summary>
        /// 当前店铺的待发货订单集合
        /// </summary>
        private IList<Bill_order> billOrderWaitForDeliveryList;
        #endregion

        #region 构造函数
        /// <summary>
        /// The six dependencies are stored as given, with no null checks, so a null argument only
        /// surfaces when a method that uses that dependency runs.
        /// </summary>
        public OrderListService(IOrderListDao dao, IDownloadOfDYDDDetailDao Downdao, IBillOrderExpressCheckService billOrderExpressCheckService, IToolDao toolDao, IShipTemplateDao shipTemplateDao, IDecryptAndEncryptMsgDao decryptAndEncryptMsgDao)
        {
            _dao = dao;
            _Downdao = Downdao;
            _billOrderExpressCheckService = billOrderExpressCheckService;
            _toolDao = toolDao;
            _shipTemplateDao = shipTemplateDao;
            _decryptAndEncryptMsgDao = decryptAndEncryptMsgDao;
        }
        #endregion

        #region OrderListService成员

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Only shops of the current system id are returned, unlike GetAllShop, which applies
            // no system filter.
            IList<BeanWithImg> allShop = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            // Adds a pseudo entry with Value "0" at index 0 so that a drop-down starts with an
            // all-shops choice; callers that parse Value as a shop id must treat 0 separately.
            allShop.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return allShop;
        }

        /// <summary>
        /// 得到所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            // Returns the shop list without the leading all-shops entry that GetShop inserts.
            return ToolServer.ShopData.GetShops();
        }


        /// <summary>
        /// 获取快递公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            //获取所有的快递公司资料
            IList<Sys_shipCompany> scList = ToolServer.BaseData.GetShipCompanyList();
            // The result is an empty list, not null, when the base data yields no companies.
            IList<Bean> allCom = new List<Bean>();
            if (scList != null)
            {
                Bean bean = null;
                foreach (var item in scList)
                {
                    bean = new Bean();
                    // Value holds the company Id as a string, so callers parse it back to an int
                    // when they need the id.
                    bean.Value = item.Id.ToString();
                    bean.Name = item.Name;
                    allCom.Add(bean);
                }
            }
            return allCom;
        }

        /// <summary>
        /// 根据订单Id获取订单，订单商品数据
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="billOrder">订单</param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 根据物流单号查出订单单号
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShrtName">商品简称实体</param>
        /// <returns>是否保存成功</returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存商品详细
        /// </summary>
        /// <param name="product">商品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取列头和数据
        /// </summary>
        /// <param name="orderListSearchCondition">查询实体</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 获取列头和数据
        /// </summary>
        /// <param name="highSearchCondition">高级查询实体</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="codeList">订单Id集合</param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList">订单Id集合</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 查询省市县
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Each district becomes a Bean with its Id as Value, the same shape the city and
            // county lookups below return.
            IList<Bean> allDistrict = new List<Bean>();
            Bean allItem = null;
            // Parent id 0 asks for districts that sit at the top of the tree; a null reply leaves
            // the result empty.
            IList<Sys_sysDistrict> disList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (disList != null)
            {
                foreach (var item in disList)
                {
                    allItem = new Bean();
                    allItem.Name = item.District;
                    allItem.Value = item.Id.ToString();
                    allDistrict.Add(allItem);
                }
            }
            return allDistrict;
        }

        /// <summary>
        /// 根据省份ID，获取省份下的城市
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="provinceId">省份ID</param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean item = null;
            // The province id is the parent key, so the children returned are the districts one
            // level below that province.
            IList<Sys_sysDistrict> disList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (disList != null)
            {
                foreach (var item1 in disList)
                {
                    item = new Bean();
                    item.Name = item1.District;
                    item.Value = item1.Id.ToString();
                    cityList.Add(item);
                }
            }
            return cityList;
        }

        /// <summary>
        /// 根据城市Id获取省县
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> disList = new List<Bean>();
            Bean item = null;
            // Same lookup one level deeper: the city id is the parent, and a null reply gives an
            // empty list.
            IList<Sys_sysDistrict> County = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (County != null)
            {
                foreach (var item1 in County)
                {
                    item = new Bean();
                    item.Name = item1.District;
                    item.Value = item1.Id.ToString();
                    disList.Add(item);
                }
            }
            return disList;
        }
        /// <summary>
        /// 物流跟踪
        /// </summary>
        /// <param name="logistisctNo"></param>
        /// <param name="shipCompanyId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The configured base address must end where the carrier code can be appended
            // directly, because the company code and "&postid=" plus the tracking number are
            // concatenated onto it unchanged.
            string URL = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company id or an empty address returns an empty list and leaves message
            // unchanged.
            if (shipCompany == null || string.IsNullOrEmpty(URL))
                return new List<DeliveryDetails>();
            // For a company code "abc" and number "123", the final address is the base followed by
            // "abc&postid=123".
            URL = URL + shipCompany.Code + "&postid=" + logistisctNo;
            // The request is synchronous and nothing here catches errors, so a network failure or
            // an error status throws out to the caller.
            var request = WebRequest.Create(URL);
            Stream result = request.GetResponse().GetResponseStream();
            StreamReader sr = new StreamReader(result, Encoding.GetEncoding("utf-8"));
            string s = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            result.Close();
            string res = s;
            IList<DeliveryDetails> deliveryDetails = new List<DeliveryDetails>();
            // The whole body is read into memory first, then parsed as JSON into
            // PackageDeliveryInfo.
            PackageDeliveryInfo packageDelivery = Newtonsoft.Json.JsonConvert.DeserializeObject<PackageDeliveryInfo>(res);
            // Only a reply whose message equals "ok" yields entries and writes message; any other
            // reply returns an empty list with message unchanged.
            if (packageDelivery.message == "ok")
            {
                message = packageDelivery.message;
                foreach (var item in packageDelivery.data)
                {
                    // Each data element is turned back into JSON text and parsed again as
                    // DeliveryDetails, and only time, context and ftime are copied into the
                    // result.
                    DeliveryDetails detail = Newtonsoft.Json.JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails details = new DeliveryDetails();
                    details.time = detail.time;
                    details.context = detail.context;
                    details.ftime = detail.ftime;
                    deliveryDetails.Add(details);
                }
            }
            return deliveryDetails;
        }


        /// <summary>
        /// 根据订单号集合获取订单和快递公司的集合
        /// </summary>
        /// <param name="orderCodes">订单号结合</param>
        /// <returns>订单和快递公司的集合</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 根据订单号获取商品集合
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>商品集合</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 批量设置订单物流面单是否已打印
        /// </summary>
        /// <param name="orderIdList">订单Id集合</param>
        /// <param name="isPrinted">是否已打印</param>
        /// <param name="isLogistisc">是否是物流面单</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 根据Id获取订单实体
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns>订单实体</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order">订单</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 获取订单实体
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单实体</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }
        public DYDDOrderPrint.DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 获取所有待发货、已发货订单
        /// </summary>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 获取一页30条待发货、已发货订单
        /// </summary>
        /// <param name="printTime">打印时间段</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取待发货、已发货订单
        /// </summary>
        /// <param name="ids">订单id集合</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取订单数
        /// </summary>
        /// <param name="totalCount">总量</param>
        /// <param name="monthCount">当月数量</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts are written by the DAO through the ref parameters, so the values passed
            // in are replaced.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The page count is the return value and the number of matching orders comes back
            // through orderCount.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <param name="orderList">全部订单</param>
        /// <returns>售后订单</returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Both fields are replaced on every call, so results from an earlier call are dropped;
            // the CheckAfterSaleOrders threads started below read and write these exact instances.
            billOrderAfterSaleList = new List<Bill_order>();
            billOrderWaitForDeliveryList = new List<Bill_order>();
            //获取所有待发货的订单按照店铺分类
            Dictionary<int, IList<Bill_order>> dicBillOrder = new Dictionary<int, IList<Bill_order>>();
            // Null or empty input skips all work and returns the new empty list.
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    // Groups orders by Shopid while keeping their input order within each shop.
                    if (dicBillOrder.ContainsKey(item.Shopid))
                    {
                        dicBillOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicBillOrder.Add(item.Shopid, new List<Bill_order>() { item });
                    }
                }
                if (dicBillOrder != null && dicBillOrder.Count > 0)
                {
                    foreach (var item in dicBillOrder.Keys)
                    {
                        //循环每个店铺的所有待发货订单
                        if (dicBillOrder[item] != null && dicBillOrder[item].Count > 0)
                        {
                            //设置一个区域外部的所有店铺的总订单
                            billOrderWaitForDeliveryList = dicBillOrder[item];
                            //按待发货订单每十条订单和店铺生成一个添加到下载任务的集合中
                            IList<string> orderCodeList = new List<string>();
                            // Number of ten-code batches, rounded up: 23 orders give
                            // Math.Ceiling(2.3) = 3 batches covering indices 0-9, 10-19 and 20-22.
                            double index = Math.Ceiling((dicBillOrder[item].Count / 10.0));
                            for (int i = 0; i < index; i++)
                            {
                                string ordercode = string.Empty;
                                // j walks one batch window and breaks once it passes the end of
                                // the list, which only happens in the last batch.
                                for (int j = i * 10; j < (i + 1) * 10; j++)
                                {
                                    if (j >= dicBillOrder[item].Count)
                                    {
                                        break;
                                    }
                                    // Builds "c1,c2,c3"; the first code is written without a
                                    // leading comma, and an empty code at the start leaves the
                                    // string empty for the next code.
                                    ordercode = ordercode == "" ? dicBillOrder[item][j].Ordercode : ordercode + "," + dicBillOrder[item][j].Ordercode;
                                }
                                // A batch whose codes are all empty adds nothing.
                                if (!string.IsNullOrEmpty(ordercode))
                                {
                                    orderCodeList.Add(ordercode);
                                }
                            }
                            foreach (var code in orderCodeList)
                            {
                                //多线程数量控制，线程数超过3个，等待其它线程执行后再新开线程
                                while (_threadCount >= 3)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(100);
                                }
                                // The worker takes a single object argument, so the shop id and
                                // its batch string travel as a one-entry dictionary.
                                Dictionary<int, string> dic = new Dictionary<int, string>();
                                dic.Add(item, code);
                                // Background threads do not keep the process alive if the
                                // application exits while a scan is running.
                                Thread th = new Thread(CheckAfterSaleOrders);
                                th.IsBackground = true;
                                th.Start(dic);
                                // The count is raised after Start under _lockObj, and the matching
                                // decrement happens in the worker's finally block.
                                lock (_lockObj)
                                {
                                    _threadCount++;
                                }
                            }
                            // Waits for every worker of this shop to finish before the next shop
                            // replaces billOrderWaitForDeliveryList.
                            while (_threadCount > 0)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }
                        }
                    }
                }
            }
            // Holds the same Bill_order objects that came in through orderList, from every shop
            // that was scanned.
            return billOrderAfterSaleList;
        }


        /// <summary>
        /// 检查售后订单
        /// </summary>
        /// <param name="obj">店铺Id和订单号的集合</param>
        private void CheckAfterSaleOrders(object obj)
        {
            try
            {


                // The argument is the one-entry dictionary built in GetAfterSaleOrders, mapping a
                // shop id to a comma-joined code batch.
                Dictionary<int, string> dic = obj as Dictionary<int, string>;
                foreach (var item in dic.Keys)
                {
                    //获取状态值
                    string ordercode = dic[item];
                    // Makes up to three attempts; a null result means the shop was not found or
                    // every attempt returned null.
                    OrderBatchGetStatusResponse response = RepeatCallInterface(ordercode, item);
                    if (response != null)
                    {
                        // A non-zero code is logged and the batch is skipped, so none of its
                        // orders are flagged.
                        if (response.code != 0)
                        {
                            Log.WriteLog("response.message:" + response.message);
                        }
                        else
                        {
                            if (response.Data != null && response.Data.OrderStatusList != null && response.Data.OrderStatusList.Count > 0)
                            {
                                foreach (var data in response.Data.OrderStatusList)
                                {
                                    // After-sale status values 3, 5, 6 and 7 mark an order for
                                    // extraction; every other value, including one that does not
                                    // convert, is ignored.
                                    int afterSaleStatus = DataConvert.ToInt(data.AfterSaleStatus);
                                    // The lookup and the add happen under one lock because up to
                                    // three workers touch billOrderAfterSaleList at the same time.
                                    lock (_lockOrder)
                                    {
                                        switch (afterSaleStatus)
                                        {
                                            case 3:
                                            case 5:
                                            case 6:
                                            case 7:
                                                //售后订单需要单独提取
                                                Bill_order order = ((List<Bill_order>)billOrderWaitForDeliveryList).Find(p => p.Ordercode == data.OrderViewId);
                                                // A returned id with no matching order in the
                                                // current shop's list is skipped.
                                                if (order != null)//如果是退款订单
                                                {
                                                    billOrderAfterSaleList.Add(order);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("检查售后订单出错");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so that the finally block still lowers the
                // counter.
                Log.WriteLog("检查售后订单出错,原因：" + ex);
            }
            finally
            {
                // The decrement has to run on every path; if it were skipped, the wait loop in
                // GetAfterSaleOrders would never see zero and would spin forever.
                lock (_lockObj)
                {
                    _threadCount--;
                }
                // Runs after the decrement, so the launcher's count is already correct whatever
                // this call does to the thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns>已发货，预发货超时，售后订单集合</returns>
        public Dictionary<int, IList<string>> GetOrdersList()
        {
            // If a scan is already running on this instance, for example when an event handler
            // re-enters during Application.DoEvents, this waits for it to finish before starting a
            // new one.
            while (_isRunNow)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
            // Runs synchronously on the calling thread and returns only after every worker thread
            // for every shop has finished.
            MultiThreadExecution();
            // Keys are 3 for sent orders, 1 for delivery timeouts and 7 for after-sale; empty
            // lists are left out, so callers must check ContainsKey before reading a key.
            Dictionary<int, IList<string>> OrderCodeDictionary = new Dictionary<int, IList<string>>();
            //已发货
            if (sentOrderCodeList != null && sentOrderCodeList.Count > 0)
            {
                OrderCodeDictionary.Add(3, sentOrderCodeList);
            }

            //预发货超时
            if (timeoutDeliveryOrderCodeList != null && timeoutDeliveryOrderCodeList.Count > 0)
            {
                OrderCodeDictionary.Add(1, timeoutDeliveryOrderCodeList);
            }

            //售后
            if (afterSaleOrderCodeList != null && afterSaleOrderCodeList.Count > 0)
            {
                OrderCodeDictionary.Add(7, afterSaleOrderCodeList);
            }

            // The values are the field lists themselves; the next scan assigns new lists to the
            // fields, so a dictionary already returned is not changed by later scans.
            return OrderCodeDictionary;
        }


        /// <summary>
        /// 多线程执行订单信息的检查
        /// </summary>
        private void MultiThreadExecution()
        {
            // Set before the try so that the finally block clears it on every exit path, including
            // an exception from the DAO.
            _isRunNow = true;
            try
            {
            // Fresh lists for each scan, so codes from a previous run never carry over.
            sentOrderCodeList = new List<string>();
            timeoutDeliveryOrderCodeList = new List<string>();
            afterSaleOrderCodeList = new List<string>();

            // The DAO returns shop id mapped to that shop's pending order codes.
            IDictionary<int, IList<string>> todayWaitDelivery = _dao.GetWaiDeliveryOrders();
            if (todayWaitDelivery != null && todayWaitDelivery.Count > 0)
            {
                foreach (var item in todayWaitDelivery.Keys)
                {

                    if (todayWaitDelivery[item] != null && todayWaitDelivery[item].Count > 0)
                    {
                        //按每次10条订单和店铺生成一个下载任务放入到下载任务的集合中
                        IList<string> ordercodeList = new List<string>();
                        // Same batching as GetAfterSaleOrders: 10 codes give one batch and 11
                        // codes give two, the second holding one code.
                        double index = Math.Ceiling((todayWaitDelivery[item].Count / 10.0));
                        for (int i = 0; i < index; i++)
                        {
                            string ordercode = string.Empty;
                            for (int j = i * 10; j < (i + 1) * 10; j++)
                            {
                                if (j >= todayWaitDelivery[item].Count)
                                {
                                    break;
                                }
                                // Codes are joined with commas, with no leading comma on the
                                // first.
                                ordercode = ordercode == "" ? todayWaitDelivery[item][j] : ordercode + "," + todayWaitDelivery[item][j];
                            }
                            if (!string.IsNullOrEmpty(ordercode))
                            {
                                ordercodeList.Add(ordercode);
                            }
                        }

                        foreach (var ordercode in ordercodeList)
                        {
                            //多线程数量控制，线程数超过3个，等待其它线程执行后再新开线程
                            while (_threadMessageCount >= 3)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }
                            Dictionary<int, string> dic = new Dictionary<int, string>();
                            dic.Add(item, ordercode);
                            // GetOrderState writes its findings into the lists created above,
                            // under the _object lock.
                            Thread th = new Thread(GetOrderState);
                            th.IsBackground = true;
                            th.Start(dic);
                            lock (_lockMessageObj)
                            {
                                // Matched by the decrement in GetOrderState's finally block.
                                _threadMessageCount++;
                            }
                        }
                        // All batches of one shop must complete before the next shop is processed.
                        while (_threadMessageCount > 0)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                }
            }

            }
            finally
            {
                // The flag is cleared even when anything above throws, so later calls to
                // GetOrdersList do not wait forever.
                _isRunNow = false;
            }
        }

        /// <summary>
        /// 多线程获取订单状态
        /// </summary>
        /// <param name="obj"></param>
        public void GetOrderState(object obj)
        {
            // Built only as a thread entry for MultiThreadExecution: its finally block lowers
            // _threadMessageCount and then ends the current thread, so calling it directly affects
            // both the counter and the caller's thread.
            try
            {
                Dictionary<int, string> dic = obj as Dictionary<int, string>;
                foreach (var item in dic.Keys)
                {
                    //获取状态值
                    string ordercode = dic[item];
                    // The same retry helper the after-sale scan uses; a null result is logged
                    // below as a status failure.
                    OrderBatchGetStatusResponse response = RepeatCallInterface(ordercode, item);
                    if (response != null)
                    {
                        if (response.code != 0)
                        {
                            Log.WriteLog("response.message:" + response.message);
                        }
                        else
                        {
                            if (response.Data != null && response.Data.OrderStatusList != null && response.Data.OrderStatusList.Count > 0)
                            {
                                foreach (var data in response.Data.OrderStatusList)
                                {
                                    // Order status 3 or 4 puts the code in the sent list, and the
                                    // after-sale check is skipped for it, so an order that matches
                                    // both ends up only in sent.
                                    int orderStatus = DataConvert.ToInt(data.OrderStatus);
                                    int afterSaleStatus = DataConvert.ToInt(data.AfterSaleStatus);
                                    // The three result lists are plain lists shared by up to three
                                    // workers, so every read and write here happens under one
                                    // lock.
                                    lock (_object)
                                    {
                                        //已发货订单订单需要设置发货状态
                                        if (orderStatus == 3 || orderStatus == 4)
                                        {
                                            // Contains keeps each code once even if it appears in
                                            // more than one reply; the check is a linear scan of
                                            // the list.
                                            if (!sentOrderCodeList.Contains(data.OrderViewId))
                                            {
                                                sentOrderCodeList.Add(data.OrderViewId);
                                            }
                                        }
                                        else
                                        {
                                            // Status values 3, 5, 6 and 7 put the code in the
                                            // after-sale list; other values add nothing.
                                            switch (afterSaleStatus)
                                            {
                                                case 3:
                                                case 5:
                                                case 6:
                                                case 7:
                                                    //售后订单需要单独提取
                                                    if (!afterSaleOrderCodeList.Contains(data.OrderViewId))
                                                    {
                                                        afterSaleOrderCodeList.Add(data.OrderViewId);
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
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
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单状态出错,原因：" + ex);
            }
            finally
            {
                // Must run on every path so that MultiThreadExecution's wait for zero can finish.
                lock (_lockMessageObj)
                {
                    _threadMessageCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 反复调用接口
        /// </summary>
        /// <param name="ordercode">订单单号</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public OrderBatchGetStatusResponse RepeatCallInterface(string ordercode, int shopId)
        {
            // A missing shop is logged and returns null without calling the API.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                Log.WriteLog("获取店铺信息失败");
                return null;
            }
            OrderBatchGetStatusRequest request = new OrderBatchGetStatusRequest();
            // OrderViewIds takes the whole comma-joined batch in one request, and the shop's
            // Username is sent as PoiId.
            request.OrderViewIds = ordercode;
            request.PoiId = shop.Username;
            // This placeholder is replaced on the first attempt, so the method returns either the
            // last reply or null.
            OrderBatchGetStatusResponse response = new OrderBatchGetStatusResponse();
            // Up to three attempts. Example: attempt 1 returns code 5, which is logged, then a 100
            // ms pause; attempt 2 returns code 0, which waits 50 ms and breaks out with that
            // response.
            for (int i = 0; i < 3; i++)
            {
                Application.DoEvents();
                response = ToolServer.GALLATOR.Order.OrderBatchGetStatus(request, shopId);
                if (response != null)
                {
                    // A reply with a non-zero code is logged and retried; if all three attempts
                    // fail this way, the last failing reply is returned and the caller logs it
                    // again.
                    if (response.code != 0)
                    {
                        Log.WriteLog("response.message:" + response.message);
                    }
                    else
                    {
                        Thread.Sleep(50);
                        break;
                    }
                }
                // The pause before the next try applies after a null reply as well as after an
                // error code.
                Thread.Sleep(100);
            }
            return response;
        }

        /// <summary>
        /// 获取代发订单的物流核查状态(核查已发货订单且核查是播放声音为0或1)
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            int times = 0;
            int orderCount = 0;
            string errorMsg = string.Empty;
            IList<string> orderCodeList = new List<string>();
            // Fetches page 1 and writes the total matching count through orderCount, which is then
            // used to work out how many pages to walk.
            IList<Bill_order> orderList = _dao.GetOrderList(1, ref orderCount, true);
            if (orderCount > 0)
            {
                // Pages of 10000, rounded up: 25000 orders give 2 full pages plus 1 for the
                // remainder, so 3 pages in all.
                times = orderCount / 10000;
                if (orderCount % 10000 > 0)
                {
                    times++;
                }
                for (int i = 1; i <= times; i++)
                {
                    // Page 1 was already loaded above, so only pages 2 and later are fetched
                    // inside the loop.
                    if (i >= 2)
                    {
                        orderList = _dao.GetOrderList(i, ref orderCount, true);
                    }
                    _billOrderExpressCheckService.IsTurn = true;
                    // errorMsg is not cleared here between pages, so whether later pages are still
                    // collected after an error depends on whether UpdateLogisticsMessage resets
                    // it.
                    _billOrderExpressCheckService.UpdateLogisticsMessage(orderList, ref errorMsg);
                    if (orderList != null && orderList.Count > 0 && string.IsNullOrEmpty(errorMsg))
                    {
                        foreach (var item in orderList)
                        {
                            // Only orders whose ExpressState is 0 or more are collected, each code
                            // once.
                            if (item.ExpressState > -1 && !orderCodeList.Contains(item.Ordercode))
                            {
                                orderCodeList.Add(item.Ordercode);
                            }
                        }
                    }
                }
            }
            // Cleared after the loop, and also reached when the count is zero and the loop never
            // ran.
            _billOrderExpressCheckService.IsTurn = false;
            return orderCodeList;
        }

        public static string DoPost(string url,Dictionary<string,string> parameters)
        {
            try
            {
                // Sends a form-urlencoded POST with a 5-second timeout and a fixed user agent set
                // by GetWebRequest.
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] requestBytes = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

                // Values are appended without encoding, so callers must pass names and values that
                // are already safe for a form body.
                string Buildquerystr = BuildQuery(parameters);

                requestBytes = Encoding.UTF8.GetBytes(Buildquerystr);
                Stream requestStream = req.GetRequestStream();
                requestStream.Write(requestBytes, 0, requestBytes.Length);

                requestStream.Close();
                requestStream.Dispose();

                // GetResponse throws on error statuses, which ends up in the catch below.
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                // Falls back to UTF-8 when the response does not declare a charset.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);

                // GetResponseAsString closes the response, its stream and the reader once it has
                // read the body.
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                // Every failure returns an empty string, so callers cannot tell a failed request
                // from an empty body.
                return "";
            }
        }
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                var name = dem.Current.Key;
                var value = dem.Current.Value;

                // Pairs with an empty name or value are skipped: {a:"1", b:"", c:"3"} becomes
                // "a=1&c=3".
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    // hasParam places "&" only between kept pairs, so the string never starts with
                    // a separator.
                    if (hasParam)
                    {
                        postData.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");
                    var text = value as String;
                    if (text != null)
                    {
                        postData.Append(text);
                    }

                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            // KeepAlive lets later requests to the same host reuse the connection.
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // Timeout is in milliseconds, so 5000 means five seconds for getting the request
            // stream and the response.
            req.Timeout = 5 * 1000;
            return req;
        }
        /// <summary>
        /// Takes ownership of rsp: it closes the reader, the stream and the response in its finally
        /// block, so callers must not use rsp afterwards.
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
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
        /// GET请求接口
        /// </summary>
        /// <param name="url">接口地址</param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            string content = "";
            int tryCount = 0;
            HttpWebResponse response = null;
            Stream result = null;
            StreamReader sr = null;
            // tryCount runs from 0 to 3, allowing up to four attempts in all.
            while (tryCount <= 3)
            {
                string s = "";
                response = null;
                result = null;
                sr = null;
                try
                {
                    // 验证服务器证书回调自动验证
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    var request = UrlUtil.GetHttpWebRequest(url);
                    request.Method = "GET";
                    // KeepAlive is off, so each attempt opens a new connection.
                    request.KeepAlive = false;
                    response = (HttpWebResponse)request.GetResponse();
                    result = response.GetResponseStream();
                    sr = new StreamReader(result, Encoding.GetEncoding("utf-8"));
                    s = sr.ReadToEnd();
                    // The body must parse as a JSON object; text that is not JSON, or a JSON array
                    // that fails the cast, throws, and the attempt is counted as failed.
                    Newtonsoft.Json.Linq.JObject model = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(s);
                    if (!string.IsNullOrEmpty(s))
                    {
                        content = s;
                        break;
                    }
                    else
                    {
                        // An empty body waits one second before the next attempt, while an
                        // exception retries at once.
                        Thread.Sleep(1000);
                        continue;
                    }
                }
                catch (Exception ee)
                {
                    // The exception is logged and the loop moves on; the finally block below still
                    // counts the attempt.
                    Log.WriteLog(ee);
                    continue;
                }
                finally
                {
                    // Runs for break, continue and exceptions alike, so every attempt is counted
                    // and the reader, stream and response are closed each time.
                    tryCount++;
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (result != null)
                    {
                        result.Close();
                        result.Dispose();
                    }
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
            // Empty when all four attempts failed or returned empty bodies.
            return content;
        }

        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // A certificate is accepted only when the framework reports no policy errors at all.
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// 获取shuju商个性化加密密码
        /// </summary>
        /// <returns></returns>
        public static string GetSszgpassword()
        {
            // Fixed prefix; the password is this prefix followed by the minutes elapsed since
            // midnight.
            string str = "YOUR_PASSWORD_PREFIX";
            // Midnight of the current date on the clock read from ToolServer, built by formatting
            // the date and parsing it back.
            DateTime dtime = DateTime.Parse(ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan tsnew = ToolServer.Taobao.TaobaoTime.Subtract(dtime);
            // At 01:30:15 the elapsed time is 90.25 minutes, giving the prefix plus "90.25";
            // TotalMinutes is a double formatted with the current culture, so the decimal
            // separator can differ between machines.
            return str + tsnew.TotalMinutes.ToString();
        }

        /// <summary>
        /// 清除空订单的数据
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }
        /// <summary>
        /// 设置单据为预出货状态
        /// </summary>
        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _dao.SetDeliveryState(Arr, IsDelivery);
        }
        /// <summary>
        /// 根据订单号获取商品列表
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _dao.GetOrderProduct(OrderCode);
        }
        /// <summary>
        /// 保存物流信息
        /// </summary>
        /// <param name="sqls"></param>
        public void SavelogisticsBySql(List<string> sqls)
        {
            // The statements are run as given; building them is the caller's job.
            _dao.SavelogisticsBySql(sqls);
        }

        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            _dao.TransactionExecuteNonQuery(sqls);
        }

        public void CreatePrintIndex()
        {
            _toolDao.InsertPrintIndexForBillOrder();
        }

        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }

        public List<Bean> GetCompanyIds()
        {
            string ShipCompanyName = string.Empty;
            List<Bean> shipCompany = new List<Bean>();
            // Each row is expected to carry a shipCompanyId column.
            DataTable shipCompanyIdDataTable = _shipTemplateDao.GetCompanyIds();
            string selectItemName = string.Empty;
            // The first entry's text depends on whether any strategy rows exist; its Value is
            // always "-1".
            if (shipCompanyIdDataTable != null && shipCompanyIdDataTable.Rows.Count > 0)
            {
                selectItemName = "快递分拣策略查询";
            }
            else
            {
                selectItemName = "请先设置快递分拣策略";
            }
            Bean allItem = new Bean();
            allItem.Name = selectItemName;
            allItem.Value = "-1";
            shipCompany.Add(allItem);
            if (shipCompanyIdDataTable != null)
            {
                foreach (DataRow dr in shipCompanyIdDataTable.Rows)
                {
                    // ShipCompanyName is declared outside the loop and not reset, so a row whose
                    // lookup returns null is listed under the previous row's name; only a row with
                    // no earlier name is skipped.
                    Sys_shipCompany ShipCompany = null;
                    ShipCompany = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                    if (ShipCompany != null)
                    {
                        ShipCompanyName = ShipCompany.Name;
                    }
                    if (!string.IsNullOrEmpty(ShipCompanyName))
                    {
                        Bean SecondtemState = new Bean();
                        SecondtemState.Name = ShipCompanyName;
                        // Value holds the raw shipCompanyId text from the row, not the Id of the
                        // looked-up company.
                        SecondtemState.Value = dr["shipCompanyId"].ToString();
                        shipCompany.Add(SecondtemState);
                    }
                }
            }
            // A last entry with Value "-2" is appended after the company rows whether or not any
            // rows were found.
            Bean DefaultemState = new Bean();
            DefaultemState.Name = "未设置策略订单";
            DefaultemState.Value = "-2";
            shipCompany.Add(DefaultemState);
            return shipCompany;
        }

        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }
        /// <summary>
        /// 得到商城的配置信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_MallMaskShop> GetMallMaskShop()
        {
            return _dao.GetMallMaskShop();
        }

        /// <summary>
        /// 更新收件人信息
        /// </summary>
        /// <param name="order">订单实体</param>
        /// <param name="newReceivername">收件人</param>
        /// <param name="newReceivermobile">手机号</param>
        /// <param name="newReceiverstreetaddress">收货地址</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns>成功标识</returns>
        public bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg)
        {
            try
            {
                // Each non-empty field is written onto order and then encrypted with its own key
                // type; empty arguments leave that field unchanged.
                if (!string.IsNullOrEmpty(newReceivername))
                {
                    order.Receivername = newReceivername;
                    if (!_decryptAndEncryptMsgDao.GetBatchEncryptData(new List<Bill_order>() { order }, EncryptType.EncryptNameKey, ref errorMsg))
                    {
                        // Stops at the first failed encryption; fields set earlier stay changed on
                        // the caller's order, and errorMsg holds what the DAO wrote.
                        return false;
                    }
                }
                if (!string.IsNullOrEmpty(newReceivermobile))
                {
                    order.Receivermobile = newReceivermobile;
                    if (!_decryptAndEncryptMsgDao.GetBatchEncryptData(new List<Bill_order>() { order }, EncryptType.EncryptMobileKey, ref errorMsg))
                    {
                        return false;
                    }
                }
                if (!string.IsNullOrEmpty(newReceiverstreetaddress))
                {
                    order.Receiverstreetaddress = newReceiverstreetaddress;
                    if (!_decryptAndEncryptMsgDao.GetBatchEncryptData(new List<Bill_order>() { order }, EncryptType.EncryptAddressKey, ref errorMsg))
                    {
                        return false;
                    }
                }
                // Reached when no field was supplied as well, so an all-empty call returns true
                // without touching the order.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a false result with the exception message in
                // errorMsg, after being logged.
                errorMsg = ex.Message.ToString();
                Log.WriteLog("更新收件人信息报错，原因：" + ex);
                return false;
            }
        }

        /// <summary>
        /// 分销商品打印隔日单
        /// </summary>
        /// <param name="orderList">全部订单</param>
        /// <returns>可过滤的订单</returns>
        public IList<Bill_order> GetNotAllowOrders(IList<Bill_order> orderList, bool FilterReturn, bool FilterBack)
        {
            // This local list hides the field of the same name, so this method leaves the
            // after-sale scan's field untouched.
            IList<Bill_order> billOrderWaitForDeliveryList = new List<Bill_order>();
            //获取所有待发货的订单按照店铺分类
            Dictionary<int, IList<Bill_order>> dicBillOrder = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (dicBillOrder.ContainsKey(item.Shopid))
                    {
                        dicBillOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicBillOrder.Add(item.Shopid, new List<Bill_order>() { item });
                    }
                }
                if (dicBillOrder != null && dicBillOrder.Count > 0)
                {
                    foreach (var item in dicBillOrder.Keys)
                    {
                        //循环每个店铺的所有待发货订单
                        if (dicBillOrder[item] != null && dicBillOrder[item].Count > 0)
                        {
                            //按待发货订单每三十条订单和店铺生成一个添加到下载任务的集合中
                            Dictionary<int, string> orderCodeDic = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int i = 0;
                            int j = 1;
                            foreach (Bill_order order in dicBillOrder[item])
                            {
                                // i counts every order, including those with empty codes, so a
                                // batch can hold fewer than 30 codes.
                                i++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                // Every 30th order flushes the builder under key j and starts a
                                // new builder.
                                if (i % 30 == 0)
                                {
                                    // j only advances when its key is already taken, which keeps
                                    // the keys consecutive.
                                    if (orderCodeDic.ContainsKey(j))
                                    {
                                        j++;
                                    }
                                    orderCodeDic.Add(j, sb.ToString().Trim(new char[] { ',' }));
                                    sb = new StringBuilder();
                                }
                                // The last order flushes what is left; with exactly 30 orders, key
                                // 1 gets all 30 codes and key 2 gets an empty string.
                                if (i == dicBillOrder[item].Count)
                                {
                                    if (orderCodeDic.ContainsKey(j))
                                    {
                                        j++;
                                    }
                                    orderCodeDic.Add(j, sb.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (orderCodeDic != null && orderCodeDic.Count > 0)
                            {
                                foreach (var num in orderCodeDic.Keys)
                                {
                                    try
                                    {
                                        string orderCodes = orderCodeDic[num].Trim(new char[] { ',' });
                                        // The shop is looked up once per batch; a missing shop
                                        // skips that batch without any remote calls.
                                        var shopInfo = ToolServer.ShopData.GetShopById(item);
                                        if (shopInfo != null)
                                        {
                                            // Every uppercase "A" is removed from the joined codes
                                            // before splitting, so the stripped codes are the ones
                                            // sent and looked up below.
                                            orderCodes = orderCodes.Replace("A", "");
                                            var full_orderCode = orderCodes.Trim(new char[] { ',' }).Split(new char[] { ',' });
                                            foreach (var code in full_orderCode)
                                            {
                                                var iop_params = new JALDATRO.Request.IOP.IopOrderInfoRequest();
                                                // user_id comes from the stored order's Buyercustom1
                                                // converted to long; a value that does not convert
                                                // throws and is caught below.
                                                iop_params.user_id = Convert.ToInt64(_dao.GetOrderByCode(code).Buyercustom1);
                                                iop_params.distr_order_id = code;
                                                // One remote call per order code, so a shop with 90
                                                // orders makes 90 calls.
                                                var iop_result = ToolServer.DYXDCJDD.Order.IopOrderInfo(iop_params, shopInfo.Id);
                                                if (iop_result != null && iop_result.data != null)
                                                {
                                                    // With both flags set, distr_status 2 or 3 is kept;
                                                    // the else branch checks each flag on its own, and
                                                    // with both flags false nothing is added.
                                                    if (FilterReturn & FilterBack)
                                                    {
                                                        if (iop_result.data.distr_status == 2 || iop_result.data.distr_status == 3)
                                                        {
                                                            // The order is read again from the DAO, so the
                                                            // returned objects are fresh instances, not the ones
                                                            // passed in.
                                                            Bill_order dydd_order = _dao.GetOrderByCode(code);
                                                            billOrderWaitForDeliveryList.Add(dydd_order);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (FilterReturn && iop_result.data.distr_status == 2)
                                                        {
                                                            Bill_order dydd_order = _dao.GetOrderByCode(code);
                                                            billOrderWaitForDeliveryList.Add(dydd_order);
                                                        }
                                                        if (FilterBack && iop_result.data.distr_status == 3)
                                                        {
                                                            Bill_order dydd_order = _dao.GetOrderByCode(code);
                                                            billOrderWaitForDeliveryList.Add(dydd_order);
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("获取代发订单出错，原因：" + ex);
                                        // break leaves the remaining batches of this shop
                                        // unchecked; the loop then continues with the next shop.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Holds the filtered orders from all shops, in shop and batch order.
            return billOrderWaitForDeliveryList;
        }
        #endregion
    }
}
