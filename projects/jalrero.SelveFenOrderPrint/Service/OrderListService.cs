/*
 * Service for the order-list screen. Most methods pass their arguments straight to the order dao.
 * A few build combo-box Bean lists from shared base data (shops, ship companies, districts), query
 * a configured tracking URL for parcel status, or check after-sale status per order through the
 * shop platform API. GetAfterSaleOrders also writes back: orders with any refunding item are
 * re-saved through the download dao, and orders whose every item is refunding are returned. The
 * three daos come from the constructor and are used without null checks.
 */
using System;
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System.Data;
using RenrafenCommonUtil;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class OrderListService : IOrderListService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Main order dao; most public methods forward to it unchanged.
        /// </summary>
        private IOrderListDao _dao;
        /// <summary>
        /// Used only by GetCompanyIds to read which ship company ids appear in its table.
        /// </summary>
        private IShipTemplateDao _shipTemplateDao;
        /// <summary>
        /// Used only by GetAfterSaleOrders to re-save orders with refunds and to fetch the
        /// district/company table that save takes.
        /// </summary>
        private IDownLoadOrderDetailDao _downLoadOrderDetailDao;

        public OrderListService(IOrderListDao dao, IShipTemplateDao shipTemplateDao, IDownLoadOrderDetailDao downLoadOrderDetailDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
            this._downLoadOrderDetailDao = downLoadOrderDetailDao;
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Shops are fetched for system id 18 only. An entry named 全部网店 with value "0" is
            // inserted first, so 0 stands for all shops, matching the shopId rule of
            // GetOrderListColumnAndData.
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 18 });
            shops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shops;
        }

        /// <summary>
        /// 获取所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            // Unlike GetShop, returns every shop with no system filter and no all-shops entry.
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取物流公司信息
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Each ship company becomes a Bean whose Value is its id as text. A null list from
            // base data gives an empty list.
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> companys = new List<Bean>();
            if (shipCompanyList != null)
            {
                Bean company = null;
                foreach (Sys_shipCompany scompany in shipCompanyList)
                {
                    company = new Bean();
                    company.Value = scompany.Id.ToString();
                    company.Name = scompany.Name;
                    companys.Add(company);
                }
            }
            return companys;
        }

        /// <summary>
        /// 根据订单Id获取订单详情信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单的详情
        /// </summary>
        /// <param name="billOrder"></param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 保存订单产品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear)
        {
            // isClear is forwarded unchanged; the dao decides what clearing means.
            return _dao.SaveProductShortName(orderProductShrtName, isClear);
        }

        /// <summary>
        /// 根据快递单号得到订单列表信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单产品
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取订单列表信息
        /// </summary>
        /// <param name="shopId">网店类型：0-全部，其他为网店ID</param>
        /// <param name="orderState">订单状态 0：全部；1：待发货；2：已发货；3：已放弃；4：已完成；5：退款/售后中</param>
        /// <param name="printState">打印状态 0：全部；1：已打印；2：未打印；-1：--</param>
        /// <param name="keyWord">输入框的关键字</param>
        /// <param name="orderTimeValue">排序方式</param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <param name="orderType">7：买家留言订单，5：组合装，1：多产品</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int orderType, int pageNum, int shipCompanyId, int unite)
        {
            // All eleven filters, including pageNum, shipCompanyId and unite, are forwarded
            // unchanged, and paging is done by the dao.
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, orderType, pageNum, shipCompanyId, unite);
        }

        /// <summary>
        /// 根据高级检索条件获取订单列表视图对象
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 放弃订单
        /// </summary>
        /// <param name="codeList"></param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// Counterpart of AbandonOrder; takes the same kind of id list and forwards it to the dao.
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取所有省份
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> provinceList = new List<Bean>();
            Bean bean = null;
            // Provinces are the districts whose parent id is 0. The city and area methods use the
            // same lookup with a parent's id, so a province's Value feeds GetAllCityByProvinceId
            // and a city's Value feeds GetAllDistrictByCityId.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict district in districtList)
                {
                    bean = new Bean();
                    bean.Name = district.District;
                    bean.Value = district.Id.ToString();
                    provinceList.Add(bean);
                }
            }
            return provinceList;
        }

        /// <summary>
        /// 根据省份Id得到城市集合
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean bean = null;
            // A null result from base data gives an empty list, as in GetProvince.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict district in districtList)
                {
                    bean = new Bean();
                    bean.Name = district.District;
                    bean.Value = district.Id.ToString();
                    cityList.Add(bean);
                }
            }
            return cityList;
        }

        /// <summary>
        /// 根据城市Id得到区域集合
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtSource = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtSource != null)
            {
                foreach (Sys_sysDistrict district in districtSource)
                {
                    bean = new Bean();
                    bean.Name = district.District;
                    bean.Value = district.Id.ToString();
                    districtList.Add(bean);
                }
            }
            return districtList;
        }

        /// <summary>
        /// 根据物流公司编号，快递单号得到快递签收放行详细信息
        /// </summary>
        /// <param name="logistisctNo">快递单号</param>
        /// <param name="shipCompanyId">物流公司编号</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The base URL comes from system config, with a built-in fallback. The company code
            // and tracking number are then appended: base + code + "&postid=" + number.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company id or an empty configured URL returns an empty list and leaves
            // message unchanged.
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            url = url + shipCompany.Code + "&postid=" + logistisctNo;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // The request is synchronous and not wrapped in try/catch, so network and HTTP errors
            // reach the caller as exceptions.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            // The body is read as UTF-8 text and parsed with Json.NET into PackageDeliveryInfo.
            StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string result = reader.ReadToEnd();

            reader.Close();
            reader.Dispose();
            stream.Close();
            string text = result;
            IList<DeliveryDetails> details = new List<DeliveryDetails>();
            PackageDeliveryInfo pDelivery = JsonConvert.DeserializeObject<PackageDeliveryInfo>(text);
            // message is set only when the response says "ok". Otherwise it keeps the caller's
            // value and an empty list is returned.
            if (pDelivery.message == "ok")
            {
                message = pDelivery.message;

                foreach (var item in pDelivery.data)
                {
                    // Each data element is serialized back to text and parsed as DeliveryDetails.
                    // Only time, context and ftime are copied into a new object.
                    DeliveryDetails de = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails td = new DeliveryDetails();
                    td.time = de.time;
                    td.context = de.context;
                    td.ftime = de.ftime;
                    details.Add(td);
                }
            }
            return details;
        }

        /// <summary>
        /// 根据订单编号得到订单列表信息
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 设置发货单或物流单打印状态
        /// </summary>
        /// <param name="orderIdList">订单编号集合</param>
        /// <param name="isPrinted">打印状态是否打印</param>
        /// <param name="isLogistisc">是否物流单</param>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Returns the dao's result flag; isLogistisc chooses whether the logistics or the
            // delivery print state is changed.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 保存订单的发货人信息
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 根据订单Id获取订单
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 根据订单状态得到未同步（待打,已打印）
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {

            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 根据打印时间和打印角标得到订单信息
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取合单后的订单列表
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 根据订单列表Id来找到订单信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 根据订单Id得到订单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }
        /// <summary>
        /// 获取订单历史数量
        /// </summary>
        /// <param name="totalCount">总数</param>
        /// <param name="monthCount">月数量</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // The dao fills both counts through the ref parameters; the service adds nothing.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 根据订单编号得到快递公司打印数量
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 获取列表总页数
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <param name="isWeiOrder"></param>
        /// <returns></returns>
        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int isWeiOrder, out int orderCount, int shipCompanyId)
        {
            // orderCount is set by the dao alongside the page count it returns.
            return _dao.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, isWeiOrder, out orderCount, shipCompanyId);
        }

        /// <summary>
        /// 获取快递公司Id集合
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            string companyName = string.Empty;
            List<Bean> lstBean = new List<Bean>();
            DataTable dt = _shipTemplateDao.GetCompanyIds();
            // The list always starts with a "-1" entry, whose text depends on whether the table
            // has rows, and always ends with a "-2" entry for orders without a strategy. The ship
            // company rows sit between these two.
            string m = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                m = "快递分拣策略查询";
            }
            else
            {
                m = "请先设置快递分拣策略";
            }
            Bean bd = new Bean();
            bd.Name = m;
            bd.Value = "-1";
            lstBean.Add(bd);
            Sys_shipCompany shipCompany = null;
            Bean bean = null;
            // dt is read here only when the dao returned a table.
            if (dt != null)
            foreach (DataRow dr in dt.Rows)
            {
                shipCompany = null;
                // Each row's shipCompanyId is converted with DataConvert.ToInt for the lookup,
                // while the Bean's Value keeps the column's raw text.
                shipCompany = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (shipCompany != null)
                {
                    companyName = shipCompany.Name;
                }
                if (!string.IsNullOrEmpty(companyName))
                {
                    bean = new Bean();
                    bean.Name = companyName;
                    bean.Value = dr["shipCompanyId"].ToString();
                    lstBean.Add(bean);
                }
            }
            Bean b = new Bean();
            b.Name = "未设置策略订单";
            b.Value = "-2";
            lstBean.Add(b);
            return lstBean;
        }

        /// <summary>
        /// 获取省份地区和物流公司关系集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 修改订单的快递公司
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            // The order is picked by its order code, not its numeric id.
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 获取订单物流单发货单拆分记录
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // The order code, waybill code and print type are all handed to the dao to pick out
            // one split record.
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 新增或更新拆分记录
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 获取订单售后状态
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Orders are grouped by Shopid first, so each platform call is made with the shop the
            // order belongs to.
            IList<Bill_order> result = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> orders = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (orders.ContainsKey(order.Shopid))
                    {
                        orders[order.Shopid].Add(order);
                    }
                    else
                    {
                        orders.Add(order.Shopid, new List<Bill_order> { order });
                    }
                }

                if (orders != null && orders.Count > 0)
                {
                    foreach (int shopId in orders.Keys)
                    {
                        if (orders[shopId] != null && orders[shopId].Count > 0)
                        {
                            foreach(Bill_order order in orders[shopId])
                            {
                                try
                                {
                                    // Each order is fetched one by one from the platform by its
                                    // order code, and the refund check reads the items of the
                                    // returned order.
                                    PelleVio.Request.Order.VOrderGetRequest vOrderGetRequest = new PelleVio.Request.Order.VOrderGetRequest();
                                    vOrderGetRequest.OrderId = order.Ordercode;
                                    PelleVio.Response.Order.VOrderGetResponse vOrderGetResponse = ToolServer.SelveFen.Order.GetOrderDetail(vOrderGetRequest, shopId);
                                    if (vOrderGetResponse != null)
                                    {
                                        PelleVio.Domain.Order.VOrder vOrder = vOrderGetResponse.Order;
                                        if (vOrder != null)
                                        {
                                            int refundCount = 0;
                                            foreach (PelleVio.Domain.Order.VItem item in vOrder.Items)
                                            {
                                                // An item counts as refunding when its refund status
                                                // is present and is neither "0" nor "5".
                                                if (item.refund_info != null && !string.IsNullOrEmpty(item.refund_info.RefundStatus) &&
                                                    item.refund_info.RefundStatus != "0" && item.refund_info.RefundStatus != "5")
                                                {
                                                    refundCount++;
                                                }
                                            }
                                            // For example, an order with 3 items that are all
                                            // refunding is added to the result, while 1 of 3
                                            // refunding is not. An order with no items also
                                            // matches, because 0 equals 0.
                                            if (refundCount == vOrder.Items.Count)
                                            {
                                                result.Add(order);
                                            }

                                            // Any refunding item causes the platform order to be
                                            // re-saved through the download dao. The shop is
                                            // looked up by id and the district/company table is
                                            // fetched again for each such order.
                                            if (refundCount > 0)
                                            {
                                                _downLoadOrderDetailDao.SaveOrder(ToolServer.ShopData.GetShopById(shopId), vOrder, _downLoadOrderDetailDao.GetDistrictIdAndCompanyId());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Log.WriteLog("获取微店订单售后状态时出错");
                                        // A null response stops checking the remaining orders of
                                        // this shop only; the next shop is still processed.
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                    // An exception is logged and likewise skips the rest of this
                                    // shop's orders.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Null or empty input returns an empty list without any platform calls.
            return result;
        }

        /// <summary>
        /// 删除过期订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }
    }
}
