// OrderListService: the order list service of this tool's main view, which no part of this tool holds; written from OrderListPresenter's
// calls after the other order tools' copies (parts 109, 136): shops and base data from the shell's ToolServer, the orders through this
// tool's OrderListDao and ToolDao, the express sorting companies through the e-waybill module's ShipSortingDao.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;
        private readonly IToolDao _toolDao;

        public OrderListService(IOrderListDao dao, IToolDao toolDao)
        {
            _dao = dao;
            _toolDao = toolDao;
        }

        /// <summary>
        /// 获取网店（京东网店，首项为全部网店）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanShops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            beanShops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanShops;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 获取快递公司
        /// </summary>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> list = new List<Bean>();
            IList<Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            if (companyList != null)
            {
                foreach (Sys_shipCompany item in companyList)
                {
                    list.Add(new Bean { Value = item.Id.ToString(), Name = item.Name });
                }
            }
            return list;
        }

        /// <summary>
        /// 获取省份（上级为0的地区）
        /// </summary>
        public IList<Bean> GetProvince(int sysId)
        {
            return GetDistricts(sysId, 0);
        }

        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            return GetDistricts(sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            return GetDistricts(sysId, cityId);
        }

        private static IList<Bean> GetDistricts(int sysId, int parentId)
        {
            IList<Bean> list = new List<Bean>();
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, parentId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict item in districtList)
                {
                    list.Add(new Bean { Name = item.District, Value = item.Id.ToString() });
                }
            }
            return list;
        }

        /// <summary>
        /// 快递分拣策略的快递公司：首项为查询/设置提示，末项为未设置策略订单
        /// </summary>
        public List<Bean> GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 1;
            DataTable dt = shipSortingDao.GetCompanyIds(1);
            List<Bean> beanList = new List<Bean>();
            beanList.Add(new Bean { Name = dt != null && dt.Rows.Count > 0 ? "快递分拣策略查询" : "请先设置快递分拣策略", Value = "-1" });
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                    if (null != shipCompany)
                    {
                        beanList.Add(new Bean { Name = shipCompany.Name, Value = dr["shipCompanyId"].ToString() });
                    }
                }
            }
            beanList.Add(new Bean { Name = "未设置策略订单", Value = "-2" });
            return beanList;
        }

        /// <summary>
        /// 获取物流跟踪信息（快递查询地址取自系统配置 Help/ExpressFollowing）
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return deliveryDetailsList;
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + shipCompany.Code + "&postid=" + logistisctNo);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                JObject result = JObject.Parse(reader.ReadToEnd());
                if ((string)result["message"] == "ok")
                {
                    message = "ok";
                    foreach (JToken item in result["data"])
                    {
                        deliveryDetailsList.Add(item.ToObject<DeliveryDetails>());
                    }
                }
            }
            return deliveryDetailsList;
        }

        /// <summary>
        /// 已锁定（售后）的订单：这些订单不再打印、发货
        /// </summary>
        public IList<Bill_order> GetLockedOrders(IList<Bill_order> orderList)
        {
            return orderList.Where(o => o.State == (int)OrderStateEnum.LOCKED).ToList();
        }

        public void CreatePrintIndex()
        {
            _toolDao.InsertPrintIndexForBillOrder();
        }

        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }

        public void DelOrder() { _dao.DelOrder(); }
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId) { return _dao.GetOrderDetailInfoByOrderId(orderId); }
        public Bill_order SaveOrderDetail(Bill_order billOrder) { return _dao.SaveOrderDetail(billOrder); }
        public void SaveOrder(Bill_order billOrder) { _dao.SaveOrder(billOrder); }
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear) { return _dao.SaveProductShortName(orderProductShrtName, isClear); }
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition) { return _dao.GetOrderListColumnAndData(searchCondition); }
        public int GetTotalPageCount(OrderListSearchConditionEntity searchCondition, out int orderCount) { return _dao.GetTotalPageCount(searchCondition, out orderCount); }
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId) { return _dao.GetUniteBillorderList(shopId); }
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition) { return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition); }
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex) { return _dao.GetOrdersByPageCondition(printTime, printIndex); }
        public IList<Bill_order> GetOrdersByState() { return _dao.GetOrdersByState(); }
        public void AbandonOrder(IList<int> codeList) { _dao.AbandonOrder(codeList); }
        public void RecoveryOrder(IList<int> codeList) { _dao.RecoveryOrder(codeList); }
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc, bool isInvoice) { return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc, isInvoice); }
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes) { return _dao.GetOrderListByOrderCodes(orderCodes); }
        public Bill_order GetBillOrderById(int orderId) { return _dao.GetBillOrderById(orderId); }
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount) { _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount); }
        public IList<Bill_order> GetOrderListByIds(IList<int> ids) { return _dao.GetOrderListByIds(ids); }
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode) { return _dao.GetLogisticsNoCountByOrderCode(orderCode); }
        public DataTable GetDistrictIdAndCompanyId() { return _dao.GetDistrictIdAndCompanyId(); }
        public DataTable GetOrderInfo() { return _dao.GetOrderInfo(); }
        public void UpdateOrderCompanyId(int companyId, string orderCode) { _dao.UpdateOrderCompanyId(companyId, orderCode); }
        public Bill_order GetOrder(int id) { return _dao.GetOrder(id); }
        public IList<Bill_orderProduct> GetProductByOrderCode(string orderCode) { return _dao.GetProductByOrderCode(orderCode); }
        public string GetDesenMobile(string mobile, int shopId) { return _dao.GetDesenMobile(mobile, shopId); }
        public void ExecuteBillOrderBySql(string sql) { _dao.ExecuteBillOrderBySql(sql); }
    }
}
