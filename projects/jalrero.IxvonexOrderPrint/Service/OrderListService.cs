/*
 * Backs the order list screen. Most methods pass straight through to the order-list data layer.
 * Others build selection lists from ToolServer base data, read logistics traces from the Ixvonex
 * API, or check orders for after-sale status in parallel. GetAfterSaleOrders resets the two shared
 * fields bOrderList and sOrderList and splits the orders round-robin across up to five background
 * threads. Each thread runs ThreadExecuteAfterSaleOrders, which queries the seller order view per
 * order and appends to those fields under locks. The caller joins every thread before handing the
 * fields back, so the results are complete only after all threads finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.CommonUtil.Version;
using System.Collections;
using System.Threading;
using DalreTro.Internal.Domain;
using DalreTro.Domain;
using jalrero.IxvonexOrderPrint.IService;
using System.Data;
using Jalrero.OrderCommon.Common;
using GetResponse = jalrero.IxvonexOrderPrint.Common.GetResponse;

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 订单列表界面业务逻辑层
    /// </summary>
    public class OrderListService : IOrderListService
    {
        #region 构造函数及私有成员

        // 订单列表数据层对象
        private IOrderListDao _dao;

        // 店铺物流信息数据层对象
        private IShipTemplateDao _shipTemplateDao;

        // 查询订单商品详情与快照数据层对象
        private IDownloadOfIxvonexOrderDetailDao _downloadOfIxvonexOrderDetailDao;

        // 查询工具数据层对象
        private IToolDao _toolDao;

        // 用于中转存储策略订单结果集
        private List<Bill_order> bOrderList;

        // 用于中转存储卖家已改价订单结果集
        private List<Bill_order> sOrderList;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao">订单列表数据层对象</param>
        public OrderListService(IOrderListDao dao, IShipTemplateDao shipTemplateDao, IDownloadOfIxvonexOrderDetailDao downloadOfIxvonexOrderDetailDao, IToolDao toolDao)
        {
            // 初始化订单列表数据层对象
            _dao = dao;

            // 初始化店铺物流信息数据层对象
            _shipTemplateDao = shipTemplateDao;

            // 初始化查询订单商品详情与快照数据层对象
            _downloadOfIxvonexOrderDetailDao = downloadOfIxvonexOrderDetailDao;

            // 初始化查询工具数据层对象
            _toolDao = toolDao;
        }

        #endregion 构造函数及私有成员

        /// <summary>
        /// 获取网店列表
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            // Takes only the shops of the current system, passed as a one-element array of
            // SysHelper.CurrSysId.
            IList<BeanWithImg> ilBeanImg = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            // Puts an "all shops" entry with value "0" and no image at index 0, ahead of every
            // real shop.
            ilBeanImg.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return ilBeanImg;
        }

        /// <summary>
        /// 获取网店列表
        /// </summary>
        public IList<Sys_shop> GetAllShop()
        {
            // Unlike GetShop, this neither filters by the current system nor adds the "all shops"
            // entry.
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取所有快递公司信息
        /// </summary>
        /// <returns>包含所有快递公司信息的集合</returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Each ship company becomes a Bean whose Value is its numeric Id as text and whose
            // Name is its name; a null source list gives an empty list, never null.
            var allShipCompanies = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> allCompanies = new List<Bean>();
            if (allShipCompanies != null)
            {
                Bean company = null;
                foreach (var shipCompany in allShipCompanies)
                {
                    company = new Bean();
                    company.Value = shipCompany.Id.ToString();
                    company.Name = shipCompany.Name;
                    allCompanies.Add(company);
                }
            }
            return allCompanies;
        }

        /// <summary>
        /// 根据订单Id查询该订单商品详情信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单商品详情信息实体</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="billOrder">订单实体</param>
        /// <returns>保存后的订单实体</returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 根据物流单号查询订单信息
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>
        /// 订单信息
        /// </returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 设置商品简称
        /// </summary>
        /// <param name="orderProductShrtName">商品简称</param>
        /// <returns>
        /// 设置商品简称是否成功
        /// </returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单商品信息
        /// </summary>
        /// <param name="product">订单商品</param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取所有订单信息
        /// </summary>
        /// <param name="orderListSearchCondition">订单查询条件</param>
        /// <returns>实体集合</returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            // The data layer builds both the grid columns and the rows from the same condition
            // entity.
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 获取总的分页数
        /// </summary>
        /// <param name="orderListSearchCondition">订单查询条件</param>
        /// <param name="orderCount">订单的总数</param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The data layer returns the page count and fills orderCount with the total number of
            // orders through the out parameter.
            return _dao.GetTotalPageCount(orderListSearchCondition, out  orderCount);
        }

        /// <summary>
        /// 根据高级查询条件检索订单数据
        /// </summary>
        /// <param name="highSearchCondition">高级查询条件</param>
        /// <returns>订单Id集合</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <param name="codeList">订单的code</param>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复被弃单订单
        /// </summary>
        /// <param name="codeList">订单的code</param>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取所有省
        /// </summary>
        /// <param name="sysId">当前系统Id</param>
        /// <returns>省集合</returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Provinces are the districts whose parent id is 0; each is mapped to a Bean of
            // district name and id text, and a null result gives an empty list.
            IList<Bean> proList = new List<Bean>();
            Bean pro = null;
            var allpro = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (allpro != null) foreach (var p in allpro)
                {
                    pro = new Bean();
                    pro.Name = p.District;
                    pro.Value = p.Id.ToString();
                    proList.Add(pro);
                }
            return proList;
        }

        /// <summary>
        /// 获取所有市
        /// </summary>
        /// <param name="provinceId">当前省id</param>
        /// <param name="sysId">当前系统Id</param>
        /// <returns>市集合</returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean city = null;
            // Same mapping one level down, with the province id as the parent id.
            var allCity = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (allCity != null) foreach (var c in allCity)
                {
                    city = new Bean();
                    city.Name = c.District;
                    city.Value = c.Id.ToString();
                    cityList.Add(city);
                }
            return cityList;
        }

        /// <summary>
        /// 获取所有区/县
        /// </summary>
        /// <param name="cityId">当前市id</param>
        /// <param name="sysId">当前系统Id</param>
        /// <returns>区/县集合</returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtList = new List<Bean>();
            Bean district = null;
            // Third level of the province, city and district chain: the parent id is the city id.
            var allDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (allDistrict != null) foreach (var c in allDistrict)
                {
                    district = new Bean();
                    district.Name = c.District;
                    district.Value = c.Id.ToString();
                    districtList.Add(district);
                }
            return districtList;
        }

        /// <summary>
        /// 获取包裹物流跟踪信息
        /// </summary>
        ///<param name="message">返回信息</param>
        /// <param name="logistisctNo">快递单号</param>
        /// <param name="shipCompanyId">快递公司Id</param>
        /// <returns>物流途中信息集合</returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // Finds local orders carrying this waybill number; if none match, the method returns
            // an empty list and leaves message as the caller passed it.
            IList<Bill_order> orders = GetOrderByLogisticNo(logistisctNo);
            IList<DeliveryDetails> dells = new List<DeliveryDetails>();
            if (orders != null && orders.Count > 0)
            {
                LogisticsTraceGetRequest request = new LogisticsTraceGetRequest();
                // Only the first matching order is used; its Ordercode is converted to a long for
                // the API order id, and its Shopid goes with the request.
                request.OrderId = DataConvert.ToLong(orders[0].Ordercode);
                request.TradeSourceType = "cbu-trade";
                LogisticsTraceGetResponse response = ToolServer.Ixvonex.Order.GetLogisticsTrace(request, orders[0].Shopid);
                if (response != null)
                {
                    if (!response.IsError)
                    {
                        if (response.Responses != null && response.Responses.Count > 0)
                        {
                            // Every sub-response is scanned and message is overwritten on each
                            // pass, so its final text reflects the last one. For example, a
                            // matching trace in the first and an empty DataList in the second
                            // leaves steps in dells but sets message to the no-detail text.
                            for (int i = 0; i < response.Responses.Count; i++)
                            {
                                if (response.Responses[i].Result != null)
                                {
                                    if (response.Responses[i].Result.DataList != null && response.Responses[i].Result.DataList.Count > 0)
                                    {
                                        foreach (var traces in response.Responses[i].Result.DataList)
                                        {
                                            // A trace contributes only if its bill number equals
                                            // the requested one exactly and it has at least one
                                            // step; a non-empty DataList with no match leaves
                                            // message unchanged.
                                            if (traces.LogisticsBillNo == logistisctNo && traces.LogisticsSteps != null && traces.LogisticsSteps.Count > 0)
                                            {
                                                message = "ok";
                                                for (int j = 0; j < traces.LogisticsSteps.Count; j++)
                                                {
                                                    DeliveryDetails detail = new DeliveryDetails();
                                                    // AcceptTime fills both time and ftime; Remark
                                                    // carries the in-transit description.
                                                    detail.time = traces.LogisticsSteps[j].AcceptTime;//日期
                                                    detail.context = traces.LogisticsSteps[j].Remark;//途中说明
                                                    detail.ftime = traces.LogisticsSteps[j].AcceptTime;
                                                    dells.Add(detail);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        message = "暂无该订单物流信息详情";
                                    }
                                }
                                else
                                {
                                    message = "暂无该订单物流信息详情";
                                }
                            }
                        }
                        else
                        {
                            message = "暂无该订单物流信息详情";
                        }
                    }
                    else
                    {
                        message = "暂无该订单物流信息详情";
                    }
                }
                else
                {
                    // Only a null response gives the "failed to get" text; an API error or an
                    // empty result gives the no-detail text instead.
                    message = "获取物流流转信息失败";
                }
            }
            // Steps from every matching trace are appended in the order the API returned them.
            return dells;
        }

        /// <summary>
        /// 通过订单编号获取订单信息
        /// </summary>
        /// <param name="orderCodes">订单编号</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 通过订单编号获取订单商品信息
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 设置订单的物流打印状态或者发货单打印状态
        /// </summary>
        /// <param name="orderIdList">订单Id集合</param>
        /// <param name="isPrinted">是否打印状态</param>
        /// <param name="isLogistisc">是否物流打印状态</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // One call sets either the logistics print flag or the delivery print flag, chosen by
            // isLogistisc, to the value isPrinted for all given ids.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 通过订单Id查询订单信息
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }


        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="bill_order">订单信息</param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 通过订单Id从数据库中查询订单信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单信息</returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 从数据库中拿取已经打印状态的订单信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 根据条件查询符合的订单信息
        /// </summary>
        /// <param name="printTime">打印时间</param>
        /// <param name="printIndex">索引</param>
        /// <returns>订单信息</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 通过网店Id获取订单信息
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 通过Id数组获取订单信息
        /// </summary>
        /// <param name="ids">订单Id数组</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // The data layer fills both counters through ref, starting from the values the caller
            // passed in.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 通过订单编号来查询物流单号
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        /// <returns>物流单号信息</returns>
        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 获取快递分拣策略
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            string shipName = string.Empty;
            List<Bean> beans = new List<Bean>();

            // Each row of this table is one sorting strategy and carries a shipCompanyId column.
            DataTable dt = _shipTemplateDao.GetCompanyIds();
            string tip = string.Empty;
            // The header entry with value "-1" is always first; its text depends on whether at
            // least one strategy row exists.
            if (dt != null && dt.Rows.Count > 0)
            {
                tip = "快递分拣策略查询";
            }
            else
            {
                tip = "请先设置快递分拣策略";
            }
            Bean b = new Bean();
            b.Name = tip;
            b.Value = "-1";
            beans.Add(b);

            if (dt != null)
            foreach (DataRow dr in dt.Rows)
            {
                Sys_shipCompany sys_ship = null;
                // Resolves the row's shipCompanyId column to a company through ToolServer; the
                // Bean stores the raw column text as its Value.
                sys_ship = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (sys_ship != null)
                {
                    shipName = sys_ship.Name;
                }
                if (!string.IsNullOrEmpty(shipName))
                {
                    Bean bean = new Bean();
                    bean.Name = shipName;
                    bean.Value = dr["shipCompanyId"].ToString();
                    beans.Add(bean);
                }
            }

            // A closing entry with value "-2" is always appended, so the list has at least two
            // entries even when the table is null.
            Bean bean1 = new Bean();
            bean1.Name = "未设置策略订单";
            bean1.Value = "-2";
            beans.Add(bean1);
            return beans;
        }

        /// <summary>
        /// 获取快递分拣策略的执行
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 执行分拣策略方法
        /// </summary>
        /// <param name="companyId">快递公司Id</param>
        /// <param name="orderCode">订单编号</param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// The lookup key is the order code, waybill code and print type together; matching is done
        /// by the data layer.
        /// </summary>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// Whether the record is inserted or updated is decided by the data layer.
        /// </summary>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 检测是否暂时为售后订单
        /// 以及假如“检查是否存在退款”为选中时进行售后状态检查
        /// </summary>
        /// <param name="orderList">当前界面所有要打印发货单订单列表</param>
        /// <param name="isCheckRefund">是否检查退款</param>
        /// <param name="sendList">实际执行检查后可连续使用的订单</param>
        /// <returns>售后订单列表</returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool isCheckRefund, string Scenes, ref IList<Bill_order> sendList)
        {
            // This initial list is replaced by bOrderList before returning.
            List<Bill_order> afterSaleOrders = new List<Bill_order>();
            //线程启动最大值为5
            //主要是订单按5等分属性值分到List中
            //启动5个线程调用检查退款接口进行工作并返回指定信息
            //最后对返回信息进行判断是否为订单售后
            List<Bill_order> allOrderList = new List<Bill_order>();
            // Five buckets, one per possible worker thread.
            List<Bill_order> allOrderList1 = new List<Bill_order>();
            List<Bill_order> allOrderList2 = new List<Bill_order>();
            List<Bill_order> allOrderList3 = new List<Bill_order>();
            List<Bill_order> allOrderList4 = new List<Bill_order>();
            ArrayList threadArray = new ArrayList();
            // The shared fields are replaced before any worker starts, because the workers add to
            // and lock on these exact instances.
            bOrderList = new List<Bill_order>();
            sOrderList = new List<Bill_order>();
            // Round-robin split by index modulo 5. For example, 12 orders put indices 0, 5 and 10
            // in the first bucket, 1, 6 and 11 in the second, and two each in the rest. orderList
            // must not be null, since its Count is read directly.
            for (int i = 0; i < orderList.Count; i++)
            {
                if (i % 5 == 0)
                {
                    allOrderList.Add(orderList[i]);
                }
                else if (i % 5 == 1)
                {
                    allOrderList1.Add(orderList[i]);
                }
                else if (i % 5 == 2)
                {
                    allOrderList2.Add(orderList[i]);
                }
                else if (i % 5 == 3)
                {
                    allOrderList3.Add(orderList[i]);
                }
                else
                {
                    allOrderList4.Add(orderList[i]);
                }
            }
            // A thread starts only for a non-empty bucket, so fewer than five orders start fewer
            // threads, and an empty input starts none and returns two empty lists.
            if (allOrderList.Count > 0)
            {
                AfterSaleOrdersData data = new AfterSaleOrdersData();
                data.orderList = allOrderList;
                data.isCheckRefund = isCheckRefund;
                data.Scenes = Scenes;
                data.sendList = new List<Bill_order>();
                data.billOrderList = new List<Bill_order>();
                Thread threadOne = new Thread(new ParameterizedThreadStart(ThreadExecuteAfterSaleOrders));
                // Background threads do not keep the process alive on exit; the Join loop below
                // still waits for each one here.
                threadOne.IsBackground = true;
                threadOne.Start(data);
                threadArray.Add(threadOne);
            }
            if (allOrderList1.Count > 0)
            {
                AfterSaleOrdersData data = new AfterSaleOrdersData();
                data.orderList = allOrderList1;
                data.isCheckRefund = isCheckRefund;
                data.Scenes = Scenes;
                data.sendList = new List<Bill_order>();
                data.billOrderList = new List<Bill_order>();
                Thread threadTwo = new Thread(new ParameterizedThreadStart(ThreadExecuteAfterSaleOrders));
                threadTwo.IsBackground = true;
                threadTwo.Start(data);
                threadArray.Add(threadTwo);
            }
            if (allOrderList2.Count > 0)
            {
                AfterSaleOrdersData data = new AfterSaleOrdersData();
                data.orderList = allOrderList2;
                data.isCheckRefund = isCheckRefund;
                data.Scenes = Scenes;
                data.sendList = new List<Bill_order>();
                data.billOrderList = new List<Bill_order>();
                Thread threadThree = new Thread(new ParameterizedThreadStart(ThreadExecuteAfterSaleOrders));
                threadThree.IsBackground = true;
                threadThree.Start(data);
                threadArray.Add(threadThree);
            }
            if (allOrderList3.Count > 0)
            {
                AfterSaleOrdersData data = new AfterSaleOrdersData();
                data.orderList = allOrderList3;
                data.isCheckRefund = isCheckRefund;
                data.Scenes = Scenes;
                data.sendList = new List<Bill_order>();
                data.billOrderList = new List<Bill_order>();
                Thread threadFour = new Thread(new ParameterizedThreadStart(ThreadExecuteAfterSaleOrders));
                threadFour.IsBackground = true;
                threadFour.Start(data);
                threadArray.Add(threadFour);
            }
            if (allOrderList4.Count > 0)
            {
                AfterSaleOrdersData data = new AfterSaleOrdersData();
                data.orderList = allOrderList4;
                data.isCheckRefund = isCheckRefund;
                data.Scenes = Scenes;
                data.sendList = new List<Bill_order>();
                data.billOrderList = new List<Bill_order>();
                Thread threadFive = new Thread(new ParameterizedThreadStart(ThreadExecuteAfterSaleOrders));
                threadFive.IsBackground = true;
                threadFive.Start(data);
                threadArray.Add(threadFive);
            }
            // Waits for every worker, so both shared lists are complete before they are read.
            foreach (Thread thread in threadArray)
            {
                thread.Join();
            }
            // Hands out the field instances themselves; the next call assigns new lists to the
            // fields, so lists already returned are not cleared.
            afterSaleOrders = bOrderList;
            sendList = sOrderList;

            return afterSaleOrders;
        }

        /// <summary>
        /// 批量执行售后订单检测
        /// </summary>
        /// <param name="AfterSaleOrdersData">线程所需要参数集合</param>
        public void ThreadExecuteAfterSaleOrders(object afterSaleOrdersData)
        {
            // A null argument, or one that is not an AfterSaleOrdersData, makes the worker return
            // without touching either result list.
            AfterSaleOrdersData afo = afterSaleOrdersData as AfterSaleOrdersData;
            if (afo == null)
            {
                return;
            }
            // Groups this thread's orders by Shopid, keeping input order within each shop; this
            // matters because of how the catch below stops a shop's group.
            Dictionary<int, IList<Bill_order>> result = new Dictionary<int, IList<Bill_order>>();
            if (afo.orderList != null && afo.orderList.Count > 0)
            {
                foreach (Bill_order order in afo.orderList)
                {
                    if (result.ContainsKey(order.Shopid))
                    {
                        result[order.Shopid].Add(order);
                    }
                    else
                    {
                        result.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (result != null && result.Count > 0)
                {
                    foreach (int key in result.Keys)
                    {
                        if (result[key] != null && result[key].Count > 0)
                        {
                            foreach (Bill_order order in result[key])
                            {
                                //此处进行售后检测
                                //订单状态为“等待卖家发货，
                                //或者存在只存在“买家已申请退款”状态的商品
                                //应视为非正常订单
                                try
                                {
                                    // Orders with an empty Ordercode are skipped and reach neither
                                    // result list.
                                    if (!string.IsNullOrEmpty(order.Ordercode))
                                    {
                                        int finalOrderState;
                                        // refundState keeps the first recognised refund code seen;
                                        // finalRefundState holds the code of the latest product
                                        // examined.
                                        int refundState = -1;
                                        int finalRefundState = 1;
                                        bool canBeContinued = true;
                                        DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest request = new DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest();
                                        request.orderId = order.Ordercode;
                                        DalreTro.Response.ixvonexTradeEcGetOrderSellerViewResponse response = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderSellerView(request, order.Shopid);
                                        if (response != null && response.Responses != null)
                                        {
                                            // Starts from the converted order status of
                                            // Responses[0] only; an empty Responses list throws
                                            // here and lands in the catch below.
                                            finalOrderState = OrderStateConvert(response.Responses[0].Result.detail.baseInfo.status);
                                            // Per product with a refund status: an unknown code
                                            // (-1) or a closed refund (5) stops the scan, clears
                                            // canBeContinued and restores the base state. Codes 0,
                                            // 2 and 3 (refund in progress) set the state to 5,
                                            // while codes 4 and 6 change nothing. For example,
                                            // WAIT_SELLER_AGREE on one product of a waitsellersend
                                            // order yields 5.
                                            foreach (DalreTro.Response.EcProductItem productItem in response.Responses[0].Result.detail.productItems)
                                            {
                                                if (productItem.refundStatus != null)
                                                {
                                                    finalRefundState = RefundStateConvert(productItem.refundStatus);
                                                    if (refundState == -1 && finalRefundState != -1)
                                                    {
                                                        refundState = finalRefundState;
                                                    }
                                                    if (finalRefundState == -1 || finalRefundState == 5)
                                                    {
                                                        canBeContinued = false;
                                                        finalOrderState = OrderStateConvert(response.Responses[0].Result.detail.baseInfo.status);
                                                        break;
                                                    }
                                                    else if (finalRefundState == 2 || finalRefundState == 0 || finalRefundState == 3)
                                                    {
                                                        if (canBeContinued)
                                                        {
                                                            finalOrderState = 5;
                                                        }
                                                    }
                                                }
                                            }
                                            // In the "Send" scene, states 1 to 3 are dropped, and
                                            // states 2 and 3 (waiting buyer receipt, success) are
                                            // also recorded in sOrderList whether or not refunds
                                            // are checked. State 5 is kept. States 0 and 4 keep
                                            // whatever the product scan left. With isCheckRefund
                                            // false, nothing is kept for bOrderList.
                                            if (afo.Scenes == "Send")
                                            {
                                                if (finalOrderState == 1 || finalOrderState == 2 || finalOrderState == 3)
                                                {
                                                    canBeContinued = false;
                                                    if (finalOrderState == 2 || finalOrderState == 3)
                                                    {
                                                        lock (sOrderList)
                                                        {
                                                            sOrderList.Add(order);
                                                        }
                                                    }
                                                }
                                                if (finalOrderState == 5)
                                                {
                                                    canBeContinued = true;
                                                }
                                                if (!afo.isCheckRefund)
                                                {
                                                    canBeContinued = false;
                                                }
                                            }
                                            else
                                            {
                                                // Any scene other than exactly "Send" keeps only
                                                // state 5, and isCheckRefund plays no part.
                                                if (finalOrderState != 5)
                                                {
                                                    canBeContinued = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            canBeContinued = false;
                                        }
                                        // When the API returns null, the order is not added to the
                                        // after-sale list.
                                        if (canBeContinued)
                                        {
                                            // Up to five workers append at once, so each add is
                                            // locked; the order of entries depends on thread
                                            // timing.
                                            lock (bOrderList)
                                            {
                                                bOrderList.Add(order);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //根据业务需求
                                    //当抛出异常时
                                    //应放弃检查信息
                                    Log.WriteLog(ex);
                                    // break leaves only the loop over the current shop's orders:
                                    // the rest of that shop's orders are not checked and reach
                                    // neither list, while other shops in this thread go on.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 阿里订单状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            // Null or empty, "waitbuyerpay" and any unrecognised status all map to 0; matching is
            // case-sensitive after trimming. 5 is never returned here and comes only from the
            // refund check.
            if (string.IsNullOrEmpty(apiOrderState))
            {
                return 0;
            }
            else
            {
                switch (apiOrderState.Trim())
                {
                    case "waitbuyerpay":
                        return 0;
                    case "waitsellersend":
                        return 1;
                    case "waitbuyerreceive":
                        return 2;
                    case "success":
                        return 3;
                    case "cancel":
                        return 4;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// 订单退款状态转换
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // apiRefundState must be non-null, since Trim is called at once; the caller checks
            // this. Unknown codes give -1, which the caller treats like a closed refund, and 1 is
            // never returned.
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE":
                    return 0;
                case "WAIT_BUYER_SEND":
                    return 2;
                case "WAIT_SELLER_RECEIVE":
                    return 3;
                case "REFUND_CLOSED":
                    return 5;
                case "REFUND_SUCCESS":
                    return 4;
                case "WAIT_BUYER_MODIFY":
                    return 6;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 售后处理接口
        /// </summary>
        /// <param name="ordercode"></param>
        private string GetRespons(string ordercode)
        {
            string str = "https://refund-check.example/Handlers/RefundOrderCheck.ashx?";
            // The query carries the current system id, the order code and the password from
            // GetSszgpassword; the method returns whatever doGet returns.
            str += "sysId=" + SysHelper.CurrSysId + "&tids=" + ordercode + "&&sszgpassword=" + GetResponse.GetSszgpassword();
            return GetResponse.doGet(str);
        }




        public void DelOrder()
        {
            // Which orders are removed is decided entirely by the data layer.
            _dao.DelOrder();
        }
        /// <summary>
        /// 创建打印索引
        /// </summary>
        public void CreatePrintIndex()
        {
            // Goes through the tool data layer, not the order-list one, to build the print index
            // on the order table.
            _toolDao.InsertPrintIndexForBillOrder();
        }
        /// <summary>
        /// 创建物流索引
        /// </summary>
        public void CreateLogisticsIndex()
        {
            // Same as CreatePrintIndex, but for the logistics index on the order table.
            _toolDao.InsertLogisticsIndexForBillOrder();
        }
    }
}
