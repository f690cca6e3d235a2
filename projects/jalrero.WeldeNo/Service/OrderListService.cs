/*
 * Backs the order list screen: searching, paging and viewing orders, editing details, abandoning
 * and restoring orders, print flags and split records, mostly by passing calls to IOrderListDao.
 * Lookup lists for shops, carriers, provinces, cities and districts are built here from ToolServer
 * data as Name/Value beans. Two methods make HTTP calls. GetPackageDeliveryInfo queries a parcel
 * tracking URL from config and maps the JSON into DeliveryDetails. GetScanInputOrder settles on a
 * user sign from config or shops, then pulls pages of recent orders through the private doGet
 * helpers and saves each order through the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.WeldeNo.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;
        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// 获取网店名字和网店编号键值对
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanList = ToolServer.ShopData.GetShopBeanImgsBySys(15);
            // Index 0 gets an extra entry named for all shops, with value "0" and no image, ahead
            // of the shops ToolServer returned for argument 15.
            beanList.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanList;
        }

         /// <summary>
        /// 获取店铺名字和类型
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
         {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 物流公司KV
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            
            // Each carrier becomes a bean with its numeric id as text in Value and its display
            // name in Name. A null list from ToolServer gives an empty bean list.
            IList<Sys_shipCompany> list = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> beanList = new List<Bean>();
            if (list != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany com in list)
                {
                    bean = new Bean();
                    bean.Value = com.Id.ToString();
                    bean.Name = com.Name;
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 用户点击一行中的“查看详情”(根据订单编号获取订单信息和订单明细)
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <returns>订单和订单明细</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {


            return _dao.GetOrderDetailInfoByOrderId(orderId);
           
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="billOrder">订单明细信息</param>
        /// <returns>订单</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流单号订单列表
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {

            return _dao.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// 保存简称
        /// </summary>
        /// <param name="orderProductShrtName">简称</param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            // The DAO's success flag is returned unchanged.
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="product">订单明细</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {

            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 根据条件获取Grid的所有列和数据
        /// </summary>
        /// <param name="orderListSearchCondition">搜索的查询条件</param>
        /// <returns>Grid的所有列和数据</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 根据条件获取Grid的所有列和数据
        /// </summary>
        /// <param name="highSearchCondition">搜索的查询条件</param>
        /// <returns>Grid的所有列和数据</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }
        /// <summary>
        /// 放弃订单
        /// </summary>
        /// <param name="codeList">订单编号</param>
        public void AbandonOrder(IList<int> codeList)
        {

            // All ids go to the DAO in one call; RecoveryOrder below takes the same kind of id
            // list for the reverse action.
            _dao.AbandonOrder(codeList);
        }
        /// <summary>
        /// 还原订单
        /// </summary>
        /// <param name="codeList">订单编号</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取省
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Uses the same conversion as OrderEnterService.GetProvince: parent id 0 gives the top
            // level, and each district becomes a bean with its id as text.
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> lstDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);

            if (lstDistrict != null)
            {
                foreach (Sys_sysDistrict dis in lstDistrict)
                {
                    bean = new Bean();
                    bean.Name = dis.District;
                    bean.Value = dis.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 根据当前省获取所有城市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // provinceId is used as the parent id, so the children of that province come back; an
            // id with no children gives an empty list.
            IList<Sys_sysDistrict> lstDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);

            if (lstDistrict != null)
            {
                foreach (Sys_sysDistrict dis in lstDistrict)
                {
                    bean = new Bean();
                    bean.Name = dis.District;
                    bean.Value = dis.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 根据当前城市获取所有区域
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // cityId is used as the parent id, one level below GetAllCityByProvinceId, with the
            // same empty-list result when nothing is found.
            IList<Sys_sysDistrict> lstDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);

            if (lstDistrict != null)
            {
                foreach (Sys_sysDistrict dis in lstDistrict)
                {
                    bean = new Bean();
                    bean.Name = dis.District;
                    bean.Value = dis.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 获取物流详情 
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">物流公司</param>
        /// <returns>物流详情信息</returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {

            // The last argument is the fallback when config has no value. The carrier code and
            // "&postid=" plus the tracking number are appended to it. For example, a base ending
            // "type=", code "abc" and number "123" give base + "abc&postid=123".
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);

            // An unknown carrier id or an empty configured URL returns an empty list and leaves
            // message as the caller passed it.
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            url += shipCompany.Code + "&postid=" + logistisctNo;
            WebRequest wReq = WebRequest.Create(url);

            // Exceptions from GetResponse, such as network or HTTP errors, are not caught in this
            // method and reach the caller.
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
            Stream s = wResp.GetResponseStream();

            // The body is always read as UTF-8 here, whereas doGet below follows the response's
            // declared charset.
            StreamReader sr = new StreamReader(s, Encoding.GetEncoding("utf-8"));
            string result = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            s.Close();
            string data = result;
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();

            // Entries are collected and message is set only when the top-level message is exactly
            // "ok". Any other reply returns an empty list and keeps the caller's message.
            PackageDeliveryInfo lstDeliveryDetails = JsonConvert.DeserializeObject<PackageDeliveryInfo>(data);
            if (lstDeliveryDetails.message == "ok")
            {
                message = lstDeliveryDetails.message;
                foreach (var d in lstDeliveryDetails.data)
                {
                    // Each data entry is turned back into JSON text and parsed again as
                    // DeliveryDetails. Only time, context and ftime are then copied into a new
                    // object.
                    DeliveryDetails list = JsonConvert.DeserializeObject<DeliveryDetails>(d.ToString()) as DeliveryDetails;
                    DeliveryDetails deliveryDetails = new DeliveryDetails();
                    deliveryDetails.time = list.time;
                    deliveryDetails.context = list.context;
                    deliveryDetails.ftime = list.ftime;
                    deliveryDetailsList.Add(deliveryDetails);
                }
            }
            return deliveryDetailsList;
        }

        /// <summary>
        /// 根据各种条件获取订单
        /// </summary>
        /// <param name="orderCodes">订单编号集合</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 获取订单商品详情
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>商品明细</returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {

            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 设置是否打印
        /// </summary>
        /// <param name="orderIdList">订单编号</param>
        /// <param name="isPrinted">是否打印</param>
        /// <returns>True成功false失败</returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // The ids, the new print state and isLogistisc go to the DAO together; the DAO decides
            // which print flag isLogistisc selects.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted,isLogistisc);
        }
        /// <summary>
        /// 获取一个订单
        /// </summary>
        /// <param name="id">订单编号</param>
        /// <returns>一个订单</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order">订单</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }
        /// <summary>
        /// 根据订单号获取一个订单
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>订单</returns>
        public Bill_order GetOrderByOrderCode(string orderCode)
        {
            return _dao.GetOrderByOrderCode(orderCode);
        }
        /// <summary>
        /// 获取所有订单所需状态的订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
          return  _dao.GetOrdersByState();
        }
        /// <summary>
        /// 获取所有订单所需状态的订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 根据订单编号查询一组订单
        /// </summary>
        /// <param name="ids">订单编号集合</param>
        /// <returns>订单集合</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }
        /// <summary>
        /// 根据订单编号获取物流单
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode); ;
        }



        /// <summary>
        /// 根据订单和物流单到拆单信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <param name="waybillCode"></param>
        /// <returns></returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 更新拆单信息
        /// </summary>
        /// <param name="record"></param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);

        }


        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="orderListSearchCondition">查询条件</param>
        /// <returns>总页数</returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The order count comes back through the out parameter alongside the returned page
            // count.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 获取扫描录入订单
        /// </summary>
        public void GetScanInputOrder()
        {
            // A sign stored in user config is used as is, unless it is empty or contains the
            // "默认用户" (default user) text. In that case the first shop whose Sszgusername is
            // non-empty and free of that text is taken instead.
            string renrafenUserName = ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYScanInput", "ZYScanInputSign",""); 
            if (string.IsNullOrEmpty(renrafenUserName) || renrafenUserName.Contains("默认用户"))
            {
                IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();

                if (shopList != null && shopList.Count > 0)
                {
                    foreach (var s in shopList)
                    {
                        if (!string.IsNullOrEmpty(s.Sszgusername) && !s.Sszgusername.Contains("默认用户"))
                        {
                            renrafenUserName = s.Sszgusername;
                            break;
                        }
                    }
                }
                if (string.IsNullOrEmpty(renrafenUserName) || renrafenUserName.Contains("默认用户"))
                {
                    // If no usable name is found, a new GUID becomes the sign. The chosen value is
                    // saved to user config so later calls reuse it.
                    renrafenUserName = Guid.NewGuid().ToString();
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYScanInput", "ZYScanInputSign", renrafenUserName);
            }
            // Hyphens are replaced by 'A', so a GUID such as "1a2b-3c" is sent as "1a2bA3c". The
            // saved config keeps the hyphenated form, so this replacement runs on every call.
            renrafenUserName = renrafenUserName.Replace('-', 'A');//去掉-
            //获取订单
            bool isContinue = false;
            // Pages start at 1. The loop stops once pageIndex passes the page count derived from
            // TotalCount, or when a response is null or has no order list.
            int pageIndex = 1;
            while (!isContinue)
            {
                // The request JSON asks for orders from the last ten days, 100 per page. It is
                // encrypted with RijndaelCrypt and placed after data= in the query string.
                string url = "{\"renrafenName\":\"" + renrafenUserName + "\",\"orderTime\":\"" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss") + "\",\"page\":" + pageIndex + ",\"pageSize\":100}";
                url = RijndaelCrypt.EncryptTo(url);
                url = "http://orders.example/api/ZyOrderList?data=" + url;


                // doGet returns an empty string on any failure. Deserializing that gives null,
                // which ends the loop through the else branch below.
                string getResult = doGet(url);
                int pageCount = 0;
                //将json字符串转换为对象
                ScanInputOrderViewEntity orderList = JsonConvert.DeserializeObject(getResult, typeof(ScanInputOrderViewEntity)) as ScanInputOrderViewEntity;
                if (orderList != null)
                {
                    if (orderList.OrderList == null)
                    {
                        break;
                    }
                    // Page count is TotalCount divided by 100, rounded up: 250 gives 2 + 1 = 3
                    // pages, 200 gives 2, and 0 gives 0, which stops on the first pass.
                    pageCount = orderList.TotalCount / 100;
                    if (orderList.TotalCount % 100 > 0)
                    {
                        pageCount++;
                    }
                    if (pageIndex <= pageCount)
                    {
                       // Each order is saved with its position within the current page as the
                       // second argument.
                       for (int i = 0; i < orderList.OrderList.Count; i++)
                        {
                            _dao.SaveOrderDetail(orderList.OrderList[i], i);
                            
                        }
                    }
                    else
                    {
                        // This branch is reached only when pageIndex exceeds pageCount, so one
                        // request past the last page is always made before the loop ends.
                        isContinue = true; 
                    }
                    pageIndex++;
                }
                else
                {
                    break;
                }

            }
        }

        /// <summary>
        /// Sends a GET request and waits up to 15 seconds. The body is decoded with the response's
        /// charset, or UTF-8 when none is given. Any exception is logged and becomes an empty
        /// string, so callers never see it.
        /// </summary>
        private String doGet(String url)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "GET");
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the much longer one that GetWebRequest sets.
                req.Timeout = 15000;

                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
           
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encoding);
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                return "";
            }

        }
        /// <summary>
        /// Sets the method, keep-alive, user agent and a long timeout; doGet overrides the timeout
        /// afterwards.
        /// </summary>
        private HttpWebRequest GetWebRequest(String url, String method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
            return req;

        }
        /// <summary>
        /// The finally block closes the reader, the stream and the response even if reading throws,
        /// so the connection is released on every path.
        /// </summary>
        private String GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;
            try
            {
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }
    }
}
