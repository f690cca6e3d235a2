/*
 * Serves the order printing screens: most members pass straight through to the order,
 * ship-template and waybill DAOs or to ToolServer lookups, while the rest call the marketplace
 * order API and remote handlers. Order-status checks group orders by shop, cut each shop's codes
 * into comma-joined batches of up to 30, and send each batch through SetWaitDown, which pauses for
 * a minute and retries when the API reports a call-rate error. GetOrderState and
 * GetAfterSaleOrdersCode spread a shop's codes across up to three background threads, and those
 * threads add their hits to the shared _orderCodeList or _afterSaleCodeList under a lock. The
 * calling thread waits for one shop's threads to finish before it starts the next shop. The
 * throttle fields and _isStop are shared by those threads, so a rate-limit pause or an API error
 * in one thread changes what the others do.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using OBLALIA.Response;
using OBLALIA.Request;
using System.Net;
using Newtonsoft.Json;
using System.IO;
using jalrero.DDDDOrderPrint.Common;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Common;
using OBLALIA.Response.fds;
using OBLALIA.Request.fds;

namespace jalrero.DDDDOrderPrint.Service
{
    /// <summary>
    ///  订单列表服务类
    /// </summary>
    public class OrderListService : IOrderListService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Data access objects and collaborator services, all set once by the constructor and kept
        /// for the life of the service.
        /// </summary>
        private IOrderListDao _dao;
        /// <summary>
        /// Collects order codes found by the worker threads that GetOrderState starts. It is
        /// replaced with a new list at the start of each run, and GetWaiDeliveryOrders and
        /// UpdateOrderStatus read it once all threads have finished. Writers add to it only inside
        /// lock (_object).
        /// </summary>
        private IList<string> _orderCodeList;
        /// <summary>
        /// Collects order codes that the after-sale check reports back. StartAfterSaleOrderCheck
        /// threads fill it under lock (_object), and each GetAfterSaleOrdersCode call recreates it.
        /// </summary>
        private IList<string> _afterSaleCodeList;
        /// <summary>
        /// The express search and check services have their IsTurn flag raised before each page and
        /// lowered at the end by the two GetDeliveryOrdersExpress methods.
        /// </summary>
        private IBillOrderExpressSearchService _billOrderExpressSearchService;
        private IBillOrderExpressCheckService _billOrderExpressCheckService;
        private IShipTemplateDao _shipTemplateDao;
        private IJDWaybillDao _JDWaybillDao;

        #region variables

        /// <summary>
        /// True while a rate-limit pause is in effect or has just happened. SetWaitDown sets it
        /// before sleeping, and a successful call clears it once no thread is inside a rate-limit
        /// retry (_waitCount is 0).
        /// </summary>
        private bool _isWait;
        /// <summary>
        /// Number of threads currently inside a rate-limit retry in SetWaitDown. It changes only
        /// under _lockobj.
        /// </summary>
        private int _waitCount;
        /// <summary>
        /// Time the last 60-second pause ended. A thread that hit a rate-limit error before this
        /// moment skips its own pause and retries at once.
        /// </summary>
        private DateTime _waitEndTime;
        /// <summary>
        /// Stop flag for the worker threads of GetOrderState. UpdateOrderState sets it when the API
        /// returns an error message and checks it before each batch; the public callers reset it to
        /// false before a new run.
        /// </summary>
        private bool _isStop;
        /// <summary>
        /// True while GetOrderState is running. GetWaiDeliveryOrders and UpdateOrderStatus spin on
        /// it, so a second run cannot start over the shared list while one is in progress.
        /// </summary>
        private bool _isRunNow;
        /// <summary>
        /// The three lock objects are static, so every instance shares them, while the state they
        /// guard belongs to each instance. _object guards adds to the shared code lists, _lockobj
        /// guards _waitCount and _isStop, and _lockCount serialises the 60-second pause.
        /// </summary>
        private static readonly object _object = new object();
        private static readonly object _lockobj = new object();
        private static readonly object _lockCount = new object();

        #endregion variables

        #region constructor

        /// <summary>
        /// Takes all collaborators by injection. None is checked for null here, so a missing one
        /// fails only when a method that uses it runs.
        /// </summary>
        public OrderListService(IOrderListDao dao, IBillOrderExpressSearchService billOrderExpressSearchService, IBillOrderExpressCheckService billOrderExpressCheckService, IShipTemplateDao shipTemplateDao, IJDWaybillDao JDWaybillDao)
        {
            this._dao = dao;
            this._billOrderExpressSearchService = billOrderExpressSearchService;
            this._billOrderExpressCheckService = billOrderExpressCheckService;
            this._shipTemplateDao = shipTemplateDao;
            this._JDWaybillDao = JDWaybillDao;
        }

        #endregion constructor

        #region

        /// <summary>
        /// 得到所有店铺信息
        /// </summary>
        /// <returns>列表</returns>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 57 });
            // A placeholder entry with Value "0" and no image is inserted at index 0, ahead of the
            // shops of system id 57.
            shopList.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }

        /// <summary>
        /// 得到所有店铺信息
        /// </summary>
        /// <returns>列表</returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 得到所有的快递公司
        /// </summary>
        /// <returns>快递列表Bean</returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Turns each ship company into a Bean whose Value is the company id as text. A null
            // list from ToolServer yields an empty list rather than null.
            IList<Sys_shipCompany> companies = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> shipCompanies = new List<Bean>();
            if (companies != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany company in companies)
                {
                    bean = new Bean();
                    bean.Value = company.Id.ToString();
                    bean.Name = company.Name;
                    shipCompanies.Add(bean);
                }
            }
            return shipCompanies;
        }

        #endregion

        #region 获得该订单详情

        /// <summary>
        /// 获得该订单详情
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        #endregion

        #region 保存订单详情

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="billOrder">订单</param>
        /// <returns>订单</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 根据运单号物流号得到订单
        /// </summary>
        /// <param name="logisticNo">运单号</param>
        /// <returns>订单</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单商品简称
        /// </summary>
        /// <param name="orderProductShrtName">商品简称实体类</param>
        /// <returns>布尔值</returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单详情
        /// </summary>
        /// <param name="product">订单商品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获得带有列名的列表
        /// </summary>
        /// <param name="shopId">门店Id</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">关键字</param>
        /// <param name="orderTimeValue">格式化时间</param>
        /// <param name="sortingStyle">排序方式</param>
        /// <param name="unitState">合拼状态</param>
        /// <param name="pageNum">分页页码</param>
        /// <param name="unite"></param>
        /// <param name="shipCompnayId"></param>
        /// <returns>带有列名的列表</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite, int shipCompnayId)
        {
            // Straight pass-through: the DAO decides how the filter, sort, merge and paging
            // arguments shape the grid columns and rows.
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum, unite, shipCompnayId);
        }

        /// <summary>
        /// 根据高级搜索获得订单列表
        /// </summary>
        /// <param name="highSearchCondition">高级搜索条件</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 把订单标记为废弃
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        #region 得到省份城市等

        /// <summary>
        /// 根据sysId得到省份List
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns>List</returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Provinces are read as the children of parent id 1. The city and district methods
            // below use the same lookup with the given province or city id as parent, so the three
            // calls walk one district tree a level at a time. Each Bean holds the district name
            // and its Districtcode as text; a null lookup gives an empty list.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 1);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict districtObj in districtList)
                {
                    bean = new Bean();
                    bean.Name = districtObj.District;
                    bean.Value = districtObj.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 根据省份得到所有城市
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="provinceId"></param>
        /// <returns>城市List</returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Same mapping as GetProvince, with provinceId as the parent id.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict districtObj in districtList)
                {
                    bean = new Bean();
                    bean.Name = districtObj.District;
                    bean.Value = districtObj.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 根据城市得到所有区域
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="cityId"></param>
        /// <returns>List</returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Same mapping as GetProvince, with cityId as the parent id.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict districtObj in districtList)
                {
                    bean = new Bean();
                    bean.Name = districtObj.District;
                    bean.Value = districtObj.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        #endregion 得到省份城市等

        #region 查询物流

        /// <summary>
        /// 查询物流
        /// </summary>
        /// <param name="logistisctNo">快递单号</param>
        /// <param name="shipCompanyId">快递ID</param>
        /// <param name="message">状态</param>
        /// <returns>查询物流的结果</returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The query URL comes from the system config, with a built-in default when the setting
            // is absent. The company's Code and the tracking number are appended as query
            // parameters.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompanyParam = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company id or an empty URL returns an empty list without sending a
            // request, and message is left unchanged.
            if (shipCompanyParam == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            url = url + shipCompanyParam.Code + "&postid=" + logistisctNo;
            // Synchronous HTTP GET on the calling thread. Nothing here catches errors, so network
            // failures and non-success status codes surface as a WebException from GetResponse.
            HttpWebRequest Req = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse Ret = (HttpWebResponse)Req.GetResponse();
            Stream getStream = Ret.GetResponseStream();
            StreamReader readStream = new StreamReader(getStream, Encoding.GetEncoding("utf-8"));
            string contentdef = readStream.ReadToEnd();
            readStream.Close();
            readStream.Dispose();
            getStream.Close();
            string content = contentdef;
            IList<DeliveryDetails> list = new List<DeliveryDetails>();
            // The reply is parsed as PackageDeliveryInfo. message is set, and entries are
            // collected, only when the reply's message is "ok"; any other reply returns an empty
            // list.
            PackageDeliveryInfo info = Newtonsoft.Json.JsonConvert.DeserializeObject<PackageDeliveryInfo>(content);
            if (info.message == "ok")
            {
                message = info.message;
                DeliveryDetails data;
                DeliveryDetails temp;
                // Each entry of info.data is an untyped JSON object, so it is turned back into
                // text and deserialised again as DeliveryDetails. Only time, context and ftime are
                // copied into the result.
                foreach (object obj in info.data)
                {
                    data = Newtonsoft.Json.JsonConvert.DeserializeObject<DeliveryDetails>(obj.ToString());
                    temp = new DeliveryDetails();
                    temp.time = data.time;
                    temp.context = data.context;
                    temp.ftime = data.ftime;
                    list.Add(temp);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据订单编号得到订单列表
        /// </summary>
        /// <param name="orderCodes">订单编号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 根据订单编号得到订单商品列表
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        ///  根据订单编号得到订单商品列表数据
        /// </summary>
        /// <param name="orderIdList">订单ID列表</param>
        /// <param name="isPrinted">打印状态</param>
        /// <param name="isLogistisc">是否是物流单</param>
        /// <returns>成功与否</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 是否发货
        /// </summary>
        /// <param name="orderIdList">订单ID列表</param>
        /// <param name="isDelivery">是否发货</param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            return _dao.SetDeliveryState(orderIdList, isDelivery);
        }

        /// <summary>
        /// 根据订单签收命令获得订单数据
        /// </summary>
        /// <param name="id">订单标识</param>
        /// <returns>订单列表</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }
        /// <summary>
        /// 订单数据抽象
        /// </summary>
        /// <param name="bill_order">订单数据</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 根据订单状态获得订单数据
        /// </summary>
        /// <returns>列表</returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }
        /// <summary>
        /// 根据订单打印时间、订单打印索引获得订单数据列表
        /// </summary>
        /// <param name="printTime">订单打印时间</param>
        /// <param name="printIndex">订单打印偏移量</param>
        /// <returns>订单数据列表</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获得指定条件订单的总页数
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="orderState">订单状态</param>
        /// <param name="printState">打印状态</param>
        /// <param name="keyWord">关键字</param>
        /// <param name="orderTimeValue">订单时间值</param>
        /// <param name="sortingStyle">排序方式</param>
        /// <param name="unitState">是否合并</param>
        /// <param name="orderCount">订单数量</param>
        /// <param name="unite">合拼类型 1：同买家订单合并 2：同买家统一商品订单合并  3相同收货地址订单合并</param>
        /// <param name="shipCompnayId"></param>
        /// <returns>订单的总页数</returns>
        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int unite, int shipCompnayId)
        {
            // The DAO fills orderCount with the number of matching orders, and the return value is
            // the page count.
            return _dao.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out orderCount, unite, shipCompnayId);
        }

        /// <summary>
        /// 根据订单标识获得订单信息
        /// </summary>
        /// <param name="orderId">订单标识</param>
        /// <returns>订单信息</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获得合拼列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>合并列表</returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 查询商家没有发过货的订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            return _dao.GetNoActualDeliveryOrder();
        }

        /// <summary>
        /// 查询商家没有发过货的订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder()
        {
            return _dao.GetNoDeliveryOrder();
        }
        /// <summary>
        /// 订单数列表抽象
        /// </summary>
        /// <param name="ids">ids</param>
        /// <returns>List Bill</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <param name="orderList">订单信息</param>
        /// <returns>订单信息</returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Groups the orders by Shopid, keeping input order inside each shop, and then works
            // shop by shop. A null or empty input returns an empty list.
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (shopDic.ContainsKey(order.Shopid))
                    {
                        shopDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        shopDic.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (shopDic != null && shopDic.Count > 0)
                {
                    foreach (int shopId in shopDic.Keys)
                    {
                        if (shopDic[shopId] != null && shopDic[shopId].Count > 0)
                        {
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int strCount = 0;
                            // Codes are packed into comma-joined batches keyed 1, 2, 3 and so on.
                            // Every 30th order closes a batch, and the shop's last order closes
                            // the final one. For 65 orders the keys are 1 (orders 1–30), 2 (31–60)
                            // and 3 (61–65); 7 orders make one batch. Orders with an empty
                            // Ordercode still count toward the 30, so a batch can carry fewer
                            // codes.
                            int batchNo = 1;
                            foreach (Bill_order order in shopDic[shopId])
                            {
                                strCount++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (strCount % 30 == 0)
                                {
                                    // batchNo moves forward only when its key is already taken,
                                    // which gives each new batch a fresh key.
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                    sb = new StringBuilder();
                                }
                                if (strCount == shopDic[shopId].Count)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (dicStr != null && dicStr.Count > 0)
                            {
                                foreach (int key in dicStr.Keys)
                                {
                                    try
                                    {
                                        string orderCode = dicStr[key].Trim(new char[] { ',' });
                                        // One remote call per batch. The returned string is
                                        // compared with Ordercode, so at most one order is added
                                        // per batch: the first match in the whole input list.
                                        string strings = jalrero.DDDDOrderPrint.Common.GetResponse.FdsOrderRefund(orderCode);
                                        Bill_order temp = (orderList as List<Bill_order>).Find(p => p.Ordercode == strings);
                                        if (temp != null)
                                        {
                                            list.Add(temp);
                                        }
                                    }
                                    catch (Exception error)
                                    {
                                        // An exception stops the remaining batches of this shop
                                        // only; the loop over shops goes on to the next one.
                                        Log.WriteLog("获取售后订单出错，原因：" + error);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取不正常订单
        /// </summary>
        /// <param name="orderList">订单列表信息</param>
        /// <returns></returns>
        public IList<Bill_order> GetNotAllowOrders(IList<Bill_order> orderList)
        {
            // Uses the same shop grouping and 30-code batching as GetAfterSaleOrders. Each batch
            // is sent to FdsOrderCancel together with the shop's UserId, and the returned code
            // picks at most one order from the input.
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (shopDic.ContainsKey(order.Shopid))
                    {
                        shopDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        shopDic.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (shopDic != null && shopDic.Count > 0)
                {
                    foreach (int shopId in shopDic.Keys)
                    {
                        if (shopDic[shopId] != null && shopDic[shopId].Count > 0)
                        {
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int strCount = 0;
                            int batchNo = 1;
                            foreach (Bill_order order in shopDic[shopId])
                            {
                                strCount++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (strCount % 30 == 0)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                    sb = new StringBuilder();
                                }
                                if (strCount == shopDic[shopId].Count)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (dicStr != null && dicStr.Count > 0)
                            {
                                foreach (int key in dicStr.Keys)
                                {
                                    try
                                    {
                                        string orderCode = dicStr[key].Trim(new char[] { ',' });
                                        string userId = string.Empty;
                                        // The shop is looked up again for every batch. When it is
                                        // missing, userId stays empty and the call is still made.
                                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                                        if (shop != null)
                                        {
                                            userId = shop.UserId.ToString();
                                        }
                                        string code = jalrero.DDDDOrderPrint.Common.GetResponse.FdsOrderCancel(orderCode, userId);
                                        Bill_order temp = (orderList as List<Bill_order>).Find(p => p.Ordercode == code);
                                        if (temp != null)
                                        {
                                            list.Add(temp);
                                        }
                                    }
                                    catch (Exception error)
                                    {
                                        // A failure ends this shop's batches and moves on to the
                                        // next shop. The log text is the same as in the after-sale
                                        // method.
                                        Log.WriteLog("获取售后订单出错，原因：" + error);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 查询地址发生改变的订单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetUpdateAddressOrders(IList<Bill_order> orderList)
        {
            // Uses the same grouping and batching as GetNotAllowOrders, but each batch goes to
            // FdsOrderReceiver. A returned code that matches an input order adds that order to the
            // result.
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (shopDic.ContainsKey(order.Shopid))
                    {
                        shopDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        shopDic.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (shopDic != null && shopDic.Count > 0)
                {
                    foreach (int shopId in shopDic.Keys)
                    {
                        if (shopDic[shopId] != null && shopDic[shopId].Count > 0)
                        {
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int strCount = 0;
                            int batchNo = 1;
                            foreach (Bill_order order in shopDic[shopId])
                            {
                                strCount++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (strCount % 30 == 0)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                    sb = new StringBuilder();
                                }
                                if (strCount == shopDic[shopId].Count)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (dicStr != null && dicStr.Count > 0)
                            {
                                foreach (int key in dicStr.Keys)
                                {
                                    try
                                    {
                                        string orderCode = dicStr[key].Trim(new char[] { ',' });
                                        string userId = string.Empty;
                                        Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                                        if (shop != null)
                                        {
                                            userId = shop.UserId.ToString();
                                        }
                                        string code = jalrero.DDDDOrderPrint.Common.GetResponse.FdsOrderReceiver(orderCode, userId);
                                        Bill_order temp = (orderList as List<Bill_order>).Find(p => p.Ordercode == code);
                                        if (temp != null)
                                        {
                                            list.Add(temp);
                                        }
                                    }
                                    catch (Exception error)
                                    {
                                        Log.WriteLog("获取售后订单出错，原因：" + error);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取订单的状态
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void GetOrderStatus(IList<Bill_order> orderList)
        {
            // The status check changes the orders' State fields in place, but its returned list is
            // discarded, so nothing is saved. OnCheckOrderStatus is the variant that writes to the
            // database.
            GetOrderStateIsDelevery(orderList);
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 根据订单Code获取面单编码
        /// </summary>
        /// <param name="orderCode">订单code</param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 订单列表修改
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            _dao.UpdateBillOrder(orderList);
        }

        /// <summary>
        /// 处理订单状态
        /// </summary>
        /// <param name="orderList"></param>
        public bool OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // Only orders whose remote status came back as 1, 2 or 3 are returned, already
            // carrying their mapped State. The DAO write happens only when that list is non-empty,
            // and the return value tells whether anything was written.
            IList<Bill_order> updateList = GetOrderStateIsDelevery(orderList);
            if (updateList != null && updateList.Count > 0)
            {
                _dao.UpdateBillOrderStatus(updateList);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取订单的物流状态(是否风控)
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private IList<Bill_order> GetOrderStateIsDelevery(IList<Bill_order> orderList)
        {
            // Resets the shared throttle state before the run. Unlike GetOrderState, everything
            // here runs on the caller's thread, shop by shop and batch by batch.
            _waitCount = 0;
            _isWait = false;
            IList<Bill_order> returnList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (shopDic.ContainsKey(order.Shopid))
                    {
                        shopDic[order.Shopid].Add(order);
                    }
                    else
                    {
                        shopDic.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (shopDic != null && shopDic.Count > 0)
                {
                    foreach (int shopId in shopDic.Keys)
                    {
                        if (shopDic[shopId] != null && shopDic[shopId].Count > 0)
                        {
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int strCount = 0;
                            int batchNo = 1;
                            // Builds batches of up to 30 codes per shop the same way as
                            // GetAfterSaleOrders; see the 65-order example there.
                            foreach (Bill_order order in shopDic[shopId])
                            {
                                strCount++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (strCount % 30 == 0)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                    sb = new StringBuilder();
                                }
                                if (strCount == shopDic[shopId].Count)
                                {
                                    if (dicStr.ContainsKey(batchNo))
                                    {
                                        batchNo++;
                                    }
                                    dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (dicStr != null && dicStr.Count > 0)
                            {
                                foreach (int key in dicStr.Keys)
                                {
                                    try
                                    {
                                        // The batch string is used as stored, because it was
                                        // already trimmed of commas when it was added.
                                        string orderCode = dicStr[key];
                                        OBLALIA.Request.GetOrderStatusRequest pddParm = new GetOrderStatusRequest();
                                        pddParm.orderSNs = orderCode;
                                        // Type 6 selects GetOrderStatus in SetWaitDown, which also
                                        // handles rate-limit pauses and retries. A null here means
                                        // the call returned nothing or threw.
                                        GetOrderStatusResponse responses = SetWaitDown(pddParm, shopId, 6) as GetOrderStatusResponse;
                                        if (responses != null && responses.Response != null && responses.Response.OrderStatusList != null && responses.Response.OrderStatusList.Count > 0)
                                        {
                                            foreach (OrderStatusList Pddorder in responses.Response.OrderStatusList)
                                            {
                                                // Statuses 1, 2 and 3 are kept and all others are
                                                // ignored. Status 3 is folded into 2, and a refund
                                                // status of 2, 3 or 4 overrides either with 5. An
                                                // order reported as status 3 with refund status 4
                                                // therefore ends with State 5.
                                                if (Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status) == 1 || Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status) == 2 || Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status) == 3)
                                                {
                                                    // The match is searched in the whole input list, not
                                                    // only this shop's orders, and Find returns the
                                                    // first order with that code.
                                                    Bill_order temp = (orderList as List<Bill_order>).Find(p => p.Ordercode == Pddorder.Order_Sn);
                                                    if (temp != null)
                                                    {
                                                        if (Pddorder.Order_Status == "3")
                                                        {
                                                            Pddorder.Order_Status = "2";
                                                        }
                                                        if (Pddorder.Refund_Status == "2" || Pddorder.Refund_Status == "3" || Pddorder.Refund_Status == "4")
                                                        {
                                                            Pddorder.Order_Status = "5";
                                                        }
                                                        // The order object from the caller's list is changed
                                                        // in place, and the same object is returned. Callers
                                                        // therefore see the new State even if they ignore
                                                        // the result.
                                                        temp.State = Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status);
                                                        returnList.Add(temp);
                                                    }
                                                }
                                            }
                                            // A batch with results skips the error check below and
                                            // goes on to the next batch.
                                            continue;
                                        }
                                        // An API error message ends this shop's remaining batches,
                                        // and the next shop is still checked. A response with
                                        // neither statuses nor an error simply moves on to the
                                        // next batch.
                                        if (responses != null && responses.errorResponse != null && !string.IsNullOrEmpty(responses.errorResponse.error_msg))
                                        {
                                            Log.WriteLog("获取订单状态出错，原因：" + responses.errorResponse.error_msg);
                                            break;
                                        }
                                    }
                                    catch (Exception error)
                                    {
                                        Log.WriteLog("获取订单状态出错，原因：" + error);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// 获取待发货订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetWaiDeliveryOrders()
        {
            // Waits for any GetOrderState run already in progress, pumping Windows messages every
            // 200 ms so a UI-thread caller stays responsive. It then clears any _isStop left by an
            // earlier run's error.
            while (_isRunNow)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
            _isStop = false;
            GetOrderState();
            // Returns the shared field itself. A later run assigns a new list to the field, so the
            // list handed out here keeps its contents.
            return _orderCodeList;
        }

        /// <summary>
        /// 更新订单的状态
        /// </summary>
        public void UpdateOrderStatus()
        {
            // Same wait-and-run sequence as GetWaiDeliveryOrders, followed by a status update for
            // every collected code. Any exception, including one from the DAO, is logged and
            // swallowed.
            try
            {
                while (_isRunNow)
                {
                    Application.DoEvents();
                    Thread.Sleep(200);
                }
                _isStop = false;
                GetOrderState();
                if (_orderCodeList != null && _orderCodeList.Count > 0)
                {
                    _dao.UpdateBillOrderStatusByOrderCode(_orderCodeList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        private void GetOrderState()
        {
            // _isRunNow is raised before the work and lowered in finally, so an exception here
            // cannot leave the waiting callers spinning for ever.
            _isRunNow = true;
            try
            {
            _isWait = false;
            _waitCount = 0;
            // The DAO returns order codes grouped by shop id. Each shop is finished, all its
            // threads included, before the next shop starts.
            IDictionary<int, IList<string>> orders = _dao.GetWaiDeliveryOrders();
            _orderCodeList = new List<string>();
            if (orders != null && orders.Count > 0)
            {
                foreach (int key in orders.Keys)
                {
                    List<EventWaitHandle> waits = new List<EventWaitHandle>();
                    if (orders[key] != null && orders[key].Count > 0)
                    {
                        // More than three codes are dealt round-robin by index into three lists.
                        // For 7 codes, indexes 0, 3 and 6 go to the first list, 1 and 4 to the
                        // second, and 2 and 5 to the third. Because the count is at least 4 here,
                        // all three lists get codes and three threads start.
                        if (orders[key].Count > 3)
                        {
                            IList<string> firstList = new List<string>();
                            IList<string> secondList = new List<string>();
                            IList<string> thirdList = new List<string>();
                            for (int k = 0; k < orders[key].Count; k++)
                            {
                                if (k % 3 == 0)
                                {
                                    firstList.Add(orders[key][k]);
                                }
                                else if (k % 3 == 1)
                                {
                                    secondList.Add(orders[key][k]);
                                }
                                else
                                {
                                    thirdList.Add(orders[key][k]);
                                }
                            }
                            Thread th1 = null;
                            Thread th2 = null;
                            Thread th3 = null;
                            if (firstList.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> eventList = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                // Each thread gets a one-entry dictionary that pairs its own
                                // ManualResetEvent with a one-shop dictionary of codes.
                                // StartCheckThread signals the event when that thread's work ends,
                                // and the same event is kept in waits for the caller to block on.
                                ManualResetEvent mre = new ManualResetEvent(false);
                                waits.Add(mre);
                                // These are background threads, so they do not keep the process
                                // alive when it exits.
                                th1 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                th1.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add((int)key, firstList);
                                eventList.Add(mre, dic);
                                th1.Start(eventList);
                            }
                            if (secondList.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> eventList = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent mre = new ManualResetEvent(false);
                                waits.Add(mre);
                                th2 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                th2.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add((int)key, secondList);
                                eventList.Add(mre, dic);
                                th2.Start(eventList);
                            }
                            if (thirdList.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> eventList = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent mre = new ManualResetEvent(false);
                                waits.Add(mre);
                                th3 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                th3.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add((int)key, thirdList);
                                eventList.Add(mre, dic);
                                th3.Start(eventList);
                            }
                        }
                        else
                        {
                            // Three or fewer codes go to a single thread, which receives the
                            // shop's list from the DAO itself.
                            Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> eventList = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                            ManualResetEvent mre = new ManualResetEvent(false);
                            waits.Add(mre);
                            Thread th = new Thread(new ParameterizedThreadStart(StartCheckThread));
                            th.IsBackground = true;
                            IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                            dic.Add((int)key, orders[key]);
                            eventList.Add(mre, dic);
                            th.Start(eventList);
                        }
                        // Blocks the calling thread until every thread started for this shop has
                        // signalled its event, so at most three workers run at once.
                        WaitAllThreadListClose(waits);
                    }
                }
            }
            }
            finally
            {
                _isRunNow = false;
            }
        }

        /// <summary>
        /// 开启检测线程
        /// </summary>
        /// <param name="obj"></param>
        public void StartCheckThread(Object obj)
        {
            try
            {
                // The argument is the event-to-codes dictionary built by GetOrderState. Each
                // thread gets its own, so it holds one event and one shop.
                var dicEvents = obj as Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>;
                foreach (EventWaitHandle mre in dicEvents.Keys)
                {
                    try
                    {
                        IDictionary<int, IList<string>> dic = dicEvents[mre];
                        IList<string> orderCodeList = new List<string>();
                        Dictionary<int, string> dicStr = new Dictionary<int, string>();
                        StringBuilder sb = new StringBuilder();
                        // The batch counters are declared outside the per-shop loop. With the
                        // single shop key that GetOrderState passes, this yields the same 30-code
                        // batches as elsewhere in this class.
                        int strCount = 0;
                        int batchNo = 1;
                        if (dic != null && dic.Count > 0)
                        {
                            foreach (int key in dic.Keys)
                            {
                                orderCodeList = dic[key];
                                if (orderCodeList != null && orderCodeList.Count > 0)
                                {
                                    foreach (string orderCode in orderCodeList)
                                    {
                                        strCount++;
                                        if (!string.IsNullOrEmpty(orderCode))
                                        {
                                            sb.Append(orderCode + ",");
                                        }
                                        if (strCount % 30 == 0)
                                        {
                                            if (dicStr.ContainsKey(batchNo))
                                            {
                                                batchNo++;
                                            }
                                            dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                            sb = new StringBuilder();
                                        }
                                        if (strCount == orderCodeList.Count)
                                        {
                                            if (dicStr.ContainsKey(batchNo))
                                            {
                                                batchNo++;
                                            }
                                            dicStr.Add(batchNo, sb.ToString().Trim(new char[] { ',' }));
                                        }
                                    }
                                    if (dicStr != null && dicStr.Count > 0)
                                    {
                                        // Results go straight into the shared _orderCodeList,
                                        // passed by ref. UpdateOrderState adds to it only under
                                        // lock (_object), so the three threads of a shop can add
                                        // to it at the same time.
                                        UpdateOrderState(dicStr, ref _orderCodeList, key);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Set runs after the inner catch, so the waiting GetOrderState is released
                    // even when batching or the API work throws.
                    mre.Set();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Calls Thread.CurrentThread.Abort after the work and the event signal are done,
                // so the thread finishes through that abort rather than by returning normally.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新订单的状态
        /// </summary>
        /// <param name="dicStr"></param>
        /// <param name="orderUpdateList"></param>
        /// <param name="shopId"></param>
        private void UpdateOrderState(Dictionary<int, string> dicStr, ref IList<string> orderUpdateList, int shopId)
        {
            if (dicStr != null && dicStr.Count > 0)
            {
                foreach (int key in dicStr.Keys)
                {
                    try
                    {
                        // _isStop is read before each batch. An API error seen by any thread of
                        // the run therefore stops the other threads at their next batch, while a
                        // batch already sent still completes.
                        if (_isStop)
                        {
                            break;
                        }
                        string orderCode = dicStr[key];
                        OBLALIA.Request.GetOrderStatusRequest pddParm = new GetOrderStatusRequest();
                        pddParm.orderSNs = orderCode;
                        GetOrderStatusResponse responses = SetWaitDown(pddParm, shopId, 6) as GetOrderStatusResponse;
                        if (responses != null && responses.Response != null && responses.Response.OrderStatusList != null && responses.Response.OrderStatusList.Count > 0)
                        {
                            foreach (OrderStatusList Pddorder in responses.Response.OrderStatusList)
                            {
                                // Only statuses 2 and 3 are collected here, whereas
                                // GetOrderStateIsDelevery also keeps 1. Codes come from the
                                // response, are not checked against this thread's batch, and are
                                // deduplicated under the lock.
                                if (Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status) == 3 || Renrafen.CommonUtil.DataConvert.ToInt(Pddorder.Order_Status) == 2)
                                {
                                    lock (_object)
                                    {
                                        if (!orderUpdateList.Contains(Pddorder.Order_Sn))
                                        {
                                            orderUpdateList.Add(Pddorder.Order_Sn);
                                        }
                                    }
                                }
                            }
                            // A batch with results skips the error check and the loop goes on.
                            continue;
                        }
                        // An API error message is logged and sets the shared stop flag under
                        // _lockobj. That ends this thread's batches and, through the check above,
                        // the other threads' batches as well.
                        if (responses != null && responses.errorResponse != null && !string.IsNullOrEmpty(responses.errorResponse.error_msg))
                        {
                            Log.WriteLog("获取售后状态出错，原因：" + responses.errorResponse.error_msg);
                            lock (_lockobj)
                            {
                                _isStop = true;
                            }
                            break;
                        }
                    }
                    catch (Exception error)
                    {
                        // An exception ends only this thread's batches; it does not set _isStop.
                        Log.WriteLog(error);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 调用接口方法
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private PDDResponse SetWaitDown(Object request, int shopId, int type)
        {
            // Maps type to one marketplace order call: 1 OrderGet, 2 OrderListGet, 3
            // OrderNumberListIncrementGet, 4 SendGood, 5 CheckOrdersAfterSale, 6 GetOrderStatus, 7
            // GetGoods, 8 GetSkuStock, 9 GoodsInformationGet. Any other type, or a null response,
            // returns null. The request is cast with as, so a request of the wrong type reaches
            // the call as null. Within this class only type 6 is used.
            PDDResponse response = null;
            try
            {
                if (type == 1)
                {
                    response = ToolServer.PDD.NewOrder.OrderGet(request as OrderGetRequest, shopId);
                }
                else if (type == 2)
                {
                    response = ToolServer.PDD.NewOrder.OrderListGet(request as OrderListGetRequest, shopId);
                }
                else if (type == 3)
                {
                    response = ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OrderNumberListIncrementGetRequest, shopId);
                }
                else if (type == 4)
                {
                    response = ToolServer.PDD.NewOrder.SendGood(request as SendGoodRequest, shopId);
                }
                else if (type == 5)
                {
                    response = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as CheckOrdersAfterSaleRequest, shopId);
                }
                else if (type == 6)
                {
                    response = ToolServer.PDD.NewOrder.GetOrderStatus(request as GetOrderStatusRequest, shopId);
                }
                else if (type == 7)
                {
                    response = ToolServer.PDD.NewOrder.GetGoods(request as GetGoodsRequest, shopId);
                }
                else if (type == 8)
                {
                    response = ToolServer.PDD.NewOrder.GetSkuStock(request as GetSkuStockRequest, shopId);
                }
                else if (type == 9)
                {
                    response = ToolServer.PDD.NewOrder.GoodsInformationGet(request as GoodsInformationGetRequest, shopId);
                }
                if (response == null)
                {
                    return null;
                }
                if (response.errorResponse != null)
                {
                    string strings = response.errorResponse.error_msg;
                    // Only errors whose message contains one of these two rate-limit phrases are
                    // retried. Any other error response is returned to the caller as it is.
                    if (strings.Contains("请调整调用频率") || strings.Contains("调用过于频繁"))
                    {
                        lock (_lockobj)
                        {
                            _waitCount++;
                        }
                        // The time is taken before waiting for _lockCount. Example: threads A and
                        // B both fail at time t. A takes the lock, sleeps to t+60 s and sets
                        // _waitEndTime. B then gets the lock, sees its stamp t earlier than the
                        // end time, and retries at once instead of sleeping another minute.
                        DateTime throttledAt = DateTime.Now;
                        lock (_lockCount)
                        {
                            if (!_isWait || (throttledAt >= _waitEndTime))
                            {
                                _isWait = true;
                                Log.WriteLog("执行休眠");
                                Application.DoEvents();
                                // Sleeps 60 seconds while holding _lockCount, so every other
                                // thread that hits the limit in the meantime waits on the lock.
                                // Windows messages are pumped once before the sleep, not during
                                // it.
                                Thread.Sleep(60000);
                                Log.WriteLog("执行休眠结束");
                                _waitEndTime = DateTime.Now;
                            }
                        }
                        lock (_lockobj)
                        {
                            _waitCount--;
                        }
                        // Retries by calling itself with the same arguments. There is no retry
                        // count, so each further rate-limit error leads to another pass through
                        // the pause check above.
                        response = SetWaitDown(request, shopId, type);
                    }
                }
                else
                {
                    // A successful call clears _isWait only when no thread is inside a retry. A
                    // thread still in the pause path therefore keeps the flag raised for the
                    // others.
                    if (_waitCount == 0)
                    {
                        _isWait = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the response assigned so far is returned. It is null
                // when the call itself threw.
                Log.WriteLog("请求接口出错，原因:" + ex);
            }
            return response;
        }

        /// <summary>
        /// 检测线程是否全部执行完
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> listWaits = new Dictionary<int, List<EventWaitHandle>>();

            if (waits != null && waits.Count > 0)
            {
                // With 64 or more handles, they are split into groups of 64, the most that
                // WaitHandle.WaitAll accepts. Each handle is still awaited one at a time with
                // WaitOne, so the grouping only sets the order of the waits. For 130 handles:
                // group 0 (0–63), group 1 (64–127), and the 2 left over under key 3.
                if (waits.Count / 64 > 0)
                {
                    int count = waits.Count / 64;
                    int remain = 0;
                    for (int i = 0; i < count; i++)
                    {
                        List<EventWaitHandle> tempMre = new List<EventWaitHandle>();
                        int tempcou = 0;
                        for (int j = i * 64; j < (i + 1) * 64; j++)
                        {
                            tempMre.Add(waits[j]);
                            tempcou++;
                        }
                        listWaits.Add(i, tempMre);
                    }
                    if (waits.Count % 64 > 0)
                    {
                        remain = waits.Count - count * 64;
                    }
                    if (remain > 0)
                    {
                        List<EventWaitHandle> tempMre = new List<EventWaitHandle>();
                        int tempcou = 0;
                        for (int j = 0; j < remain; j++)
                        {
                            tempMre.Add(waits[count * 64 + j]);
                            tempcou++;
                        }
                        listWaits.Add(count + 1, tempMre);
                    }
                    foreach (KeyValuePair<int, List<EventWaitHandle>> temp in listWaits)
                    {
                        if (temp.Value.Count > 0)
                        {
                            foreach (EventWaitHandle handle in temp.Value)
                            {
                                handle.WaitOne();
                            }
                        }
                    }
                }
                else
                {
                    // GetOrderState passes at most three handles, so this direct loop is the path
                    // it takes.
                    foreach (EventWaitHandle handle in waits)
                    {
                        handle.WaitOne();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 清空订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 查单发货状态 & 收件&揽件
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<string>> GetDeliveryOrdersExpressMessage()
        {
            Dictionary<int, List<string>> dic = new Dictionary<int, List<string>>();
            // Three time thresholds are read from the user config section PDDExpressSearch and
            // passed unchanged to SearchExpressMessage for every page.
            int unHandleTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig(AppConst.System, "PDDExpressSearch", "NoExpressTime", ""));
            int noReceiveTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig(AppConst.System, "PDDExpressSearch", "NoReceiveTime", ""));
            int noChangeTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig(AppConst.System, "PDDExpressSearch", "NoChangeTime", ""));
            string errorMessage = string.Empty;
            int count = 0;
            // Page 1 is fetched first to learn the total count. The page count assumes 10000
            // orders per page, so 25000 orders give 3 pages (25000 / 10000 = 2, plus 1 for the
            // remainder). Pages 2 and 3 are then fetched inside the loop.
            IList<Bill_order> orderList = _dao.GetOrderList(1, ref count, false);
            int maxPage = 0;
            if (count > 0)
            {
                maxPage = count / 10000;
                if (count % 10000 > 0)
                {
                    maxPage++;
                }
                for (int i = 1; i <= maxPage; i++)
                {
                    if (i >= 2)
                    {
                        orderList = _dao.GetOrderList(i, ref count, false);
                    }
                    // IsTurn is raised before each page and lowered once after the loop, even when
                    // no order was found.
                    _billOrderExpressSearchService.IsTurn = true;
                    IList<ExpressMessageData> list = _billOrderExpressSearchService.SearchExpressMessage(orderList, unHandleTime, noReceiveTime, noChangeTime, ref errorMessage);
                    // errorMessage is passed by ref and never cleared between pages. Once a search
                    // reports an error, results from that page and all later pages are not
                    // collected.
                    if (list != null && list.Count > 0 && string.IsNullOrEmpty(errorMessage))
                    {
                        foreach (ExpressMessageData data in list)
                        {
                            // Codes are grouped under three unusual-state keys, and each list has
                            // no duplicates. States other than these three are ignored. A key
                            // appears in the result only when at least one order has that state.
                            if (data.ExpressUnusualState == (int)EnumOrderExpressUnusaualState.NoDeliveView)
                            {
                                if (!dic.ContainsKey((int)EnumOrderExpressUnusaualState.NoDeliveView))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoDeliveView] = new List<string> { data.Ordercode };
                                }
                                else if (!dic[(int)EnumOrderExpressUnusaualState.NoDeliveView].Contains(data.Ordercode))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoDeliveView].Add(data.Ordercode);
                                }
                            }

                            if (data.ExpressUnusualState == (int)EnumOrderExpressUnusaualState.NoReceive)
                            {
                                if (!dic.ContainsKey((int)EnumOrderExpressUnusaualState.NoReceive))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoReceive] = new List<string> { data.Ordercode };
                                }
                                else if (!dic[(int)EnumOrderExpressUnusaualState.NoReceive].Contains(data.Ordercode))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoReceive].Add(data.Ordercode);
                                }
                            }

                            if (data.ExpressUnusualState == (int)EnumOrderExpressUnusaualState.NoChange)
                            {
                                if (!dic.ContainsKey((int)EnumOrderExpressUnusaualState.NoChange))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoChange] = new List<string> { data.Ordercode };
                                }
                                else if (!dic[(int)EnumOrderExpressUnusaualState.NoChange].Contains(data.Ordercode))
                                {
                                    dic[(int)EnumOrderExpressUnusaualState.NoChange].Add(data.Ordercode);
                                }
                            }
                        }
                    }
                }
            }
            _billOrderExpressSearchService.IsTurn = false;
            return dic;
        }

        /// <summary>
        /// 检查已发货订单的物流信息
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            IList<string> results = new List<string>();
            string errorMessage = string.Empty;
            int count = 0;
            // Uses the same paging as GetDeliveryOrdersExpressMessage, but over the order list the
            // DAO selects with the true flag.
            IList<Bill_order> orderList = _dao.GetOrderList(1, ref count, true);
            int maxPage = 0;
            if (count > 0)
            {
                maxPage = count / 10000;
                if (count % 10000 > 0)
                {
                    maxPage++;
                }
                for (int i = 1; i <= maxPage; i++)
                {
                    if (i >= 2)
                    {
                        orderList = _dao.GetOrderList(i, ref count, true);
                    }
                    _billOrderExpressCheckService.IsTurn = true;
                    // UpdateLogisticsMessage works on the page's order objects, and ExpressState
                    // is then read from those same objects. Any order with a value above -1 is
                    // reported once, and a reported error skips this page and every later one.
                    _billOrderExpressCheckService.UpdateLogisticsMessage(orderList, ref errorMessage);
                    if (orderList != null && orderList.Count > 0 && string.IsNullOrEmpty(errorMessage))
                    {
                        foreach (Bill_order order in orderList)
                        {
                            if (order.ExpressState > -1 && !results.Contains(order.Ordercode))
                            {
                                results.Add(order.Ordercode);
                            }
                        }
                    }
                }
            }
            _billOrderExpressCheckService.IsTurn = false;
            return results;
        }

        /// <summary>
        /// 得到售后订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetAfterSaleOrdersCode()
        {
            // Reuses the shop-grouped codes from the DAO and the same three-way round-robin split
            // as GetOrderState, but without events. The calling thread polls the thread state
            // every 500 ms while pumping Windows messages.
            IDictionary<int, IList<string>> orders = _dao.GetWaiDeliveryOrders();
            _afterSaleCodeList = new List<string>();
            if (orders != null && orders.Count > 0)
            {
                foreach (int key in orders.Keys)
                {
                    if (orders[key] != null && orders[key].Count > 0)
                    {
                        if (orders[key].Count > 3)
                        {
                            IList<string> firstList = new List<string>();
                            IList<string> secondList = new List<string>();
                            IList<string> thirdList = new List<string>();
                            for (int count = 0; count < orders[key].Count; count++)
                            {
                                if (count % 3 == 0)
                                {
                                    firstList.Add(orders[key][count]);
                                }
                                else if (count % 3 == 1)
                                {
                                    secondList.Add(orders[key][count]);
                                }
                                else
                                {
                                    thirdList.Add(orders[key][count]);
                                }
                            }
                            Thread th1 = null;
                            Thread th2 = null;
                            Thread th3 = null;
                            if (firstList.Count > 0)
                            {
                                th1 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                th1.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add(key, firstList);
                                th1.Start(dic);
                            }
                            if (secondList.Count > 0)
                            {
                                th2 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                th2.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add(key, secondList);
                                th2.Start(dic);
                            }
                            if (thirdList.Count > 0)
                            {
                                th3 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                th3.IsBackground = true;
                                IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                                dic.Add(key, thirdList);
                                th3.Start(dic);
                            }
                            // A flag turns false once its thread has ended. The loop exits when
                            // all three threads have ended and then calls Abort on them. With more
                            // than three codes, all three threads exist, so none of them is null
                            // here.
                            while (true)
                            {
                                bool th1Over = true;
                                bool th2Over = true;
                                bool th3Over = true;
                                if (th1 != null && !th1.IsAlive)
                                {
                                    th1Over = false;
                                }
                                if (th2 != null && !th2.IsAlive)
                                {
                                    th2Over = false;
                                }
                                if (th3 != null && !th3.IsAlive)
                                {
                                    th3Over = false;
                                }
                                if (!th1Over && !th2Over && !th3Over)
                                {
                                    th1.Abort();
                                    th2.Abort();
                                    th3.Abort();
                                    break;
                                }
                                Application.DoEvents();
                                Thread.Sleep(500);
                            }
                        }
                        else
                        {
                            // Three or fewer codes use one thread, which is polled the same way
                            // until it ends.
                            Thread th1 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                            th1.IsBackground = true;
                            IDictionary<int, IList<string>> dic = new Dictionary<int, IList<string>>();
                            dic.Add((int)key, orders[key]);
                            th1.Start(dic);
                            while (th1.IsAlive)
                            {
                                Application.DoEvents();
                                Thread.Sleep(500);
                            }
                        }
                    }
                }
            }
            // Returns the shared field itself; a later call assigns a new list to the field rather
            // than clearing this one.
            return _afterSaleCodeList;
        }

        /// <summary>
        /// 判断订单是否存在售后信息
        /// </summary>
        /// <param name="obj"></param>
        private void StartAfterSaleOrderCheck(Object obj)
        {
            try
            {
                // Each thread receives one shop id with its share of codes and sends all of them
                // in a single comma-joined request. There is no 30-code batching and no
                // SetWaitDown, so rate-limit errors are not retried here.
                var dicEvents = obj as IDictionary<int, IList<string>>;
                if (dicEvents != null && dicEvents.Count > 0)
                {
                    foreach (int key in dicEvents.Keys)
                    {
                        if (dicEvents[key] != null && dicEvents[key].Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();

                            foreach (string orderCode in dicEvents[key])
                            {
                                if (!string.IsNullOrEmpty(orderCode))
                                {
                                    sb.Append(orderCode + ",");
                                }
                            }
                            string orderCodeString = sb.ToString().Trim(new char[] { ',' });
                            CheckOrdersAfterSaleRequest request = new CheckOrdersAfterSaleRequest();
                            request.orderSNs = orderCodeString;
                            CheckOrdersAfterSaleResponse response = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request, key);
                            if (response != null && response.Response != null && response.Response.OrdersNs != null && response.Response.OrdersNs.Count > 0)
                            {
                                foreach (OrderSnsExistsRefund tempOrder in response.Response.OrdersNs)
                                {
                                    lock (_object)
                                    {
                                        // Only codes that belong to this thread's share are kept,
                                        // and duplicates are skipped. The check and the add hold
                                        // lock (_object), which the other threads share.
                                        if (dicEvents[key].Contains(tempOrder.OrderSn) && !_afterSaleCodeList.Contains(tempOrder.OrderSn))
                                        {
                                            _afterSaleCodeList.Add(tempOrder.OrderSn);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Errors are logged, and the finally then ends the thread through Abort; the
                // polling caller sees it as no longer alive.
                Log.WriteLog(error);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取配货策略的信息
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            // Builds a selector list framed by two sentinels. The first entry, -1, is labelled
            // according to whether any ship-template company rows exist, and the last, -2, stands
            // for orders without a strategy. Between them there is one entry per shipCompanyId row
            // whose company name is known.
            string shipCompnayName = string.Empty;
            List<Bean> shipCompanyList = new List<Bean>();
            DataTable table = _shipTemplateDao.GetCompanyIds();
            string name = string.Empty;
            if (table != null && table.Rows.Count > 0)
            {
                name = "快递分拣策略查询";
            }
            else
            {
                name = "请先设置快递分拣策略";
            }
            Bean bean1 = new Bean();
            bean1.Name = name;
            bean1.Value = "-1";
            shipCompanyList.Add(bean1);
            if (table != null)
            foreach (DataRow item in table.Rows)
            {
                Sys_shipCompany temp = null;
                temp = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(item["shipCompanyId"].ToString()));
                if (temp != null)
                {
                    shipCompnayName = temp.Name;
                }
                if (!string.IsNullOrEmpty(shipCompnayName))
                {
                    Bean bean = new Bean();
                    bean.Name = shipCompnayName;
                    bean.Value = item["shipCompanyId"].ToString();
                    shipCompanyList.Add(bean);
                }
            }
            Bean bean2 = new Bean();
            bean2.Name = "未设置策略订单";
            bean2.Value = "-2";
            shipCompanyList.Add(bean2);
            return shipCompanyList;
        }

        /// <summary>
        /// 获取省、市、区分拣策略
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取订单信息，预设配货状态
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 更新订单的快递公司信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 将拼多多的店铺类型呈现出来
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShopNew()
        {
            // Same shape as GetShop, but for system id 9 and without the placeholder entry.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 9 });
        }

        #region 京东物流订单号

        /// <summary>
        /// 根据订单Code获取面单编码
        /// </summary>
        /// <param name="orderCode">订单code</param>
        /// <returns></returns>
        public Bill_JDWaybill GetWaybillCode(string orderCode)
        {
            return _JDWaybillDao.GetWaybillCode(orderCode);
        }

        /// <summary>
        /// 插入面单信息
        /// </summary>
        /// <param name="jdWaybill">订单</param>
        public void InsertOrUpdate(Bill_JDWaybill jdWaybill)
        {
            _JDWaybillDao.InsertOrUpdate(jdWaybill);
        }

        /// <summary>
        /// 根据获取时间删除订单
        /// </summary>
        /// <param name="time">获取时间</param>
        public void DeleteCount(string time)
        {
            _JDWaybillDao.DeleteCount(time);
        }

        #endregion 京东物流订单号

        /// <summary>
        /// 获取拆分记录表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 保存拆分记录表
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 拆分记录表-全部删除
        /// </summary>
        public void DeleteSplitRecordAll()
        {
            _dao.DeleteSplitRecordAll();
        }

        /// <summary>
        /// Checks the user ids of the shops with system id 57 against a remote handler, in groups
        /// of ten shops. It returns true as soon as one group gets "true" or an empty reply.
        /// </summary>
        public bool GetPddUsCaiNiao()
        {
            bool flag = false;
            int number = 0;
            int[] intPdd = new int[] { 57 };
            Dictionary<int, List<string>> dicAccount = new Dictionary<int, List<string>>();
            IList<Sys_shop> shopLists = ToolServer.ShopData.GetShopsBySys(intPdd);
            try
            {
                if (shopLists != null)
                {
                    for (int i = 0; i < shopLists.Count; i++)
                    {
                        // number moves up at index 10, 20, 30 and so on, so shops 0–9 form group 0
                        // and shops 10–19 form group 1. A shop with UserId 0 takes a slot but adds
                        // no id, so a group can hold fewer than ten ids. Both branches add ids the
                        // same way.
                        if (i != 0 && i % 10 == 0)
                        {
                            number = number + 1;
                            if (shopLists[i].UserId != 0)
                            {
                                if (dicAccount.ContainsKey(number))
                                {
                                    dicAccount[number].Add(Renrafen.CommonUtil.DataConvert.ToString(shopLists[i].UserId));
                                }
                                else
                                {
                                    List<string> accountTemp = new List<string>();
                                    accountTemp.Add(Renrafen.CommonUtil.DataConvert.ToString(shopLists[i].UserId));
                                    dicAccount.Add(number, accountTemp);
                                }
                            }
                        }
                        else
                        {
                            if (shopLists[i].UserId != 0)
                            {
                                if (dicAccount.ContainsKey(number))
                                {
                                    dicAccount[number].Add(Renrafen.CommonUtil.DataConvert.ToString(shopLists[i].UserId));
                                }
                                else
                                {
                                    List<string> accountTemp = new List<string>();
                                    accountTemp.Add(Renrafen.CommonUtil.DataConvert.ToString(shopLists[i].UserId));
                                    dicAccount.Add(number, accountTemp);
                                }
                            }
                        }
                    }

                    if (dicAccount != null && dicAccount.Count > 0)
                    {
                        foreach (int key in dicAccount.Keys)
                        {
                            string userString = string.Empty;
                            if (dicAccount[key] != null && dicAccount[key].Count > 0)
                            {

                                foreach (string user in dicAccount[key])
                                {
                                    userString = userString + user + ",";
                                }
                            }
                            if (!string.IsNullOrEmpty(userString))
                            {
                                userString = userString.Trim(new char[] { ',' });

                                // The group's ids go into one GET request as a comma-separated
                                // PddLoginName parameter, together with the credential from
                                // GetDzmdApiInfo.GetSszgpassword.
                                string urlAccount = "http://pdd.vendor.example/api/PDDDzmdBlackHandler.ashx?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=USECN&PddLoginName=" + userString;
                                string resultAccount = GetDzmdApiInfo.doGet(urlAccount);
                                resultAccount = resultAccount.ToLower();
                                // The reply is compared in lower case. "true" or an empty reply
                                // stops at once with true, "false" moves on to the next group
                                // silently, and any other reply is logged and also moves on.
                                if (resultAccount == "true" || string.IsNullOrEmpty(resultAccount))
                                {
                                    flag = true;
                                    break;
                                }
                                else
                                {
                                    if (resultAccount != "false")
                                    {
                                        Log.WriteLog("查询使用失败：" + resultAccount);
                                    }

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Any exception, such as a failed request, makes the whole check return false.
                flag = false;

            }
            return flag;
        }

        /// <summary>
        /// 调用售后请求
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void SendGoodsCancel(IList<Bill_order> orderList)
        {
            // Starts SendCancel on a background thread and returns at once. Outcomes are only
            // logged, so the caller never learns the result.
            Thread th = null;
            try
            {
                th = new Thread(new ParameterizedThreadStart(SendCancel));
                th.IsBackground = true;
                th.Start(orderList);
            }
            catch (Exception error)
            {
                Log.WriteLog(error);
            }
        }

        /// <summary>
        /// 进行售后的创建
        /// </summary>
        /// <param name="orderList"></param>
        public void SendCancel(Object orderList)
        {
            try
            {
            // Orders are split into two groups. Those with a stored refund record get a cancel
            // request straight away; those without one are kept aside. The shops involved are
            // collected without duplicates.
            IList<Bill_order> result = orderList as IList<Bill_order>;
            IList<Bill_RefundOrder> refundOrderList = new List<Bill_RefundOrder>();
            IList<Bill_order> undefundList = new List<Bill_order>();
            IList<int> shopIdList = new List<int>();
            foreach (Bill_order order in result)
            {
                Bill_RefundOrder refundOrder = _dao.GetRefundOrder(order.Ordercode);
                if (refundOrder != null)
                {
                    refundOrderList.Add(refundOrder);
                }
                else
                {
                    undefundList.Add(order);
                }
                if (!shopIdList.Contains(order.Shopid))
                {
                    shopIdList.Add(order.Shopid);
                }
            }
            if (refundOrderList.Count > 0)
            {
                foreach (Bill_RefundOrder refund in refundOrderList)
                {
                    SendGoodsCancel(refund, refund.ShopId);
                }
            }
            // When some orders had no record, GetRefundOrderList runs for each shop and the
            // missing records are read again; any record found now is sent as well.
            if (refundOrderList.Count < result.Count)
            {
                foreach (int shopId in shopIdList)
                {
                    GetRefundOrderList(shopId);
                }
                refundOrderList.Clear();
                foreach (Bill_order order in undefundList)
                {
                    Bill_RefundOrder refundOrder = _dao.GetRefundOrder(order.Ordercode);
                    if (refundOrder != null)
                    {
                        refundOrderList.Add(refundOrder);
                    }
                }
                if (refundOrderList.Count > 0)
                {
                    foreach (Bill_RefundOrder refund in refundOrderList)
                    {
                        SendGoodsCancel(refund, refund.ShopId);
                    }
                }
            }
            }
            catch (Exception error)
            {
                // Everything here runs on the background thread, so exceptions are logged rather
                // than reaching the caller.
                Log.WriteLog(error);
            }
        }

        private void GetRefundOrderList(object shopId)
        {
        }

        /// <summary>
        /// 保存售后信息到数据库
        /// </summary>
        /// <param name="refundOrderList"></param>
        /// <param name="shopId"></param>
        public void InsertRefundOrder(IList<RefundIncrement> refundOrderList, int shopId)
        {
            // Inserts a record only for order codes that have none stored yet. An existing record
            // is left unchanged, even if the incoming status differs.
            foreach (RefundIncrement refundOrder in refundOrderList)
            {
                Bill_RefundOrder billRefunOrder = _dao.GetRefundOrder(refundOrder.OrderSn);
                if (billRefunOrder == null)
                {
                    billRefunOrder = new Bill_RefundOrder();
                    billRefunOrder.ShopId = shopId;
                    billRefunOrder.Ordercode = refundOrder.OrderSn;
                    // Fields are stored as assigned. The numeric id and status go through
                    // DataConvert.ToInt, the creation time is stored in OuterId as yyyy-MM-dd
                    // HH:mm:ss text, and CreatedTime is the local time of insertion.
                    billRefunOrder.RefundId = DataConvert.ToInt(refundOrder.Id);
                    billRefunOrder.RefundStatus = DataConvert.ToInt(refundOrder.AfterSalesStatus);
                    billRefunOrder.RefundType = refundOrder.AfterSalesType;
                    billRefunOrder.ConfirmTime = refundOrder.ConfirmTime;
                    billRefunOrder.RefundReason = refundOrder.AfterSaleReason;
                    billRefunOrder.SkuId = refundOrder.SpeedRefundStatus;
                    billRefunOrder.OuterId = refundOrder.CreatedTime.ToString("yyyy-MM-dd HH:mm:ss");
                    billRefunOrder.OuterGoodsId = refundOrder.UpdatedTime;
                    billRefunOrder.CreatedTime = DateTime.Now;
                    _dao.InsertRefundOrder(billRefunOrder);
                }
            }
        }

        /// <summary>
        /// 售后的标识与状态
        /// </summary>
        /// <param name="refundOrder"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool SendGoodsCancel(Bill_RefundOrder refundOrder, int shopId)
        {
            // The shop's Username is used only in the log text and stays empty when the shop is
            // missing. The request itself is made with shopId.
            string userName = string.Empty;
            Sys_shop shop = ToolServer.ShopData.GetShopById(DataConvert.ToInt(shopId));
            if (shop != null)
            {
                userName = shop.Username;
            }
            SendGoodCancelRequest parm = new SendGoodCancelRequest();
            // The parameter is a JSON object built by concatenating the order code and refund id,
            // with status fixed to SUCCESS.
            parm.Param = "{\"tid\":\"" + refundOrder.Ordercode + "\",\"status\":\"SUCCESS\",\"refund_id\":\"" + refundOrder.RefundId + "\"}";
            SendGoodCancelResponse response = ToolServer.PDD.NewOrder.SendGoodCancel(parm, shopId);
            // A null response, or one that carries errorResponse, counts as failure and returns
            // false; any other response counts as success. Each outcome is reported through
            // SaveCancelLog.
            if (response != null)
            {
                if (response.errorResponse != null)
                {
                    SaveCancelLog("取消店铺" + userName + "的售后订单失败，原因：" + response.errorResponse.error_msg);
                    return false;
                }
            }
            else
            {
                SaveCancelLog("取消店铺" + userName + "的售后订单失败");
                return false;
            }
            SaveCancelLog("取消店铺" + userName + "的售后订单成功");
            return true;
        }

        /// <summary>
        /// 生成日志信息
        /// </summary>
        /// <param name="info"></param>
        public void SaveCancelLog(string info)
        {
            // The info text is appended to the query string as it is, and the request runs
            // synchronously on the calling thread.
            string url = "http://kd.vendor.example/PDDZLAuthHandler.ashx?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=SETLOG&Info=" + info;
            string result = GetDzmdApiInfo.doGet(url);
            result = result.ToLower();
        }

        /// <summary>
        /// 检测店铺的类型
        /// </summary>
        /// <param name="shop"></param>
        public void CheckShop(Sys_shop shop)
        {
            // Asks for the shop's role through the CJDD order API. Only a mallRole of 2 goes
            // further; any other answer or a null response leaves the shops unchanged.
            FdsRoleGetRequest parma = new OBLALIA.Request.fds.FdsRoleGetRequest();
            FdsRoleGetResponse response = ToolServer.CJDD.Order.FdsRoleGet(parma, shop.Id);
            if (response != null && response.Response != null && response.Response.mallRole == 2)
            { 
                int[] intPdd = new int[] { 57 };
                // A copy of the shop is saved under system id 57 unless a shop there already has
                // the same Username. When the lookup returns null, the copy is saved without that
                // check.
                IList<Sys_shop> shopLists = ToolServer.ShopData.GetShopsBySys(intPdd);
                if (shopLists == null)
                {
                    Sys_shop defultShop = ConvertShop(shop);
                    ToolServer.ShopData.InsertOrUpdateShop(defultShop);
                    return;
                }
                bool flag = true;
                foreach (Sys_shop pddShop in shopLists)
                {
                    if (pddShop.Username == shop.Username)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag == true)
                {
                    Sys_shop defultShop = ConvertShop(shop);
                    ToolServer.ShopData.InsertOrUpdateShop(defultShop);
                }
            }
        }

        /// <summary>
        /// Copies the shop's settings into a new Sys_shop with Sysid 57 and appends 厂家店 to
        /// Sszgusername. Id is not copied, so InsertOrUpdateShop receives a shop without the
        /// original's id.
        /// </summary>
        private Sys_shop ConvertShop(Sys_shop pddShop)
        {
            Sys_shop defultShop = new Sys_shop();
            defultShop.Appkey = pddShop.Appkey;
            defultShop.Appsecret = pddShop.Appsecret;
            defultShop.Assignstate = pddShop.Assignstate;
            defultShop.Authcode = pddShop.Authcode;
            defultShop.Autologin = pddShop.Autologin;
            defultShop.Awssecret = pddShop.Awssecret;
            defultShop.Credit = pddShop.Credit;
            defultShop.Crtdate = pddShop.Crtdate;
            defultShop.Goodeval = pddShop.Goodeval;
            defultShop.Isdefault = pddShop.Isdefault;
            defultShop.Isdelete = pddShop.Isdelete;
            defultShop.Istmall = pddShop.Istmall;
            defultShop.Name = pddShop.Name;
            defultShop.OrderDeadLine = pddShop.OrderDeadLine;
            defultShop.OrderState = pddShop.OrderState;
            defultShop.OrderVer = pddShop.OrderVer;
            defultShop.OrderVerNum = pddShop.OrderVerNum;
            defultShop.Password = pddShop.Password;
            defultShop.Processid = pddShop.Processid;
            defultShop.Processname = pddShop.Processname;
            defultShop.R2_expires_in = pddShop.R2_expires_in;
            defultShop.Remark = pddShop.Remark;
            defultShop.Shopshowurl = pddShop.Shopshowurl;
            defultShop.Sszgusername = pddShop.Sszgusername + "厂家店";
            defultShop.Sysid = 57;
            defultShop.Totaleval = pddShop.Totaleval;
            defultShop.Totalitem = pddShop.Totalitem;
            defultShop.Useapi = pddShop.Useapi;
            defultShop.UserId = pddShop.UserId;
            defultShop.Username = pddShop.Username;
            defultShop.W2_expires_in = pddShop.W2_expires_in;
            return defultShop;
        }

        public IList<Bill_MallMaskShop> GetMallMaskShop()
        {
            return _dao.GetMallMaskShop();
        }
        #endregion

    }
}
