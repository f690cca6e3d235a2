/*
 * Backs the order-list screens. Most methods forward to the order-list DAO, while shop,
 * ship-company and district lists come from ToolServer data and are turned into Bean items for
 * selection controls. GetPackageDeliveryInfo queries an external tracking service over HTTP and
 * parses its JSON reply. SearchScalesData builds per-day order counts and payment totals by
 * querying the DAO one day at a time. The three district methods form a chain, each taking an id
 * returned by the level above as its parent id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ÏÂµ¥¹ÜÀíÄ£¿éµÄ·þÎñ²ã
    /// </summary>
    public partial class OrderListService : IOrderListService
    {
        #region IServiceBase Members

        private IOrderListDao _dao;

        /// <summary>
        /// ÏÂµ¥¹ÜÀí·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="dao">ÏÂµ¥¹ÜÀíÄ£¿éµÄÊý¾Ý·ÃÎÊ²ã</param>
        public OrderListService(IOrderListDao dao)
        {
            this._dao = dao;
        }
        #endregion

        #region IOrderListService Members

        /// <summary>
        /// »ñÈ¡Ë¾¿ØÊ×Ò³ÏÂµ¥¹ÜÀí£º»ñÈ¡ËùÓÐ¹²º¬µÄµêÆÌlist
        /// </summary>
        /// <returns>µêÆÌlist</returns>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgs();
            // A synthetic first entry with Value "0" and no image is inserted at index 0 of the
            // list returned by ShopData, ahead of the real shops.
            shopBeanImgs.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// »ñÈ¡ËùÓÐ¶©µ¥ÀàÐÍÀàÐÍµÄÍøµê,°üÀ¨ÒÑ¹ýÆÚ
        /// </summary>
        public IList<Sys_shop> GetAllShop()
        {
            // Returns ShopData's shop list directly, without the synthetic first entry GetShop
            // adds.
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// ´ÓSys_shipCompanyÖÐ»ñÈ¡ÐÞ¸ÄºóµÄ¿ìµÝ¹«Ë¾
        /// </summary>
        /// <returns>¿ìµÝ¹«Ë¾Ãûµ¥</returns>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Sys_shipCompany> shopList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> datalist = new List<Bean>();
            if (shopList != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany item in shopList)
                {
                    bean = new Bean();
                    // Each company becomes a Bean holding its id as text. A null company list
                    // gives an empty result.
                    bean.Value =item.Id.ToString();
                    bean.Name = item.Name;
                    datalist.Add(bean);
                }
            }
            return datalist;
        }

        /// <summary>
        /// »ñÈ¡¶©µ¥¼°¶©µ¥ÖÐµÄÉÌÆ·ÏêÏ¸ÐÅÏ¢
        /// </summary>
        /// <param name="orderId">¶©µ¥ID</param>
        /// <returns>¶©µ¥¼°¶©µ¥ÖÐµÄÉÌÆ·ÏêÏ¸ÐÅÏ¢</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// ±£´æ¶©µ¥ÐÅÏ¢
        /// </summary>
        /// <param name="billOrder">¶©µ¥</param>
        /// <returns>±£´æ·µ»Ø¶©µ¥</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// »ñÈ¡¶©µ¥¼°¶©µ¥ÖÐµÄÉÌÆ·ÏêÏ¸ÐÅÏ¢
        /// </summary>
        /// <param name="logisticNo">¶©µ¥ÎïÁ÷µ¥</param>
        /// <returns>¶©µ¥¼°¶©µ¥ÖÐµÄÉÌÆ·ÏêÏ¸ÐÅÏ¢</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public bool SaveProductCost(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductCost(orderProductShrtName);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }
        /// <summary>
        /// »ñÈ¡¶©µ¥ÁÐ±íºÍ¶©µ¥Êý¾Ý
        /// </summary>
        /// <param name="sortingStyle">ÅÅÐò·½Ê½£¨0-ÏÂµ¥Ê±¼ä/1-ÐÞ¸ÄÊ±¼ä£©</param>
        /// <returns>¶©µ¥ÁÐ±íºÍ¶©µ¥Êý¾Ý</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int sortingStyle)
        {
            return _dao.GetOrderListColumnAndData(sortingStyle);
        }

        /// <summary>
        /// ¸ù¾Ý¸ß¼¶²éÑ¯Ìõ¼þ»ñÈ¡¶©µ¥ÁÐ±íÊý¾Ý
        /// </summary>
        /// <param name="highSearchCondition">¶©µ¥ÁÐ±í(Éý½µÐò)ÐÅÏ¢</param>
        /// <returns>¶©µ¥ÁÐ±íÊý¾Ý</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// ·ÏÆú¶©µ¥
        /// </summary>
        /// <param name="codeList">¶©µ¥ºÅÊý×é</param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// »Ö¸´¶©µ¥
        /// </summary>
        /// <param name="codeList">¶©µ¥ºÅÊý×é</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// »ñÈ¡Ê¡ÁÐ±í
        /// </summary>
        /// <param name="sysId">ÏµÍ³id</param>
        /// <returns>Ê¡ÁÐ±í</returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> valueList = new List<Bean>();
            Bean bean = null;
            // Parent id 0 gives the top-level districts, whose ids are then passed to
            // GetAllCityByProvinceId.
            IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (list != null)
            {
                foreach (Sys_sysDistrict item in list)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();

                    valueList.Add(bean);
                }
            }
            return valueList;
        }

        /// <summary>
        /// ¸ù¾Ý¡Ê¡idÕÒµ½ËùÓÐ³ÇÊÐ
        /// </summary>
        /// <param name="sysId">ÏµÍ³id</param>
        /// <param name="provinceId">Ê¡id</param>
        /// <returns>³ÇÊÐÁÐ±í</returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> valueList = new List<Bean>();
            Bean bean = null;
            // The province id becomes the parent id, so this returns that province's child
            // districts, whose ids feed GetAllDistrictByCityId.
            IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (list != null)
            {
                foreach (Sys_sysDistrict item in list)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    valueList.Add(bean);
                }
            }
            return valueList;
        }

        /// <summary>
        /// ¸ù¾Ý³Çsid»ñÈ¡ÏÖÓÐµÄÆäËûÐÅÏ¢£ºËùÓÐÇø
        /// </summary>
        /// <param name="sysId">ÏµÍ³id</param>
        /// <param name="cityId">³ÇÊÐid</param>
        /// <returns>ÇøÁÐ±í</returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> valueList = new List<Bean>();
            Bean bean = null;
            // Same lookup one level further down, with the city id as the parent.
            IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (list != null)
            {
                foreach (Sys_sysDistrict item in list)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    valueList.Add(bean);
                }
            }
            return valueList;
        }

        /// <summary>
        /// ×·×ÙÎïÁ÷
        /// </summary>
        /// <param name="logistisctNo">ÎïÁ÷µ¥ºÅ</param>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The base URL is read from system config, and the fourth argument is its fallback. It
            // ends in the type query parameter so the company code can be appended directly.
            string url1 = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // No request is made for an unknown ship company or an empty URL. The result is then
            // an empty list and message is left unchanged.
            if (shipCompany == null || string.IsNullOrEmpty(url1))
            {
                return new List<DeliveryDetails>();
            }
            // Example: a base ending in "type=", company code X and number 123 give
            // "...type=X&postid=123".
            url1 = url1 + shipCompany.Code + "&postid=" + logistisctNo;
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url1);
            // GetResponse blocks, and nothing here catches its exceptions, so network and HTTP
            // errors reach the caller.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            // The body is read as UTF-8 whatever the response headers say.
            StreamReader objHttpWebResponse = new StreamReader(stream, Encoding.GetEncoding("utf-8"));
            string strUrlContent = objHttpWebResponse.ReadToEnd();
            objHttpWebResponse.Close();
            objHttpWebResponse.Dispose();
            stream.Close();
            string result = strUrlContent;
            IList<DeliveryDetails> list = new List<DeliveryDetails>();
            PackageDeliveryInfo packageDeliveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(result);
            // Only a message of exactly "ok" fills the list and sets message. Any other reply
            // gives an empty list.
            if (packageDeliveryInfo.message == "ok")
            {
                message = packageDeliveryInfo.message;
                foreach (object item in packageDeliveryInfo.data)
                {
                    // Each data item is typed object, so it is turned back into text with ToString
                    // and deserialized again as DeliveryDetails.
                    DeliveryDetails deliveryDetails = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    // Only time, context and ftime are copied into a new instance.
                    DeliveryDetails details = new DeliveryDetails();
                    details.time = deliveryDetails.time;
                    details.context = deliveryDetails.context;
                    details.ftime = deliveryDetails.ftime;
                    list.Add(details);
                }
            }
            return list;
        }

        /// <summary>
        /// ¸ù¾Ý¶©µ¥±àºÅ»ñÈ¡¶©µ¥ÁÐ±í
        /// </summary>
        /// <param name="orderCodes">¶©µ¥±àºÅ</param>
        /// <returns>¶©µ¥ÁÐ±í</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// ¸ù¾Ý¶©µ¥±àºÅ»ñÈ¡¶©µ¥ÉÌÆ·ÁÐ±í
        /// </summary>
        /// <param name="orderCode">¶©µ¥±àºÅ</param>
        /// <returns>¶©µ¥ÉÌÆ·ÁÐ±í</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// »ñÈ¡¶©µ¥
        /// </summary>
        /// <param name="id">¶©µ¥id</param>
        /// <returns>¶©µ¥</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// Builds one entry per calendar day from startTime through endTime inclusive. Example: an
        /// end date three days after the start gives four entries, each with that day's order count
        /// and summed Payment, and days without orders get 0 and 0. A start after the end gives an
        /// empty list.
        /// </summary>
        public IList<ScalesStatisticsData> SearchScalesData(string startTime, string endTime, int shopid)
        {
            IList<ScalesStatisticsData> scalesStatisticsDatas = new List<ScalesStatisticsData>();
            bool state = true;
            DateTime startTimeDate= DataConvert.ToDateTime(startTime);
            DateTime endTimeDate= DataConvert.ToDateTime(endTime);
            while (state)
            {
                // The comparison uses full date-times, so if startTime has a later time of day
                // than endTime, the last day is not included.
                if (startTimeDate <= endTimeDate)
                {
                    ScalesStatisticsData scalesStatisticsData = new ScalesStatisticsData();
                    // Each query covers midnight to the next midnight as formatted strings, so any
                    // time of day in startTime is dropped here.
                    IList<Bill_order> orderlist = _dao.GetOrderByTimeAndState(startTimeDate.ToString("yyyy-MM-dd 00:00:00"), startTimeDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00"), shopid);
                    long count=0;
                    decimal money=0;
                    // Count and total stay at 0 for a null or empty result.
                    if (orderlist != null && orderlist.Count > 0)
                    {
                        count = orderlist.Count;
                        for (int i = 0; i < orderlist.Count; i++)
                        {
                            money += orderlist[i].Payment;
                        }
                    }
                    scalesStatisticsData.SearchTime = startTimeDate.ToString("yyyy-MM-dd");
                    scalesStatisticsData.OrderCount = count;
                    scalesStatisticsData.OrderAmount = money;
                    scalesStatisticsDatas.Add(scalesStatisticsData);
                }
                else
                {
                    state = false;
                }
                // Advances one day on every pass, including the pass that ends the loop.
                startTimeDate = startTimeDate.AddDays(1);
            }
            return scalesStatisticsDatas;
        }

        #endregion
    }
}
