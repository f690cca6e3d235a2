/*
 * Provides the order-list operations behind one service. Most methods pass straight through to the
 * injected IOrderListDao. Shop, express-company and district lookups come from ToolServer and are
 * reshaped into Bean name/value pairs for selection lists. Methods that take a sysId pass it on to
 * the DAO overload of the same call. GetBillListBy picks that sysId from a shop, or, when no shop
 * is given, runs the query for every id from GetAllSysId and joins the results.
 * GetPackageDeliveryInfo makes its own HTTP request to a configured tracking address and maps the
 * JSON reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json;

namespace jalrero.OrderSaleQuery.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// This is the only field. Every data call except the ToolServer lookups goes through it.
        /// </summary>
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> sellerShopList = ToolServer.ShopData.GetShopBeanImgs();
            // Puts a "全部网店" entry with Value "0" and no image at index 0, ahead of the real shops,
            // in the list ToolServer returned.
            sellerShopList.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return sellerShopList;
        }
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }
        /// <summary>
        /// Turns ship companies into Beans with Value set to the company Id as text and Name set to
        /// the company name. A null list from ToolServer gives an empty result instead of null.
        /// </summary>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Sys_shipCompany> shipCompaniesList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> result = new List<Bean>();
            if (shipCompaniesList != null)
            {
                Bean bean = null;
                foreach (var shipCompany in shipCompaniesList)
                {
                    bean = new Bean();
                    bean.Value = shipCompany.Id.ToString();
                    bean.Name = shipCompany.Name;
                    result.Add(bean);
                }
            }
            return result;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState,
            string keyWord, int orderTimeValue, int sortingStyle)
        {
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle);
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
        /// <summary>
        /// Parent id 0 asks for the top level of the district tree for this sysId. A null list
        /// gives an empty result.
        /// </summary>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> provinceNameList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> provinceList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (provinceList != null)
            {
                foreach (var netstrem in provinceList)
                {
                    bean = new Bean();
                    bean.Name = netstrem.District;
                    // Value holds the district Id as text. Parsing the selected Value back gives
                    // the parent id that GetAllCityByProvinceId and GetAllDistrictByCityId expect.
                    bean.Value = netstrem.Id.ToString();
                    provinceNameList.Add(bean);
                }
            }
            return provinceNameList;
        }
        /// <summary>
        /// Uses the province Id as the parent id, so it returns that province's children. A null
        /// list gives an empty result.
        /// </summary>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityNameList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> cityList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (cityList != null)
            {
                foreach (var cityStrem in cityList)
                {
                    bean = new Bean();
                    bean.Name = cityStrem.District;
                    bean.Value = cityStrem.Id.ToString();
                    cityNameList.Add(bean);
                }
            }
            return cityNameList;
        }
        /// <summary>
        /// Same lookup one level further down, using the city Id as the parent. For example, a city
        /// Bean with Value "42" is passed as cityId 42.
        /// </summary>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtNameList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> countyList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (countyList != null)
            {
                foreach (var district in countyList)
                {
                    bean = new Bean();
                    bean.Name = district.District;
                    bean.Value = district.Id.ToString();
                    districtNameList.Add(bean);
                }
            }
            return districtNameList;
        }
        /// <summary>
        /// Fetches tracking events for a logistics number. The ref message is set only when the
        /// reply's message is "ok", so on any other reply the caller's value stays as it was and
        /// the list is empty.
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The stored value is used first, with the literal as its default. The ship company's
            // Code is appended straight onto it, so it has to end where that code belongs.
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown ship company id or an empty address returns an empty list without making
            // any request.
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            // For a company Code of "abc" and logistics number "123", this appends
            // "abc&postid=123" to the base address.
            url += shipCompany.Code + "&postid=" + logistisctNo;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse response = (HttpWebResponse)req.GetResponse();
            Stream stream = response.GetResponseStream();
            // The reply body is read as UTF-8 before the JSON is parsed.
            StreamReader reader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));

            string strResult = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            stream.Close();

            string json = strResult;

            IList<DeliveryDetails> listPackageDeliveryInfo = new List<DeliveryDetails>();
            PackageDeliveryInfo data = JsonConvert.DeserializeObject<PackageDeliveryInfo>(json);
            if (data.message == "ok")
            {
                message = data.message;
                DeliveryDetails pio = null;
                DeliveryDetails newPio = null;
                foreach (var d in data.data)
                {
                    // Each element of data is turned back into JSON text with ToString and read
                    // again as DeliveryDetails. Only time, context and ftime are copied into a new
                    // object for the result.
                    pio = JsonConvert.DeserializeObject<DeliveryDetails>(d.ToString());
                    newPio = new DeliveryDetails();
                    newPio.time = pio.time;
                    newPio.context = pio.context;
                    newPio.ftime = pio.ftime;
                    listPackageDeliveryInfo.Add(newPio);
                }
            }

            return listPackageDeliveryInfo;
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }
        /// <summary>
        /// Passes the batch of order ids and both flags to the DAO unchanged. isLogistisc chooses
        /// which of the two print states is set, and isPrinted gives its value.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }
        /// <summary>
        /// Same as the overload above, with a sysId passed first.
        /// </summary>
        public bool SetLogistiscOrDeliveryPrintState(int sysId, IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(sysId, orderIdList, isPrinted, isLogistisc);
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
        /// Only clears CommonData.Session and makes no DAO call, so nothing is deleted from storage
        /// here.
        /// </summary>
        public void DelOrder()
        {
            CommonData.Session = null;
        }

        #region 添加交易助手

        /// <summary>
        /// Collects the distinct Sysid values of all shops, in the order the shops come back, and
        /// then always appends 0. For shops with Sysid 3, 3 and 5, the result is [3, 5, 0].
        /// </summary>
        public IList<int> GetAllSysId()
        {
            IList<Sys_shop> shopList = GetAllShop();
            IList<int> result = new List<int>();
            foreach (var shop in shopList)
            {
                // Contains keeps each Sysid only once in the list.
                if (!result.Contains(shop.Sysid))
                {
                    result.Add(shop.Sysid);
                }
            }
            // 0 is added whether or not a shop already has Sysid 0.
            result.Add(0);
            return result;
        }
        /// <summary>
        /// 根据店铺条件查询订单集合（shop为null，查询所有店铺，otherwise：查询指定条件的店铺订单）
        /// 根据买家昵称进行查询
        /// 根据买家姓名进行查询
        /// 根据订单号进行查询
        /// 根据物流单号进行查询
        /// 根据买家手机号进行查询
        /// </summary>
        /// <param name="shop">查询指定店铺为空表示查询所有</param>
        public IList<Bill_order> GetBillListBy(Sys_shop shop, string buyerNick, string buyerName, string orderCode, string logicNo, string telPhone)
        {
            int sysId = 0;
            IList<Bill_order> listBill = new List<Bill_order>();
            int shopId = 0;
            if (shop != null)
            {
                shopId = shop.Id;
                // A shop with Istmall equal to 1 is queried under sysId 0 no matter what its own
                // Sysid is.
                if (shop.Istmall == 1)
                {
                    sysId = 0;
                }
                else
                {
                    sysId = shop.Sysid;
                }
                // With a shop given, there is a single query using that shop's Id.
                listBill = _dao.GetOrderList(sysId, shopId, buyerNick, buyerName, orderCode, logicNo, telPhone);
            }
            else
            {
                // With no shop given, shopId stays 0 and one query runs for each id from
                // GetAllSysId. Results are added in that order, so ids [3, 5, 0] mean three DAO
                // calls. A null list from any call is skipped.
                IList<int> sysIdList = GetAllSysId();
                if (sysIdList != null)
                {
                    foreach (var id in sysIdList)
                    {
                        IList<Bill_order> list = _dao.GetOrderList(id, shopId, buyerNick, buyerName, orderCode, logicNo, telPhone);
                        if (list != null)
                        {
                            foreach (var bill in list)
                            {
                                listBill.Add(bill);
                            }
                        }
                    }
                }
            }
            return listBill;
        }

        /// <summary>
        /// Builds grid columns and data from a list of orders the caller already has, rather than
        /// from search filters.
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(IList<Bill_order> orderList)
        {
            return _dao.GetOrderListColumnAndData(orderList);
        }
        /// <summary>
        /// The methods from here to the end of the region are the sysId overloads of earlier calls,
        /// and each passes sysId through to the matching DAO method.
        /// </summary>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int sysId, int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(sysId, orderId);
        }
        public IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(sysId, logisticNo);
        }
        public bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(sysId, orderProductShrtName);
        }
        public void SaveProductDetail(int sysId, Bill_orderProduct product)
        {
            _dao.SaveProductDetail(sysId, product);
        }
        public Bill_order SaveOrderDetail(int sysId, Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(sysId, billOrder);
        }



        public IList<Bill_order> GetOrderListByOrderCodes(int sysId, IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(sysId, orderCodes);
        }
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(int sysId, string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(sysId, orderCode);
        }

        /// <summary>
        /// Fetches one order by id under the given sysId.
        /// </summary>
        public Bill_order GetOrderBy(int sysId, int orderId)
        {
            return _dao.GetOrderBy(sysId, orderId);
        }
        #endregion
    }
}
