/*
 * Serves the order-printing UI as a layer over the order DAO, the shared ToolServer data and
 * remote order and express services. Many methods forward straight to IOrderListDao,
 * IShipTemplateDao or IJDWaybillDao, or reshape ToolServer lists into Bean name/value pairs for
 * selection lists. The larger part refreshes order states: orders are grouped by shop, their codes
 * joined into comma-separated batches of up to 30, and each batch is sent to
 * ToolServer.MT.Order.OrderStatusGet, in some paths split over three background threads whose
 * results meet in the shared _orderCodeList. A refresh must finish before another starts, which
 * GetWaiDeliveryOrders and UpdateOrderStatus enforce by waiting on _isRunNow. Express checks page
 * through orders 10000 at a time and hand each page to the injected search and check services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using RALVENIX.request;
using RALVENIX.response;

namespace jalrero.MTOrderPrint.Service
{
    /// <summary>
    /// The refresh fields declared below are instance state shared by every status pass and every
    /// worker thread started on this instance, so their values carry from one call to the next.
    /// </summary>
    public class OrderListService : IOrderListService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Shop system id that filters the shop lists built by GetShop and GetPddUsCaiNiao.
        /// </summary>
        private const int ShopSysId = 49;
        /// <summary>
        /// Shop system id used only by GetShopNew.
        /// </summary>
        private const int NewShopSysId = 9;

        private IOrderListDao _dao;
        /// <summary>
        /// Replaced with a new list at the start of each GetOrderState pass and filled concurrently
        /// by worker threads through UpdateOrderState under the _object lock; callers read it only
        /// after the pass returns.
        /// </summary>
        private IList<string> _orderCodeList;//等待发货的订单号
        /// <summary>
        /// Replaced with an empty list each time GetAfterSaleOrdersCode starts, and returned from
        /// it.
        /// </summary>
        private IList<string> _afterSaleCodeList;//售后状态的订单列表
        private IBillOrderExpressSearchService _billOrderExpressSearchService;
        private IBillOrderExpressCheckService _billOrderExpressCheckService;
        private IShipTemplateDao _shipTemplateDao;
        private IJDWaybillDao _JDWaybillDao;
        private bool _isWait;
        private int _waitCount;
        /// <summary>
        /// Set by UpdateOrderState when a status request comes back unsuccessful, which makes every
        /// worker skip its remaining batches; GetWaiDeliveryOrders and UpdateOrderStatus clear it
        /// before starting a new pass.
        /// </summary>
        private bool _isStop;
        /// <summary>
        /// True while GetOrderState runs; its finally block clears it even when the pass throws, so
        /// callers waiting on it are released.
        /// </summary>
        private bool _isRunNow;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="billOrderExpressSearchService"></param>
        /// <param name="billOrderExpressCheckService">构造器依赖注入</param>
        /// <param name="shipTemplateDao"></param>
        public OrderListService(IOrderListDao dao, IBillOrderExpressSearchService billOrderExpressSearchService, IBillOrderExpressCheckService billOrderExpressCheckService, IShipTemplateDao shipTemplateDao,IJDWaybillDao JDWaybillDao)
        {
            _dao = dao;
            _billOrderExpressSearchService = billOrderExpressSearchService;
            _billOrderExpressCheckService = billOrderExpressCheckService;
            _shipTemplateDao = shipTemplateDao;
            _JDWaybillDao = JDWaybillDao;
        }

        /// <summary>
        /// 获取店铺集
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
        {
            // Only shops of the ShopSysId system are listed; Insert is applied directly to the
            // list ToolServer returns, so that call must not return null.
            IList<Renrafen.CommonUtil.BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { ShopSysId });
            // Prepends an entry with Value "0" so the first item of the list stands for every shop
            // rather than a real shop id.
            shopList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }
        /// <summary>
        /// 获取店铺集 --订单转化
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetAllShop()
        {
            // Returns every shop without a system filter, unlike GetShop and GetShopNew.
            return ToolServer.ShopData.GetShops();
        }


        /// <summary>
        /// 获取所有的系统快递公司(2012-11-09)
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Each ship company becomes a Bean whose Value is its Id as text and whose Name is its
            // Name; a null list from BaseData yields an empty list, never null.
            IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> expressList = new List<Bean>();
            if (companyList != null)
            {
                Bean companyItem = null;
                foreach(Renrafen.ToolBox.DbEntity.Sys_shipCompany item in companyList)
                {
                    companyItem = new Bean();
                    companyItem.Value = item.Id.ToString();
                    companyItem.Name = item.Name;
                    expressList.Add(companyItem);
                }               
            }
            return expressList;
        }

        /// <summary>
        /// 根据OrderId获取订单明细(2012-11-09)
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public jalrero.MTOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }
        /// <summary>
        /// 保存订单详细信息(2012-11-09)
        /// </summary>
        /// <param name="billOrder"></param>
        public jalrero.MTOrderPrint.DbEntity.Bill_order SaveOrderDetail(jalrero.MTOrderPrint.DbEntity.Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 根据物流单号获取订单集(2012-11-16)
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存商品简称(2012-12-09)
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(jalrero.MTOrderPrint.DbEntity.Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }        

        /// <summary>
        /// 保存商品明细
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(jalrero.MTOrderPrint.DbEntity.Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取订单列表列名和数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        public jalrero.MTOrderPrint.DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState,
            int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite, int shipCompnayId)
        {
            // Filtering, sorting and paging all happen in the DAO; the arguments, including unite
            // and shipCompnayId, pass through unchanged.
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum, unite, shipCompnayId);
        }

        /// <summary>
        /// 获取订单列表列名和数据在高级查询条件下
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // The whole advanced filter travels in one entity; this layer adds no checks of its
            // own.
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 放弃订单(将订单设为作废or自提)
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单(将已放弃的订单设为等待发货)
        /// </summary>
        /// <param name="codeList"></param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Provinces are the districts whose parent id is 0 within the given system; each
            // Bean's Value is the district Id as text, which is the provinceId
            // GetAllCityByProvinceId expects next.
            IList<Bean> districtList = new List<Bean>();
            Bean district = null;
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> provinceList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (provinceList != null)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_sysDistrict item in provinceList)
                {
                    district = new Bean();
                    district.Name = item.District;
                    district.Value = item.Id.ToString();
                    districtList.Add(district);
                }
            }
            return districtList;
        }

        /// <summary>
        /// 根据省份获取城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean city = null;
            // The same lookup one level down: the province id chosen from GetProvince is the
            // parent of its cities, and a null result gives an empty list.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> cList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (cList != null)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_sysDistrict item in cList)
                {
                    city = new Bean();
                    city.Name = item.District;
                    city.Value = item.Id.ToString();
                    cityList.Add(city);
                }
            }
            return cityList;
        }

        /// <summary>
        /// 根据城市获取区县
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtList = new List<Bean>();
            Bean district = null;
            // Third level of the chain: the city id from GetAllCityByProvinceId is the parent of
            // its districts; a null result again gives an empty list.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> dList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (dList != null)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_sysDistrict item in dList)
                {
                    district = new Bean();
                    district.Name = item.District;
                    district.Value = item.Id.ToString();
                    districtList.Add(district);
                }
            }

            return districtList;
        }

        /// <summary>
        /// 获取物流信息
        /// </summary>
        /// <param name="logistisctNo"></param>
        /// <param name="shipCompanyId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The tracking URL comes from system config, with a built-in default when the key is
            // absent; it ends with the type query parameter so the company code can be appended
            // directly.
            string expressFollowing = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company id or a blank configured URL returns an empty list without any
            // request, and message keeps whatever the caller passed in.
            if (shipCompany == null || string.IsNullOrEmpty(expressFollowing))
            {
                return new List<DeliveryDetails>();
            }
            // The company's Code becomes the type value and the tracking number becomes postid, so
            // company code C and number N give the base URL followed by C, then &postid=N.
            expressFollowing = expressFollowing + shipCompany.Code + "&postid=" + logistisctNo;

            // The request is synchronous and blocks the calling thread until the response arrives;
            // network errors from GetResponse are not caught here and reach the caller.
            HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(expressFollowing);
            //接受返回来的数据
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
            Stream s = wResp.GetResponseStream();
            // The body is decoded as UTF-8 whatever charset the response declares.
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("utf-8"));
            string all = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            s.Close();

            string htmlData = all;

            IList<DeliveryDetails> detailList = new List<DeliveryDetails>();
            // The whole body is treated as JSON; any status other than "ok" skips the details and
            // returns the empty list.
            PackageDeliveryInfo info = JsonConvert.DeserializeObject<PackageDeliveryInfo>(htmlData);
            if (info.message == "ok")
            {
                // message becomes "ok" only on this path, so callers can tell a successful but
                // empty trace from a refused query.
                message = info.message;
                foreach (object item in info.data)
                {
                    // Each element of data is deserialized again from its own JSON text, and only
                    // time, context and ftime are copied into a fresh DeliveryDetails, in the
                    // order the service returned them.
                    DeliveryDetails detail = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails detailTemp = new DeliveryDetails();
                    detailTemp.time = detail.time;
                    detailTemp.context = detail.context;
                    detailTemp.ftime = detail.ftime;
                    detailList.Add(detailTemp);
                }
            }
            return detailList;
        }

        public IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public IList<jalrero.MTOrderPrint.DbEntity.Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 设置发货单打印或物流单打印状态设置
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isPrinted"></param>
        /// <param name="isLogistisc"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }
        /// <summary>
        /// 设置发货状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <param name="isDelivery"></param>
        /// <returns></returns>
        public bool SetDeliveryState(IList<int> orderIdList, bool isDelivery)
        {
            return _dao.SetDeliveryState(orderIdList, isDelivery);
        }


        /// <summary>
        /// 获取指定ID的订单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public jalrero.MTOrderPrint.DbEntity.Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(jalrero.MTOrderPrint.DbEntity.Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 根据打印时间和打印序号获取订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取订单列表总页数
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(int shopId, int orderState,
            int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int unite, int shipCompnayId)
        {
            // Takes the same filters as GetOrderListColumnAndData apart from pageNum, and reports
            // the matching order total through orderCount alongside the page count it returns.
            return _dao.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out orderCount, unite, shipCompnayId);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);

        }

        /// <summary>
        /// 返回所有订单
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 返回店铺未发货订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder()
        {
            return _dao.GetNoActualDeliveryOrder();
        }

        /// <summary>
        /// 获取未发货的订单
        /// (2012-11-21)
        /// </summary>
        /// <returns></returns>
        public IList<string> GetNoDeliveryOrder()
        {
            return _dao.GetNoDeliveryOrder();
        }

        /// <summary>
        /// 通过订单信息的id获取订单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            IList<Bill_order> afterSaleList = new List<Bill_order>();

            Dictionary<int, IList<Bill_order>> waitOrders = new Dictionary<int, IList<Bill_order>>();

            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order item in orderList)
                {
                    //判断是否已经存在该状态订单
                    if (waitOrders.ContainsKey(item.Shopid))
                    {
                        waitOrders[item.Shopid].Add(item);
                    }
                    else
                    {
                        waitOrders.Add(item.Shopid, new List<Bill_order>() { item });
                    }
                }
                if (waitOrders != null && waitOrders.Count > 0)
                {
                    foreach (int item in waitOrders.Keys)
                    {
                        if (waitOrders[item] != null && waitOrders[item].Count > 0)
                        {
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();//将长度超过30的订单号拼接起来，并且长度不能超过30
                            //每个店铺循环一次
                            StringBuilder sbOrderCodes = new StringBuilder();
                            int count = 0, key = 1;

                            foreach (Bill_order billOrderItem in waitOrders[item])
                            {
                                count++;
                                if (!string.IsNullOrEmpty(billOrderItem.Ordercode))
                                {
                                    sbOrderCodes.Append(billOrderItem.Ordercode + ",");
                                }
                                if (count % 30 == 0)
                                {
                                    if (dicStr.ContainsKey(key))
                                    {
                                        key++;
                                    }

                                    dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                    sbOrderCodes = new StringBuilder();
                                }

                                if (count == waitOrders[item].Count) //数量已经少于30，一次性或者最后一次获取
                                {
                                    if (dicStr.ContainsKey(key))
                                    {
                                        key++;
                                    }

                                    dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                }
                            }
                        }
                    }
                }
            }

            return afterSaleList;
        }

        /// <summary>
        /// 获取每个订单的等待发货状态并返回
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public void GetOrderStatus(IList<Bill_order> orderList)
        {
            // The reassignment only changes the local parameter; what the caller sees is that
            // GetOrderStateIsDelevery sets State on the matching Bill_order objects inside the
            // list it was given.
            orderList = GetOrderStateIsDelevery(orderList);
        }
        /// <summary>
        /// 订单管理的总页数，历史订单的数量
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counters are filled by the DAO through ref; their incoming values are passed on
            // as they are.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 更新BillOrder
        /// </summary>
        /// <param name="orderList"></param>
        public void UpdateBillOrder(IList<Bill_order> orderList)
        {
            _dao.UpdateBillOrder(orderList);
        }
        /// <summary>
        /// 立即检查订单状态
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public bool OnCheckOrderStatus(IList<Bill_order> orderList)
        {
            // Queries remote status for the given orders; the returned list holds only the orders
            // whose State was changed, and only those are written back.
            IList<Bill_order> notSendOrders = GetOrderStateIsDelevery(orderList);
            if (notSendOrders != null && notSendOrders.Count > 0)
            {
                // The DAO receives the changed subset, not the full list, so orders without a
                // qualifying remote status keep their stored state.
                _dao.UpdateBillOrderStatus(notSendOrders);
                return true;
            }
            // false means no order qualified or every request failed; the two cases are not told
            // apart.
            return false;
        }
        /// <summary>
        /// 获取美团订单的订单状态
        /// </summary>
        /// <returns></returns>
        private IList<Bill_order> GetOrderStateIsDelevery(IList<Bill_order> orderList)
        {
            _waitCount = 0;
            _isWait = false;

            IList<Bill_order> orderUpdateList = new List<Bill_order>();

            // Orders are grouped by Shopid because each status request is made for one shop.
            Dictionary<int, IList<Bill_order>> waitOrders = new Dictionary<int, IList<Bill_order>>();

            if (orderList != null && orderList.Count > 0)
            {
                // Example: orders a, b from shop 3 and c from shop 7 give {3:[a,b], 7:[c]},
                // keeping the input order within each shop.
                foreach (Bill_order item in orderList)
                {
                    //判断是否已经存在该状态订单
                    if (waitOrders.ContainsKey(item.Shopid))
                    {
                        waitOrders[item.Shopid].Add(item);
                    }
                    else
                    {
                        waitOrders.Add(item.Shopid, new List<Bill_order>() { item });
                    }
                }
                if (waitOrders != null && waitOrders.Count > 0)
                {
                    foreach (int item in waitOrders.Keys)
                    {
                        if (waitOrders[item] != null && waitOrders[item].Count > 0)
                        {
                            // Per shop, dicStr maps a batch key to a comma-separated string of at
                            // most 30 order codes.
                            Dictionary<int, string> dicStr = new Dictionary<int, string>();//将长度超过30的订单号拼接起来，并且长度不能超过30
                            //每个店铺循环一次
                            StringBuilder sbOrderCodes = new StringBuilder();
                            // count counts every order of the shop, including those with an empty
                            // Ordercode, so a batch can hold fewer than 30 codes.
                            int count = 0, key = 1;

                            foreach (Bill_order billOrderItem in waitOrders[item])
                            {
                                count++;
                                if (!string.IsNullOrEmpty(billOrderItem.Ordercode))
                                {
                                    sbOrderCodes.Append(billOrderItem.Ordercode + ",");
                                }
                                // Every 30th order closes the current batch. With 65 orders: at
                                // 30, key 1 takes codes 1-30; at 60, key 1 is taken so key 2 takes
                                // 31-60; at 65, key 3 takes the last 5.
                                if (count % 30 == 0)
                                {
                                    if (dicStr.ContainsKey(key))
                                    {
                                        key++;
                                    }

                                    dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                    sbOrderCodes = new StringBuilder();
                                }

                                // The last order flushes whatever remains; bumping key first
                                // avoids a duplicate-key exception from Add when an earlier batch
                                // already used the current key.
                                if (count == waitOrders[item].Count) //数量已经少于30，一次性或者最后一次获取
                                {
                                    if (dicStr.ContainsKey(key))
                                    {
                                        key++;
                                    }

                                    // Trimming removes the trailing comma left by the append
                                    // above, so the request sees a plain comma-separated list.
                                    dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                }
                            }
                            if (dicStr != null && dicStr.Count > 0)
                            {
                                foreach (int itemKey in dicStr.Keys)
                                {
                                    try
                                    {
                                        string orders = dicStr[itemKey];
                                        OrderStatusGetRequest request = new OrderStatusGetRequest();

                                        request.OrderIds = orders;

                                        // One request per batch, made on behalf of shop item.
                                        OrderStatusGetResponse response = ToolServer.MT.Order.OrderStatusGet(request, item);
                                        if (response != null && response.OrderStatus != null && response.OrderStatus.Count > 0)
                                        {
                                            foreach (OrderStatusDomain mtorder in response.OrderStatus)
                                            {
                                                // Only remote ProcessStatus values 4, 5, 6 and 7
                                                // cause a local update; any other status leaves the
                                                // order untouched and out of the result.
                                                if (DataConvert.ToInt(mtorder.ProcessStatus) == 4 || DataConvert.ToInt(mtorder.ProcessStatus) == 5 || DataConvert.ToInt(mtorder.ProcessStatus) == 6 || DataConvert.ToInt(mtorder.ProcessStatus) == 7)
                                                {
                                                    // Matches the response back to the local order by
                                                    // Ordercode; the cast means orderList must be a
                                                    // List<Bill_order>, because any other IList makes
                                                    // this a call on null, and the catch below then ends
                                                    // this shop's remaining batches.
                                                    Bill_order billOrderEntity = (orderList as List<Bill_order>).Find((p) => { return p.Ordercode == mtorder.OrderId; });
                                                    if (billOrderEntity != null)
                                                    {
                                                        // Remote status is translated to the local State: 5
                                                        // becomes 2 and 4 becomes 1, while 6 and 7 are kept;
                                                        // a 5 already turned into 2 no longer matches the
                                                        // check for 4.
                                                        if (mtorder.ProcessStatus == "5")
                                                        {
                                                            mtorder.ProcessStatus = "2";
                                                        }
                                                        if (mtorder.ProcessStatus == "4")
                                                        {
                                                            mtorder.ProcessStatus = "1";
                                                        }
                                                        // A refund status of 1 or 2 overrides the mapping
                                                        // and marks the order as after-sale (5), so remote 4
                                                        // with refund 1 ends as State 5, not 1.
                                                        if (mtorder.RefundStatus == "1" || mtorder.RefundStatus == "2")
                                                        {
                                                            mtorder.ProcessStatus = "5"; //售后订单
                                                        }

                                                        // Changes the caller's object in place; that same
                                                        // object is what the returned list carries to the
                                                        // DAO.
                                                        billOrderEntity.State = DataConvert.ToInt(mtorder.ProcessStatus);
                                                        orderUpdateList.Add(billOrderEntity);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An empty response whose message is not SUCCESS is
                                            // logged and abandons this shop's remaining batches; a
                                            // null response, or SUCCESS with no statuses, just
                                            // moves on to the next batch.
                                            if (response != null && response.Message != "SUCCESS")
                                            {
                                                Log.WriteLog("获取订单状态出错");

                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Any exception is logged and also ends this shop's loop,
                                        // while the other shops are still queried.
                                        Log.WriteLog("获取订单状态出错，原因：" + e);
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }

            }
            return orderUpdateList;


        }
        /// <summary>
        /// 获取等待发货状态但未发货的订单列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetWaiDeliveryOrders()
        {
            //如果正在执行，等待结束
            while (_isRunNow)
            {
                // Waiting on the calling thread pumps Windows messages every 200 ms so the UI
                // keeps painting while the running pass finishes.
                Application.DoEvents();
                Thread.Sleep(200);
            }
            // Clears a stop left by a failed request in an earlier pass; without this the new pass
            // would skip every batch.
            _isStop = false;
            GetOrderState();
            // The list built by this pass: codes whose remote ProcessStatus was 5, each at most
            // once, in whatever order the workers added them.
            return _orderCodeList;
        }
        /// <summary>
        /// 更新订单发货状态
        /// </summary>
        public void UpdateOrderStatus()
        {
            try
            {
                // Same wait as GetWaiDeliveryOrders, so this pass never overlaps another one on
                // this instance.
                while (_isRunNow)
                {
                    Application.DoEvents();
                    Thread.Sleep(200);
                }
                _isStop = false;
                GetOrderState();
                // Only the codes collected by the pass go to the DAO; an empty result writes
                // nothing.
                if (_orderCodeList != null && _orderCodeList.Count > 0)
                {
                    _dao.UpdateBillOrderStatusByOrderCode(_orderCodeList);
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so callers cannot tell a failed update from
                // one with nothing to update.
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// 获取订单的状态
        /// </summary>
        private void GetOrderState()
        {
            // Set before the try so the finally below always pairs with it; other entry points
            // wait while this is true.
            _isRunNow = true;
            try
            {

            _isWait = false;
            _waitCount = 0;

            // The source is the DAO's waiting-delivery order codes grouped by shop id.
            IDictionary<int, IList<string>> orderDicList = _dao.GetWaiDeliveryOrders();
            // A new list for each pass; workers append to it through the ref parameter of
            // UpdateOrderState.
            _orderCodeList = new List<string>();
            if (orderDicList != null && orderDicList.Count > 0)
            {
                // Shops are processed one after another: the waits for one shop's workers complete
                // before the next shop starts, so at most three workers run at a time.
                foreach (int key in orderDicList.Keys)
                {

                    // A fresh list per shop, holding one ManualResetEvent per worker started for
                    // that shop.
                    List<EventWaitHandle> waits = new List<EventWaitHandle>();
                    if (orderDicList[key] != null && orderDicList[key].Count > 0)
                    {
                        //当大于3的时候分3个线程进行获取
                        if (orderDicList[key].Count > 3)
                        {
                            IList<string> orderList1 = new List<string>();
                            IList<string> orderList2 = new List<string>();
                            IList<string> orderList3 = new List<string>();
                            //将订单分别放到三个list中
                            for (int i = 0; i < orderDicList[key].Count; i++)
                            {
                                if (i % 3 == 0)
                                {
                                    orderList1.Add(orderDicList[key][i]);
                                }
                                else if (i % 3 == 1)
                                {
                                    orderList2.Add(orderDicList[key][i]);
                                }
                                else
                                {
                                    orderList3.Add(orderDicList[key][i]);
                                }
                            }
                            Thread thread1 = null;
                            Thread thread2 = null;
                            Thread thread3 = null;

                            if (orderList1.Count > 0)
                            {
                                // The thread argument maps the worker's reset event to {shop id:
                                // codes}; the worker sets that event when done, which is what
                                // WaitAllThreadListClose waits on.
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> parameters = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent resetEvent = new ManualResetEvent(false);
                                waits.Add(resetEvent);
                                //第一个线程
                                thread1 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                // Background threads do not keep the process alive if the
                                // application exits during a pass.
                                thread1.IsBackground = true;
                                Dictionary<int, IList<string>> param = new Dictionary<int, IList<string>>();
                                param.Add(key, orderList1);
                                parameters.Add(resetEvent, param);
                                thread1.Start(parameters);
                            }
                            if (orderList2.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> parameters = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent resetEvent = new ManualResetEvent(false);
                                waits.Add(resetEvent);
                                //第二个线程
                                thread2 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                thread2.IsBackground = true;
                                Dictionary<int, IList<string>> param2 = new Dictionary<int, IList<string>>();
                                param2.Add(key, orderList2);
                                parameters.Add(resetEvent, param2);
                                thread2.Start(parameters);
                            }
                            if (orderList3.Count > 0)
                            {
                                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> parameters = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                                ManualResetEvent resetEvent = new ManualResetEvent(false);
                                waits.Add(resetEvent);
                                //第三个线程
                                thread3 = new Thread(new ParameterizedThreadStart(StartCheckThread));
                                thread3.IsBackground = true;
                                Dictionary<int, IList<string>> param3 = new Dictionary<int, IList<string>>();
                                param3.Add(key, orderList3);
                                parameters.Add(resetEvent, param3);
                                thread3.Start(parameters);
                            }

                        }
                        else
                        {
                            // Three or fewer codes go to a single worker, built with the same
                            // argument shape.
                            Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> parameters = new Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>();
                            ManualResetEvent resetEvent = new ManualResetEvent(false);
                            waits.Add(resetEvent);
                            //开启线程去跑
                            Thread thread = new Thread(new ParameterizedThreadStart(StartCheckThread));
                            thread.IsBackground = true;
                            Dictionary<int, IList<string>> param = new Dictionary<int, IList<string>>();
                            param.Add(key, orderDicList[key]);
                            parameters.Add(resetEvent, param);
                            thread.Start(parameters);
                        }

                        // Blocks until every worker for this shop has set its event, then moves on
                        // to the next shop.
                        WaitAllThreadListClose(waits);
                    }


                }

            }
            }
            finally
            {
                // Runs even when the DAO call or thread setup throws, so later callers are not
                // kept waiting.
                _isRunNow = false;
            }
        }
        /// <summary>
        /// Worker entry point for GetOrderState; the argument is the event-keyed dictionary built
        /// there, and each event is set once the work for its entry ends.
        /// </summary>
        public void StartCheckThread(object obj)
        {
            try
            {
                Dictionary<EventWaitHandle, IDictionary<int, IList<string>>> parameters = obj as Dictionary<EventWaitHandle, IDictionary<int, IList<string>>>;
                foreach (EventWaitHandle item in parameters.Keys)
                {
                    // The inner catch swallows failures so the event below is still set and
                    // GetOrderState stops waiting even when this worker's requests fail.
                    try
                    {
                        IDictionary<int, IList<string>> value = parameters[item];
                        IList<string> orderCodeList = new List<string>();
                        Dictionary<int, string> dicStr = new Dictionary<int, string>();//将长度超过30的订单号拼接起来，并且长度不能超过30
                        StringBuilder sbOrderCodes = new StringBuilder();
                        // count and key are not reset between shops; GetOrderState passes exactly
                        // one shop per worker, so batching here matches GetOrderStateIsDelevery.
                        int count = 0, key = 1;//最后分组的key和最后的订单数量                         
                        if (value != null && value.Count > 0)
                        {
                            foreach (int shopId in value.Keys)
                            {
                                orderCodeList = value[shopId];
                                if (orderCodeList != null && orderCodeList.Count > 0)
                                {
                                    //每个店铺循环一次
                                    foreach (string itemOrderCode in orderCodeList)
                                    {
                                        count++;
                                        if (!string.IsNullOrEmpty(itemOrderCode))
                                        {
                                            sbOrderCodes.Append(itemOrderCode + ",");
                                        }
                                        // Same 30-code batching as GetOrderStateIsDelevery: 40
                                        // codes give key 1 with codes 1-30 and key 2 with the last
                                        // 10.
                                        if (count % 30 == 0)
                                        {
                                            if (dicStr.ContainsKey(key))
                                            {
                                                key++;
                                            }

                                            dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                            sbOrderCodes = new StringBuilder();
                                        }

                                        if (count == orderCodeList.Count) //数量已经少于30，一次性或者最后一次获取
                                        {
                                            if (dicStr.ContainsKey(key))
                                            {
                                                key++;
                                            }

                                            dicStr.Add(key, sbOrderCodes.ToString().Trim(new char[] { ',' }));
                                        }
                                    }
                                    if (dicStr != null && dicStr.Count > 0)
                                    {
                                        // Passes the shared field by ref so every worker appends
                                        // to the same list.
                                        UpdateOrderState(dicStr, ref _orderCodeList, shopId);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    //通知其他线程结束
                    item.Set();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends each batch for one shop and collects the order codes whose remote ProcessStatus is
        /// 5 into orderUpdateList; it changes no stored order data itself.
        /// </summary>
        private void UpdateOrderState(Dictionary<int, string> dicStr, ref IList<string> orderUpdateList, int shopId)
        {
            if (dicStr != null && dicStr.Count > 0)
            {
                foreach (int itemKey in dicStr.Keys)
                {
                    try
                    {
                        //如果中断了，结束
                        if (_isStop)
                        {
                            // _isStop is shared by all workers, so one failed request stops the
                            // others at their next batch as well.
                            break;
                        }
                        string orders = dicStr[itemKey];//获取对应可以获取的订单

                        OrderStatusGetRequest request = new OrderStatusGetRequest();
                        // OrderStatus 请求参数
                        //系统唯一订单号
                        request.OrderIds = orders;
                        //发送请求

                        OrderStatusGetResponse response = ToolServer.MT.Order.OrderStatusGet(request, shopId);

                        if (response != null && response.OrderStatus != null && response.OrderStatus.Count > 0)
                        {
                            foreach (OrderStatusDomain mtorder in response.OrderStatus)
                            {
                                // Only status 5 is collected here, unlike GetOrderStateIsDelevery,
                                // which acts on 4 through 7.
                                if (DataConvert.ToInt(mtorder.ProcessStatus) == 5)
                                {
                                    //将需要更新状态的订单添加进List
                                    lock (_object)
                                    {
                                        // The lock makes the check and the add one step across
                                        // workers, so the list never holds a code twice.
                                        if (!orderUpdateList.Contains(mtorder.OrderId))
                                        {
                                            orderUpdateList.Add(mtorder.OrderId);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A non-success message ends this worker and tells the others to stop;
                            // a null response only skips the batch.
                            if (response != null && response.Message != "SUCCESS")
                            {
                                Log.WriteLog("获取售后状态出错");
                                lock (_lockobj)
                                {
                                    _isStop = true;
                                }
                                break;
                            }
                        }
                  
                    }
                    catch (Exception e)
                    {
                        // An exception ends only this worker's loop and leaves _isStop unchanged,
                        // so other workers carry on.
                        Log.WriteLog(e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 控制线程同步，最多64个线程,1024/64
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in
            // groups of 64, one group after another.
            Dictionary<int, List<EventWaitHandle>> paramDic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits != null && waits.Count > 0)
            {
                //如果大于64
                if (waits.Count / 64 > 0)
                {
                    // Example: 150 handles give paramNum 2, with groups for indices 0-63 and
                    // 64-127 under keys 0 and 1, and surplus 22 for indices 128-149.
                    int paramNum = waits.Count / 64;
                    //剩下不够64个的数量
                    int surplus = 0;
                    for (int i = 0; i < paramNum; i++)
                    {
                        List<EventWaitHandle> list = new List<EventWaitHandle>();
                        int ii = 0;
                        for (int j = i * 64; j < (i + 1) * 64; j++)
                        {
                            list.Add(waits[j]);
                            ii++;
                        }
                        paramDic.Add(i, list);
                    }
                    if (waits.Count % 64 > 0)
                    {
                        surplus = waits.Count - paramNum * 64;
                    }
                    if (surplus > 0)
                    {
                        List<EventWaitHandle> list = new List<EventWaitHandle>();
                        int ii = 0;
                        for (int j = 0; j < surplus; j++)
                        {
                            list.Add(waits[paramNum * 64 + j]);
                            ii++;
                        }
                        // The remainder group is stored under paramNum + 1, leaving a gap after
                        // the full groups; the keys are only enumerated, so the gap has no effect.
                        paramDic.Add(paramNum + 1, list);
                    }
                    foreach (KeyValuePair<int, List<EventWaitHandle>> item in paramDic)
                    {
                        if (item.Value.Count > 0)
                        {
                            WaitHandle.WaitAll(item.Value.ToArray());
                        }
                    }
                }
                else
                {
                    // Fewer than 64 handles are waited on in a single call; GetOrderState passes
                    // at most three.
                    WaitHandle.WaitAll(waits.ToArray());
                }
            }
        }

        /// <summary>
        /// 删除过期的订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 获取所有等待发货的，需要处理物流日期异常的订单
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<string>> GetDeliveryOrdersExpressMessage()
        {
            Dictionary<int, List<string>> lists = new Dictionary<int, List<string>>();

            // The three thresholds come from user config under PDDExpressSearch and are handed to
            // the search service unchanged for every page.
            int unescapeExpressTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "PDDExpressSearch", "NoExpressTime", ""));

            int unescapeReceiveTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "PDDExpressSearch", "NoReceiveTime", ""));

            int unescapeChangeTime = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig",
                "PDDExpressSearch", "NoChangeTime", ""));

            string message = string.Empty;

            int orderTotalCount = 0;
            // The first page is fetched up front because it also reports the total count that
            // decides the number of pages; false here and true in GetDeliveryOrdersExpressCheck
            // select which orders the DAO pages through.
            IList<Bill_order> orderList = _dao.GetOrderList(1, ref orderTotalCount, false);

            int totalPage = 0;
            if (orderTotalCount > 0)
            {
                // Pages hold 10000 orders: 25000 orders give 2 full pages plus 1 partial, so 3
                // pages, and page 1 reuses the list already fetched.
                totalPage = orderTotalCount / 10000;
                if (orderTotalCount % 10000 > 0)
                {
                    totalPage++;
                }

                for (int i = 1; i <= totalPage; i++)
                {
                    if (i >= 2)
                    {
                        orderList = _dao.GetOrderList(i, ref orderTotalCount, false);
                    }

                    // IsTurn is raised for every page and lowered once after the loop, including
                    // when there are no orders at all.
                    _billOrderExpressSearchService.IsTurn = true;

                    // message is shared by ref across pages, so whatever one page leaves in it is
                    // what the next page's call starts with; a page's results count only when
                    // message is empty after its call.
                    IList<ExpressMessageData> checks = _billOrderExpressSearchService.SearchExpressMessage(orderList, unescapeExpressTime,
                        unescapeReceiveTime, unescapeChangeTime, ref message);
                    if (checks != null && checks.Count > 0 && string.IsNullOrEmpty(message))
                    {
                        foreach (ExpressMessageData item in checks)
                        {
                            // ExpressUnusualState 1 (pickup), 2 (signing) and 3 (logistics) go
                            // under keys 1, 2 and 3 of the result; other values are ignored, and
                            // each key's list skips codes already present.
                            if (item.ExpressUnusualState == 1)
                            {
                                //揽件异常
                                if (!lists.ContainsKey(1))
                                {
                                    lists[1] = new List<string>() { item.Ordercode };
                                }
                                else
                                {
                                    if (!lists[1].Contains(item.Ordercode))
                                    {
                                        lists[1].Add(item.Ordercode);
                                    }
                                }
                            }
                            if (item.ExpressUnusualState == 2)
                            {
                                //签收异常
                                if (!lists.ContainsKey(2))
                                {
                                    lists[2] = new List<string>() { item.Ordercode };
                                }
                                else
                                {
                                    if (!lists[2].Contains(item.Ordercode))
                                    {
                                        lists[2].Add(item.Ordercode);
                                    }
                                }
                            }
                            if (item.ExpressUnusualState == 3)
                            {
                                //物流异常
                                if (!lists.ContainsKey(3))
                                {
                                    lists[3] = new List<string>() { item.Ordercode };
                                }
                                else
                                {
                                    if (!lists[3].Contains(item.Ordercode))
                                    {
                                        lists[3].Add(item.Ordercode);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            _billOrderExpressSearchService.IsTurn = false;

            // A key exists only for a category that had at least one order, so callers should
            // check ContainsKey before reading.
            return lists;
        }



        /// <summary>
        /// 检查等待发货的订单是否发货
        /// </summary>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            IList<string> delorders = new List<string>();

            string message = string.Empty;

            int orderTotalCount = 0;
            // Same paging scheme as GetDeliveryOrdersExpressMessage, but with true passed to the
            // DAO.
            IList<Bill_order> orderList = _dao.GetOrderList(1, ref orderTotalCount, true);

            int totalPage = 0;
            if (orderTotalCount > 0)
            {
                totalPage = orderTotalCount / 10000;
                if (orderTotalCount % 10000 > 0)
                {
                    totalPage++;
                }

                for (int i = 1; i <= totalPage; i++)
                {
                    if (i >= 2)
                    {
                        orderList = _dao.GetOrderList(i, ref orderTotalCount, true);
                    }

                    _billOrderExpressCheckService.IsTurn = true;

                    // UpdateLogisticsMessage receives this page's order objects; ExpressState is
                    // read from those same objects afterwards.
                    _billOrderExpressCheckService.UpdateLogisticsMessage(orderList, ref message);//修改订单的物流状态
                    if (orderList != null && orderList.Count > 0 && string.IsNullOrEmpty(message))
                    {
                        foreach (Bill_order item in orderList)
                        {
                            // An ExpressState above -1 puts the order in the result; a code found
                            // on several pages is kept once.
                            if (item.ExpressState > -1 && !delorders.Contains(item.Ordercode))
                            {
                                delorders.Add(item.Ordercode);
                            }
                        }
                    }
                }
            }

            _billOrderExpressCheckService.IsTurn = false;

            return delorders;
        }
        /// <summary>
        /// 获取售后订单的状态
        /// </summary>
        /// <returns></returns>
        public IList<string> GetAfterSaleOrdersCode()
        {
            // Uses the same waiting-delivery source and the same three-way index split as
            // GetOrderState, but runs StartAfterSaleOrderCheck workers and waits by polling
            // instead of wait handles.
            IDictionary<int, IList<string>> waitOrderList = _dao.GetWaiDeliveryOrders();

            _afterSaleCodeList = new List<string>();

            if (waitOrderList != null && waitOrderList.Count > 0)
            {
                foreach (int item in waitOrderList.Keys)
                {
                    if (waitOrderList[item] != null && waitOrderList[item].Count > 0)
                    {
                        if (waitOrderList[item].Count > 3)
                        {
                            IList<string> list1 = new List<string>();
                            IList<string> list2 = new List<string>();
                            IList<string> list3 = new List<string>();
                            for (int i = 0; i < waitOrderList[item].Count; i++)
                            {
                                if (i % 3 == 0)
                                {
                                    list1.Add(waitOrderList[item][i]);
                                }
                                else if (i % 3 == 1)
                                {
                                    list2.Add(waitOrderList[item][i]);
                                }
                                else
                                {
                                    list3.Add(waitOrderList[item][i]);
                                }
                            }
                            Thread thread1 = null;
                            Thread thread2 = null;
                            Thread thread3 = null;

                            if (list1.Count > 0)
                            {
                                //第一个线程
                                thread1 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                thread1.IsBackground = true;
                                IDictionary<int, IList<string>> param = new Dictionary<int, IList<string>>();
                                param.Add(item, list1);
                                thread1.Start(param);
                            }
                            if (list2.Count > 0)
                            {
                                //第二个线程
                                thread2 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                thread2.IsBackground = true;
                                IDictionary<int, IList<string>> param2 = new Dictionary<int, IList<string>>();
                                param2.Add(item, list2);
                                thread2.Start(param2);
                            }
                            if (list3.Count > 0)
                            {
                                //第三个线程
                                thread3 = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                                thread3.IsBackground = true;
                                IDictionary<int, IList<string>> param3 = new Dictionary<int, IList<string>>();
                                param3.Add(item, list3);
                                thread3.Start(param3);
                            }
                            // Polls thread liveness every 500 ms while pumping UI messages so the
                            // window stays responsive during the wait.
                            while (true)
                            {
                                bool b = true;
                                bool c = true;
                                bool d = true;
                                if (thread1 != null && !thread1.IsAlive)
                                {
                                    b = false;
                                }
                                if (thread2 != null && !thread2.IsAlive)
                                {
                                    c = false;
                                }
                                if (thread3 != null && !thread3.IsAlive)
                                {
                                    d = false;
                                }
                                if (b == false && c == false && d == false)
                                {
                                    thread1.Abort();
                                    thread2.Abort();
                                    thread3.Abort();
                                    break;
                                }
                                Application.DoEvents();
                                Thread.Sleep(500);
                            }
                        }
                        else
                        {
                            //开启线程去跑
                            Thread thread = new Thread(new ParameterizedThreadStart(StartAfterSaleOrderCheck));
                            thread.IsBackground = true;
                            IDictionary<int, IList<string>> param = new Dictionary<int, IList<string>>();
                            param.Add(item, waitOrderList[item]);
                            thread.Start(param);
                            // A single worker handles three or fewer codes, and the caller waits
                            // for it the same way.
                            while (thread.IsAlive)
                            {
                                Application.DoEvents();
                                Thread.Sleep(500);
                            }
                        }
                    }
                }
            }

            return _afterSaleCodeList;
        }

        private void StartAfterSaleOrderCheck(object obj)
        {
            try
            {
                // Expects the {shop id: codes} dictionary built by GetAfterSaleOrdersCode; any
                // other argument becomes null and nothing is done.
                IDictionary<int, IList<string>> waitOrders = obj as IDictionary<int, IList<string>>;

                if (waitOrders != null && waitOrders.Count > 0)
                {
                    foreach (int item in waitOrders.Keys)
                    {
                        if (waitOrders[item] != null && waitOrders[item].Count > 0)
                        {
                            //每个店铺循环一次
                            StringBuilder sbOrderCodes = new StringBuilder();

                            foreach (string itemOrderCode in waitOrders[item])
                            {
                                if (!string.IsNullOrEmpty(itemOrderCode))
                                {
                                    sbOrderCodes.Append(itemOrderCode + ",");
                                }
                            }

                            if (!string.IsNullOrEmpty(sbOrderCodes.ToString()))
                            {
                                string codes = sbOrderCodes.ToString().Trim(new char[] { ',' });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取模板所有的快递公司
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            // Builds the strategy filter list: a header entry with Value -1, then one entry per
            // template company whose name resolves, then an entry with Value -2 for orders without
            // a strategy.
            string shopName = string.Empty;
            List<Bean> beanList = new List<Bean>();
            DataTable dt = _shipTemplateDao.GetCompanyIds();
            string word = string.Empty;
            // The header text tells whether any template rows exist: with rows it offers a
            // strategy query, without rows it asks the user to set a strategy up first.
            if (dt != null && dt.Rows.Count > 0)
            {
                word = "快递分拣策略查询";
            }
            else
            {
                word = "请先设置快递分拣策略";
            }
            Bean bean2 = new Bean();
            bean2.Name = word;
            bean2.Value = "-1";

            beanList.Add(bean2);

            if (dt != null)
            {
                foreach (DataRow item in dt.Rows)
                {
                    shopName = string.Empty;
                    Renrafen.ToolBox.DbEntity.Sys_shipCompany shipcom = null;
                    // shipCompanyId is read from each row and resolved through BaseData; rows
                    // whose company is unknown or nameless are dropped, so 3 rows with one unknown
                    // id add 2 entries.
                    shipcom = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(item["shipCompanyId"].ToString()));
                    if (shipcom != null)
                    {
                        shopName = shipcom.Name;
                    }
                    if (!string.IsNullOrEmpty(shopName))
                    {
                        Bean bean = new Bean();
                        bean.Name = shopName;
                        bean.Value = item["shipCompanyId"].ToString();
                        beanList.Add(bean);
                    }
                }
            }
            // Appended last in every case, even when dt is null, so the list always holds at least
            // the header and this entry.
            Bean bean3 = new Bean();
            bean3.Name = "未设置策略订单";
            bean3.Value = "-2";
            beanList.Add(bean3);
            return beanList;
        }

        /// <summary>
        /// 获取区域ID集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 根据订单号更新订单信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.BeanWithImg> GetShopNew()
        {
            // Unlike GetShop, no all-shops entry is added.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { NewShopSysId });
        }

        /// <summary>
        /// 根据订单号获取京东物流单号
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_JDWaybill GetWaybillCode(string orderCode)
        {
           return _JDWaybillDao.GetWaybillCode(orderCode);
        }
        /// <summary>
        /// 插入功更新数据
        /// </summary>
        /// <param name="jdWaybill"></param>
        public void InsertOrUpdate(Bill_JDWaybill jdWaybill)
        {
            // Overload for Bill_JDWaybill rows, stored through IJDWaybillDao; the Bill_SplitRecord
            // overload below goes to IOrderListDao.
            _JDWaybillDao.InsertOrUpdate(jdWaybill);
        }
        /// <summary>
        /// 删除过期的分拣记录(被删的电子面单)
        /// </summary>
        /// <param name="time">日期</param>
        public void DeleteCount(string time)
        {
            _JDWaybillDao.DeleteCount(time);
        }


        /// <summary>
        /// 获取打印记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 插入或修改打印记录
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }
        /// <summary>
        /// 删除过期的分拣记录
        /// </summary>
        public void DeleteSplitRecordAll()
        {
            _dao.DeleteSplitRecordAll();
        }

        /// <summary>
        /// 是否通过菜鸟发
        /// </summary>
        /// <returns></returns>
        public bool GetPddUsCaiNiao()
        {
            // Returns true as soon as any batch of shop user ids is reported as using the service,
            // and false otherwise or on any failure inside the try.
            bool returnResult = false;
            int key = 0;
            int[] systemId = new int[] { ShopSysId };
            Dictionary<int, List<string>> dic = new Dictionary<int, List<string>>();
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(systemId);
            try
            {

                if (shopList != null)
                {
                    for (int i = 0; i < shopList.Count; i++)
                    {
                        // Positions are grouped ten at a time: indices 0-9 use key 0, 10-19 key 1,
                        // and so on; shops with UserId 0 are skipped but still use up a position,
                        // so a batch can hold fewer than ten ids.
                        if (i != 0 && i % 10 == 0)
                        {
                            key++;
                            if (shopList[i].UserId != 0)
                            {
                                if (dic.ContainsKey(key))
                                {
                                    dic[key].Add(DataConvert.ToString(shopList[i].UserId));
                                }
                                else
                                {
                                    List<string> aa = new List<string>();
                                    aa.Add(DataConvert.ToString(shopList[i].UserId));
                                    dic.Add(key, aa);
                                }
                            }
                        }
                        else
                        {
                            if (shopList[i].UserId != 0)
                            {
                                if (dic.ContainsKey(key))
                                {
                                    dic[key].Add(DataConvert.ToString(shopList[i].UserId));
                                }
                                else
                                {
                                    List<string> aa = new List<string>();
                                    aa.Add(DataConvert.ToString(shopList[i].UserId));
                                    dic.Add(key, aa);
                                }
                            }
                        }
                    }
                    if (dic != null && dic.Count > 0)
                    {
                        foreach (int k in dic.Keys)
                        {
                            string orderCodeString = string.Empty;
                            if (dic[k] != null && dic[k].Count > 0)
                            {
                                foreach (string item in dic[k])
                                {
                                    // Ids are joined with commas and the trailing comma trimmed
                                    // below, giving for example 101,102,103.
                                    orderCodeString = orderCodeString + item + ",";
                                }
                            }
                            if (!string.IsNullOrEmpty(orderCodeString))
                            {
                                orderCodeString = orderCodeString.Trim(new char[] { ',' });
                                // The id list is sent as the PddLoginName query value together
                                // with the value from GetDzmdApiInfo.GetSszgpassword(), one GET
                                // request per batch.
                                string url = "http://dzmd.example/api/PDDDzmdBlackHandler.ashx?renrafenPassword=" + GetDzmdApiInfo.GetSszgpassword() + "&method=USECN&PddLoginName=" + orderCodeString;

                                string result = GetDzmdApiInfo.doGet(url);
                                result = result.ToLower();
                                // Case is ignored and an empty reply counts like "true"; "false"
                                // moves on to the next batch, and any other reply is logged before
                                // moving on.
                                if (result == "true" || string.IsNullOrEmpty(result))
                                {
                                    returnResult = true;
                                    break;
                                }
                                else if (result != "false")
                                {
                                    Log.WriteLog("查询使用失败：" + result);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Errors from the lookups or requests inside the try give false; the shop list
                // itself is fetched before the try, so its errors reach the caller.
                returnResult = false;
            }
            return returnResult;
        }

        /// <summary>
        /// Guards the check-and-add on the shared code list across GetOrderState workers.
        /// </summary>
        private static readonly object _object = new object();
        /// <summary>
        /// Taken around writes of _isStop in UpdateOrderState.
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockCount = new object();
    }
}
