/*
 * Serves the order-list screens of a desktop order-printing tool. Most public methods hand
 * straight through to IOrderListDao, IJDWaybillDao, IToolDao or the ToolServer shop, base and
 * config data. The rest call the platform order API in ToolServer.PDD.NewOrder: they group orders
 * by shop id, join the codes into comma-separated batches of 30 or 100, and send each batch
 * through SetWaitDown, which pauses 60 seconds and retries when the platform reports calls coming
 * too often. GetOrderState and GetAfterSaleOrdersCode spread these batches over background
 * threads. The threads add codes to the shared _orderCodeList or _afterSaleCodeList under the
 * static _object lock, and the caller reads the list once every thread is done.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using KDSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 功能：订单列表功能接口的实现
    /// 时间：2015-10-16
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// 订单列表数据库操作对象
        /// </summary>
        private IOrderListDao _dao;

        //订单编码列表
        private IList<string> _orderCodeList;

        //订单编码列表
        private IList<string> _afterSaleCodeList;

        //快递Service
        private IBillOrderExpressSearchService _billOrderExpressSearchService;

        //快递Service
        private IBillOrderExpressCheckService _billOrderExpressCheckService;

        //分拣Dao
        private IShipTemplateDao _shipTemplateDao;

        //赊销Dao
        private IJDWaybillDao _JDWaybillDao;

        //工具Dao
        private IToolDao _toolDao;

        /// <summary>
        /// 接口道措施的构造函数，实现了加载层和逻辑层的解耦
        /// </summary>
        /// <param name="dao">订单列表新增修改删除数据库接口</param>
        /// <param name="dao">订单列表查询数据库接口</param>
        /// 时间：2015-10-16
        public OrderListService(IOrderListDao dao, IBillOrderExpressSearchService billOrderExpressSearchService, IBillOrderExpressCheckService billOrderExpressCheckService, IShipTemplateDao shipTemplateDao, IJDWaybillDao JDWaybillDao, IToolDao toolDao)
        {
            // Dependencies are stored exactly as passed in, with no null check. _shipTemplateDao
            // is used only by GetCompanyIds, _JDWaybillDao only by the waybill methods, _toolDao
            // only by the two index methods, and each express service only by its own express
            // method.
            _dao = dao;
            _billOrderExpressSearchService = billOrderExpressSearchService;
            _billOrderExpressCheckService = billOrderExpressCheckService;
            _shipTemplateDao = shipTemplateDao;
            this._JDWaybillDao = JDWaybillDao;
            this._toolDao = toolDao;
        }

        /// <summary>
        /// 获取店铺列表（主页面：订单列表）
        /// </summary>
        /// <returns>店铺列表</returns>
        /// 时间：2015-10-20
        public IList<BeanWithImg> GetShop()
        {
            // Asks ToolServer.ShopData for the shop beans of system id 26 only; GetShopNew asks
            // for system id 9 instead.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 26 });

            // An entry with Value "0" and no image is inserted ahead of the real shops, so index 0
            // of the returned list is never a real shop.
            list.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return list;
        }

        /// <summary>
        /// 得到所有的店铺
        /// </summary>
        /// <returns>返回店铺实体列表</returns>
        /// 时间：2015-10-28
        public IList<Sys_shop> GetAllShop()
        {
            // Unlike GetShop, no system filter is applied and no leading entry is added.
            return ToolServer.ShopData.GetShops();
        }


        /// <summary>
        /// 获取所有快递公司列表
        /// </summary>
        /// <returns>所有快递公司列表</returns>
        /// 时间：2015-10-19
        public IList<Bean> GetAllExpressCompany()
        {
            // Each Sys_shipCompany becomes a Bean whose Value is the numeric Id as text and whose
            // Name is the company name. A null company list yields an empty list rather than null.
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> list = new List<Bean>();

            if (shipCompanyList != null)
            {
                Bean bean = null;
                foreach (var company in shipCompanyList)
                {
                    bean = new Bean();
                    bean.Value = company.Id.ToString();
                    bean.Name = company.Name;
                    list.Add(bean);
                }
            }

            return list;
        }

        /// <summary>
        /// 通过订单编码得到订单详细信息
        /// </summary>
        /// <param name="orderCode">订单编码</param>
        /// <returns>订单详细信息</returns>
        /// 时间：2015-10-23
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详情中的订单信息
        /// </summary>
        /// <param name="billOrder">订单金额实体</param>
        /// 时间：2015-10-28
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流单号获取订单
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>订单列表</returns>
        /// 时间：2015-12-14
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单详情中的商品名称
        /// </summary>
        /// <param name="orderProductShrtName">商品实体</param>
        /// <returns>保存是否成功</returns>
        /// 时间：2015-10-28
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单详情中的商品sku简称
        /// </summary>
        /// <param name="orderProductShortName">订单商品sku简称实体</param>
        /// <returns>保存是否成功</returns>
        /// 时间：2015-10-28
        public bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName)
        {
            return _dao.SaveProductSkuShortName(orderProductShortName);
        }

        /// <summary>
        /// 保存订单对应的商品的详细信息
        /// </summary>
        /// <param name="product">订单商品实体</param>
        /// <returns></returns>
        /// 时间：2015-10-28
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 加载订单列表对应的表格列和数据信息
        /// </summary>
        /// <param name="orderListSearchCondition">订单列表条件</param>
        /// <returns>订单列表对应的表格列和数据信息</returns>
        /// 时间：2015-10-23
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 高级筛选查询获取订单数据
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        /// 时间：2016-05-07
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }
        
        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="codeList">要作废的订单Id集合</param>
        /// 时间 2018-05-08
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <param name="codeList">要恢复的订单Id集合</param>
        /// 时间 2018-05-08
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 检索所有的省
        /// </summary>
        /// <param name="sysId">系统编码</param>
        /// <returns>返回省列表</returns>
        /// 时间：2015-11-09
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Provinces are read as the children of district parent id 1 within the given system.
            // Each Sys_sysDistrict becomes a Bean with Name taken from District and Value from
            // Districtcode as text.
            IList<Sys_sysDistrict> provinceList = ToolServer.BaseData.GetDistrictByParentId(sysId, 1);
            if (provinceList != null)
            {
                foreach (Sys_sysDistrict item in provinceList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 检索所有的市
        /// </summary>
        /// <param name="sysId">系统编码</param>
        /// <param name="provinceId">省编码</param>
        /// <returns>返回市列表</returns>
        /// 时间：2015-11-09
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Uses the same Bean mapping as GetProvince, with provinceId as the parent id. A null
            // result from the base data gives an empty list.
            IList<Sys_sysDistrict> cityList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (cityList != null)
            {
                foreach (Sys_sysDistrict item in cityList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 检索所有的区
        /// </summary>
        /// <param name="sysId">系统编码</param>
        /// <param name="cityId">市编码</param>
        /// <returns>返回区列表</returns>
        /// 时间：2015-11-09
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Uses the same mapping again, with cityId as the parent id. The three district
            // methods differ only in the parent id they pass.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Districtcode.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 获取包裹投递信息
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">快递公司Id</param>
        /// <param name="message">返回消息</param>
        /// <returns></returns>
        /// 时间：2015-11-14
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The base query URL comes from system config under AppConfig/Help/ExpressFollowing,
            // with a built-in default as the fallback. The default ends with a type parameter, so
            // the company Code is appended as its value and postid follows with the tracking
            // number.
            string expressFollowingURL = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompan = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company id or an empty URL returns an empty list without touching
            // message, so message keeps whatever the caller passed in.
            if (shipCompan == null || string.IsNullOrEmpty(expressFollowingURL))
            {
                return new List<DeliveryDetails>();
            }
            string SearchURL = expressFollowingURL + shipCompan.Code + "&postid=" + logistisctNo;

            // The request is synchronous and blocks the calling thread until the tracking service
            // answers. Nothing here catches errors, so network failures and HTTP error statuses
            // reach the caller as WebException.
            var request = (HttpWebRequest)WebRequest.Create(SearchURL);
            var response = (HttpWebResponse)request.GetResponse();
            var stream = response.GetResponseStream();
            // The whole body is read as UTF-8 before the reader and the stream are closed.
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string mymsg = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            stream.Close();
            string apiback =mymsg;

            IList<DeliveryDetails> detailsList = new List<DeliveryDetails>();
            // The reply is parsed as PackageDeliveryInfo, and only a message of exactly "ok"
            // counts as success. On success, message is set to "ok" and each entry of data is
            // turned back into JSON text with ToString and parsed again as a DeliveryDetails.
            PackageDeliveryInfo packageDeliveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(apiback);
            if (packageDeliveryInfo.message == "ok")
            {
                message = packageDeliveryInfo.message;
                foreach (var item in packageDeliveryInfo.data)
                {
                    var data = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    // Only time, context and ftime are copied into a fresh DeliveryDetails, so any
                    // other fields of the parsed item are dropped. Any message other than "ok"
                    // leaves the list empty and message unchanged.
                    DeliveryDetails details = new DeliveryDetails();
                    details.time = data.time;
                    details.context = data.context;
                    details.ftime = data.ftime;
                    detailsList.Add(details);
                }
            }

            return detailsList;
        }

        /// <summary>
        /// 通过订单编码列表得到订单编码列表得到订单列表
        /// </summary>
        /// <param name="orderCodes">订单编码列表</param>
        /// <returns>订单列表</returns>
        /// 时间：2015-11-20
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 图片设置图片店铺简称需要的商品信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单商品信息列表</returns>
        /// 时间：2015-12-31
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        ///   设置订单物流单或者发货打印状态
        /// </summary>
        /// <param name="orderIdList">筛选订单列表</param>
        /// <param name="isPrinted">是否打印</param>
        /// <param name="isDelivery">是否发货</param>
        /// <returns>修改成功与否</returns>
        /// 时间：2016-07-19
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 设置订单发货状态
        /// </summary>
        /// <param name="orderIdList">筛选订单列表</param>
        /// <param name="isDelivery">是否发货</param>
        /// <returns>修改成功与否</returns>
        /// 时间：2016-07-19
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            return _dao.SetDeliveryState(orderIdList, isDelivery);
        }

        /// <summary>
        /// 搜单功能，通过扫描订单，将订单信息取出
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns>找到的订单信息</returns>
        /// 时间：2016-08-15
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="bill_order">订单实体对象</param>
        /// 时间：2016-09-09
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 自动保存时查询订单列表
        /// </summary>
        /// <returns>订单列表</returns>
        /// 时间：2016-0920
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 自动保存时查询订单列表
        /// </summary>
        /// <returns>订单列表</returns>
        /// 时间：2016-0920
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }
        
        /// <summary>
        /// 获取订单列表数据的页数
        /// </summary>
        /// <param name="orderListSearchCondition">订单列表查询条件</param>
        /// <param name="orderCount">订单总数</param>
        /// <returns>订单列表数据的页数</returns>
        /// 时间：2016-05-06
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // orderCount is filled by the DAO through the out parameter, next to the page count it
            // returns.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        /// <summary>
        /// 获取高级筛选订单列表数据的页数
        /// </summary>
        /// <param name="orderListSearchCondition">订单列表查询条件</param>
        /// <param name="orderCount">订单总数</param>
        /// <returns>订单列表数据的页数</returns>
        /// 时间：2016-05-07
        public int GetHighTotalPageCount(OrderListHighSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // Forwards to GetTotalPageCountByHighCondition, the high-search counterpart of
            // GetTotalPageCount, with the same out parameter for the order total.
            return _dao.GetTotalPageCountByHighCondition(orderListSearchCondition, out orderCount);
        }

        /// <summary>
        /// 根据订单Id取得Order实体
        /// </summary>
        /// <returns></returns>
        /// 时间：2016-5-18
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获取商家相同地址可拼单显示数据
        /// </summary>
        /// <returns>合单后的订单列表</returns>
        /// 时间：2016-7-20
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }


        /// <summary>
        /// 地址匹配，判断该店铺下的订单状态（已付款，已发货）
        /// </summary>
        /// <param name="orderCodeList">订单列表</param>
        /// <param name="shopId">店铺主键Id</param>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            return _dao.GetNoActualDeliveryOrder();
        }

        /// <summary>
        /// 查询还没有实际发货的名称，取回将该列表对应的订单显示
        /// </summary>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder()
        {
            return _dao.GetNoDeliveryOrder();
        }

        /// <summary>
        /// 查询是否真正发货
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 过滤订单是否有区域限制，如果在限制区域，并在不发货的设置内，则不进行发货
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetFilterDistrictOrders(IList<Bill_order> orderList)
        {
            return new List<Bill_order>();
        }

        /// <summary>
        /// 过滤订单是否是售后订单不发货
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Returns those orders of orderList that the platform lists in its after-sale check.
            // The grouping and batching below are repeated in GetAfterSaleOrdersByTS,
            // GetOrderStateIsDelevery and CheckExtraOrderState.
            IList<Bill_order> afterSaleList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dicOrder = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                #region 将相同店铺的订单拼成一个List
                // Orders are grouped by Shopid because each API call through SetWaitDown takes a
                // single shopId, so a batch may only hold codes of one shop.
                foreach (var item in orderList)
                {
                    if (dicOrder.ContainsKey(item.Shopid))
                    {
                        dicOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrder.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }
                #endregion

                if (dicOrder != null && dicOrder.Count > 0)
                {
                    foreach (var item in dicOrder.Keys)
                    {
                        if (dicOrder[item] != null && dicOrder[item].Count > 0)
                        {
                            Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            // m counts every order of the shop, including those with an empty
                            // Ordercode, which are left out of the text but still count toward 30.
                            // Example with 65 orders: at m=30 key 1 gets orders 1-30, at m=60 key
                            // 1 exists so key 2 gets orders 31-60, and at m=65 key 3 gets orders
                            // 61-65. When the count is an exact multiple of 30, the last step adds
                            // one more key holding an empty string.
                            int m = 0;
                            int key = 1;
                            #region 每30个订单拼一个
                            foreach (var order in dicOrder[item])
                            {
                                m++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (m % 30 == 0)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                    sb = new StringBuilder();
                                }
                                if (m == dicOrder[item].Count)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                }
                            }
                            #endregion
                            //调用批量获取订单列表
                            if (dicCodes != null && dicCodes.Count > 0)
                            {
                                foreach (var code in dicCodes.Keys)
                                {
                                    try
                                    {
                                        // The batch text is trimmed of commas again and sent as
                                        // orderSNs. Type 5 routes it through SetWaitDown to
                                        // CheckOrdersAfterSale, so rate-limit replies are waited
                                        // out and retried there rather than here.
                                        var ids = dicCodes[code].Trim(',');
                                        var Request = new CheckOrdersAfterSaleRequest();
                                        Request.orderSNs = ids;
                                        var afterSaleResponse = SetWaitDown(Request, item, 5) as CheckOrdersAfterSaleResponse;
                                        if (afterSaleResponse != null && afterSaleResponse.Response != null && afterSaleResponse.Response.OrdersNs != null && afterSaleResponse.Response.OrdersNs.Count > 0)
                                        {
                                            foreach (var Pddorder in afterSaleResponse.Response.OrdersNs)
                                            {
                                                // Each reported OrderSn is mapped back to the
                                                // caller's Bill_order by code. Because of the cast,
                                                // orderList must be a List<Bill_order>; otherwise
                                                // the cast throws inside the try, and the catch
                                                // below ends that shop's batches. Codes not in
                                                // orderList are ignored, and a code the platform
                                                // reports twice is added twice.
                                                var wirteOrder = ((List<Bill_order>)orderList).Find(p => p.Ordercode == Pddorder.OrderSn);
                                                if (wirteOrder != null)
                                                {
                                                    afterSaleList.Add(wirteOrder);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A platform error message stops this shop's remaining
                                            // batches through break, while other shops are still
                                            // checked. An empty reply with no error message just
                                            // moves on to the next batch.
                                            if (afterSaleResponse != null && afterSaleResponse.errorResponse != null && !string.IsNullOrEmpty(afterSaleResponse.errorResponse.error_msg))
                                            {
                                                Log.WriteLog("获取售后状态出错，原因：" + afterSaleResponse.errorResponse.error_msg);
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception is logged and ends the remaining batches
                                        // of the current shop only.
                                        Log.WriteLog("获取售后订单出错，原因：" + ex);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return afterSaleList;
        }

        /// <summary>
        /// 通过服务端接口过滤订单是否是售后订单不发货
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrdersByTS(IList<Bill_order> orderList)
        {
            // Uses the same grouping and 30-code batching as GetAfterSaleOrders, but each batch
            // goes to GetSsResponse.GetAfterSaleOrder, which yields after-sale order codes
            // directly. SetWaitDown is not used on this path.
            IList<Bill_order> afterSaleList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dicOrder = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                #region 将相同店铺的订单拼成一个List
                foreach (var item in orderList)
                {
                    if (dicOrder.ContainsKey(item.Shopid))
                    {
                        dicOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrder.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }
                #endregion

                if (dicOrder != null && dicOrder.Count > 0)
                {
                    foreach (var item in dicOrder.Keys)
                    {
                        if (dicOrder[item] != null && dicOrder[item].Count > 0)
                        {
                            Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int m = 0;
                            int key = 1;
                            #region 每30个订单拼一个
                            foreach (var order in dicOrder[item])
                            {
                                m++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (m % 30 == 0)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                    sb = new StringBuilder();
                                }
                                if (m == dicOrder[item].Count)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                }
                            }
                            #endregion
                            //调用批量获取订单列表
                            if (dicCodes != null && dicCodes.Count > 0)
                            {
                                foreach (var code in dicCodes.Keys)
                                {
                                    try
                                    {
                                        // Each returned code is matched to orderList the same way
                                        // as in GetAfterSaleOrders, so orderList must again be a
                                        // List<Bill_order>. An exception ends only the current
                                        // shop's remaining batches.
                                        foreach (var afterCode in GetSsResponse.GetAfterSaleOrder(dicCodes[code].Trim(',')))
                                        {
                                            var wirteOrder = ((List<Bill_order>)orderList).Find(p => p.Ordercode == afterCode);
                                            if (wirteOrder != null)
                                            {
                                                afterSaleList.Add(wirteOrder);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("获取售后订单出错，原因：" + ex);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return afterSaleList;
        }

        /// <summary>
        /// 检查订单状态
        /// </summary>
        /// <param name="orderList"></param>
        public void GetOrderStatus(IList<Bill_order> orderList)
        {
            // GetOrderStateIsDelevery sets State on the matching order objects inside orderList
            // itself. The returned list of changed orders is only assigned to the local parameter,
            // so the caller sees the effect through those same objects, and nothing is written to
            // the database.
            orderList = GetOrderStateIsDelevery(orderList);
        }

        /// <summary>
        /// 获取打印记录的情况
        /// </summary>
        /// <param name="totalCount">总共计数</param>
        /// <param name="monthCount">本月计数</param>
        /// <returns></returns>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counters are passed by ref, so the DAO writes the total and monthly counts
            // straight into the caller's variables.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 获取快递单号使用信息
        /// </summary>
        /// <param name="shopId">订单编码</param>
        /// <returns></returns>
        /// 时间：2018-09-05
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 修改订单信息
        /// </summary>
        /// <param name="orderCode"></param>
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            _dao.UpdateBillOrder(orderList);
        }

        /// <summary>
        /// 过滤出已发货的订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // Queries live statuses, and saves the updated State of every order that came back in
            // status 1, 2 or 3 through UpdateBillOrderStatus. True means at least one order was
            // saved. False covers both no matches and failed lookups, since
            // GetOrderStateIsDelevery logs its errors instead of throwing.
            IList<Bill_order> newOrderList = GetOrderStateIsDelevery(orderList);
            if (newOrderList != null && newOrderList.Count > 0)
            {
                _dao.UpdateBillOrderStatus(newOrderList);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取订单列表发货状态
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private IList<Bill_order> GetOrderStateIsDelevery(IList<Bill_order> orderList)
        {
            // Resets the instance's rate-limit state that SetWaitDown reads, so a pause left over
            // from an earlier run does not stop this run from starting a fresh 60-second wait.
            _waitCount = 0;
            _isWait = false;
            IList<Bill_order> changeOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dicOrder = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                #region 将相同店铺的订单拼成一个List
                foreach (var item in orderList)
                {
                    if (dicOrder.ContainsKey(item.Shopid))
                    {
                        dicOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrder.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }
                #endregion

                if (dicOrder != null && dicOrder.Count > 0)
                {
                    foreach (var item in dicOrder.Keys)
                    {
                        if (dicOrder[item] != null && dicOrder[item].Count > 0)
                        {
                            Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int m = 0;
                            int key = 1;
                            #region 每100个订单拼一个
                            // Counts the same way as the 30-code batches elsewhere, but in groups
                            // of 100. Example: 250 orders give key 1 with 100 codes, key 2 with
                            // 100 and key 3 with 50.
                            foreach (var order in dicOrder[item])
                            {
                                m++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (m % 100 == 0)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                    sb = new StringBuilder();
                                }
                                if (m == dicOrder[item].Count)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                }
                            }
                            #endregion
                            //调用批量获取订单列表
                            if (dicCodes != null && dicCodes.Count > 0)
                            {
                                foreach (var code in dicCodes.Keys)
                                {
                                    try
                                    {
                                        var ids = dicCodes[code];
                                        var Request = new GetOrderStatusRequest();
                                        Request.orderSNs = ids;
                                        // Type 6 sends the batch to GetOrderStatus through
                                        // SetWaitDown, so a rate-limit reply blocks this thread
                                        // for up to 60 seconds before the same batch is retried.
                                        var afterSaleResponseIsDelivery = SetWaitDown(Request, item, 6) as GetOrderStatusResponse;
                                        if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.Response != null && afterSaleResponseIsDelivery.Response.OrderStatusList != null && afterSaleResponseIsDelivery.Response.OrderStatusList.Count > 0)
                                        {
                                            foreach (var Pddorder in afterSaleResponseIsDelivery.Response.OrderStatusList)
                                            {
                                                // Only platform statuses 1, 2 and 3 are taken. Any
                                                // other status, or one that does not convert to
                                                // those values, leaves the order untouched and out
                                                // of the result.
                                                if (DataConvert.ToInt(Pddorder.Order_Status) == 1 || DataConvert.ToInt(Pddorder.Order_Status) == 2 || DataConvert.ToInt(Pddorder.Order_Status) == 3)
                                                {
                                                    var wirteOrder = ((List<Bill_order>)orderList).Find(p => p.Ordercode == Pddorder.Order_Sn);
                                                    if (wirteOrder != null)
                                                    {
                                                        // Status "3" is folded into "2" before saving, and a
                                                        // Refund_Status of "2", "3" or "4" then overrides
                                                        // either value with "5". Example: status "3" with
                                                        // refund "0" stores State 2, while status "1" with
                                                        // refund "3" stores State 5. The reply object is
                                                        // changed first, and its status is then copied into
                                                        // State.
                                                        if (Pddorder.Order_Status == "3")
                                                        {
                                                            Pddorder.Order_Status = "2";
                                                        }
                                                        //判断售后状态（拼多多）
                                                        if (Pddorder.Refund_Status == "2" || Pddorder.Refund_Status == "3" || Pddorder.Refund_Status =="4")
                                                        {
                                                            Pddorder.Order_Status = "5";
                                                        }                                                       
                                                        wirteOrder.State = DataConvert.ToInt(Pddorder.Order_Status);
                                                        changeOrderList.Add(wirteOrder);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // As in GetAfterSaleOrders, an error message ends this
                                            // shop's batches. Orders in the skipped batches keep
                                            // their old State and are missing from the returned
                                            // list.
                                            if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.errorResponse != null && !string.IsNullOrEmpty(afterSaleResponseIsDelivery.errorResponse.error_msg))
                                            {
                                                Log.WriteLog("获取订单状态出错，原因：" + afterSaleResponseIsDelivery.errorResponse.error_msg);
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("获取订单状态出错，原因：" + ex);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return changeOrderList;
        }

        /// <summary>
        /// 检查额外的订单的订单状态
        /// </summary>
        /// <param name="orderList"></param>
        public IList<Bill_order> CheckExtraOrderState(IList<Bill_order> orderList)
        {
            // Runs the same 100-code status query as GetOrderStateIsDelevery, but only reports.
            // Orders whose platform status text is exactly "2" are returned, and State is never
            // changed.
            IList<Bill_order> changeOrderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dicOrder = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                #region 将相同店铺的订单拼成一个List
                foreach (var item in orderList)
                {
                    if (dicOrder.ContainsKey(item.Shopid))
                    {
                        dicOrder[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrder.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }
                #endregion

                if (dicOrder != null && dicOrder.Count > 0)
                {
                    foreach (var item in dicOrder.Keys)
                    {
                        if (dicOrder[item] != null && dicOrder[item].Count > 0)
                        {
                            Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                            StringBuilder sb = new StringBuilder();
                            int m = 0;
                            int key = 1;
                            #region 每100个订单拼一个
                            foreach (var order in dicOrder[item])
                            {
                                m++;
                                if (!string.IsNullOrEmpty(order.Ordercode))
                                {
                                    sb.Append(order.Ordercode + ",");
                                }
                                if (m % 100 == 0)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                    sb = new StringBuilder();
                                }
                                if (m == dicOrder[item].Count)
                                {
                                    if (dicCodes.ContainsKey(key))
                                    {
                                        key++;
                                    }
                                    dicCodes.Add(key, sb.ToString().Trim(','));
                                }
                            }
                            #endregion
                            //调用批量获取订单列表
                            if (dicCodes != null && dicCodes.Count > 0)
                            {
                                foreach (var code in dicCodes.Keys)
                                {
                                    try
                                    {
                                        var ids = dicCodes[code];
                                        var Request = new GetOrderStatusRequest();
                                        Request.orderSNs = ids;
                                        var afterSaleResponseIsDelivery = SetWaitDown(Request, item, 6) as GetOrderStatusResponse;
                                        if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.Response != null && afterSaleResponseIsDelivery.Response.OrderStatusList != null && afterSaleResponseIsDelivery.Response.OrderStatusList.Count > 0)
                                        {
                                            foreach (var Pddorder in afterSaleResponseIsDelivery.Response.OrderStatusList)
                                            {
                                                if (DataConvert.ToInt(Pddorder.Order_Status) == 1 || DataConvert.ToInt(Pddorder.Order_Status) == 2 || DataConvert.ToInt(Pddorder.Order_Status) == 3)
                                                {
                                                    var wirteOrder = ((List<Bill_order>)orderList).Find(p => p.Ordercode == Pddorder.Order_Sn);
                                                    if (wirteOrder != null)
                                                    {
                                                        // Status "3" passes the filter above but is not
                                                        // returned here, because this check compares the raw
                                                        // text and does no folding.
                                                        if (Pddorder.Order_Status == "2")
                                                        {
                                                            changeOrderList.Add(wirteOrder);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.errorResponse != null && !string.IsNullOrEmpty(afterSaleResponseIsDelivery.errorResponse.error_msg))
                                            {
                                                Log.WriteLog("获取订单状态出错，原因：" + afterSaleResponseIsDelivery.errorResponse.error_msg);
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("获取订单状态出错，原因：" + ex);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return changeOrderList;
        }

        #region 线程是否停止的标识
        /// <summary>
        /// 线程是否结束标识
        /// </summary>
        private bool _isWait;
        /// <summary>
        /// Holds the moment the most recent 60-second rate-limit pause ended. In SetWaitDown, a
        /// request sent before this moment skips sleeping again and retries at once, because the
        /// pause it ran into has already been served.
        /// </summary>
        private DateTime _waitEndTime;

        /// <summary>
        /// 线程是否结束计数
        /// </summary>
        private int _waitCount;
        #endregion

        #region 线程是否停止&是否运行的标识
        /// <summary>
        /// 线程是否结束标识
        /// </summary>
        private bool _isStop;

        /// <summary>
        /// 线程是否结束标识
        /// </summary>
        private bool _isRunNow;

        /// <summary>
        /// 线程锁
        /// </summary>
        private static readonly Object _object = new object();

        /// <summary>
        /// 线程是否结束计数
        /// </summary>
        private static int _threadCount = 0;

        /// <summary>
        /// 线程是否结束计数锁
        /// </summary>
        private static readonly Object _lockThreadCount = new object();

        /// <summary>
        /// 等待计数锁
        /// </summary>
        private static readonly Object _lockobj = new object();

        /// <summary>
        /// 休眠锁
        /// </summary>
        private static readonly Object _lockCount = new object();
        #endregion

        /// <summary>
        /// 获取非本地待发货订单
        /// </summary>
        /// <returns></returns>
        public IList<string> GetWaiDeliveryOrders()
        {
            // Waits while another GetOrderState run holds _isRunNow, pumping UI messages every 200
            // ms. A second caller therefore waits for the running pass to finish before starting
            // its own.
            while (_isRunNow)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
            // _isStop is cleared before the run because UpdateOrderState sets it after an API
            // error. It stays set until the next caller resets it here or in UpdateOrderStatus.
            _isStop = false;
            GetOrderState();
            // Returns the list the worker threads filled. A later GetOrderState call replaces the
            // field with a new list instead of changing this one.
            return _orderCodeList;
        }

        /// <summary>
        /// 修改订单为不是本地待发货
        /// </summary>
        public void UpdateOrderStatus()
        {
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
                    // Codes the workers collected (platform status 2 or 3) go to
                    // UpdateBillOrderStatusByOrderCode, and an empty list skips the DAO call.
                    // Exceptions from anywhere in this path, GetOrderState included, are logged
                    // and swallowed.
                    _dao.UpdateBillOrderStatusByOrderCode(_orderCodeList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 获取快递公司列表状态信息
        /// </summary>
        private void GetOrderState()
        {
            // _isRunNow is raised before any work and lowered in finally, so the waiting loops in
            // GetWaiDeliveryOrders and UpdateOrderStatus are released even when the DAO call or a
            // thread start throws.
            _isRunNow = true;
            try
            {
            _isWait = false;
            _waitCount = 0;
            // Pending codes come back keyed by shop id. _orderCodeList is replaced with an empty
            // list before any worker starts, so the workers only add to the new list.
            IDictionary<int, IList<string>> orderCodeList = _dao.GetWaiDeliveryOrders();
            _orderCodeList = new List<string>();
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                foreach (int shopId in orderCodeList.Keys)
                {
                    List<EventWaitHandle> waits = new List<EventWaitHandle>();
                    if (orderCodeList[shopId] != null && orderCodeList[shopId].Count > 0)
                    {
                        // A shop with more than 3 codes is dealt round-robin into three lists by
                        // index modulo 3. Example with 7 codes: list1 gets indexes 0, 3 and 6,
                        // list2 gets 1 and 4, and list3 gets 2 and 5. Each non-empty list gets its
                        // own thread and ManualResetEvent.
                        if (orderCodeList[shopId].Count > 3)
                        {
                            IList<string> list1 = new List<string>();
                            IList<string> list2 = new List<string>();
                            IList<string> list3 = new List<string>();

                            for (int i = 0; i < orderCodeList[shopId].Count; i++)
                            {
                                if (i % 3 == 0)
                                {
                                    list1.Add(orderCodeList[shopId][i]);
                                }
                                else if (i % 3 == 1)
                                {
                                    list2.Add(orderCodeList[shopId][i]);
                                }
                                else
                                {
                                    list3.Add(orderCodeList[shopId][i]);
                                }
                            }

                            if (list1.Count > 0)
                            {
                                // Each thread receives a one-entry dictionary that pairs its event
                                // with a one-entry map from shop id to codes. StartCheckThread
                                // sets that event when it is done, and WaitAllThreadListClose
                                // waits for exactly these events.
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> info1 = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent event1 = new ManualResetEvent(false);
                                waits.Add(event1);
                                Thread t1 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                // The workers are background threads, so they do not keep the
                                // process alive if the application exits during a check.
                                t1.IsBackground = true;

                                IDictionary<int, IList<string>> dic1 = new Dictionary<int, IList<string>>();
                                dic1.Add(shopId, list1);
                                info1.Add(event1, dic1);
                                t1.Start(info1);
                            }
                            if (list2.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> info2 = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent event2 = new ManualResetEvent(false);
                                waits.Add(event2);
                                Thread t2 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                t2.IsBackground = true;

                                IDictionary<int, IList<string>> dic2 = new Dictionary<int, IList<string>>();
                                dic2.Add(shopId, list2);
                                info2.Add(event2, dic2);
                                t2.Start(info2);
                            }
                            if (list3.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> info3 = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent event3 = new ManualResetEvent(false);
                                waits.Add(event3);
                                Thread t3 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                t3.IsBackground = true;

                                IDictionary<int, IList<string>> dic3 = new Dictionary<int, IList<string>>();
                                dic3.Add(shopId, list3);
                                info3.Add(event3, dic3);
                                t3.Start(info3);
                            }
                        }
                        else
                        {
                            // A shop with three codes or fewer is handled by a single thread that
                            // gets the shop's list as is.
                            Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> info = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                            ManualResetEvent event1 = new ManualResetEvent(false);
                            waits.Add(event1);
                            Thread t1 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                            t1.IsBackground = true;

                            IDictionary<int, IList<string>> dic1 = new Dictionary<int, IList<string>>();
                            dic1.Add(shopId, orderCodeList[shopId]);
                            info.Add(event1, dic1);
                            t1.Start(info);
                        }
                        // Shops are processed one after another: the next shop's threads start
                        // only after every event of this shop has been set.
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
        /// 开始检查线程的订单状态
        /// </summary>
        /// <param name="obj">传递过来的数据</param>
        public void StartCheckThread(object obj)
        {
            try
            {
                // The argument must be the event-to-shop dictionary built in GetOrderState; any
                // other object makes dicEvent null, and the outer catch then ends the thread.
                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> dicEvent = obj as Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>;
                foreach (var Event in dicEvent.Keys)
                {
                    try
                    {
                        // list maps the shop id to this thread's share of the codes.
                        var list = dicEvent[Event];
                        IList<string> orderCode = new List<string>();
                        Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                        StringBuilder sb = new StringBuilder();
                        // m and key are declared once per event, so all shops in one dictionary
                        // would share the count. GetOrderState always passes exactly one shop per
                        // dictionary.
                        int m = 0;
                        int key = 1;
                        if (list != null && list.Count > 0)
                        {
                            foreach (int shopId in list.Keys)
                            {
                                orderCode = list[shopId];
                                if (orderCode != null && orderCode.Count > 0)
                                {
                                    #region 每30个订单拼一个
                                    foreach (var order in orderCode)
                                    {
                                        m++;
                                        if (!string.IsNullOrEmpty(order))
                                        {
                                            sb.Append(order + ",");
                                        }
                                        // Codes are batched 30 at a time with the same counting as
                                        // in GetAfterSaleOrders, including the extra empty batch
                                        // when the count is a multiple of 30.
                                        if (m % 30 == 0)
                                        {
                                            if (dicCodes.ContainsKey(key))
                                            {
                                                key++;
                                            }
                                            dicCodes.Add(key, sb.ToString().Trim(','));
                                            sb = new StringBuilder();
                                        }
                                        if (m == orderCode.Count)
                                        {
                                            if (dicCodes.ContainsKey(key))
                                            {
                                                key++;
                                            }
                                            dicCodes.Add(key, sb.ToString().Trim(','));
                                        }
                                    }
                                    #endregion
                                    if (dicCodes != null && dicCodes.Count > 0)
                                    {
                                        // Passes the shared _orderCodeList by ref.
                                        // UpdateOrderState adds to it under the static _object
                                        // lock, which lets the threads of one shop write to it at
                                        // the same time.
                                        UpdateOrderState(dicCodes, ref this._orderCodeList, shopId);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    { 
                    }

                    // The event is set after the shop's batches finish, whether they succeeded or
                    // threw, because the inner catch swallows every exception. GetOrderState's
                    // wait relies on every event being set.
                    Event.Set();
                }
            }
            catch (Exception) { }
            finally { Thread.CurrentThread.Abort(); }
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="dicStr"></param>
        /// <returns></returns>
        private void UpdateOrderState(Dictionary<int, string> dicStr, ref IList<string> orderUpdateList, int shopId)
        {
            // Sends each batch as a GetOrderStatus query through SetWaitDown. The Order_Sn of
            // every order reported in status 2 or 3 is added to orderUpdateList, skipping codes
            // already present.
            if (dicStr != null && dicStr.Count > 0)
            {
                foreach (var item in dicStr.Keys)
                {
                    try
                    {
                        // _isStop is checked before each batch, so once any thread meets an API
                        // error, every thread of the run stops at its next batch.
                        if (_isStop)
                        {
                            return;
                        }
                        var ids = dicStr[item];
                        var Request = new GetOrderStatusRequest();
                        Request.orderSNs = ids;
                        // SetWaitDown blocks this worker during a rate-limit pause. Because
                        // _lockCount is static, workers of every shop and instance queue behind
                        // the same sleeping thread.
                        var afterSaleResponseIsDelivery = SetWaitDown(Request, shopId, 6) as GetOrderStatusResponse;
                        if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.Response != null && afterSaleResponseIsDelivery.Response.OrderStatusList != null && afterSaleResponseIsDelivery.Response.OrderStatusList.Count > 0)
                        {
                            foreach (var Pddorder in afterSaleResponseIsDelivery.Response.OrderStatusList)
                            {
                                if (DataConvert.ToInt(Pddorder.Order_Status) == 3 || DataConvert.ToInt(Pddorder.Order_Status) == 2)
                                {
                                    lock (_object)
                                    {
                                        // The Contains check and the Add happen inside one lock on
                                        // _object, so two threads cannot both add the same code
                                        // between the check and the add.
                                        if (!orderUpdateList.Contains(Pddorder.Order_Sn))
                                        {
                                            orderUpdateList.Add(Pddorder.Order_Sn);//已发货的订单Code      
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (afterSaleResponseIsDelivery != null && afterSaleResponseIsDelivery.errorResponse != null && !string.IsNullOrEmpty(afterSaleResponseIsDelivery.errorResponse.error_msg))
                            {
                                Log.WriteLog("获取售后状态出错，原因：" + afterSaleResponseIsDelivery.errorResponse.error_msg);
                                // An error message from the platform sets _isStop and ends this
                                // thread's batches. Rate-limit replies never reach this point,
                                // because SetWaitDown keeps retrying until it gets a different
                                // reply.
                                lock (_lockobj)
                                {
                                    _isStop = true;
                                }
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    { 
                        // An exception ends only this thread's remaining batches and does not set
                        // _isStop.
                        Log.WriteLog(ex);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 根据请求的订单号批量获取订单列表
        /// </summary>
        /// <param name="request">订单Request</param>
        /// <param name="type">1单个订单,2批量，3增量拉单</param>
        /// <returns>返回订单</returns>
        private PDDResponse SetWaitDown(object request, int shopId, int type)
        {
            // requestTime is taken before the call, so the rate-limit check below can tell whether
            // this request was sent before or after the latest pause ended.
            DateTime requestTime = DateTime.Now;
            PDDResponse response = null;
            try
            {
                // type selects the ToolServer.PDD.NewOrder call, and the request is cast with as
                // to the matching request type. A type outside 1 to 9 leaves response null, so
                // null is returned. The methods here use only types 5 and 6.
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
                // Only error messages containing one of the two frequency phrases lead to waiting.
                // Every other error response is returned to the caller unchanged.
                if (response.errorResponse != null)//未返回结果
                {
                    string msg = response.errorResponse.error_msg;

                    if (msg.Contains("请调整调用频率") || msg.Contains("调用过于频繁"))
                    {
                        // _waitCount tracks how many threads are inside the wait path. A
                        // successful reply clears _isWait only when no thread is waiting.
                        lock (_lockobj)
                        {
                            _waitCount++;//等待线程增加
                        }

                        // The first rate-limited thread to take _lockCount sleeps 60 seconds while
                        // holding it, so the other rate-limited threads queue on the lock. When
                        // they get it, _isWait is true and their requestTime is earlier than the
                        // new _waitEndTime, so they skip the sleep and retry. Example: threads A
                        // and B both fail at second 0. A sleeps until second 60, and B then
                        // enters, sees that its request predates the end of that pause, and
                        // retries at once.
                        lock (_lockCount)
                        {
                            if (!_isWait || requestTime >= _waitEndTime)
                            {
                                _isWait = true;
                                Log.WriteLog("执行休眠");
                                Application.DoEvents();
                                Thread.Sleep(60000);//如果pdd说频率太快  
                                Log.WriteLog("执行休眠结束");
                                _waitEndTime = DateTime.Now;
                            }
                        }
                        lock (_lockobj)
                        {
                            _waitCount--;
                        }
                        // The retry is recursive with the same request, shop and type and has no
                        // retry limit. The method returns whatever the retried call returns.
                        response = this.SetWaitDown(request, shopId, type);
                    }
                }
                else
                {
                    // After a successful reply with no thread waiting, _isWait is cleared, so the
                    // next rate-limit reply starts a fresh pause.
                    if (_waitCount == 0)
                    {
                        _isWait = false;//不等了
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the API call are logged and swallowed, and the method then
                // returns null or the last response it obtained.
                Log.WriteLog("请求接口出错，原因:" + ex);
            }
            return response;
        }

        /// <summary>
        /// 等待线程全部请求完毕
        /// </summary>
        /// <param name="list"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into groups
            // of 64 that are waited on one after another.
            Dictionary<int, List<EventWaitHandle>> dicEventWaits = new Dictionary<int, List<EventWaitHandle>>();
            if (waits != null && waits.Count > 0)
            {
                if ((waits.Count / 64) > 0)
                {
                    #region 分组
                    // Example with 130 handles: row is 2, groups 0 and 1 hold handles 0-63 and
                    // 64-127, and left is 2. The remainder group holding handles 128 and 129 is
                    // stored under key 3, which is row + 1.
                    int row = waits.Count / 64;
                    int left = 0;
                    for (int i = 0; i < row; i++)
                    {
                        List<EventWaitHandle> eves = new List<EventWaitHandle>();
                        int num = 0;
                        for (int j = i * 64; j < (i + 1) * 64; j++)
                        {
                            eves.Add(waits[j]);
                            num++;
                        }
                        dicEventWaits.Add(i, eves);
                    }
                    // left counts the handles after the last full group of 64. For an exact
                    // multiple of 64 it stays 0, and no remainder group is added.
                    if (waits.Count % 64 > 0)
                    {
                        left = waits.Count - row * 64;
                    }
                    if (left > 0)
                    {
                        List<EventWaitHandle> eves = new List<EventWaitHandle>();
                        int num = 0;
                        for (int j = 0; j < left; j++)
                        {
                            eves.Add(waits[row * 64 + j]);
                            num++;
                        }
                        dicEventWaits.Add(row + 1, eves);
                    }
                    #endregion

                    // Groups are waited on in dictionary order. Each WaitAll blocks until every
                    // event in its group is set, with no timeout.
                    foreach (var wit in dicEventWaits)
                    {
                        if (wit.Value.Count > 0)
                        {
                            var eves = wit.Value.ToArray();
                            WaitHandle.WaitAll(eves);//等待线程全部结束
                        }
                    }
                }
                else
                {
                    // With 64 handles or fewer, a single WaitAll call covers them all and blocks
                    // the current thread with no timeout.
                    var eves = waits.ToArray();
                    WaitHandle.WaitAll(eves);//等待线程全部结束
                }
            }
        }

        /// <summary>
        /// 删除开点不在的订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 快递判断
        /// </summary>
        public Dictionary<int, List<string>> GetDeliveryOrdersExpressMessage()
        {
            Dictionary<int, List<string>> list = new Dictionary<int, List<string>>();
            // Three thresholds for the express search are read from user config under
            // AppConfig/PDDExpressSearch. DataConvert.ToInt turns each one into an int, and an
            // empty string is the default when a key is missing.
            int noExpress = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoExpressTime", ""));
            int noReceive = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoReceiveTime", ""));
            int noChange = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDExpressSearch", "NoChangeTime", ""));
            string mes = string.Empty;
            int totalCount = 0;
            // Page 1 is read first so the DAO can report totalCount through the ref parameter.
            // This method passes false as the third argument, while GetDeliveryOrdersExpressCheck
            // passes true.
            var waiList = _dao.GetOrderList(1, ref totalCount, false);
            int totalPage = 0;
            if (totalCount > 0)
            {
                // Pages hold 10000 orders. Example: totalCount 25000 gives 2 full pages plus a
                // remainder, so totalPage is 3. Page 1 reuses the list already read.
                totalPage = totalCount / 10000;
                if (totalCount % 10000 > 0)
                {
                    totalPage++;
                }
                for (int i = 1; i <= totalPage; i++)
                {
                    if (i >= 2)
                    { 
                        waiList = _dao.GetOrderList(i, ref totalCount, false);
                    }
                    // IsTurn is set on the search service before each page and cleared once after
                    // the loop. A totalCount of zero skips the loop but still clears it.
                    _billOrderExpressSearchService.IsTurn = true;
                    var queryResultList = _billOrderExpressSearchService.SearchExpressMessage(waiList, noExpress, noReceive, noChange, ref mes);
                    // mes is passed by ref and never reset, so once any page reports a message,
                    // that page and every later page contribute nothing.
                    if (queryResultList != null && queryResultList.Count > 0 && string.IsNullOrEmpty(mes))
                    {
                        foreach (var result in queryResultList)
                        {
                            //未发货
                            if (result.ExpressUnusualState == 1)
                            {
                                // Results are grouped under dictionary keys 1, 2 and 3 by their
                                // ExpressUnusualState, and each code is kept once per key. Other
                                // state values are not returned, and a key exists only when it
                                // holds at least one code.
                                if (!list.ContainsKey(1))
                                {
                                    list[1] = new List<string> { result.Ordercode };
                                }
                                else if (!list[1].Contains(result.Ordercode))
                                {
                                    list[1].Add(result.Ordercode);
                                }
                            }
                            //未揽件
                            if (result.ExpressUnusualState == 2)
                            {
                                if (!list.ContainsKey(2))
                                {
                                    list[2] = new List<string> { result.Ordercode };
                                }
                                else if (!list[2].Contains(result.Ordercode))
                                {
                                    list[2].Add(result.Ordercode);
                                }
                            }
                            //长时间未变更
                            if (result.ExpressUnusualState == 3)
                            {
                                if (!list.ContainsKey(3))
                                {
                                    list[3] = new List<string> { result.Ordercode };
                                }
                                else if (!list[3].Contains(result.Ordercode))
                                {
                                    list[3].Add(result.Ordercode);
                                }
                            }
                        }
                    }
                }
            }
            _billOrderExpressSearchService.IsTurn = false;
            return list;
        }

        /// <summary>
        /// 物流核查
        /// </summary>
        /// <returns></returns>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            IList<string> list = new List<string>();
            string mes = string.Empty;
            int totalCount = 0;
            // Uses the same 10000-per-page loop as GetDeliveryOrdersExpressMessage, with true as
            // the DAO's third argument.
            var waiList = _dao.GetOrderList(1, ref totalCount, true);
            int totalPage = 0;
            if (totalCount > 0)
            {
                totalPage = totalCount / 10000;
                if (totalCount % 10000 > 0)
                {
                    totalPage++;
                }
                for (int i = 1; i <= totalPage; i++)
                {
                    if (i >= 2)
                    {
                        waiList = _dao.GetOrderList(i, ref totalCount, true);
                    }
                    _billOrderExpressCheckService.IsTurn = true;
                    // After UpdateLogisticsMessage runs on a page, every order of that page with
                    // ExpressState above -1 is collected once by its code. As in
                    // GetDeliveryOrdersExpressMessage, a non-empty mes skips this page and all
                    // later ones.
                    var result = _billOrderExpressCheckService.UpdateLogisticsMessage(waiList, ref mes);
                    if (waiList != null && waiList.Count > 0 && string.IsNullOrEmpty(mes))
                    {
                        foreach (Bill_order order in waiList)
                        {
                            if (order.ExpressState > -1 && !list.Contains(order.Ordercode))
                            {
                                list.Add(order.Ordercode);
                            }
                        }
                    }
                }
            }
            _billOrderExpressCheckService.IsTurn = false;
            return list;
        }

        /// <summary>
        /// 售后判断
        /// </summary>
        public IList<string> GetAfterSaleOrdersCode()
        {
            // Replaces _afterSaleCodeList before any thread starts. The after-sale threads add to
            // this new list, and it is returned once every shop's threads have finished.
            _afterSaleCodeList = new List<string>();
            IDictionary<int, IList<string>> orderCodeList = _dao.GetWaiDeliveryOrders();
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                foreach (int shopId in orderCodeList.Keys)
                {
                    IList<string> orderCode = orderCodeList[shopId];
                    if (orderCode != null && orderCode.Count > 0)
                    {
                        int m = 0;
                        int key = 1;
                        StringBuilder sb = new StringBuilder();
                        Dictionary<int, string> dicCodes = new Dictionary<int, string>();
                        #region 每30个订单拼一个
                        // Applies the same 30-code batching as GetAfterSaleOrders to the plain
                        // code strings from GetWaiDeliveryOrders.
                        foreach (var order in orderCode)
                        {
                            m++;
                            if (!string.IsNullOrEmpty(order))
                            {
                                sb.Append(order + ",");
                            }
                            if (m % 30 == 0)
                            {
                                if (dicCodes.ContainsKey(key))
                                {
                                    key++;
                                }
                                dicCodes.Add(key, sb.ToString().Trim(','));
                                sb = new StringBuilder();
                            }
                            if (m == orderCode.Count)
                            {
                                if (dicCodes.ContainsKey(key))
                                {
                                    key++;
                                }
                                dicCodes.Add(key, sb.ToString().Trim(','));
                            }
                        }
                        #endregion
                        foreach (var keys in dicCodes.Keys)
                        {
                            // _threadCount is raised only after Start, and a new thread starts
                            // while the count is 3 or less, so at most four threads counted here
                            // run at once. The counter is static, so threads started by other
                            // instances count against the same limit.
                            while (_threadCount > 3)
                            {
                                Application.DoEvents();
                                Thread.Sleep(50);
                            }
                            Dictionary<int, string> sendData = new Dictionary<int, string>();
                            sendData.Add(shopId, dicCodes[keys]);
                            Thread thr = new Thread(StartAfterSaleOrderCheck);
                            thr.IsBackground = true;
                            thr.Start(sendData);
                            lock (_lockThreadCount)
                            {
                                _threadCount++;
                            }
                        }
                        // Waits, pumping UI messages, until every thread counted in _threadCount
                        // has finished before moving on to the next shop.
                        while (_threadCount > 0)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }
                }
            }
            // Codes of batches whose thread failed are simply missing. The returned list is the
            // shared field, so the next call replaces it with a new list.
            return _afterSaleCodeList;
        }

        private void StartAfterSaleOrderCheck(object obj)
        {
            try
            {
                // Receives a one-entry map from shop id to a comma-joined batch and calls
                // CheckOrdersAfterSale directly, not through SetWaitDown. A rate-limit reply is
                // therefore neither waited out nor retried here.
                Dictionary<int, string> sendData = obj as Dictionary<int, string>;
                foreach (var item in sendData.Keys)
                {
                    var temp = sendData[item];
                    var Request = new CheckOrdersAfterSaleRequest();
                    Request.orderSNs = sendData[item];
                    var afterSaleResponse = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(Request, item);
                    if (afterSaleResponse != null && afterSaleResponse.Response != null && afterSaleResponse.Response.OrdersNs != null && afterSaleResponse.Response.OrdersNs.Count > 0)
                    {
                        foreach (var Pddorder in afterSaleResponse.Response.OrdersNs)
                        {
                            //添加编码
                            lock (_object)
                            {
                                // A reported code is kept only if it occurs in this batch text and
                                // is not yet listed. temp.Contains is a substring test on the
                                // joined string, not a comparison against each single code.
                                if (temp.Contains(Pddorder.OrderSn) && !_afterSaleCodeList.Contains(Pddorder.OrderSn))
                                {
                                    _afterSaleCodeList.Add(Pddorder.OrderSn);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // The counter is lowered in finally, so GetAfterSaleOrdersCode's wait loops are
                // released even after an exception.
                lock (_lockThreadCount)
                {
                    _threadCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取快递公司
        /// </summary>
        public List<Bean> GetCompanyIds()
        {
            string code = string.Empty;
            List<Bean> list = new List<Bean>();
            // Builds a drop-down list in three parts. First comes an entry with Value "-1" whose
            // label depends on whether any sorting strategy rows exist. Then comes one entry per
            // shipCompanyId row whose company is found. Last comes an entry with Value "-2" for
            // orders that have no strategy.
            var dataTable = _shipTemplateDao.GetCompanyIds();
            string defaultStr = string.Empty;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                defaultStr = "快递分拣策略查询";
            }
            else
            {
                defaultStr = "请先设置快递分拣策略";
            }
            Bean bean1 = new Bean();
            bean1.Name = defaultStr;
            bean1.Value = "-1";
            list.Add(bean1);
            // A null table still yields the two fixed entries.
            if (dataTable != null)
            foreach (DataRow dr in dataTable.Rows)
            {
                code = string.Empty;
                Sys_shipCompany com = null;
                // Rows whose shipCompanyId matches no known company, or whose company has an empty
                // name, are left out. A shipCompanyId repeated in the table appears twice.
                com = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (com != null)
                {
                    code = com.Name;
                }
                if (!string.IsNullOrEmpty(code))
                {
                    Bean bean = new Bean();
                    bean.Name = code;
                    bean.Value = dr["shipCompanyId"].ToString();
                    list.Add(bean);
                }
            }
            Bean bean2 = new Bean();
            bean2.Name = "未设置策略订单";
            bean2.Value = "-2";
            list.Add(bean2);
            return list;
        }

        /// <summary>
        /// 获取省市区快递策略
        /// </summary>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 更新订单快递公司ID
        /// </summary>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 得到所有绑定的店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShopNew()
        {
            // Unlike GetShop, system id 9 is requested and no leading entry is added.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 9 });
        }

        /// <summary>
        /// 获取京东赊销单号
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_JDWaybill GetWaybillCode(string orderCode)
        {
            return _JDWaybillDao.GetWaybillCode(orderCode);
        }

        /// <summary>
        /// 保存获取京东赊销单号
        /// </summary>
        /// <param name="jdWaybill"></param>
        /// <returns></returns>
        public void InsertOrUpdate(Bill_JDWaybill jdWaybill)
        {
            _JDWaybillDao.InsertOrUpdate(jdWaybill);
        }

        /// <summary>
        /// 删除之前的获取京东赊销单号记录
        /// </summary>
        /// <param name="jdWaybill"></param>
        /// <returns></returns>
        public void DeleteCount(string time)
        {
            _JDWaybillDao.DeleteCount(time);
        }
        #region 充值相关
        /// <summary>
        /// 获取快递单号使用记录
        /// </summary>
        /// <param name="orderCode">订单编码</param>
        /// <param name="waybillCode">订单编码</param>
        /// <param name="printType">打印类型</param>
        /// <returns></returns>
        /// 时间：2018-03-22
        public Bill_SplitRecord GetSplitRecord(string orderCode,string waybillCode,string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 获取快递单号使用记录
        /// </summary>
        /// <param name="orderCode">订单编码</param>
        /// 时间：2018-03-22
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 删除超期的面单使用记录
        /// </summary>
        /// <param name="orderCode">订单编码</param>
        /// 时间：2018-03-23
        public void DeleteSplitRecordAll()
        {
            _dao.DeleteSplitRecordAll();
        }


        /// <summary>
        /// 获取灰色订单/订单可打印状态
        /// </summary>
        /// <returns></returns>
        /// 时间：2018-08-27
        public bool GetPddUsCaiNiao()
        {
            // Returns true as soon as any group of shop user ids gets a "true" or an empty answer
            // from the remote handler. False means no shops, every group answered otherwise, or an
            // exception occurred.
            bool result = false;
            int downCount = 0;
            int[] shopSysIdList = { 26 };
            Dictionary<int, List<string>> dicUserName = new Dictionary<int, List<string>>();
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(shopSysIdList);
            try
            {
                if (shopList != null)
                {
                    // Shops of system id 26 are split into groups of 10 by position, since
                    // downCount rises at every multiple of 10 after 0. Example with 23 shops:
                    // indexes 0-9 go to group 0, 10-19 to group 1, and 20-22 to group 2. Shops
                    // with UserId 0 are skipped, so a group can end up missing. Both branches add
                    // in the same way and differ only in raising downCount.
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        if (i != 0 && i % 10 == 0)
                        {
                            downCount++;
                            if (shopList[i].UserId != 0)
                            {
                                if (dicUserName.ContainsKey(downCount))
                                {
                                    dicUserName[downCount].Add(DataConvert.ToString(shopList[i].UserId));
                                }
                                else
                                {
                                    List<string> list = new List<string>();
                                    list.Add(DataConvert.ToString(shopList[i].UserId));
                                    dicUserName.Add(downCount, list);
                                }
                            }
                        }
                        else
                        {
                            if (shopList[i].UserId != 0)
                            {
                                if (dicUserName.ContainsKey(downCount))
                                {
                                    dicUserName[downCount].Add(DataConvert.ToString(shopList[i].UserId));
                                }
                                else
                                {
                                    List<string> list = new List<string>();
                                    list.Add(DataConvert.ToString(shopList[i].UserId));
                                    dicUserName.Add(downCount, list);
                                }
                            }
                        }
                    }
                    if (dicUserName != null && dicUserName.Count > 0)
                    {
                        foreach (var item in dicUserName.Keys)
                        {
                            string strUserName = string.Empty;
                            if (dicUserName[item] != null && dicUserName[item].Count > 0)
                            {
                                foreach (var ai in dicUserName[item])
                                {
                                    // The group's ids are joined with commas and sent as one query
                                    // through GetDzmdApiInfo.doGet, and the reply is compared in
                                    // lower case.
                                    strUserName = strUserName + ai + ",";
                                }
                            }
                            if (!string.IsNullOrEmpty(strUserName))
                            {
                                strUserName = strUserName.Trim(',');
                                string strJson = GetDzmdApiInfo.doGet("http://pdd.service.example/api/PDDDzmdBlackHandler.ashx?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=USECN&PddLoginName=" + strUserName);
                                strJson = strJson.ToLower();
                                // An empty reply counts as true, the same as "true". Any reply
                                // other than "false" is logged and checking moves on to the next
                                // group.
                                if (strJson == "true" || string.IsNullOrEmpty(strJson))
                                {
                                    result = true;
                                    break;
                                }
                                else if (strJson != "false")
                                {
                                    Log.WriteLog("查询使用失败：" + strJson);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 取消售后订单（灰度处理）
        /// </summary>
        /// <param name="refundOrder"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        /// 时间：2018-08-27
        public void SendGoodsCancel(IList<Bill_order> orderList)
        {
            try
            {
                // The cancel work runs on a background thread so the caller returns at once. Only
                // a failure to start the thread is logged here; exceptions inside SendCancel are
                // not caught by this method.
                Thread thr = new Thread(SendCancel);
                thr.IsBackground = true;
                thr.Start(orderList);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 取消售后订单（灰度处理）
        /// </summary>
        /// <param name="refundOrder"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        /// 时间：2018-08-27
        public void SendCancel(object orderList)
        {
            // Orders that already have a stored Bill_RefundOrder are cancelled first. The others
            // are remembered together with their shop ids, so their refund records can be looked
            // up again after GetRefundOrderList has been called for each shop.
            IList<Bill_order> param = orderList as IList<Bill_order>;
            IList<Bill_RefundOrder> list = new List<Bill_RefundOrder>();
            IList<Bill_order> noExistList = new List<Bill_order>();
            IList<int> shopIdList = new List<int>();
            foreach (var order in param)
            {
                // param is null when the argument is not an IList<Bill_order>, and the loop then
                // throws on the background thread. Each lookup goes through the DAO by Ordercode.
                Bill_RefundOrder refundOrder = _dao.GetRefundOrder(order.Ordercode);
                if (refundOrder != null)
                {
                    list.Add(refundOrder);
                }
                else
                {
                    noExistList.Add(order);
                }
                if (!shopIdList.Contains(order.Shopid))
                {
                    shopIdList.Add(order.Shopid);
                }
            }
            if (list.Count > 0)
            {
                foreach (var item in list)
                {
                    SendGoodsCancel(item, item.ShopId);
                }
            }
            // list.Count < param.Count means at least one order had no refund record. list is
            // cleared and refilled only from noExistList, so orders already cancelled above are
            // not sent twice.
            if (list.Count < param.Count)
            {
                foreach (var item in shopIdList)
                {
                    GetRefundOrderList(item);
                }
                list.Clear();
                foreach (var order in noExistList)
                {
                    Bill_RefundOrder refundOrder = _dao.GetRefundOrder(order.Ordercode);
                    if (refundOrder != null)
                    {
                        list.Add(refundOrder);
                    }
                }
                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        SendGoodsCancel(item, item.ShopId);
                    }
                }
            }
        }

        /// <summary>
        /// 获取取消的生单
        /// </summary>
        private void GetRefundOrderList(object shopId)
        {
        }

        /// <summary>
        /// 插入售后订单
        /// </summary>
        /// <param name="refundOrderList"></param>
        /// <returns></returns>
        /// 时间：2018-08-27
        public void InsertRefundOrder(IList<RefundIncrement> refundOrderList, int shopId)
        {
            // Stores a refund record only for an OrderSn that has none yet. Existing records are
            // left unchanged, so repeated increments neither duplicate nor update rows.
            foreach (var item in refundOrderList)
            {
                Bill_RefundOrder refundOrder = _dao.GetRefundOrder(item.OrderSn);
                if (refundOrder == null)
                {
                    refundOrder = new Bill_RefundOrder();
                    refundOrder.ShopId = shopId;
                    refundOrder.Ordercode = item.OrderSn;
                    refundOrder.RefundId = DataConvert.ToInt(item.Id);
                    refundOrder.RefundStatus = DataConvert.ToInt(item.AfterSalesStatus);
                    refundOrder.RefundType = item.AfterSalesType;
                    refundOrder.ConfirmTime = item.ConfirmTime;
                    refundOrder.RefundReason = item.AfterSaleReason;
                    // Some values land in columns named for other data: SpeedRefundStatus goes to
                    // SkuId, CreatedTime as yyyy-MM-dd HH:mm:ss text to OuterId, and UpdatedTime
                    // to OuterGoodsId. Code that reads these records must use the same mapping.
                    // The record's own CreatedTime is the local insert time.
                    refundOrder.SkuId = item.SpeedRefundStatus;
                    refundOrder.OuterId = item.CreatedTime.ToString("yyyy-MM-dd HH:mm:ss");
                    refundOrder.OuterGoodsId = item.UpdatedTime;
                    refundOrder.CreatedTime = DateTime.Now;
                    _dao.InsertRefundOrder(refundOrder);
                }
            }
        }

        /// <summary>
        /// 通知拼多多生单取消
        /// </summary>
        /// <param name="refundOrder"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        /// 时间：2018-08-27
        public bool SendGoodsCancel(Bill_RefundOrder refundOrder, int shopId)
        {
            string shopName = string.Empty;
            // The shop's Username is used only in the log texts. An unknown shop leaves it empty,
            // but the cancel request is still sent.
            Sys_shop shop = ToolServer.ShopData.GetShopById(DataConvert.ToInt(shopId));
            if (shop != null)
            {
                shopName = shop.Username;
            }

            SendGoodCancelRequest Request = new SendGoodCancelRequest();
            // The request parameter is JSON built by string concatenation, carrying tid, a fixed
            // status of SUCCESS and refund_id.
            Request.Param = "{\"tid\":\"" + refundOrder.Ordercode + "\",\"status\":\"SUCCESS\",\"refund_id\":\"" + refundOrder.RefundId.ToString() + "\"}";
            SendGoodCancelResponse sendGoodCancelResponse = ToolServer.PDD.NewOrder.SendGoodCancel(Request, shopId);
            // A null response or any errorResponse counts as failure and returns false. A non-null
            // response without errorResponse is reported as success. Every outcome is sent to
            // SaveCancelLog.
            if (sendGoodCancelResponse != null)
            {
                if (sendGoodCancelResponse.errorResponse != null)
                {
                    SaveCancelLog("取消店铺" + shopName + "的售后订单失败，原因：" + sendGoodCancelResponse.errorResponse.error_msg);
                    return false;
                }
            }
            else
            {
                SaveCancelLog("取消店铺" + shopName + "的售后订单失败");
                return false;
            }
            SaveCancelLog("取消店铺" + shopName + "的售后订单成功");
            return true;
        }

        /// <summary>
        /// 保存取消日志
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        /// 时间：2018-08-27
        public void SaveCancelLog(string info)
        {
            // The log text is sent to the remote handler as the Info query value of a GET request,
            // and the lower-cased reply is discarded.
            GetDzmdApiInfo.doGet("http://kd.service.example/PDDZLAuthHandler.ashx?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=SETLOG&Info=" + info).ToLower();
        }

        #endregion

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        /// 时间：2018-08-29
        public IList<DataDecrypt> DecryptBatch(string orderCode, string name, string phone, string address, int shopId)
        {
            // Sends name, phone and address as three DecryptData entries in one batch request, in
            // that order, all tagged with orderCode. Returns null, not an empty list, when the
            // response has no DataDecryptList.
            IList<DataDecrypt> list = null;
            IList<DecryptData> dataList = new List<DecryptData>();
            DecryptData data1 = new DecryptData();
            data1.DataTag = orderCode;
            data1.Encrypted_Data = name;
            dataList.Add(data1);
            DecryptData data2 = new DecryptData();
            data2.DataTag = orderCode;
            data2.Encrypted_Data = phone;
            dataList.Add(data2);
            DecryptData data3 = new DecryptData();
            data3.DataTag = orderCode;
            data3.Encrypted_Data = address;
            dataList.Add(data3);
            PddOpenDecryptBatchRequest Request = new PddOpenDecryptBatchRequest();
            Request.DataList = dataList;
            PddOpenDecryptBatchResponse response = ToolServer.PDD.NewOrder.PddOpenDecryptBatch(Request, shopId);
            if (response != null && response.Response != null && response.Response.DataDecryptList != null)
            {
                list = response.Response.DataDecryptList;
            }
            return list;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        /// 时间：2018-08-29
        public IList<DataDecrypt> DecryptBatchByList(IList<Bill_order> orderList)
        {
            // Every order is decrypted under the first non-zero Shopid found, so orderList is
            // expected to hold orders of a single shop.
            int shopId = 0;
            IList<DataDecrypt> list = new List<DataDecrypt>();
            IList<DecryptData> dataList = new List<DecryptData>();
            foreach (var order in orderList)
            {
                if (shopId == 0)
                {
                    shopId = order.Shopid;
                }
                DecryptData data1 = new DecryptData();
                data1.DataTag = order.Ordercode;
                data1.Encrypted_Data = order.EncryptReceiverName;
                dataList.Add(data1);
                DecryptData data2 = new DecryptData();
                data2.DataTag = order.Ordercode;
                data2.Encrypted_Data = order.EncryptReceiverPhone;
                dataList.Add(data2);
                DecryptData data3 = new DecryptData();
                data3.DataTag = order.Ordercode;
                data3.Encrypted_Data = order.EncryptReceiverAddress;
                dataList.Add(data3);
            }

            // Each order adds three entries, which are sent in blocks of 100. Example: 40 orders
            // give 120 entries, sent as blocks of 100 and 20. Decrypted items are appended in
            // reply order. A block with no DataDecryptList adds nothing, and the other blocks
            // still run. An empty orderList still sends one request with an empty list and shop id
            // 0.
            foreach (var item in GetBlockList(dataList, 100))
            {
                PddOpenDecryptBatchRequest Request = new PddOpenDecryptBatchRequest();
                Request.DataList = item;
                PddOpenDecryptBatchResponse response = ToolServer.PDD.NewOrder.PddOpenDecryptBatch(Request, shopId);
                if (response != null && response.Response != null && response.Response.DataDecryptList != null)
                {
                    for (int i = 0; i < response.Response.DataDecryptList.Count; i++)
                    {
                        list.Add(response.Response.DataDecryptList[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 数据列表按设置指定长度拆分出二维列表
        /// </summary>
        /// <param name="list">数据列表</param>
        /// <param name="blockSize">数据拆分长度,最小不能小于20</param>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // blockSize is raised to 20 if it is smaller. When the list fits in one block, the
            // same list instance is returned as the only block.
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }
            IList<IList<T>> blockList = new List<IList<T>>();
            List<T> tempList = new List<T>();
            foreach (T item in list)
            {
                tempList.Add(item);
                // Block boundaries come from IndexOf, the first position equal to the item.
                // Example: 250 items with blockSize 100 give blocks of 100, 100 and 50. The
                // current block closes at indexes 99 and 199, and the rest is added at index 249.
                // With exactly 200 items, the last block closes at index 199 and no empty block
                // follows.
                int index = list.IndexOf(item);
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if (tempList.Count > 0)
                    {
                        blockList.Add(tempList);
                    }
                    tempList = new List<T>();
                }
                if (index == list.Count - 1 && tempList.Count > 0)
                {
                    blockList.Add(tempList);
                }
            }
            return blockList;
        }

        /// <summary>
        /// 加载监控数据
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <param name="pagesize">大小</param>
        /// <returns></returns>
        /// 时间：2018-09-10
        public IList<Bill_order> GetPromiseList(int pageindex, int pagesize)
        {
            return _dao.GetPromiseList(pageindex, pagesize);
        }

        /// <summary>
        /// 更新监控数据
        /// </summary>
        /// <param name="list">全部订单信息</param>
        /// <returns></returns>
        /// 时间：2018-09-10
        public void updatePromise(IList<Bill_order> list)
        {
            _dao.updatePromise(list);
        }

        /// <summary>
        /// 更新监控数据
        /// </summary>
        /// <param name="list">全部订单信息</param>
        /// <returns></returns>
        /// 时间：2018-09-10
        public void updatePromiseToSql(List<string> sqls)
        {
            // The SQL texts go unchanged to the DAO to run.
            _dao.updatePromiseToSql(sqls);
        }

        /// <summary>
        /// 更新打印索引
        /// </summary>
        /// <param name="orders"></param>
        public void CreatePrintIndex()
        {
            // Index creation is done entirely by _toolDao; this service adds nothing around the
            // call.
            _toolDao.InsertPrintIndexForBillOrder();
        }

        /// <summary>
        /// 更新物流索引
        /// </summary>
        /// <param name="orders"></param>
        /// 时间：2018-11-03
        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }

        /// <summary>
        /// 执行更新
        /// </summary>
        /// <param name="orders"></param>
        /// 时间：2018-11-03
        public void ExecuteToSql(string sql)
        {
            // The SQL text is passed unchanged to the DAO. Its content comes wholly from the
            // caller.
            _dao.ExecuteToSql(sql);
        }
    }
}
