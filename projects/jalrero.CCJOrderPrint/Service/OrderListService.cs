/*
 * Serves the order list screen. Most methods forward order queries, saves, state changes and
 * counts to the order DAO unchanged. The rest build dropdown data as Bean or BeanWithImg
 * value/name pairs from ToolServer shop, ship company and district lookups. GetPackageDeliveryInfo
 * is the one method that goes to the network: it builds a tracking query from system configuration
 * and the ship company code, reads the JSON reply and copies the tracking entries out. The only
 * stored state is the DAO passed to the constructor.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Net;
using System.IO;
using System.Collections;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 订单列表服务类
    /// </summary>
    public class OrderListService : IOrderListService
    {
        /// <summary>
        /// Assigned once by the constructor; every order read and write here goes through it.
        /// </summary>
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取鼠标暂停效应使用的店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Adds an entry named 全部网店 with Value "0" at index 0, matching the shopId 0 that
            // GetOrderListColumnAndData documents as all shops. Insert changes the list object
            // that ShopData returned.
            IList<BeanWithImg> shopList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            shopList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopList;
        }

        /// <summary>
        /// 获取下拉列表的店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShops();
            return shopList;
        }

        /// <summary>
        /// 获取下拉列表的所有物流公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Each ship company becomes a Bean with its id as a string Value and its name as Name.
            // A null list from BaseData gives an empty list, never null.
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> beanList = new List<Bean>();
            if (shipCompanyList != null)
            {
                Bean bean = null;
                foreach (var shipCompany in shipCompanyList)
                {
                    bean = new Bean();
                    bean.Value = shipCompany.Id.ToString();
                    bean.Name = shipCompany.Name;
                    beanList.Add(bean);
                }
            }

            return beanList;
        }

        /// <summary>
        /// 根据订单主键获取订单商品明细实体
        /// </summary>
        /// <param name="orderId">订单主键</param>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详细页数据
        /// </summary>
        /// <param name="billOrder">订单明细实体（保存的基本数据）</param>
        /// <returns>返回保存后的订单信息</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 根据物流单号获取订单号信息
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>订单实体列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="orderProductShrtName">商品简称实体</param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单商品明细
        /// </summary>
        /// <param name="product">订单商品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取订单列表查询列头和订单主表查询数据集
        /// </summary>
        /// <param name="shopId">当前网店(默认为0 全部)</param>
        /// <param name="orderState">订单状态（默认为10003）</param>
        /// <param name="printState">打印状态（默认为0）</param>
        /// <param name="keyWord">查询关键字(支持模糊查询，目前有：订单号、收件人姓名、收件人手机、收件人固话、物流编号、收件人地址、备注、买家昵称)</param>
        /// <param name="orderTimeValue">订单时间（默认为30003 ，99（表示取的是全部数据））</param>
        /// <param name="sortingStyle">排序方式(默认为 218（交易时间逆序排序）)</param>
        /// <param name="unitState">是否合并商品(默认为 10602 合并显示)</param>
        /// <param name="pageNum">查询当前页（默认为1）</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord,
                                      int orderTimeValue, int sortingStyle, int unitState, int pageNum)
        {
            // No defaults are substituted here, so callers must pass every filter value, such as
            // shop 0 or time value 99, explicitly.
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum);
        }

        /// <summary>
        /// 根据高级搜索条件获取订单列表数据
        /// </summary>
        /// <param name="highSearchCondition">高级搜索条件实体</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(
            OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList">需要废弃的订单主键集合</param>
        public void AbandonOrder(IList<int> codeList)
        {
            // Abandon and recovery take order primary keys, not order codes.
            _dao.AbandonOrder(codeList);
        }
        /// <summary>
        /// 恢复已经废弃的订单
        /// </summary>
        /// <param name="codeList">需要恢复的订单主键集合</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }
        /// <summary>
        /// 获取省份下拉列表
        /// </summary>
        /// <param name="sysId">当前登录系统主键</param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Parent id 0 selects the top level of the district tree for the given system. Each
            // returned Value is a district id that can be passed to GetAllCityByProvinceId as
            // provinceId, since both methods query by parent id.
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> provinceList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (provinceList != null)
            {
                foreach (var sysDistrict in provinceList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }
        /// <summary>
        /// 根据省份Id获取城市列表
        /// </summary>
        ///<param name="sysId">当前系统主键</param>
        ///<param name="provinceId">省份Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // The province id is used as the parent id, so the same lookup returns that province's
            // cities. A null list from BaseData gives an empty list.
            IList<Sys_sysDistrict> cityList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (cityList != null)
            {
                foreach (var sysCity in cityList)
                {
                    bean = new Bean();
                    bean.Name = sysCity.District;
                    bean.Value = sysCity.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }
        /// <summary>
        /// 根据城市Id获取区域列表
        /// </summary>
        /// <param name="sysId">当前系统主键</param>
        /// <param name="cityId">城市Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // The same parent-id lookup one level down: a city id returns its districts.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (var sysDistrict in districtList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        }

        /// <summary>
        /// 获取物流信息
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">物流公司主键</param>
        /// <param name="message">返回的提示信息</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The base query comes from the system config key ExpressFollowing, with a public
            // tracking service as the default. The company code, "&postid=" and the tracking
            // number are appended directly. A base ending in "type=", code "ABC" and number "123"
            // therefore give "...type=ABC&postid=123".
            string packageDelveryUrl =
                ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing",
                                                   "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            // An unknown ship company id or an empty configured address returns an empty list
            // without sending a request, and message is left unchanged.
            if (shipCompany == null || string.IsNullOrEmpty(packageDelveryUrl))
            {
                return new List<DeliveryDetails>();
            }
            packageDelveryUrl = packageDelveryUrl + shipCompany.Code + "&postid=" + logistisctNo;
            // The request is a synchronous GET. HttpWebRequest throws a WebException for
            // connection failures and error status codes, and these reach the caller.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(packageDelveryUrl);
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            // The body is decoded as UTF-8 regardless of the charset the response declares.
            StreamReader reader = new StreamReader(myResponseStream, System.Text.Encoding.GetEncoding("utf-8"));
            string retString = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            myResponseStream.Close();
            string packageDelveryStr = retString;
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();
            // The reply is parsed as PackageDeliveryInfo. Only a message exactly equal to "ok"
            // fills the list and sets message to "ok"; any other reply returns an empty list with
            // message unchanged.
            PackageDeliveryInfo packageDelveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(packageDelveryStr);
            if (packageDelveryInfo.message == "ok")
            {
                message = packageDelveryInfo.message;
                foreach (var deliveryDetailse in packageDelveryInfo.data)
                {
                    // Each data entry is turned back into text with ToString and parsed again as
                    // DeliveryDetails. Only time, context and ftime are then copied into a fresh
                    // object.
                    DeliveryDetails deliveryDetail = JsonConvert.DeserializeObject<DeliveryDetails>(deliveryDetailse.ToString());
                    DeliveryDetails newDetails = new DeliveryDetails();
                    newDetails.time = deliveryDetail.time;
                    newDetails.context = deliveryDetail.context;
                    newDetails.ftime = deliveryDetail.ftime;
                    deliveryDetailsList.Add(newDetails);
                }
            }
            return deliveryDetailsList;
        }

        /// <summary>
        /// 通过订单编码集合获取订单列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 根据订单编号获取订单商品信息集合
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 设置打印、物流发货的批量操作
        /// </summary>
        /// <param name="orderIdList">订单主键集合</param>
        /// <param name="isPrinted">除了快递五联单物流单的其他类型单打印状态</param>
        /// <param name="isLogistisc">快递五联单物流单打印状态</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 返回物流订单
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>返回 jalrero.CCJOrderPrint.DbEntity.Bill_order</returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存物流订单
        /// </summary>
        /// <param name="bill_order">物流订单实体</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }
        /// <summary>
        /// 获取订单列表查询列头和订单主表查询数据集（联合查询）
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 按状态查询得到订单数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 得到订单数据列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }
        /// <summary>
        /// 获取需要打印的订单列表
        /// </summary>
        /// <param name="ids">需要打印的订单ID列表</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }
        /// <summary>
        /// 获取订单历史表的总条数和本月条数
        /// </summary>
        /// <param name="totalCount">总条数</param>
        /// <param name="monthCount">本月条数</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counts are passed by ref, so the DAO writes them straight into the caller's
            // variables.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount)
        {
           // Takes the same filters as GetOrderListColumnAndData except pageNum. The page count is
           // returned, and the matching order count comes back through orderCount.
           return _dao.GetTotalPageCount( shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState,out orderCount);
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder()
        {
              // Takes no arguments, so which orders are removed is decided entirely inside the
              // DAO.
              _dao.DelOrder();       
        }



    }
}
