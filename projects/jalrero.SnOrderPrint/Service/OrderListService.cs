/*
 * Serves the order-printing screens for shops on the Suning platform: most methods hand their
 * arguments to the order dao or ship-template dao, and a few build option lists from ToolServer
 * base data or call the Suning API. After-sale detection comes in two forms: GetAfterSaleOrders
 * checks orders one by one on the calling thread, while CheckOrderState splits each shop's order
 * codes into blocks checked on background threads. Those threads share the shop, semaphore,
 * wait-handle and static OrderCode fields. CheckOrderState therefore resets them first and waits
 * for one shop's threads to finish before it moves to the next shop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Enums;
using System.Data;
using System.Diagnostics;
using Jalrero.Common;
using Jalrero.OrderCommon.Distribution.FilterRuleModel;
using jalrero.SnOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// Per-call threading state lives in instance fields, while the result list and its lock are
    /// static and shared by every instance.
    /// </summary>
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IDao.IOrderListDao _dao;

        private IDao.IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// Holds one ManualResetEvent per block started by UpdataOrderState, and the main thread
        /// waits on all of them. It is replaced once per CheckOrderState call, not per shop, so
        /// later waits also include earlier shops' events, which stay set and return at once.
        /// </summary>
        private List<EventWaitHandle> _waits;

        /// <summary>
        /// Records each started worker thread by its ManagedThreadId; CheckOrderState replaces it
        /// at the start of each call.
        /// </summary>
        private Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// Shop whose orders are being checked. Worker threads read its Id, so it must stay
        /// unchanged until that shop's threads have signalled.
        /// </summary>
        private Sys_shop shop;

        /// <summary>
        /// Order codes found to be after-sale during the current CheckOrderState call. Workers add
        /// to it only while holding _lock.
        /// </summary>
        private static IList<string> OrderCode = new List<string>();

        private static object _lock = new object();

        /// <summary>
        /// Limits how many worker threads query the API at once. It starts with 5 slots, and
        /// CheckOrderState may swap in a larger semaphore.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);

        public OrderListService(IDao.IOrderListDao dao, IDao.IShipTemplateDao shipTemplateDao)
        {
            _dao = dao;
            _shipTemplateDao = shipTemplateDao;
        }

        public IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
        {
            // Fetches the Suning-platform shops and inserts an extra first entry whose Value is
            // "0", labelled for all shops.
            IList<BeanWithImg> lst = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { (int)Sys_sysEnum.苏宁平台 });
            lst.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return lst;
        }

        public IList<Sys_shop> GetAllShop()
        {
            IList<Sys_shop> lst = ToolServer.ShopData.GetShops();
            return lst;
        }

        public IList<Bean> GetAllExpressCompany()
        {
            // Each ship company becomes a Bean with its Id as text in Value and its Name in Name.
            // A null list from base data gives an empty result.
            IList<Sys_shipCompany> lstSysShipCompany = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> lstBean = new List<Bean>();
            if (lstSysShipCompany != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany shipCompany in lstSysShipCompany)
                {
                    bean = new Bean();
                    bean.Value = shipCompany.Id.ToString();
                    bean.Name = shipCompany.Name;
                    lstBean.Add(bean);
                }
            }
            return lstBean;
        }

        /// <summary>
        /// 根据订单Id获取订单详细信息
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns>订单详细信息实体</returns>
        public DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详细信息
        /// </summary>
        /// <param name="billOrder">订单源信息</param>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过运单号获取订单信息集合
        /// </summary>
        /// <param name="logisticNo">运单号</param>
        /// <returns>订单信息集合</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存产品简称
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单详细产品
        /// </summary>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 订单列表数据
        /// </summary>
        /// <returns></returns>
        public DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord
            , int orderTimeValue, int sortingStyle, int unitState, int pageNum, int shipCompnayId, int unite)
        {
            // Filtering, sorting and paging are all done by the dao. GetTotalPageCount takes the
            // same filter arguments, plus an out count.
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, pageNum, shipCompnayId, unite);
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        /// <param name="highSearchCondition">过滤条件实体</param>
        /// <returns>结果集</returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(DbEntity.ViewEntity.OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 作废
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            // Takes a list of integer order ids despite the parameter name, and passes it
            // unchanged to the dao; RecoveryOrder does the same.
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 还原，将作废的订单还原成新订单
        /// </summary>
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
            // Each returned district becomes a Bean holding the district name and its Id as text.
            // A null lookup yields an empty list, and the city and district lookups below repeat
            // this with their own parent id.
            IList<Bean> beans = new List<Bean>();
            Bean bean = null;
            //获取中国下面的省份数据，所以来即是0（具体看Sys_district表）
            IList<Sys_sysDistrict> datas = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (datas != null)
            {
                foreach (Sys_sysDistrict d in datas)
                {
                    bean = new Bean();
                    //给省份行政区名赋值
                    bean.Name = d.District;
                    bean.Value = d.Id.ToString();
                    beans.Add(bean);
                }
            }
            return beans;
        }

        /// <summary>
        /// 通过省份获取城市
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="provinceId">省份Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            // Same mapping as GetProvince, one level down: this lists the children of provinceId.
            IList<Bean> listBean = new List<Bean>();
            Bean bean = null;
            //获取provinceId下面的城市信息
            IList<Sys_sysDistrict> datas = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (datas != null)
            {
                foreach (Sys_sysDistrict d in datas)
                {
                    bean = new Bean();
                    //给城市行政区名赋值
                    bean.Name = d.District;
                    bean.Value = d.Id.ToString();
                    listBean.Add(bean);
                }
            }
            return listBean;
        }

        /// <summary>
        /// 通过城市获取地区
        /// </summary>
        /// <param name="cityId">城市Id</param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            // Same mapping again, listing the children of cityId.
            IList<Bean> listBean = new List<Bean>();
            Bean bean = null;
            //获取cityId下面的区域信息
            IList<Sys_sysDistrict> datas = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (datas != null)
            {
                foreach (Sys_sysDistrict d in datas)
                {
                    bean = new Bean();
                    //给地区行政区名赋值
                    bean.Name = d.District;
                    bean.Value = d.Id.ToString();
                    listBean.Add(bean);
                }
            }
            return listBean;
        }

        /// <summary>
        /// 获取明细轨迹
        /// </summary>
        /// <param name="logisticsNo"></param>
        /// <param name="shipCompanyId"></param>
        /// <returns></returns>
        public IList<DbEntity.DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // Returns an empty list when no order carries this waybill number or its ship company
            // has no Suning mapping. In those cases message is left as the caller passed it.
            IList<DbEntity.DeliveryDetails> llst = new List<DbEntity.DeliveryDetails>();
            IList<Bill_order> orders = GetOrderByLogisticNo(logistisctNo);
            if (orders != null && orders.Count > 0)
            {
                // Only the first matching order is used: its ship company id is converted to the
                // platform's company entry, and its shop id is passed to the query.
                Sys_sysShipCompany scompany = ToolServer.BaseData.ConvertShipCompanyBySysId(orders[0].Logisticscompanyid, (int)Sys_sysEnum.苏宁平台);
                if (scompany != null)
                {
                    suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticsnewsQueryRequest request = new suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticsnewsQueryRequest();
                    // Uses the platform company code in Value, and falls back to the company name
                    // when Value is empty.
                    if (!string.IsNullOrEmpty(scompany.Value))
                    {
                        request.logisticCode = scompany.Value;
                    }
                    else
                    {
                        request.logisticCode = scompany.Name;
                    }
                    request.waybillNo = logistisctNo;
                    suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse response = ToolServer.Suning.Order.LogisticsnewsQuery(request, orders[0].Shopid);
                    if (response != null)
                    {
                        suning_api_sdk.Models.CustomTransactionModel.Steps steps = response.steps;
                        if (steps != null)
                        {
                            // Both a missing steps object and an empty step list give the same "no
                            // information yet" message and an empty result.
                            if (steps.step != null && steps.step.Count > 0)
                            {
                                IList<suning_api_sdk.Models.CustomTransactionModel.Step> lstStep = steps.step;
                                message = "ok";
                                // Each step becomes one DeliveryDetails, with statusTime in both
                                // time and ftime and statusContent in context. Message is set to
                                // "ok" only when at least one step exists.
                                for (int i = 0; i < steps.step.Count; i++)
                                {
                                    DbEntity.DeliveryDetails detail = new DbEntity.DeliveryDetails();
                                    detail.time = lstStep[i].statusTime;
                                    detail.context = lstStep[i].statusContent;
                                    detail.ftime = lstStep[i].statusTime;
                                    llst.Add(detail);
                                }
                            }
                            else
                            {
                                message = "暂时无该订单物流信息";
                            }
                        }
                        else
                        {
                            message = "暂时无该订单物流信息";
                        }
                    }
                    else
                    {
                        // A null response gets its own failure message, distinct from a response
                        // that has no steps.
                        message = "获取物流流转信息失败";
                    }
                }
            }
            return llst;
        }

        /// <summary>
        /// 通过订单编号获取订单列表
        /// </summary>
        /// <param name="orderCodes">订单集合</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 获取子订单列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 打印成功以后更新物流面单单或者发货单打印状态
        /// </summary>
        /// <param name="orderCodeList">订单编号</param>
        /// <param name="isPrinted">是否打印</param>
        /// <param name="isLogistisc">是否是物流单</param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            // Only forwards to the dao, so the bool result is whatever the dao reports.
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 根据Id获取订单
        /// </summary>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获取合并单号查询的数据列表
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <returns></returns>
        public DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 获取没有匹配快递状态的订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 通过打印时间和打印次数获取订单列表
        /// </summary>
        /// <param name="printTime">打印时间</param>
        /// <param name="printIndex">打印次数</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 通过订单Id集合获取订单列表
        /// </summary>
        /// <param name="ids">orderId集合</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取全部的历史订单种类和历史月订单种类
        /// </summary>
        /// <param name="totalCount">历史订单总数</param>
        /// <param name="monthCount">历史月订单总数</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            // Both counters are ref parameters, filled in by the dao.
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 通过订单code获取同一级订单数量和子订单数量
        /// </summary>
        /// <param name="orderCode">订单code</param>
        /// <returns>同一级订单数量和子订单数量</returns>
        public DbEntity.Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 查询匹配的物流公司id集合
        /// </summary>
        /// <returns>匹配的物流公司id集合</returns>
        public List<Bean> GetCompanyIds()
        {
            // Builds a list in a fixed order: first an entry with Value "-1", whose text depends
            // on whether any template rows exist, then one entry per resolvable ship company, then
            // a final entry with Value "-2". For example, rows with ids 3 and 7 give -1, 3, 7, -2.
            string companyName = string.Empty;
            List<Bean> list = new List<Bean>();
            DataTable dt = _shipTemplateDao.GetCompanyIds();
            string msg = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                msg = "快递分拣策略查询";
            }
            else
            {
                msg = "请先设置快递分拣策略";
            }
            list.Add(
                new Bean
                {
                    Name = msg,
                    Value = "-1"
                }
                );
            // dt is read here only when the dao returned a table; the message text depends on the
            // check above.
            if (dt != null)
            foreach (DataRow row in dt.Rows)
            {
                Sys_shipCompany ship = null;
                // Each row's shipCompanyId is looked up in base data, and the id text from the row
                // becomes the entry's Value.
                ship = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(row["shipCompanyId"].ToString()));
                if (ship != null)
                {
                    companyName = ship.Name;
                }
                if (!string.IsNullOrEmpty(companyName))
                {
                    list.Add(
                       new Bean
                       {
                           Name = companyName,
                           Value = row["shipCompanyId"].ToString()
                       }
                       );
                }
            }
            list.Add(
                      new Bean
                      {
                          Name = "未设置策略订单",
                          Value = "-2"
                      }
                      );

            return list;
        }

        /// <summary>
        /// 获取区域id和快递公司id的关系
        /// </summary>
        /// <returns>区域id和快递公司id的关系结果集</returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        /// <summary>
        /// 获取订单集合
        /// </summary>
        /// <returns>订单集合</returns>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 更新订单表里的快递策略字段
        /// </summary>
        /// <param name="companyId">快递公司id</param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 获取订单拆分记录
        /// </summary>
        /// <param name="orderCode">订单编码</param>
        /// <param name="waybillCode">物流单打印状态</param>
        /// <param name="printType">打印类型 (1、物流打印  2、发货单打印 3、货主打印 4、分拣打印　) </param>
        /// <returns>订单拆分记录</returns>
        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        /// <summary>
        /// 根据省市区和快递公司匹配订单打印信息状态
        /// </summary>
        /// <param name="record">实体</param>
        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 检测售后订单
        /// </summary>
        /// <param name="orderList">需要检测的订单</param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            bool isAfterSaleOrder = false;
            IList<Bill_order> lstIfterSaleOrders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> dic4Orders = new Dictionary<int, IList<Bill_order>>();
            // Null or empty input returns an empty list without any API call.
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (dic4Orders.ContainsKey(order.Shopid))
                    {
                        dic4Orders[order.Shopid].Add(order);
                    }
                    else
                    {
                        // Groups orders by Shopid so that each API call runs under the order's own
                        // shop id. Within each group, orders keep their input order.
                        dic4Orders.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }

                #region 检测订单是否可退货
                if (dic4Orders != null && dic4Orders.Count > 0)
                {
                    suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest request;
                    suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse response;
                    foreach (int orderKey in dic4Orders.Keys)
                    {
                        if (dic4Orders[orderKey] != null && dic4Orders[orderKey].Count > 0)
                        {
                            foreach (Bill_order order in dic4Orders[orderKey])
                            {
                                // Reset for each order, so an after-sale result does not carry
                                // over to the next order.
                                isAfterSaleOrder = false;
                                // One OrderGet call per order. A null response or any exception
                                // stops the remaining orders of this shop, and the loop continues
                                // with the next shop.
                                try
                                {
                                    request = new suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest();
                                    request.orderCode = order.Ordercode;
                                    response = ToolServer.Suning.Order.OrderGet(request, orderKey);
                                    if (response != null)
                                    {
                                        //1、获取是否可退单的值（returnOrderFlag是否可退单标识是订单级别的，在本接口中作为订单详情的一个属性集出现，目前不做更改）
                                        if (response.orderDetail != null)
                                        {
                                            foreach (suning_api_sdk.Models.CustomTransactionModel.OrderGetOrderDetailRes item in response.orderDetail)
                                            {
                                                if (item.returnOrderFlag == "1")
                                                {
                                                    isAfterSaleOrder = true;
                                                    break;
                                                }
                                            }
                                            //2、保存订单信息
                                            if (isAfterSaleOrder)
                                            {
                                                // A matching order is both returned and written back
                                                // with status 5 by its order code.
                                                lstIfterSaleOrders.Add(order);
                                                _dao.UpdateBillOrderStatusByOrderCode(order.Ordercode, 5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            return lstIfterSaleOrders;
        }

        /// <summary>
        /// 获取总页数
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="orderState"></param>
        /// <param name="printState"></param>
        /// <param name="keyWord"></param>
        /// <param name="orderTimeValue"></param>
        /// <param name="sortingStyle"></param>
        /// <param name="unitState"></param>
        /// <param name="orderCount">返回的订单个数</param>
        /// <param name="shipCompnayId">物流公司</param>
        /// <returns></returns>
        public int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord
            , int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int shipCompnayId, int unite)
        {
            // orderCount is an out parameter that the dao fills in alongside the returned page
            // count.
            return _dao.GetTotalPageCount(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState, out orderCount, shipCompnayId, unite);
        }

        /// <summary>
        /// 删除丢弃的订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 获取订单基本信息
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductCodeByOrderId(int billId)
        {
            return _dao.GetProductCodeByOrderId(billId);
        }

        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            return _dao.GetDeliveryInfoById();
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _dao.GetDeliveryInfoByShopId(shopId);
        }

        /// <summary>
        /// 检测售后订单
        /// </summary>
        /// <param name="Orders">需要网络参数的orderCode的集合</param>
        /// <returns></returns>
        public IList<string> CheckOrderState(Dictionary<int, IList<string>> Orders)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Resets the shared state so that handles, threads and results from a previous call
            // are not reused. OrderCode is static, so this also clears it for other instances.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            shop = null;
            OrderCode = new List<string>();

            // Example: 4 processors give 4*2+2 = 10 slots, so the semaphore is replaced. With 1
            // processor the result is 4, which is not above 5, so the existing semaphore is kept.
            int maxConcurrentCount = Environment.ProcessorCount * 2 + 2;
            if (maxConcurrentCount > 5)
            {
                semaphore = new Semaphore(maxConcurrentCount, maxConcurrentCount);//信号量   
            }

            int Count4Order = 0;
            foreach (var item in Orders)
            {
                // A shop that cannot be found is skipped, and its orders are left out of the
                // count.
                shop = ToolServer.ShopData.GetShopById(item.Key);
                if (shop != null)
                {
                    Count4Order += item.Value.Count;
                    // UpdataOrderState only starts threads. The wait that follows keeps the shop
                    // field fixed until this shop's blocks have all signalled.
                    UpdataOrderState(item.Value);
                    //全部主线程等待线程结束通知
                    if (_waits.Count > 0)
                    {
                        WaitAllThreadListClose(_waits);
                    }
                }
            }

            sw.Stop();
            // Logs the number of codes checked, the number found to be after-sale and the elapsed
            // seconds.
            Log.WriteLog(string.Format("检测售后订单! 共计{0}条数据,售后订单数量为{1}条,累计耗时:{2}秒", Count4Order, OrderCode.Count, sw.Elapsed.TotalSeconds));

            // Returns the static list itself rather than a copy.
            return OrderCode;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="orderList"></param>
        private void UpdataOrderState(IList<string> orderList)
        {
            // Aims for about ProcessorCount*2+2 blocks. With a divisor of 10, 300 codes give
            // blockSize 30 and 10 threads, while 100 codes give 10, which GetBlockList raises to
            // 20, so 5 threads start.
            int blockSize = orderList.Count / (Environment.ProcessorCount * 2 + 2);

            IList<IList<string>> blockList = GetBlockList<string>(orderList, blockSize);
            foreach (var block in blockList)
            {
                // An empty block starts no thread and adds no handle.
                if (block.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mevent = new ManualResetEvent(false);//初始化信号量为false,阻止  
                    _waits.Add(mevent);
                    
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;

                    // Each thread receives a one-entry dictionary that pairs its event with its
                    // block; SaveOrder sets that event when it finishes.
                    dic.Add(mevent, block);
                    thread.Start(dic);

                    //保存当前线程信息
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(thread.ManagedThreadId, thread);
                    }
                }
            }
        }

        /// <summary>
        /// 单个线程数据的处理方法
        /// </summary>
        /// <param name="para"></param>
        private void SaveOrder(object para)
        {
            bool isAfterSaleOrder = false;
            Dictionary<EventWaitHandle, IList<string>> dic = (Dictionary<EventWaitHandle, IList<string>>)para;
            // Blocks until a semaphore slot is free, so the number of threads querying the API
            // together is capped by the semaphore's count. The slot is released in finally.
            semaphore.WaitOne();
            foreach (KeyValuePair<EventWaitHandle, IList<string>> item in dic)
            {
                IList<string> list = item.Value;
                try
                {
                    #region 检测订单是否可退货
                    {
                        foreach (string orderCode in list)
                        {
                            isAfterSaleOrder = false;
                            if (!string.IsNullOrEmpty(orderCode))
                            {
                                suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest request;
                                suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse response;
                                request = new suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest();
                                request.orderCode = orderCode;

                                // Uses the shared shop field, which CheckOrderState keeps
                                // unchanged until this block's event is set.
                                response = ToolServer.Suning.Order.OrderGet(request, shop.Id);
                                //1、获取是否可退单的值（returnOrderFlag是否可退单标识是订单级别的，在本接口中作为订单详情的一个属性集出现，目前不做更改）
                                if (response.orderDetail != null)
                                {
                                    foreach (suning_api_sdk.Models.CustomTransactionModel.OrderGetOrderDetailRes item1 in response.orderDetail)
                                    {
                                        if (item1.returnOrderFlag == "1")
                                        {
                                            isAfterSaleOrder = true;
                                            break;
                                        }
                                    }
                                    if (isAfterSaleOrder)
                                    {
                                        // The stored status is updated before the code is
                                        // recorded. The lock guards the static list, and the
                                        // Contains check keeps each code only once even if it
                                        // appears in several blocks.
                                        _dao.UpdateBillOrderStatusByOrderCode(orderCode, 5);
                                        lock (_lock)
                                        {
                                            if (!OrderCode.Contains(orderCode))
                                            {
                                                OrderCode.Add(orderCode);
                                            }
                                        }
                                        
                                    }
                                }
                                
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception ends this block: the remaining codes are skipped and the error
                    // is logged.
                    Log.WriteLog("更新订单状态失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Release and Set run whether or not the block failed, so the waiting main
                    // thread is woken in either case. The thread then aborts itself.
                    semaphore.Release();
                    item.Key.Set();//线程运行完, 将当前线程发送结束标识
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 等待全部线程结束；
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            //WaitHandle.WaitAll的长度只能小于64；所以需要将线程分块处理
            if (waits.Count / 64 > 0)
            {
                // Example: 150 handles give 2 full groups of 64 (indexes 0-63 and 64-127) and a
                // remainder of 22, stored under key 3. Exactly 64 handles give one full group and
                // no remainder.
                int count = waits.Count / 64;
                int count1 = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> lstwaits = new List<EventWaitHandle>();
                    int iChecked = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        lstwaits.Add(waits[j]);
                        iChecked++;
                    }
                    dic.Add(i, lstwaits);
                }
                if (waits.Count % 64 > 0)
                {
                    count1 = waits.Count - count * 64;
                }
                if (count1 > 0)
                {
                    List<EventWaitHandle> lstwaits = new List<EventWaitHandle>();
                    int iChecked = 0;
                    for (int i = 0; i < count1; i++)
                    {
                        lstwaits.Add(waits[count * 64 + i]);
                        iChecked++;
                    }
                    dic.Add(count + 1, lstwaits);
                }

                // Each group is waited on with its own WaitAll, one after another, so the method
                // returns only after every handle in every group is set.
                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Reached when there are fewer than 64 handles, so a single WaitAll covers them
                // all.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 将List<>集合拆分成多个list集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Blocks hold at least 20 items. If that covers the whole list, the same list instance
            // is returned as the only block, so an empty list yields one empty block.
            blockSize = blockSize < 20 ? 20 : blockSize;

            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }

            IList<IList<T>> blocks = new List<IList<T>>();
            
            List<T> temp = new List<T>();
            int i;
            foreach (T o in list)
            {
                temp.Add(o);
                i = list.IndexOf(o);
                // Each item's position comes from IndexOf. A block closes after every item whose
                // position plus one is a multiple of blockSize, and the last item closes any
                // shorter remainder. Example: 50 items with blockSize 20 give blocks of 20, 20 and
                // 10.
                if ((i + 1) % blockSize == 0 && i > 0)
                {
                    if (temp.Count > 0)
                    {
                        blocks.Add(temp);
                    }
                    temp = new List<T>();
                }
                if (i == list.Count - 1) //最后一块,数量不到blockSize
                {
                    if (temp.Count > 0)
                    {
                        blocks.Add(temp);
                    }
                }
            }

            return blocks;
        }
    }
}
