/*
 * Serves the order-printing screens. Most methods pass straight through to the injected order,
 * ship-template, download and tool DAOs. A few build name/value Bean lists for drop-downs from the
 * shared Tool.ToolServer data. The rest call Taobao through Tool.ToolServer to read seller nicks
 * and logistics traces, to refresh local order status on worker threads, and to check after-sale
 * or shipped orders through an HTTP handler followed by a full trade read. For the status refresh,
 * UpdateOrderStatus clears _isStop and runs GetOrderState, which splits each shop's codes across
 * up to three StartCheckThread workers and polls them with Application.DoEvents; the workers share
 * _isStop and read it before every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using Top.Api.Response;
using Top.Api.Domain;
using Top.Api.Request;
using System.Data.Common;
using System.Data;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.Common.WuliuBill;
using Renrafen.CommonUtil;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalrero.OrderPrint.Service
{
    /// <summary>
    /// Keeps instance fields for the status refresh, so two refresh runs on the same instance would
    /// share _timeCount and _isStop.
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// Main order DAO: the pass-through methods use it, and the worker threads use it to write
        /// status codes.
        /// </summary>
        IOrderListDao _dao;
        /// <summary>
        /// Used only by GetCompanyIds, to read the sorting-strategy table.
        /// </summary>
        IShipTemplateDao _shipTemplateDao;
        /// <summary>
        /// Used by GetAfterSaleOrders to load district and company ids and to store refreshed trade
        /// details.
        /// </summary>
        IDownloadOfTaobaoOrderDetailDao _downloadOfTaobaoOrderDetailDao;
        /// <summary>
        /// Used only by CreatePrintIndex and CreateLogisticsIndex.
        /// </summary>
        private IToolDao _toolDao;

        /// <summary>
        /// Static, so every instance shares it; the only lock taken on it is around a worker
        /// setting _isStop.
        /// </summary>
        private static readonly object _lockobj = new object();//锁定对象  

        /// <summary>
        /// Stores the four DAOs as passed; each is used only when a method that needs it runs.
        /// </summary>
        public OrderListService(
            IOrderListDao dao,
            IShipTemplateDao shipTemplateDao,
            IDownloadOfTaobaoOrderDetailDao downloadOfTaobaoOrderDetailDao,
            IToolDao toolDao)
        {
            _dao = dao;
            _shipTemplateDao = shipTemplateDao;
            _downloadOfTaobaoOrderDetailDao = downloadOfTaobaoOrderDetailDao;
            _toolDao = toolDao;
        }

        /// <summary>
        /// 获取网店信息
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Passes the system ids 1 and 2 to the shared shop data source and uses the list it
            // returns.
            IList<BeanWithImg> shopBeans = Tool.ToolServer.ShopData.GetShopBeanImgsBySys(
                    new int[]{1, 
                          2});
            // Adds a first entry with Value "0" and no image ahead of the real shops; Insert
            // changes the list the data source returned rather than a copy made here.
            shopBeans.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopBeans;
        }

        /// <summary>
        /// 获取所有网店（返回实体类）
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            // Returns the shop entities as the data source gives them, without the placeholder
            // entry that GetShop adds.
            return Tool.ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取所有快递公司信息
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetAllExpressCompany()
        {
            IList<Sys_shipCompany> shipCompanyList = Tool.ToolServer.BaseData.GetShipCompanyList();
            IList<Renrafen.CommonUtil.Bean> companyArray = new List<Renrafen.CommonUtil.Bean>();
            // A null company list gives an empty Bean list, not null, so callers can bind it
            // directly.
            if (shipCompanyList != null)
            {
                Bean companyBean = null;
                foreach (Sys_shipCompany shipCompany in shipCompanyList)
                {
                    companyBean = new Bean();
                    // Value holds the company Id as text and Name holds the display text; the same
                    // Bean shape is used by the district lookups below.
                    companyBean.Value = shipCompany.Id.ToString();
                    companyBean.Name = shipCompany.Name;
                    companyArray.Add(companyBean);
                }
            }
            return companyArray;
        }

        #region 订单信息

        /// <summary>
        /// 根据订单id查询订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            // Delegates to the order DAO; this layer adds no caching or checks.
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 根据物流编号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // A logistics number can map to more than one order, hence the list result.
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单详细信息（详细信息料想 订单级别功能 包括：线下订单、修改订单基本信息）
        /// </summary>
        /// <param name="billOrder">订单entity</param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // Returns whatever entity the DAO hands back after saving, which may differ from the
            // one passed in.
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 保存订单商品简称信息
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单商品SKU简称信息
        /// </summary>
        /// <param name="orderProductShortName"></param>
        /// <returns></returns>
        public bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName)
        {
            return _dao.SaveProductSkuShortName(orderProductShortName);
        }

        /// <summary>
        /// 保存订单中商品的信息（订单中有几个商品就循环调用几次该方法）
        /// </summary>
        /// <param name="product">订单商品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            // Saves one product per call; callers loop over an order's products themselves.
            _dao.SaveProductDetail(product);
        }

        #endregion

        #region 订单列表

        /// <summary>
        /// 分页查询订单列表（left join 方式）
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Columns and rows come back together in one entity built by the DAO from the search
            // condition.
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        /// <param name="highSearchCondition">高级搜索条件实体类</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 批量废弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            // The id list is passed unchanged; an empty list is handled by the DAO.
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 订单恢复
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Counterpart of AbandonOrder, taking the same kind of id list.
            _dao.RecoveryOrder(codeList);
        }

        #endregion

        #region 地市查询信息

        /// <summary>
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetProvince(int sysId)
        {
            IList<Renrafen.CommonUtil.Bean> proviceArray = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean proviceBean = null;
            // Parent id 0 selects the top level, so provinces are the districts with parent 0; the
            // methods below repeat the lookup with a province or city id to get the next level
            // down.
            IList<Sys_sysDistrict> allProvinceList = Tool.ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (allProvinceList != null)
            {
                foreach (Sys_sysDistrict province in allProvinceList)
                {
                    proviceBean = new Renrafen.CommonUtil.Bean();
                    proviceBean.Name = province.District;
                    proviceBean.Value = province.Id.ToString();
                    proviceArray.Add(proviceBean);
                }
            }
            return proviceArray;
        }

        /// <summary>
        /// 根据省ID查询所有市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Renrafen.CommonUtil.Bean> cityArray = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean cityBean = null;
            // Same lookup as GetProvince, with the province id as the parent; a null result
            // becomes an empty list.
            IList<Sys_sysDistrict> allCityList = Tool.ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (allCityList != null)
            {
                foreach (Sys_sysDistrict city in allCityList)
                {
                    cityBean = new Renrafen.CommonUtil.Bean();
                    cityBean.Name = city.District;
                    cityBean.Value = city.Id.ToString();
                    cityArray.Add(cityBean);
                }
            }
            return cityArray;
        }

        /// <summary>
        /// 根据城市ID查询所有区县
        /// </summary>
        /// <param name="cityId">城市ID</param>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Renrafen.CommonUtil.Bean> districtArray = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean districtBean = null;
            // Same lookup, with the city id as the parent, giving the districts under that city.
            IList<Sys_sysDistrict> allDistrictList = Tool.ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (allDistrictList != null)
            {
                foreach (Sys_sysDistrict district in allDistrictList)
                {
                    districtBean = new Renrafen.CommonUtil.Bean();
                    districtBean.Name = district.District;
                    districtBean.Value = district.Id.ToString();
                    districtArray.Add(districtBean);
                }
            }
            return districtArray;
        }

        #endregion

        #region 查询物流跟踪信息
        /// <summary>
        /// 查询卖家用户信息
        /// </summary>
        /// <param name="shopID">网店ID</param>
        public string GetUserNick(int shopID)
        {
            string nick = string.Empty;
            UserSellerGetRequest userRequest = new UserSellerGetRequest();
            // Only the nick field is requested, since that is the only field read below.
            userRequest.Fields = "nick";
            UserSellerGetResponse userResponse = Tool.ToolServer.Taobao.UserSellerGet(userRequest, shopID);
            // A null response and an error response both leave the result as the empty string;
            // only the error case is logged.
            if (null != userResponse)
            {
                if (!string.IsNullOrEmpty(userResponse.ErrMsg))
                {
                    Log.WriteLog("获取卖家用户信息错误：" + userResponse.ErrMsg);
                }
                else
                {
                    nick = userResponse.User.Nick;
                }
            }
            return nick;
        }

        /// <summary>
        /// 获取淘宝物流轨迹信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(Bill_order order, ref string message)
        {
            string nick = GetUserNick(order.Shopid);
            IList<DeliveryDetails> details = new List<DeliveryDetails>();

            LogisticsTraceSearchRequest request = new LogisticsTraceSearchRequest();
            // The Taobao trade id is the order code converted to long by DataConvert.ToLong.
            request.Tid = Renrafen.CommonUtil.DataConvert.ToLong(order.Ordercode);

            // The trace is queried under the order's own shop id.
            LogisticsTraceSearchResponse response = Tool.ToolServer.Taobao.WuliuNew.LogisticsTraceSearch(request, order.Shopid);
            // message reports the outcome: "ok" when steps came back, the response Status when the
            // trace list is empty, SubErrMsg on an API error, and a fixed failure text when there
            // was no response. details stays empty in every case except the first.
            if (response != null)
            {
                if (!response.IsError)
                {
                    IList<LogisticsTraceSearchResponse.TransitStepInfoDomain> tList = response.TraceList;
                    if (tList != null && tList.Count > 0)
                    {
                        message = "ok";
                        // Steps are copied last to first, so the result is TraceList reversed; a
                        // trace of [A, B, C] comes back as [C, B, A].
                        for (int i = tList.Count - 1; i >= 0; i--)
                        {
                            DeliveryDetails detail = new DeliveryDetails();
                            detail.time = tList[i].StatusTime;
                            detail.context = tList[i].StatusDesc;
                            // ftime gets the same StatusTime value as time.
                            detail.ftime = tList[i].StatusTime;
                            details.Add(detail);
                        }
                    }
                    else
                    {
                        message = response.Status;
                    }
                }
                else
                {
                    message = response.SubErrMsg;
                }
            }
            else
            {
                message = "获取物流流转信息请求失败";
            }
            return details;
        }

        #endregion



        /// <summary>
        /// 批量修改订单列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // The order codes are handed to the DAO unchanged; no de-duplication is done here.
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }


        /// <summary>
        /// 设置订单打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // isPrinted and isLogistisc are passed through unchanged, and the DAO decides which
            // print flag they set.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// Looks an order up by its local id.
        /// </summary>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// Looks an order up by its Taobao order code rather than its local id.
        /// </summary>
        public Bill_order GetOrderByOrderCode(string orderCode)
        {
            return _dao.GetOrderByOrderCode(orderCode);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            // Persists the entity as given; nothing here sets its fields.
            _dao.SaveOrder(bill_order);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// Builds a grid entity for one shop in the same return shape as GetOrderListColumnAndData.
        /// </summary>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 根据状态获取订单（针对轨迹）
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            // Which states count is decided by the DAO query; this method takes no filter.
            return _dao.GetOrdersByState();
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // The print time and print index are passed as strings, exactly as the caller supplied
            // them.
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 根据id集合查询订单集合
        /// </summary>
        /// <param name="ids"></param>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Returns the page count and fills orderCount through the out parameter; the DAO
            // computes both for the same search condition.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counters are passed by ref, so the DAO can read their incoming values as well
            // as set them.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            // Reads the count of logistics numbers stored for one order code.
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 获得订单按快递分拣时 商城所属公司ID用于订单分拣
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            string companyName = string.Empty;
            List<Bean> beanList = new List<Bean>();
            // Each row is expected to carry a shipCompanyId column, which the loop below reads
            // twice.
            DataTable dt = _shipTemplateDao.GetCompanyIds();

            string value = string.Empty;
            // The caption of the first entry depends only on whether any strategy rows exist; its
            // Value is "-1" either way.
            if (dt != null && dt.Rows.Count > 0)
            {
                value = "快递分拣策略查询";
            }
            else
            {
                value = "请先设置快递分拣策略";
            }
            Bean firstBean = new Bean();
            firstBean.Name = value;
            firstBean.Value = "-1";
            beanList.Add(firstBean);

            // dt is read here only when it is not null, as the check above allows it to be
            // null.
            if (dt != null)
            foreach (DataRow dr in dt.Rows)
            {
                Sys_shipCompany shipCompany = null;
                // Each strategy row's company id is resolved to a company through the shared base
                // data.
                shipCompany = Tool.ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (null != shipCompany)
                {
                    companyName = shipCompany.Name;
                }
                // A row becomes an entry only while companyName is non-empty; the entry's Value is
                // the raw shipCompanyId text from the row.
                if (!string.IsNullOrEmpty(companyName))
                {
                    Bean bean = new Bean();
                    bean.Name = companyName;
                    bean.Value = dr["shipCompanyId"].ToString();
                    beanList.Add(bean);
                }
            }

            // The closing entry with Value "-2" is always appended, so the list holds both
            // sentinels, -1 and -2, even when dt is null or empty.
            Bean otherBean = new Bean();
            otherBean.Name = "未设置策略订单";
            otherBean.Value = "-2";
            beanList.Add(otherBean);

            return beanList;
        }

        /// <summary>
        /// 获取下载到本地订单的地区ID和公司ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            // Returns the raw table; the column layout is set by the DAO query.
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取订单基本信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            // Returns the raw table as the DAO builds it.
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 修改订单公司ID
        /// </summary>
        /// <returns></returns>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // Matches the order by code, not by local id.
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 删除孤立订单
        /// </summary>
        /// <returns></returns>
        public void DelOrder()
        {
            // Which orders count as orphaned is decided by the DAO query.
            _dao.DelOrder();
        }

        /// <summary>
        /// Runs the Taobao status refresh on the calling thread. It clears _isStop first, so a stop
        /// flag left by an earlier run does not end this one at its first order. Exceptions are
        /// logged and not rethrown, so the caller gets no failure signal.
        /// </summary>
        public void UpdateOrderStatus()
        {
            try
            {
                _isStop = false;
                GetOrderState();
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        private void GetOrderState()
        {
            _isWait = false;
            _waitCount = 0;
            // The DAO groups order codes by shop id. Shops are processed one after another, and
            // the next shop starts only after this shop's workers finish or its wait limit runs
            // out.
            IDictionary<int, IList<string>> orders = _dao.GetUpdateStateOrders();
            _orderCodeList = new List<string>();
            if (orders != null && orders.Count > 0)
            {
                foreach (int shopId in orders.Keys)
                {
                    // Reset for each shop, so each shop gets its own time budget for polling.
                    _timeCount = 0;
                    if (orders[shopId] != null && orders[shopId].Count > 0)
                    {
                        // More than three codes are dealt round-robin by index mod 3; seven codes
                        // at indexes 0 to 6 become [0,3,6], [1,4] and [2,5]. Three or fewer codes
                        // go to a single worker.
                        if (orders[shopId].Count > 3)
                        {
                            IList<string> orderList1 = new List<string>();
                            IList<string> orderList2 = new List<string>();
                            IList<string> orderList3 = new List<string>();
                            for (int j = 0; j < orders[shopId].Count; j++)
                            {
                                if (j % 3 == 0)
                                {
                                    orderList1.Add(orders[shopId][j]);
                                }
                                else if (j % 3 == 1)
                                {
                                    orderList2.Add(orders[shopId][j]);
                                }
                                else
                                {
                                    orderList3.Add(orders[shopId][j]);
                                }
                            }

                            Thread thread1 = null;
                            Thread thread2 = null;
                            Thread thread3 = null;
                            if (orderList1.Count > 0)
                            {
                                // Each list gets its own background thread, which does not keep
                                // the process alive at exit.
                                thread1 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                thread1.IsBackground = true;;
                                // StartCheckThread expects a dictionary from shop id to order
                                // codes, so each worker gets a one-entry dictionary holding this
                                // shop and its share.
                                IDictionary<int, IList<string>> parm = new Dictionary<int, IList<string>>();
                                parm.Add(shopId, orderList1);
                                thread1.Start(parm);
                            }
                            if (orderList2.Count > 0)
                            {
                                thread2 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                thread2.IsBackground = true;;
                                IDictionary<int, IList<string>> parm = new Dictionary<int, IList<string>>();
                                parm.Add(shopId, orderList2);
                                thread2.Start(parm);
                            }
                            if (orderList3.Count > 0)
                            {
                                thread3 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                thread3.IsBackground = true;;
                                IDictionary<int, IList<string>> parm = new Dictionary<int, IList<string>>();
                                parm.Add(shopId, orderList3);
                                thread3.Start(parm);
                            }
                            bool threadS1 = true;
                            bool threadS2 = true;
                            bool threadS3 = true;
                            // Repeats every 200 ms until no started worker is alive; a worker that
                            // was never created counts as finished.
                            while (true)
                            {
                                threadS1 = true;
                                threadS2 = true;
                                threadS3 = true;

                                if (thread1 != null)
                                {
                                    if (!thread1.IsAlive)
                                    {
                                        threadS1 = false;
                                    }
                                }
                                else
                                {
                                    threadS1 = false;
                                }
                                if (thread2 != null)
                                {
                                    if (!thread2.IsAlive)
                                    {
                                        threadS2 = false;
                                    }
                                }
                                else
                                {
                                    threadS2 = false;
                                }
                                if (thread3 != null)
                                {
                                    if (!thread3.IsAlive)
                                    {
                                        threadS3 = false;
                                    }
                                }
                                else
                                {
                                    threadS3 = false;
                                }
                                if (!threadS1 && !threadS2 && !threadS3)
                                {
                                    break;
                                }
                                // DoEvents keeps the calling UI thread pumping messages while it
                                // waits, so other UI events can run inside this loop.
                                Application.DoEvents();
                                Thread.Sleep(200);
                                // After more than 300 ticks of 200 ms, about a minute plus time
                                // spent in DoEvents, any worker still alive is aborted and this
                                // shop is done.
                                if (_timeCount > 300)
                                {
                                    if (thread1 != null && thread1.IsAlive)
                                    {
                                        thread1.Abort();
                                    }
                                    if (thread2 != null && thread2.IsAlive)
                                    {
                                        thread2.Abort();
                                    }
                                    if (thread3 != null && thread3.IsAlive)
                                    {
                                        thread3.Abort();
                                    }
                                    break;
                                }
                                _timeCount++;
                            }
                        }
                        else
                        {
                            // Three or fewer codes run on one worker. Here the wait stops after
                            // more than 60 ticks, about 12 seconds; the worker is not aborted and
                            // may still be running when the next shop starts.
                            Thread thread = new Thread(new ParameterizedThreadStart(StartCheckThread));
                            thread.IsBackground = true;;
                            IDictionary<int, IList<string>> parm = new Dictionary<int, IList<string>>();
                            parm.Add(shopId, orders[shopId]);
                            thread.Start(parm);
                            while (thread.IsAlive)
                            {
                                Application.DoEvents();
                                Thread.Sleep(200);
                                if (_timeCount > 60)
                                {
                                    break;
                                }
                                _timeCount++;
                            }
                        }
                    }
                }
            }
        }

        private bool _isWait;
        private int _waitCount;
        /// <summary>
        /// Polling tick counter for GetOrderState; each tick is one 200 ms sleep.
        /// </summary>
        private int _timeCount;
        /// <summary>
        /// Stop flag shared by all workers. A worker sets it under _lockobj, UpdateOrderStatus
        /// clears it, and each worker reads it before every order lookup.
        /// </summary>
        private bool _isStop;
        private IList<string> _orderCodeList;
        private IList<string> _afterSaleCodeList;

        /// <summary>
        /// Worker body for the status refresh: for each order code in the dictionary it reads the
        /// trade status from Taobao and writes the matching local status code through the order
        /// DAO.
        /// </summary>
        public void StartCheckThread(object obj)
        {
            try
            {
                // An argument that is not this dictionary type becomes null, and the method then
                // does nothing before the finally block.
                IDictionary<int, IList<string>> orders = obj as IDictionary<int, IList<string>>;
                IList<string> orderCodeList = new List<string>();
                if (orders != null && orders.Count > 0)
                {
                    foreach (int shopId in orders.Keys)
                    {
                        orderCodeList = orders[shopId];
                        if (orderCodeList != null && orderCodeList.Count > 0)
                        {
                            foreach (string orderCode in orderCodeList)
                            {
                                try
                                {
                                    // Checked before every request, so once the flag is set every
                                    // worker stops at its next order.
                                    if (_isStop)
                                    {
                                        break;
                                    }
                                    TradeGetRequest req = new TradeGetRequest();
                                    // Only status is requested, because the mapping below reads
                                    // nothing else.
                                    req.Fields = "status";
                                    req.Tid = DataConvert.ToLong(orderCode);
                                    TradeGetResponse list = Tool.ToolServer.Taobao.Trade.GetTrade(req, shopId);
                                    if (list != null)
                                    {
                                        Trade trade = list.Trade;
                                        if (trade != null)
                                        {
                                            // Mapping: WAIT_BUYER_CONFIRM_GOODS becomes 2;
                                            // TRADE_BUYER_SIGNED or TRADE_FINISHED become 3;
                                            // TRADE_CLOSED or TRADE_CLOSED_BY_TAOBAO become 4. Any
                                            // other status, or a null Trade, leaves the local
                                            // order unchanged.
                                            if (trade.Status == "WAIT_BUYER_CONFIRM_GOODS")
                                            {
                                                _dao.UpdateBillOrderStatusByOrderCode(orderCode, 2);
                                            }
                                            else if (trade.Status == "TRADE_BUYER_SIGNED"
                                            || trade.Status == "TRADE_FINISHED")
                                            {
                                                _dao.UpdateBillOrderStatusByOrderCode(orderCode, 3);
                                            }
                                            else if (trade.Status == "TRADE_CLOSED"
                                            || trade.Status == "TRADE_CLOSED_BY_TAOBAO")
                                            {
                                                _dao.UpdateBillOrderStatusByOrderCode(orderCode, 4);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Log.WriteLog("根据订单编号获取状态时出错，原因：" + list.ErrMsg);
                                        lock (_lockobj)
                                        {
                                            _isStop = true;//设置停止标记
                                        }
                                        break;
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // An exception on one order is logged and ends this worker's
                                    // pass over its codes; other workers carry on.
                                    Log.WriteLog(exc);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // A split record is found by order code, waybill code and print type together.
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            // Whether this inserts or updates is decided by the DAO from the record it is given.
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Shorthand that always saves refreshed trade details locally.
            return GetAfterSaleOrders(orderList, true);
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <param name="IsSaveOrder">是否更新订单在本地的信息</param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool IsSaveOrder)
        {
            // Orders are first grouped by shop id, keeping input order within each shop. The
            // grouping only sets the order of the checks, since each order's calls still use its
            // own Shopid.
            IList<Bill_order> afterSaleOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> orderDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (orderDic.ContainsKey(order.Shopid))
                    {
                        orderDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        orderDic.Add(order.Shopid, new List<Bill_order> { order });
                    }
                }
                if (orderDic != null && orderDic.Count > 0)
                {
                    foreach (int key in orderDic.Keys)
                    {
                        if (orderDic[key] != null && orderDic[key].Count > 0)
                        {
                            foreach (Bill_order order in orderDic[key])
                            {
                                try
                                {
                                    // Each order code is first sent to the refund-check handler. A
                                    // response containing the no-access text is skipped. Otherwise
                                    // the first element of the JSON "orders" array must carry a
                                    // non-null orderCode for the order to go further.
                                    string respons = GetRespons(order.Ordercode);
                                    string ordercode = string.Empty;

                                    if (!respons.Contains("你无权访问"))
                                    {
                                        JObject jo = (JObject)JsonConvert.DeserializeObject(respons);
                                        if (null != jo)
                                        {
                                            JArray jar = (JArray)jo["orders"];
                                            if (null != jar && null != jar.First)
                                            {
                                                // The first element is parsed again from its JSON
                                                // text into a JObject before orderCode is read; a
                                                // missing or null orderCode leaves ordercode empty,
                                                // and the order is skipped.
                                                jo = (JObject)JsonConvert.DeserializeObject(jar.First.ToString());
                                                JValue jvalue = (JValue)jo["orderCode"];
                                                if (null != jvalue && null != jvalue.Value)
                                                {
                                                    ordercode = DataConvert.ToString(jvalue.Value);
                                                }
                                            }

                                        }
                                    }
                                    if (!string.IsNullOrEmpty(ordercode))
                                    {
                                        bool flag = true;
                                        TradeFullinfoGetRequest req = new TradeFullinfoGetRequest();
                                        // Apart from logging and saving the whole trade, the code
                                        // below reads only each sub-order's refund status from
                                        // this field list.
                                        req.Fields = "seller_nick,alipay_no,buyer_alipay_no,type,seller_memo,seller_flag,buyer_email,buyer_nick,buyer_message,created,sid,tid,seller_rate,buyer_rate,status,payment,discount_fee,adjust_fee,post_fee,total_fee,pay_time,end_time,modified,consign_time,received_payment,pic_path,num,price,cod_fee,cod_status,shipping_type,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,receiver_zip,receiver_mobile,receiver_phone,orders.title,orders.pic_path,orders.price,orders.num,orders.iid,orders.num_iid,orders.sku_id,orders.refund_status,orders.status,orders.oid,orders.total_fee,orders.payment,orders.discount_fee,orders.adjust_fee,orders.sku_properties_name,orders.item_meal_name,orders.buyer_rate,orders.seller_rate,orders.outer_iid,orders.outer_sku_id,orders.seller_type,trade_memo,service_orders,service_orders.payment,service_orders.total_fee,invoice_name,promotion_details,tmallDelivery,3plTiming,cnService,osDate,esDate,osRange,esRange,cutoffMinutes,esTime,deliveryTime,collectTime,sendTime,signTime,deliveryCps,store_code,gatherLastCenter,gatherStation";
                                        // The Taobao id comes from the handler's orderCode, not
                                        // from Bill_order.Ordercode.
                                        req.Tid = DataConvert.ToLong(ordercode);
                                        TradeFullinfoGetResponse tradeRsp = Tool.ToolServer.Taobao.Trade.GetTradeFullinfo(req, order.Shopid);
                                        if (tradeRsp != null)
                                        {
                                            Trade trade = tradeRsp.Trade;
                                            if (trade != null)
                                            {
                                                // The trade is logged under the API method name
                                                // before the refund check runs.
                                                GetResponse.SaveLog(trade, order.Shopid, "taobao.trade.fullinfo.get", "检测订单状态");
                                                // A trade with no sub-orders is never added to the
                                                // result but can still be saved below.
                                                if (trade.Orders != null && trade.Orders.Count > 0)
                                                {
                                                    foreach (Order tradeOrder in trade.Orders)
                                                    {
                                                        // An order counts as after-sale only if every
                                                        // sub-order has a known refund state other than
                                                        // CLOSED. One sub-order with empty or unknown status
                                                        // (-1), or with CLOSED (5), drops the order. For
                                                        // example, WAIT_SELLER_AGREE and SUCCESS map to 0
                                                        // and 4, so the order is kept; adding a sub-order
                                                        // with empty status gives -1 and drops it.
                                                        int tstate = RefundStateConvert(tradeOrder.RefundStatus);
                                                        if (tstate == -1
                                                            || tstate == 5)
                                                        {
                                                            flag = false;
                                                            break;
                                                        }
                                                    }
                                                    if (flag)
                                                    {
                                                        afterSaleOrderList.Add(order);
                                                    }
                                                }
                                                // Saving depends only on Taobao having returned the
                                                // trade, not on whether the order was kept as
                                                // after-sale.
                                                if (IsSaveOrder)
                                                {
                                                    // Loaded for each order that reaches this point, so
                                                    // N such orders run this query N times.
                                                    DataTable districtIdAndCompanyId = _downloadOfTaobaoOrderDetailDao.GetDistrictIdAndCompanyId();  //获取地区ID和公司ID
                                                    // Reads the CoverPropertyValue setting under
                                                    // Download/CoverProperty, passing "true" as the last
                                                    // argument, and passes the converted flag on to
                                                    // SaveOrderDetail.
                                                    bool coverPropertyValue = DataConvert.ToBoolean(Tool.ToolServer.ConfigData.GetUserConfig("Download", "CoverProperty", "CoverPropertyValue", "true"));

                                                    _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(trade, order.Shopid, coverPropertyValue, districtIdAndCompanyId);  //更新订单信息
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // Any exception is logged and the rest of this shop's orders
                                    // are skipped. Later shops are still checked, and orders
                                    // already added stay in the result.
                                    Log.WriteLog(exc);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return afterSaleOrderList;
        }

        /// <summary>
        /// 获取发货订单信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetSendGoodsOrders(IList<Bill_order> orderList)
        {
            // Uses the same grouping and handler parsing as GetAfterSaleOrders, but against the
            // trade-order handler. An order is returned whenever the handler reports a non-empty
            // orderCode for it; no Taobao call or local save is made.
            IList<Bill_order> SendGoodsOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> orderDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (orderDic.ContainsKey(order.Shopid))
                    {
                        orderDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        orderDic.Add(order.Shopid, new List<Bill_order> { order });
                    }
                }
            }

            if (orderDic != null && orderDic.Count > 0)
            {
                foreach (KeyValuePair<int, IList<Bill_order>> kv in orderDic)
                {
                    if (kv.Value != null && kv.Value.Count > 0)
                    {
                        foreach (Bill_order order in kv.Value)
                        {
                            try
                            {
                                string respons = GetSendGoodRespons(order.Ordercode);
                                string ordercode = string.Empty;

                                if (!respons.Contains("你无权访问"))
                                {
                                    JObject jo = (JObject)JsonConvert.DeserializeObject(respons);
                                    if (null != jo)
                                    {
                                        JArray jar = (JArray)jo["orders"];
                                        if (null != jar && null != jar.First)
                                        {
                                            jo = (JObject)JsonConvert.DeserializeObject(jar.First.ToString());
                                            JValue jvalue = (JValue)jo["orderCode"];
                                            if (null != jvalue && null != jvalue.Value)
                                            {
                                                ordercode = DataConvert.ToString(jvalue.Value);
                                            }
                                        }

                                    }
                                }
                                if (!string.IsNullOrEmpty(ordercode))
                                {
                                    SendGoodsOrderList.Add(order);
                                }
                            }
                            catch (Exception exc)
                            {
                                // Only the exception message is logged, and the break skips the
                                // rest of that shop's orders.
                                Log.WriteLog("检测订单发货状态失败!" + exc.Message);
                                break;
                            }
                        }
                    }
                }
            }
            return SendGoodsOrderList;
        }

        /// <summary>
        /// Maps Taobao refund status text to local codes 0 to 5; null, empty or unknown text gives
        /// -1. SUCCESS and DS_REFUND_OK both give 4, and Trim means " CLOSED " still gives 5.
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            if (string.IsNullOrEmpty(apiRefundState))
            {
                return -1;
            }
            switch (apiRefundState.Trim())
            {
                //等待卖家同意（买家已经申请退款）
                case "WAIT_SELLER_AGREE":
                    return 0;
                //等待买家退货（卖家已经同意退款）
                case "WAIT_BUYER_RETURN_GOODS":
                    return 2;
                //等待卖家确认收货（买家已经退货）
                case "WAIT_SELLER_CONFIRM_GOODS":
                    return 3;
                //卖家拒绝退款（卖家拒绝买家的退款申请）
                case "SELLER_REFUSE_BUYER":
                    return 1;
                //退款关闭（退款关闭）
                case "CLOSED":
                    return 5;
                //退款成功（退款成功，交易关闭）
                case "SUCCESS":
                    return 4;
                //确认召回（淘宝介入退款确认召回商品）
                case "DS_REFUND_OK":
                    return 4;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Builds a GET query with sysId=1, the order code as tids, and the password from
        /// GetResponse.GetSszgpassword, then returns the raw response text that GetAfterSaleOrders
        /// parses.
        /// </summary>
        private string GetRespons(string ordercode)
        {
            string minisite = "https://orders.example/Handlers/RefundOrderCheck.ashx?";
            minisite = minisite + "sysId=1&tids=" + ordercode + "&&sszgpassword=" + GetResponse.GetSszgpassword();
            return GetResponse.doGet(minisite);
        }

        /// <summary>
        /// Same query shape as GetRespons, sent to the trade-order handler that GetSendGoodsOrders
        /// reads.
        /// </summary>
        private string GetSendGoodRespons(string ordercode)
        {
            string minisite = "https://orders.example/Handlers/tbTradeOrder.ashx?";
            minisite = minisite + "sysId=1&tids=" + ordercode + "&&sszgpassword=" + GetResponse.GetSszgpassword();
            return GetResponse.doGet(minisite);
        }

        /// <summary>
        /// 创建订单打印序号索引
        /// </summary>
        public void CreatePrintIndex()
        {
            // Delegates to the tool DAO, which defines what the print index consists of.
            _toolDao.InsertPrintIndexForBillOrder();
        }

        /// <summary>
        /// 创建订单物流序号索引
        /// </summary>
        public void CreateLogisticsIndex()
        {
            // Delegates to the tool DAO, the logistics counterpart of CreatePrintIndex.
            _toolDao.InsertLogisticsIndexForBillOrder();
        }
    }
}
