/*
 * Serves order-list operations as a thin layer over IOrderListDao: most methods pass their
 * arguments straight to the DAO and return its result. The others read shared lookup data from
 * ToolServer and reshape it into Bean name/value pairs, or query an express tracking service over
 * HTTP and turn its JSON reply into DeliveryDetails rows. Besides the DAO no state is kept, so the
 * calls carry no ordering rules.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace jalrero.AmazonOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        public IList<BeanWithImg> GetShop()
        {
            // Only shops of system id 5 are listed.
            IList<BeanWithImg> _allBeanWithImgBySys = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 5 });
            // The all-shops entry, with Value "0" and no image, goes in at index 0 of the list
            // returned by ToolServer, so it comes first.
            _allBeanWithImgBySys.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return _allBeanWithImgBySys;
        }

        public IList<Sys_shop> GetAllShop()
        {
            IList<Sys_shop> _Sys_shopList = ToolServer.ShopData.GetShops();
            return _Sys_shopList;
        }

        public IList<Bean> GetAllExpressCompany()
        {
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> compantList = new List<Bean>();
            // A null lookup gives an empty list; each Value is the company Id as text, so Id 12
            // becomes "12".
            if (shipCompanyList != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany entity in shipCompanyList)
                {
                    bean = new Bean();
                    bean.Value = entity.Id.ToString();
                    bean.Name = entity.Name;
                    compantList.Add(bean);
                }
            }
            return compantList;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle,int unitState)
        {
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle,unitState);
        }

        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> provinceList = new List<Bean>();
            Bean bean = null;
            // Parent id 0 fetches the first level; the city and district methods below pass the
            // chosen province or city id as parent, giving a three-level chain.
            IList<Sys_sysDistrict> districsEntityList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districsEntityList != null)
            {
                foreach (Sys_sysDistrict entiy in districsEntityList)
                {
                    bean = new Bean();
                    bean.Name = entiy.District;
                    bean.Value = entiy.Id.ToString();
                    provinceList.Add(bean);
                }
            }
            return provinceList;
        }

        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean bean = null;
            // Same mapping as GetProvince, with the province id as the parent.
            IList<Sys_sysDistrict> districsEntityList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districsEntityList != null)
            {
                foreach (Sys_sysDistrict entiy in districsEntityList)
                {
                    bean = new Bean();
                    bean.Name = entiy.District;
                    bean.Value = entiy.Id.ToString();
                    cityList.Add(bean);
                }
            }
            return cityList;
        }

        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtList = new List<Bean>();
            Bean bean = null;
            // Same mapping again, with the city id as the parent.
            IList<Sys_sysDistrict> districsEntityList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districsEntityList != null)
            {
                foreach (Sys_sysDistrict entiy in districsEntityList)
                {
                    bean = new Bean();
                    bean.Name = entiy.District;
                    bean.Value = entiy.Id.ToString();
                    districtList.Add(bean);
                }
            }
            return districtList;
        }

        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The query prefix comes from configuration, and the last argument is used when no
            // value is set.
            string sysConfig = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompanyEntity = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown company or an empty prefix returns an empty list without any network
            // call, leaving message unchanged.
            if (shipCompanyEntity == null || string.IsNullOrEmpty(sysConfig))
            {
                return new List<DeliveryDetails>();
            }
            // The company Code and the logistics number are appended; for code "abc" and number
            // "123" the prefix gains "abc&postid=123".
            sysConfig = sysConfig + shipCompanyEntity.Code + "&postid=" + logistisctNo;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sysConfig);
            // The request runs synchronously; network failures and error statuses raise
            // WebException, which this method does not catch.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            // The reply is read as UTF-8 text before JSON parsing.
            StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string packageDeliveryInfo = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            stream.Close();
            string packageDeliveryInfoJson = packageDeliveryInfo;
            IList<DeliveryDetails> deliveryDetails = new List<DeliveryDetails>();
            PackageDeliveryInfo p = JsonConvert.DeserializeObject<PackageDeliveryInfo>(packageDeliveryInfoJson);
            // message is set only when the reply says "ok"; otherwise the caller's value stays and
            // an empty list is returned.
            if (p.message == "ok")
            {
                message = p.message;
                foreach (var item in p.data)
                {
                    // Each data element's ToString() text is parsed as JSON, and only time,
                    // context and ftime are copied into a new object.
                    DeliveryDetails detail = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    DeliveryDetails deliveryDetail = new DeliveryDetails();
                    deliveryDetail.time = detail.time;
                    deliveryDetail.context = detail.context;
                    deliveryDetail.ftime = detail.ftime;
                    deliveryDetails.Add(deliveryDetail);
                }
            }
            return deliveryDetails;
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// Both counts come back through the ref parameters, filled by the DAO.
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
           return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode,string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        public IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType)
        {
            return _dao.GetSplitRecordList(orderCode, printType);
        }

        public void DelOrder()
        {
            _dao.DelOrder();
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

    }
}
