/*
 * Serves the order-print screens. Most methods pass straight through to the injected order,
 * ship-template, detail-download and tool DAOs. Shop, express-company and district lists are read
 * from ToolServer and reshaped into Name/Value beans for drop-downs. Tracking lookups start from a
 * stored order that carries the waybill number, then query the trace API with that order's shop.
 * After-sale checking splits orders by shop into comma-joined batches of up to 99 codes and runs
 * each batch on a background worker, capped by a static counter. Matches are gathered into an
 * instance list that is returned once every worker has finished, and receiver decryption writes
 * decrypted contact data back into the passed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Data;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Ixvonex.Api.Request;
using System.Windows.Forms;
using Ixvonex.Api;
using System.Threading;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Ixvonex.Api.Response;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DalreTro.Response.C2M;
using DalreTro.Request.C2M;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// Apart from the DAOs, the only per-instance state is the after-sale result list. The worker
    /// counter and its locks are static, so GetAfterSaleOrders calls on different instances share
    /// one concurrency limit.
    /// </summary>
    public class OrderListService:IOrderListService
    {
        /// <summary>
        /// Results of the latest GetAfterSaleOrders call. It is replaced at the start of each call,
        /// and worker threads append to it under _lockOrder.
        /// </summary>
        private IList<Bill_order> billOrderAfterSaleList;
        private Semaphore semaphore;
        /// <summary>
        /// Main order data access; most public methods forward to it unchanged.
        /// </summary>
        private IOrderListDao _dao;
        private IShipTemplateDao _shipTemplateDao;
        /// <summary>
        /// Used only by the after-sale workers, to read the district/company table and to store
        /// each fetched order detail.
        /// </summary>
        private IDownloadOfAliC2MOrderDetailDao _downloadOfAliC2MOrderDetailDao;
        /// <summary>
        /// Used only to create print and logistics index numbers.
        /// </summary>
        private IToolDao _toolDao;

        /// <summary>
        /// Dependencies are injected without null checks, so a missing DAO fails with a null
        /// reference on its first use.
        /// </summary>
        public OrderListService(IOrderListDao dao, IShipTemplateDao shipTemplateDao, IDownloadOfAliC2MOrderDetailDao downloadOfAliC2MOrderDetailDao,IToolDao toolDao)
        {
            this._dao = dao;
            this._shipTemplateDao = shipTemplateDao;
            this._downloadOfAliC2MOrderDetailDao = downloadOfAliC2MOrderDetailDao;
            this._toolDao = toolDao;
        }

        /// <summary>
        /// 获取所有店铺的名称和id
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanWithImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 51 });
            // Index 0 is an "all shops" choice with Value "0", matching the shopId 0 meaning "all
            // shops" used by GetUniteBillorderList.
            beanWithImgs.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return beanWithImgs;
        }

        public IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetAllShop()
        {
            // Returns full shop entities, unlike GetShop, which returns display beans with the
            // extra leading "all" entry.
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取所有快递公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // Values are company ids as strings, so callers parse them back to int. A null list
            // from ToolServer yields an empty list rather than null.
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> beans = new List<Bean>();
            if (shipCompanyList != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany company in shipCompanyList)
                {
                    bean = new Bean();
                    bean.Value = company.Id.ToString();
                    bean.Name = company.Name;
                    beans.Add(bean);
                }
            }
            return beans;
        }


        /// <summary>
        /// 根据订单ID获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns>订单详情实体(如果为null则订单不存在)</returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="billOrder"></param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流单号获取订单数据
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Several orders can share one waybill number; GetPackageDeliveryInfo uses only the
            // first one returned here.
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存产品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存产品详情
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
             _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 返回列名和数据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            // The DAO returns the page count and fills the total order count through the out
            // parameter, both for the same search condition.
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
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
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // Provinces are the districts whose parent id is 0 within the given system. The city
            // and area lookups below use the same call with a non-zero parent id.
            IList<Bean> provinceList = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> sysProvince = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (sysProvince != null)
            {
                foreach (Sys_sysDistrict district in sysProvince)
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
        /// 获取所在市
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> cityList = new List<Bean>();
            Bean bean = null;
            // Same mapping as GetProvince: Name is the district text and Value its id as a string,
            // which the caller passes back as the next level's parent id.
            IList<Sys_sysDistrict> sysCity = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (sysCity != null)
            {
                foreach (Sys_sysDistrict district in sysCity)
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
        /// 获取所在区
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> districtList = new List<Bean>();
            Bean bean = null;
            // This is the third level of the chain. A null result from ToolServer gives an empty
            // list instead of null.
            IList<Sys_sysDistrict> sysDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (sysDistrict != null)
            {
                foreach (Sys_sysDistrict district in sysDistrict)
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
        /// 获取包裹物流信息
        /// </summary>
        /// <param name="logistisctNo">物流编号</param>
        /// <param name="shipCompanyId">物流公司Id</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            // The waybill number is first resolved to stored orders. When none match, message is
            // left as passed in and an empty list is returned.
            IList<Bill_order> orderList = GetOrderByLogisticNo(logistisctNo);
            IList<DeliveryDetails> jsonLogisticsTrace = new List<DeliveryDetails>();
            if (null != orderList && orderList.Count > 0)
            {
                LogisticsTraceGetRequest logisticReq = new LogisticsTraceGetRequest();
                // Only the first matching order supplies the order id and shop; its order code is
                // converted to a long for the request.
                logisticReq.OrderId = DataConvert.ToLong(orderList[0].Ordercode);
                logisticReq.TradeSourceType = "cbu-trade";
                // A null response is reported as 获取物流流转信息失败. An error response or missing data
                // gives 暂无该订单物流信息详情 instead.
                LogisticsTraceGetResponse logisticsTrace = ToolServer.Ixvonex.Order.GetLogisticsTrace(logisticReq, orderList[0].Shopid);
                if (null != logisticsTrace)
                {
                    if (!logisticsTrace.IsError)
                    {
                        if (logisticsTrace.Responses != null && logisticsTrace.Responses.Count > 0)
                        {
                            // message is set again for each response, so the final text reflects
                            // the responses processed last. For example, an "ok" from the first
                            // response is replaced if a later response has no result.
                            for (int i = 0; i < logisticsTrace.Responses.Count; i++)
                            {
                                if (logisticsTrace.Responses[i].Result != null)
                                {
                                    if (logisticsTrace.Responses[i].Result.DataList != null && logisticsTrace.Responses[i].Result.DataList.Count > 0)
                                    {
                                        foreach (Ixvonex.Api.Domain.LogisticsTrace trace in logisticsTrace.Responses[i].Result.DataList)
                                        {
                                            // Traces for other waybills in the same order are
                                            // ignored; only the trace whose bill number equals the
                                            // requested number is copied.
                                            if (trace.LogisticsBillNo == logistisctNo)
                                            {
                                                if (trace.LogisticsSteps != null && trace.LogisticsSteps.Count>0)
                                                {
                                                    // "ok" is written only when the matching trace has
                                                    // at least one step.
                                                    message = "ok";
                                                    for (int j = 0; j < trace.LogisticsSteps.Count; j++)
                                                    {
                                                        DeliveryDetails info = new DeliveryDetails();
                                                        // Both time and ftime take the step's AcceptTime,
                                                        // and steps keep the order in which the API returned
                                                        // them.
                                                        info.time = trace.LogisticsSteps[j].AcceptTime;
                                                        info.context = trace.LogisticsSteps[j].Remark;
                                                        info.ftime = trace.LogisticsSteps[j].AcceptTime;
                                                        jsonLogisticsTrace.Add(info);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else {
                                        message = "暂无该订单物流信息详情";
                                    }

                                }
                                else
                                {
                                    message = "暂无该订单物流信息详情";
                                }
                            }
                        }
                        else {
                            message = "暂无该订单物流信息详情";
                        }
                    }
                    else {
                        message = "暂无该订单物流信息详情";
                    }
                    
                }
                else {
                    message = "获取物流流转信息失败";
                }
            }
            return jsonLogisticsTrace;
        }
        /// <summary>
        /// 根据订单号获取一批订单信息
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList,bool isPrinted,bool isLogistisc)
        {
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

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        ///   获取已打标的订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 获取用于计算页数的订单
        /// </summary>
        /// <param name="printTime"></param>
        /// <param name="printIndex"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取订单聚合列表
        /// </summary>
        /// <param name="shopId">店铺ID，0为查询所有店铺</param>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 根据一批ID获取订单列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// Both counts come back through ref, so callers must pass initialized variables and read
        /// them after the call.
        /// </summary>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
             _dao.GetBillOrderHistoryCount(ref totalCount,ref monthCount);
        }

        #region 拆分订单过程

        /// <summary>
        /// Builds the express-sorting drop-down: a header entry with Value "-1", one entry per
        /// strategy row, then a trailer with Value "-2" for orders without a strategy. The two
        /// fixed entries are told apart from company ids by their negative values.
        /// </summary>
        public List<Bean> GetCompanyIds()
        {
            string value = String.Empty;
            List<Bean> beanList = new List<Bean>();
            DataTable disIds = _shipTemplateDao.GetCompanyIds();
            string text = String.Empty;
            // The header text only reports whether any strategy rows exist. The loop below skips
            // a null table.
            if (disIds != null && disIds.Rows.Count > 0)
            {
                text = "快递分拣策略查询";
            }
            else
            {
                text = "请先设置快递分拣策略";
            }

            Bean bean = new Bean();
            bean.Name = text;
            bean.Value = "-1";
            beanList.Add(bean);

            if (disIds != null)
            foreach (DataRow row in disIds.Rows)
            {
                Sys_shipCompany shipCompany = null;
                // Each strategy row's shipCompanyId is resolved to a company name through
                // ToolServer. The entry's Value keeps the raw id text from the row.
                shipCompany = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(row["shipCompanyId"].ToString()));
                if (shipCompany != null)
                {
                    value = shipCompany.Name;
                }

                if (!String.IsNullOrEmpty(value))
                {
                    Bean bean2 = new Bean();
                    bean2.Name = value;
                    bean2.Value = row["shipCompanyId"].ToString();
                    beanList.Add(bean2);
                }
            }

            // The trailer is added even when the table is null or empty, so the list always holds
            // at least the header and this entry.
            Bean bean1 = new Bean();
            bean1.Name = "未设置策略订单";
            bean1.Value = "-2";
            beanList.Add(bean1);
            return beanList;
        }
        #endregion

        #region 根据Id订单分批明细打印
        /// <summary>
        /// 获取districtId和companyId
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }

        #endregion

        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }
        public Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            // The record is looked up by order code, waybill code and print type together;
            // InsertOrUpdate below stores records through the same DAO.
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 删除订单数据
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        /// <summary>
        /// 获取售后订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Starts a fresh result list for this call. The workers started below add to it, so
            // the method must not return before they finish.
            billOrderAfterSaleList = new List<Bill_order>();
            semaphore = new Semaphore(2, 2);
            // Orders are grouped by shop because the seller-view API is called with a shop id.
            Dictionary<Int32, IList<Bill_order>> dictionary = new Dictionary<Int32, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (dictionary.ContainsKey(item.Shopid))
                    {
                        dictionary[item.Shopid].Add(item);
                    }
                    else
                    {
                        dictionary.Add(item.Shopid, new List<Bill_order> { item });
                    }
                }

                if (dictionary != null && dictionary.Count > 0)
                {
                    foreach (int itemShopId in dictionary.Keys)
                    {
                        if (dictionary[itemShopId] != null && dictionary[itemShopId].Count > 0)
                        {
                            Dictionary<string, IList<Bill_order>> chunkList = new Dictionary<string, IList<Bill_order>>();
                            // Each shop's orders are cut into batches of at most 99. For 250
                            // orders, nums is Math.Ceiling(250 / 99.0) = 3, giving m ranges 0..98,
                            // 99..197 and 198..249, the last batch holding 52 orders.
                            double nums = Math.Ceiling(dictionary[itemShopId].Count / 99.0);
                            for (int i = 0; i < nums; i++)
                            {
                                string strOrderCodes = string.Empty;
                                IList<Bill_order> tmpOrderList = new List<Bill_order>();
                                for (int m = i * 99; m < (i + 1) * 99; m++)
                                {
                                    if (m >= dictionary[itemShopId].Count)
                                    {
                                        break;
                                    }
                                    // The batch key is the order codes joined by commas, for
                                    // example "A,B,C", and is sent as-is to the remote check. The
                                    // matching orders are kept as the value.
                                    strOrderCodes = strOrderCodes == "" ? dictionary[itemShopId][m].Ordercode : strOrderCodes + "," + dictionary[itemShopId][m].Ordercode;
                                    tmpOrderList.Add(dictionary[itemShopId][m]);
                                }
                                if (!string.IsNullOrEmpty(strOrderCodes))
                                {
                                    chunkList.Add(strOrderCodes, tmpOrderList);
                                }
                            }
                            foreach (var str in chunkList.Keys)
                            {
                                // Waits while three workers are running, pumping Windows messages
                                // so the UI stays responsive. Because the counter is static,
                                // workers started from other instances count too.
                                while (_threadCount >= 3)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(100);
                                }
                                // Each worker gets its own one-entry dictionary holding just its
                                // batch, so workers do not share batch lists.
                                Dictionary<string, IList<Bill_order>> tmpDictionary = new Dictionary<string, IList<Bill_order>>();
                                tmpDictionary.Add(str, chunkList[str]);
                                Thread threadSearch = new Thread(CheckAfterSaleOrders);
                                // Background threads do not keep the process alive if the
                                // application exits mid-check.
                                threadSearch.IsBackground = true;
                                threadSearch.Start(tmpDictionary);
                                // The counter is raised after Start; the worker lowers it under
                                // the same lock in its finally block.
                                lock (_lockObj)
                                {
                                    _threadCount++;
                                }
                            }
                            // All of this shop's batches must finish before the next shop starts,
                            // so only one shop is checked at a time.
                            while (_threadCount > 0)
                            {
                                Application.DoEvents();
                                Thread.Sleep(100);
                            }
                        }
                    }
                }
            }
            // Empty for null or empty input. Otherwise it holds every order the workers judged to
            // be in an accepted after-sale state.
            return billOrderAfterSaleList;
        }

        /// <summary>
        /// _lockObj guards _threadCount and _lockOrder guards appends to billOrderAfterSaleList.
        /// Both are static and shared by every instance.
        /// </summary>
        private static readonly object _lockObj = new object();
        private static readonly object _lockOrder = new object();
        private static int _threadCount = 0;
        /// <summary>
        /// Worker body for one batch. It queries the refund-check service with the comma-joined
        /// codes, then fetches the seller view for each order the service lists. It decides whether
        /// all of that order's product items are in accepted refund states.
        /// </summary>
        private void CheckAfterSaleOrders(object obj)
        {
            try
            {
                Dictionary<string, IList<Bill_order>> dic = obj as Dictionary<string, IList<Bill_order>>;
                foreach (var key in dic.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        // A response containing the no-access text skips the whole batch without
                        // parsing.
                        string orderList = GetRespons(key);
                        if (!orderList.Contains("你无权访问"))
                        {
                            JObject objRootObject = JsonConvert.DeserializeObject(orderList) as JObject;
                            if (objRootObject != null)
                            {
                                // The orders array is read from the root object's orders property;
                                // a missing or empty array leaves the batch with no results.
                                var apiOrderList = JsonConvert.DeserializeObject(DataConvert.ToString(objRootObject["orders"])) as JArray;
                                if (apiOrderList != null && apiOrderList.Count > 0)
                                {
                                    for (int i = 0; i < apiOrderList.Count; i++)
                                    {
                                        // Contains is only a substring test on the comma-joined
                                        // key, so the exact match is done by the Find below on
                                        // Ordercode.
                                        if (key.Contains(apiOrderList[i]["orderCode"].ToString().Replace("\"", "")))
                                        {
                                            Bill_order order = (dic[key] as List<Bill_order>).Find(p => p.Ordercode == apiOrderList[i]["orderCode"].ToString().Replace("\"", ""));
                                            if (order != null)
                                            {
                                                bool isAfterSale = true;
                                                var req = new DalreTro.Request.ixvonexAscpTradeSellerViewGetRequest();

                                                req.orderId = apiOrderList[i]["orderCode"].ToString().Replace("\"", "");
                                                // The seller view is fetched per order, using that
                                                // order's shop id.
                                                var res = ToolServer.C2M.Order.AscpTradeSellerViewGet(req, order.Shopid);
                                                if (res != null && res.Responses != null)
                                                {
                                                    foreach (DalreTro.Response.AscpTradeGetSellerViewResponse item in res.Responses)
                                                    {
                                                        // A failure inside one response is logged and the
                                                        // loop moves on to the next response. An exception
                                                        // outside this block ends the whole batch through
                                                        // the outer catch.
                                                        try
                                                        {
                                                            if (item != null && item.Result != null && item.Result.Detail != null)
                                                            {
                                                                AscpOrderListResultChild ascpOrder = item.Result.Detail;
                                                                // isAfterSale stays true only if every product item
                                                                // has a refund status that maps to one of the five
                                                                // listed states. A missing status or any other state
                                                                // clears it and stops the scan. An order with no
                                                                // product items keeps true.
                                                                foreach (DalreTro.Domain.C2M.AscpProductItem productItem in ascpOrder.productItems)
                                                                {
                                                                    //售后状态
                                                                    if (productItem.refundStatus != null)
                                                                    {
                                                                        int refundState = RefundStateConvert(productItem.refundStatus);
                                                                        // Example: items WAIT_BUYER_SEND and REFUND_SUCCESS
                                                                        // map to WaitingBuyer and RefundComplete, both
                                                                        // listed, so the order is added. One REFUND_CLOSED
                                                                        // item maps to RefundClosed, which is not listed, so
                                                                        // it is not.
                                                                        if ((refundState == (int)OrderRefundStateEnum.WaitingBuyer)
                                                                         || (refundState == (int)OrderRefundStateEnum.NoRefund)
                                                                         || (refundState == (int)OrderRefundStateEnum.WaitingSellerDeliver)
                                                                         || (refundState == (int)OrderRefundStateEnum.RefundComplete)
                                                                         || (refundState == (int)OrderRefundStateEnum.CustomerServiceGetInvolvedInRefund))
                                                                        {
                                                                            continue;
                                                                        }
                                                                        isAfterSale = false;
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        isAfterSale = false;
                                                                        break;
                                                                    }
                                                                }
                                                                if (isAfterSale)
                                                                {
                                                                    lock (_lockOrder)
                                                                    {
                                                                        billOrderAfterSaleList.Add(order);
                                                                    }
                                                                }
                                                                //保存产品详情
                                                                DataTable dataTable = _downloadOfAliC2MOrderDetailDao.GetDistrictIdAndCompanyId();
                                                                // The fetched detail is saved whether or not the
                                                                // order counts as after-sale. The cover setting uses
                                                                // "true" as the fallback passed to GetUserConfig.
                                                                bool autoFitCompany = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Download", "AliC2MCoverProperty", "AliC2MCoverPropertyValue", "true"));
                                                                _downloadOfAliC2MOrderDetailDao.SaveOrderDetail(ascpOrder, order.Shopid,autoFitCompany,dataTable);
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Log.WriteLog("检查售后订单失败,原因：" + ex.ToString());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查售后订单失败,原因：" + ex.ToString());

            }
            finally
            {
                lock (_lockObj)
                {
                    // Decrementing in finally lets the waiting loops in GetAfterSaleOrders move on
                    // even when this batch failed.
                    _threadCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 售后状态转换
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            //WAIT_SELLER_AGREE 等待卖家同意
            //WAIT_BUYER_SEND 等待买家退货
            //WAIT_SELLER_RECEIVE 等待卖家收货
            //REFUND_CLOSED 交易关闭
            //REFUND_SUCCESS 退款完成
            //WAIT_BUYER_MODIFY 等待买家修改
            switch (apiRefundState.Trim())
            {
                // Input is trimmed before matching, and matching is case-sensitive, so any other
                // text becomes Other. A null argument would throw on Trim, which is why the caller
                // checks for null first.
                case "WAIT_SELLER_AGREE":
                    {
                        // WAIT_SELLER_AGREE maps to NoRefund, which CheckAfterSaleOrders still
                        // accepts as an after-sale state.
                        return (int)OrderRefundStateEnum.NoRefund;
                    }
                case "WAIT_BUYER_SEND":
                    {
                        return (int)OrderRefundStateEnum.WaitingBuyer;
                    }
                case "WAIT_SELLER_RECEIVE":
                    {
                        return (int)OrderRefundStateEnum.WaitingSellerDeliver;
                    }
                case "REFUND_CLOSED":
                    {
                        // RefundClosed is the only mapped value the caller does not accept, apart
                        // from the Other default.
                        return (int)OrderRefundStateEnum.RefundClosed;
                    }
                case "REFUND_SUCCESS":
                    {
                        return (int)OrderRefundStateEnum.RefundComplete;
                    }
                case "WAIT_BUYER_MODIFY":
                    {
                        return (int)OrderRefundStateEnum.CustomerServiceGetInvolvedInRefund;
                    }
                default:
                    {
                        return (int)OrderRefundStateEnum.Other;
                    }
            }
        }

        /// <summary>
        /// Builds a GET query from a fixed system id, the comma-joined codes as tids and the value
        /// of GetResponse.GetSszgpassword(). It returns the raw response text for the caller to
        /// parse.
        /// </summary>
        private string GetRespons(string ordercodes)
        {
            string url = "https://refund-check.example/Handlers/RefundOrderCheck.ashx?";
            url = url + "sysId=51&tids=" + ordercodes + "&&sszgpassword=" + GetResponse.GetSszgpassword();
            return GetResponse.doGet(url);
        }

        #region 创建普通表序号

        /// <summary>
        /// 创建打印序号
        /// </summary>
        public void CreatePrintIndex()
        {
            // Index creation is delegated to the tool DAO; CreateLogisticsIndex below does the
            // same for logistics numbers.
            _toolDao.InsertPrintIndexForBillOrder();
        }

        /// <summary>
        /// 创建物流序号
        /// </summary>
        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }

        #endregion

        #region 解密接口
        /// <summary>
        /// 获取解密收件人信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            // flag becomes true as soon as decrypt info is returned, even when the daily quota is
            // used up, so callers must check ErrorMsg as well as the result.
            bool flag = false;
            try
            {
                ErrorMsg = string.Empty;
                // OAID takes precedence; CAID is sent only when OAID is empty.
                ixvonexAscpTradeSellerViewDecyrptRecevierRequest req = new ixvonexAscpTradeSellerViewDecyrptRecevierRequest();
                //决定身份的ID 
                if (!string.IsNullOrEmpty(order.OAID)) { req.oaid = order.OAID; } else { req.caid = order.CAID; }
                //订单ID 
                req.orderId = order.Ordercode;
                //场景
                req.scene = order.Scene;

                DalreTro.Response.C2M.ixvonexAscpTradeSellerViewDecyrptRecevierResponse rsp = ToolServer.C2M.Order.AscpTradeSellerViewDecyrptRecevier(req, order.Shopid);
                // A missing response, a non-200 status or an empty list counts as failure. The
                // status message becomes ErrorMsg whenever a response object exists.
                if (rsp == null || rsp.Responses == null || rsp.Status.Code != "200" || rsp.Responses.Count == 0)
                {
                    if (rsp != null)
                    {
                        ErrorMsg = rsp.Status.Message;
                    }
                    return false;
                }

                // Only the first response is read.
                AscpReceiverDecryptInfo info = rsp.Responses[0].Result.ascpReceiverDecryptInfo;
                if (info != null)
                {
                    flag = true;
                    //校验当日剩余解密次数
                    if (info.remainInvokeDayCount == 0)
                    {
                        ErrorMsg = "当日解密次数已用完";
                    }
                    else
                    {
                        //1.解密街道地址
                        if (order.Scene == (DecryptSceneEnum.BuyerDecryptScene).GetHashCode().ToString())
                        {
                            // The buyer-decrypt scene fills only the street address, and the
                            // seller-decrypt scene only the phone fields. Scene is compared with
                            // the text of the enum member's GetHashCode value, so order.Scene must
                            // hold that same text.
                            order.Receiverstreetaddress = info.AscpTradeContact.address;
                        }
                        //2.解密电话
                        if (order.Scene == (DecryptSceneEnum.SellerDecryptScene).GetHashCode().ToString())
                        {
                            // Phone and mobile both receive the mobile number, falling back to the
                            // landline phone when the mobile is empty.
                            order.Receiverphone = string.IsNullOrEmpty(info.AscpTradeContact.mobile) ? info.AscpTradeContact.phone : info.AscpTradeContact.mobile;
                            order.Receivermobile = string.IsNullOrEmpty(info.AscpTradeContact.mobile) ? info.AscpTradeContact.phone : info.AscpTradeContact.mobile;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. The method then returns flag, which may
                // already be true if the failure came after info was found.
                Log.WriteLog("收件人信息解密报错，原因：" + ex?.ToString());
            }
            return flag;
        }
        #endregion
    }
}
