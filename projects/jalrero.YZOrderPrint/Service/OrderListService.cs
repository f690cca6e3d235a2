/*
 * Serves the order-list screens: most methods forward to an IOrderListDao, while a few build UI
 * lists from ToolServer data. GetShop, GetAllExpressCompany and the three district methods turn
 * records into Name/Value Beans. The district methods form a province, city and district cascade,
 * where each item's Value is the parent id for the next level. GetPackageDeliveryInfo finds an
 * order from a tracking number through this class's own lookup, then queries the platform's
 * logistics trace. The only state kept is the dao given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Entity;
using jalrero.Tool;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Entity.Constant;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 订单管理服务实现类
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        #region 定义变量

        /// <summary>
        /// 订单管理Dao
        /// </summary>
        private IOrderListDao _dao;

        #endregion

        #region 构造函数

        /// <summary>
        /// The dao is stored without validation; every forwarding method relies on it, while the
        /// ToolServer-based methods do not.
        /// </summary>
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }

        #endregion

        #region  绑定已授权的网店
        /// <summary>
        /// Gets the shop.
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            // Only shops for system id 22 are fetched. An "all shops" entry with Value "0" is then
            // inserted into the returned list itself, so index 0 is always that entry and real
            // shops start at index 1.
            IList<BeanWithImg> shopBean = ToolServer.ShopData.GetShopBeanImgsBySys(new Int32[] { 22 });
            shopBean.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopBean;
        }
        #endregion

        public IList<Sys_shop> GetAllShop()
        {
            // Unlike GetShop, this applies no system filter and adds no all-shops entry.
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
            return shopList;
        }

        /// <summary>
        /// 获取基础快递公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            var lstShipCompany = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> CompanyList = new List<Bean>();
            // A null company list yields an empty list rather than null. Each company becomes a
            // Bean whose Value is its numeric Id as text, e.g. Id 5 gives "5".
            if (lstShipCompany != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany shipCompany in lstShipCompany)
                {
                    bean = new Bean();
                    bean.Value = shipCompany.Id.ToString();
                    bean.Name = shipCompany.Name;
                    CompanyList.Add(bean);
                }
            }
            return CompanyList;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            // The Bill_order returned by the dao is handed back as is.
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流编码获取订单
        /// </summary>
        /// <param name="logisticNo">物流编码</param>
        public IList<Bill_order> GetOrderByLogisticNo(String logisticNo)
        {
            // A tracking number can match several orders, so a list is returned;
            // GetPackageDeliveryInfo uses only the first.
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存销售名称
        /// </summary>
        /// <param name="orderProductShrtName">销售名称</param>
        /// <returns></returns>
        public Boolean SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            // The dao's bool result is returned unchanged.
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存明细修改
        /// </summary>
        /// <param name="product">订单明细</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取订单列表显示的列以及数据
        /// </summary>
        /// <param name="orderListSearchCondition">搜索条件实体</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // Column layout and rows come back together in one entity.
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 通过高级搜索获取订单以及订单列表显示的列
        /// </summary>
        /// <param name="HighSearchCondition">高级搜索条件实体</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            // Despite the name, only orders are returned, with no column information.
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        /// <param name="codeList">订单Id List</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // codeList carries order ids despite its name and reaches the dao unchanged.
            _dao.AbandonOrder(codeList);            
        }

        /// <summary>
        /// 恢复发货
        /// </summary>
        /// <param name="codeList">订单Id List</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            // Takes the same id-list shape as AbandonOrder and forwards it unchanged.
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取订单复核省份数据
        /// </summary>
        /// <param name="sysId">平台Id</param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> beansList = new List<Bean>();
            Bean bean = null;
            // Parent id 0 selects the top level of the district tree for the given system, and
            // each district's Id becomes the Value text. A null result gives an empty list.
            IList<Sys_sysDistrict> sysDistrictList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (sysDistrictList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in sysDistrictList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    beansList.Add(bean);
                }
            }
            return beansList;
        }       

        /// <summary>
        /// 获取订单复核所有城市
        /// </summary>
        /// <param name="SysId">平台Id</param>
        /// <param name="ProvinceId">省市Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> beansList = new List<Bean>();
            Bean bean = null;
            // The province Id is used as the parent, so a Value from GetProvince, parsed back to
            // int, lists that province's cities.
            IList<Sys_sysDistrict> sysDistrictList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (sysDistrictList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in sysDistrictList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    beansList.Add(bean);
                }
            }
            return beansList;
        }        

        /// <summary>
        /// 获取订单复核所有地区
        /// </summary>
        /// <param name="SysId">平台Id</param>
        /// <param name="CityId">城市Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> beansList = new List<Bean>();
            Bean bean = null;
            // Same mapping one level lower: the city Id is the parent, giving that city's
            // districts.
            IList<Sys_sysDistrict> sysDistrictList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (sysDistrictList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in sysDistrictList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    beansList.Add(bean);
                }
            }
            return beansList;
        }

        /// <summary>
        /// 获取物流流转信息
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">物流公司</param>
        /// <param name="message">提示信息</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            IList<DeliveryDetails> list = new List<DeliveryDetails>();

            // The tracking number is first resolved to orders. With no match, an empty list is
            // returned and message keeps whatever value the caller passed in.
            IList<Bill_order> orderList = this.GetOrderByLogisticNo(logistisctNo);
            if (orderList != null && 0 < orderList.Count)
            {
                var request = new ObdeBex.Request.Logistics.LogisticsTraceSearchRequest();
                // Only the first matching order is traced, using its order code and its shop id
                // for the platform call.
                request.Tid = orderList[0].Ordercode;
                ObdeBex.Response.Logistics.LogisticsTraceSearchResponse response =
                    ToolServer.YouZ.Logistics.LogisticsTraceSearch(request,orderList[0].Shopid);
                if (response != null)
                {
                    // An error response, like an empty Response, sets the no-detail message and
                    // adds nothing to the list.
                    if (!response.IsError)
                    {
                        ObdeBex.Response.Logistics.TradeLogisticsTrack msgEntity = response.Response;
                        if (msgEntity != null)
                        {
                            var data = msgEntity;
                            if (data != null)
                            {
                                var deliveryDetail = data;
                                if (deliveryDetail != null)
                                {
                                    // Success adds exactly one entry: time and ftime both hold
                                    // StartTime as text and context holds Status_Desc, so the list
                                    // never has more than one item.
                                    message = "ok";
                                    DeliveryDetails deilevryDetailInfo = new DeliveryDetails();
                                    deilevryDetailInfo.time = deliveryDetail.StartTime.ToString();
                                    deilevryDetailInfo.context = deliveryDetail.Status_Desc;
                                    deilevryDetailInfo.ftime = deliveryDetail.StartTime.ToString();
                                    list.Add(deilevryDetailInfo);
                                }
                            }
                            else
                            {
                                message = "该订单暂时没有物流信息详情";
                            }
                        }
                        else
                        {
                            message = "该订单暂时没有物流信息详情";
                        }
                    }
                    else
                    {
                        message = "该订单暂时没有物流信息详情";
                    }
                }
                else
                {
                    // A null response gets a separate message from the no-detail cases, telling
                    // the caller the call itself failed.
                    message = "获取物流流转信息失败";
                }
            }

            return list;
        }

        /// <summary>
        /// 通过订单号集合获取订单集合(批量打印时使用，一次检索不要超过20条)
        /// </summary>
        /// <param name="OrderCodes">订单号集合</param>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            // The list is passed unchanged and no batching is done here, so keeping within the
            // stated limit is left to the caller.
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 通过订单号获取订单明细（商品明细）
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>订单明细</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 根据订单状态设置是否打印状态
        /// </summary>
        /// <param name="OrderList"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Both flags go to the dao together with the id list, and its bool result is returned
            // as is.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 通过订单Id获取订单信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            // Forwards to a different dao method than GetOrder, although both take an order id.
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获取TopOrder和IxvonexOrder联合获取缓存订单数据
        /// </summary>
        /// <param name="shopId">店铺</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            // Only the shop id is passed; how the two order sources are combined is decided by the
            // dao.
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 获取状态为0的所有与订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 根据label标签打印条件取得订单集合
        /// </summary>
        /// <param name="printTime">打印时间段</param>
        /// <param name="printIndex">打印次数</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            // Both conditions travel as strings, so parsing and validating them is left to the
            // dao.
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 根据所选中的订单ID集合返回订单集合
        /// </summary>
        /// <param name="ids">订单Id集合</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取历史订单数量
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Results come back through the ref parameters, and their incoming values are handed
            // to the dao as they are.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 根据订单号查询物流单号数量
        /// </summary>
        /// <param name="orderCode">订单号</param>
        /// <returns>数量</returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 获取分页总数
        /// </summary>
        /// <param name="searchEntity">查询条件</param>
        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity,out int orderCount)
        {
            // Returns the page count and, through the out parameter, the matching order count,
            // both computed by the dao.
            return _dao.GetTotalPageCount(searchEntity,out orderCount);
        }

        /// <summary>
        /// 批量更新订单状态
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void UpdateBillOrderStatus(IList<Bill_order> orderList)
        {
            // The whole list goes to the dao in one call.
            _dao.UpdateBillOrderStatus(orderList);
        }

        /// <summary>
        /// 获取等待发货的订单
        /// </summary>
        public IDictionary<int, IList<string>> GetWaiDeliveryOrders()
        {
            return _dao.GetWaiDeliveryOrders();
        }

        /// <summary>
        /// 删除历史订单
        /// </summary>
        public void DelOrder()
        {
            // Takes no arguments, so the dao alone decides which history orders are removed.
            _dao.DelOrder();
        }
    }
}
