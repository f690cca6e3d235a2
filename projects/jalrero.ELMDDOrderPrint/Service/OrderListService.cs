/*
 * Serves the order-list screens: most methods pass straight through to the order, tool and
 * shipping-template DAOs, or turn shop, carrier and district data from ToolServer into name/value
 * beans for drop-downs. The heavier paths are the after-sale check and the wait-for-delivery scan.
 * Each starts one background thread per order, allows at most three at once, and keeps the UI
 * responsive with Application.DoEvents while it waits. The worker threads call the
 * order-part-refund API through RepeatCallInterface and write their results into instance lists
 * and the database. The last group of methods holds static HTTP helpers for POST and GET requests
 * and for reading response bodies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELMSDK.APIEntity;
using ELMSDK.Request;
using ELMSDK.Response;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;
        private IDownloadOfELMDDDetailDao _Downdao;
        private IToolDao _toolDao;
        private IShipTemplateDao _shipTemplateDao;

        /// <summary>
        /// Number of GetOrderState worker threads still running. It is static, so every instance of
        /// the service shares it, and it is changed only under _lockMessageObj.
        /// </summary>
        private static int _threadMessageCount = 0;
        private static readonly object _lockMessageObj = new object();

        /// <summary>
        /// Set while MultiThreadExecution runs, so that a second GetOrdersList call returns an
        /// empty result instead of starting another scan.
        /// </summary>
        private bool _isRunNow;
        /// <summary>
        /// The three code lists below are rebuilt as empty lists at the start of each
        /// MultiThreadExecution, and GetOrdersList reads them afterwards.
        /// </summary>
        private IList<string> sentOrderCodeList;
        private IList<string> timeoutDeliveryOrderCodeList;
        private IList<string> afterSaleOrderCodeList;

        private static readonly object _object = new object();

        /// <summary>
        /// Number of CheckAfterSaleOrders worker threads still running. It is static and shared
        /// across instances, and it is guarded by _lockObj.
        /// </summary>
        private static int _threadCount = 0;

        private static readonly object _lockObj = new object();

        /// <summary>
        /// Serialises the database updates and the list appends that CheckAfterSaleOrders worker
        /// threads make.
        /// </summary>
        private static readonly object _lockOrder = new object();

        /// <summary>
        /// The constructor assigns this. GetDeliveryOrdersExpressCheck toggles its IsTurn flag
        /// around each batch.
        /// </summary>
        private IBillOrderExpressCheckService _billOrderExpressCheckService = null;

        /// <summary>
        /// The result of GetAfterSaleOrders. Worker threads append to it, and it is replaced with a
        /// new list on every call.
        /// </summary>
        private IList<Bill_order> billOrderAfterSaleList;

        /// <summary>
        /// Holds the orders of the shop being processed, so that worker threads can find the
        /// Bill_order that matches their order code.
        /// </summary>
        private IList<Bill_order> billOrderWaitForDeliveryList;



        /// <summary>
        /// Stores the injected DAOs and the express-check service. No other setup is done, so the
        /// service can be used as soon as it is constructed.
        /// </summary>
        public OrderListService(IOrderListDao dao, IDownloadOfELMDDDetailDao Downdao, IBillOrderExpressCheckService billOrderExpressCheckService, IToolDao toolDao, IShipTemplateDao shipTemplateDao)
        {
            this._dao = dao;
            this._Downdao = Downdao;
            this._billOrderExpressCheckService = billOrderExpressCheckService;
            this._toolDao = toolDao;
            this._shipTemplateDao = shipTemplateDao;
        }

        /// <summary>
        /// 获取所有的店铺
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            // Only shops belonging to the current system id are loaded.
            int[] sysIds = new int[] { SysHelper.CurrSysId };
            IList<BeanWithImg> beans = ToolServer.ShopData.GetShopBeanImgsBySys(sysIds);
            // A synthetic "all shops" entry with Value "0" always comes first, so a caller can
            // treat 0 as no shop filter.
            beans.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return beans;
        }

        /// <summary>
        /// 获取全部网店（用于快递分拣策略的网店单选）
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取所有的配送方式
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            // A null company list yields an empty bean list rather than null. Each bean carries
            // the company id as a string in Value and the company name in Name.
            IList<Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> shopBeans = new List<Bean>();
            if (companyList != null)
            {
                Bean bean = null;
                foreach (Sys_shipCompany comp in companyList)
                {
                    bean = new Bean();
                    bean.Value = comp.Id.ToString();
                    bean.Name = comp.Name;
                    shopBeans.Add(bean);
                }
            }
            return shopBeans;
        }

        /// <summary>
        /// 根据订单信息 获取订单表的详情和订单商品详情
        /// </summary>
        /// <returns></returns>
        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }
        /// <summary>
        /// 修改订单
        /// </summary>
        /// <returns></returns>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }
        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// 批量编辑商品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        /// <returns></returns>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }
        /// <summary>
        /// 保存订单商品 编辑商品明细 修改价格
        /// </summary>
        /// <returns></returns>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }
        /// <summary>
        /// 获取订单列表数据
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }
        /// <summary>
        /// 获取订单列表数据 用于高级查询
        /// </summary>
        /// <param name="highSearchCondition"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }
        /// <summary>
        /// 废弃订单
        /// </summary>
        /// <returns></returns>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }
        /// <summary>
        /// 恢复订单
        /// </summary>
        /// <returns></returns>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }
        /// <summary>
        /// 获取所有的省份
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> shopBeans = new List<Bean>();
            Bean bean = null;
            // Parent id 0 selects the top level of the district tree, which holds the provinces.
            // The city and county methods below pass the chosen parent's id instead.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in districtList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    shopBeans.Add(bean);
                }
            }
            return shopBeans;
        }
        /// <summary>
        /// 获取省份下的市
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> shopBeans = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in districtList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    shopBeans.Add(bean);
                }
            }
            return shopBeans;
        }
        /// <summary>
        /// 获取市下的县/区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> shopBeans = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (Sys_sysDistrict sysDistrict in districtList)
                {
                    bean = new Bean();
                    bean.Name = sysDistrict.District;
                    bean.Value = sysDistrict.Id.ToString();
                    shopBeans.Add(bean);
                }
            }
            return shopBeans;
        }
        /// <summary>
        /// 获取物流详情
        /// </summary>
        /// <param name="logistisctNo">物流单号</param>
        /// <param name="shipCompanyId">物流公司id</param>
        /// <returns></returns>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            //物流详情物流接口得到物流详情
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            // Returns an empty list without any network call when the carrier id is unknown or the
            // configured tracking URL is empty.
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (company == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            // The carrier code and the tracking number are appended to the configured prefix, so
            // the prefix must end just before the carrier code's value.
            url = url + company.Code + "&postid=" + logistisctNo;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            // Exceptions from the request or the JSON parsing are not caught here and reach the
            // caller.
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            Stream stream = httpWebResponse.GetResponseStream(); //得到回写的字节流 
            StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));
            String responseText = streamReader.ReadToEnd();
            streamReader.Close();
            streamReader.Dispose();
            stream.Close();
            string result = responseText;
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();
            PackageDeliveryInfo packageDeliveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(result);
            // message is set only when the service answers "ok". Otherwise the caller's value is
            // left unchanged and the returned list is empty.
            if (packageDeliveryInfo.message == "ok")
            {
                message = packageDeliveryInfo.message;
                foreach (object data in packageDeliveryInfo.data)
                {
                    // Each element of data is turned back into JSON text and deserialised, and
                    // only time, context and ftime are copied into a fresh DeliveryDetails.
                    DeliveryDetails deliveryDetails = JsonConvert.DeserializeObject<DeliveryDetails>(data.ToString());
                    DeliveryDetails deliveryDetail = new DeliveryDetails();
                    deliveryDetail.time = deliveryDetails.time;
                    deliveryDetail.context = deliveryDetails.context;
                    deliveryDetail.ftime = deliveryDetails.ftime;
                    deliveryDetailsList.Add(deliveryDetail);
                }
            }
            return deliveryDetailsList;
        }
        /// <summary>
        /// 根据订单code查询订单列表
        /// </summary>
        /// <param name="orderCodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }
        /// <summary>
        /// 根据订单code获取订单商品明细
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }
        /// <summary>
        /// 设置打印物流和配货单状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }
        /// <summary>
        /// 根据订单id获取订单详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }
        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }
        /// <summary>
        /// 根据订单Id获取订单详情
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }
        /// <summary>
        /// 删除售后效验失败的单据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }
        /// <summary>
        ///  买家已付款、卖家已发货的单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }
        /// <summary>
        ///  新一轮价格变化已经更新的单 客户手工同步的情况
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }
        /// <summary>
        /// 根据订单Id获取订单详情
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取订单历史记录总数
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="monthCount"></param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }
        /// <summary>
        ///  获取总页数
        /// </summary>
        /// <param name="orderListSearchCondition"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }
        /// <summary>
        ///  查询订单是否有售后以及逆向物流
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            // Both lists are replaced at the start of each call, so results from an earlier call
            // are not carried over.
            billOrderAfterSaleList = new List<Bill_order>();

            billOrderWaitForDeliveryList = new List<Bill_order>();

            // Groups the orders by Shopid. For example, orders from shops 5, 5 and 7 give {5: [a,
            // b], 7: [c]}.
            Dictionary<int, IList<Bill_order>> dict = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order obj in orderList)
                {
                    if (dict.ContainsKey(obj.Shopid))
                    {
                        dict[obj.Shopid].Add(obj);
                    }
                    else
                    {
                        dict.Add(obj.Shopid, new List<Bill_order>() { obj });
                    }
                }
                if (dict != null && dict.Count > 0)
                {
                    foreach (int shopId in dict.Keys)
                    {
                        if (dict[shopId] != null && dict[shopId].Count > 0)
                        {
                            // Worker threads look up their order in this list. Because it holds
                            // only the current shop's orders, each shop is finished before the
                            // next one starts.
                            billOrderWaitForDeliveryList = dict[shopId];
                            foreach (Bill_order order in dict[shopId])
                            {
                                // Limits the workers to three running at once. The wait pumps
                                // Windows messages every 100 ms, so the calling UI thread stays
                                // responsive.
                                while (_threadCount >= 3)
                                {
                                    Application.DoEvents();
                                    System.Threading.Thread.Sleep(100);
                                }
                                // Each thread gets a one-entry dictionary of shop id to order
                                // code. CheckAfterSaleOrders loops over its keys.
                                Dictionary<int, string> codeList = new Dictionary<int, string>();
                                codeList.Add(shopId, order.Ordercode);
                                (new Thread(new ParameterizedThreadStart(CheckAfterSaleOrders)) { IsBackground = true }).Start(codeList);
                                lock (_lockObj)
                                {
                                    _threadCount++;
                                }
                            }
                            // Waits for every worker of this shop to decrement the counter before
                            // the loop moves to the next shop.
                            while (_threadCount > 0)
                            {
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(100);
                            }
                        }
                    }
                }
            }
            return billOrderAfterSaleList;
        }

        /// <summary>
        /// Worker for GetAfterSaleOrders. It queries refund data for one order and maps each
        /// sub-order's refund status to a local OrderState. If any sub-order maps, it updates the
        /// order and its products and may record the order as after-sale.
        /// </summary>
        private void CheckAfterSaleOrders(object obj)
        {
            try
            {
                Dictionary<int, string> dict = obj as Dictionary<int, string>;
                foreach (int shopId in dict.Keys)
                {
                    string orders = dict[shopId];
                    OrderPartRefundGetResponse response = RepeatCallInterface(orders, shopId);
                    if (response != null)
                    {
                        // A non-zero ErrNo is logged, and nothing is written for this order.
                        if (response.body.ErrNo != 0)
                        {
                            Log.WriteLog("检测售后订单：" + orders + "response.message:" + response.body.Error);
                        }
                        else if (response.body != null && response.body.Data != null)
                        {
                            Dictionary<string, int> dictList = new Dictionary<string, int>();
                            // Refund status mapping: 10 and 30 become StopToReceive, 20 becomes
                            // ReturnExpress, and 40 and 50 become ReturnRefund. Any other status
                            // is ignored.
                            foreach (Refund_detailItem detailItem in response.body.Data.RefundDetail)
                            {
                                switch (detailItem.Status)
                                {
                                    case 10:
                                    case 30:
                                        // A sub-order id already taken from RefundDetail is
                                        // skipped in HistoryRefundDetail.
                                        dictList.Add(detailItem.SubBizOrderId, (int)OrderState.StopToReceive);
                                        break;
                                    case 20:
                                        dictList.Add(detailItem.SubBizOrderId, (int)OrderState.ReturnExpress);
                                        break;
                                    case 40:
                                    case 50:
                                        dictList.Add(detailItem.SubBizOrderId, (int)OrderState.ReturnRefund);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // HistoryRefundDetail is a list of lists and uses the same status
                            // mapping as above.
                            foreach (List<History_refund_detailItemItem> detailItemItem in response.body.Data.HistoryRefundDetail)
                            {
                                foreach (History_refund_detailItemItem item in detailItemItem)
                                {
                                    if (dictList.ContainsKey(item.SubBizOrderId))
                                    {
                                        continue;
                                    }
                                    switch (item.Status)
                                    {
                                        case 10:
                                        case 30:
                                            dictList.Add(item.SubBizOrderId, (int)OrderState.StopToReceive);
                                            break;
                                        case 20:
                                            dictList.Add(item.SubBizOrderId, (int)OrderState.ReturnExpress);
                                            break;
                                        case 40:
                                        case 50:
                                            dictList.Add(item.SubBizOrderId, (int)OrderState.ReturnRefund);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            lock (_lockOrder)//修改同一个店铺的售后订单 lock住
                            {
                                // Nothing is written when no sub-order status mapped.
                                if (dictList.Count > 0)
                                {
                                    _dao.UpdateOrderStaByOrderCode(orders);//修改订单状态
                                    _dao.UpdateOrderProductById(orders, dictList);//修改订单下的订单子订单状态
                                    Bill_order modelOrder = billOrderWaitForDeliveryList.ToList().Find(p => p.Ordercode == orders);
                                    // The order goes into the after-sale result only when it is
                                    // found in the current shop's list and the response's
                                    // OrderDetail is empty.
                                    if (modelOrder != null && response.body.Data.OrderDetail.Count <= 0)
                                    {
                                        billOrderAfterSaleList.Add(modelOrder);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("检查售后订单出错");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("检查售后订单出错,原因：" + ex);
            }
            finally
            {
                // The counter is decremented in finally, so the waiting loop in GetAfterSaleOrders
                // is released even when the worker throws or returns early.
                lock (_lockObj)
                {
                    _threadCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取待发货订单的状态分类
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, IList<string>> GetOrdersList()
        {
            //判断是否正在运行，如果是false，直接跳过，如果是true，则直接返回空结果
            if (_isRunNow)
            {
                // Returns an empty dictionary while a scan is already in progress.
                return new Dictionary<int, IList<string>>();
            }
            MultiThreadExecution();
            // The keys are OrderStateForSup values, and a key is added only when its code list is
            // non-empty. With no matches at all, the dictionary is empty.
            Dictionary<int, IList<string>> dict = new Dictionary<int, IList<string>>();
            if (sentOrderCodeList != null && sentOrderCodeList.Count > 0)
            {
                dict.Add((int)OrderStateForSup.SendOut, sentOrderCodeList);
            }
            if (timeoutDeliveryOrderCodeList != null && timeoutDeliveryOrderCodeList.Count > 0)
            {
                dict.Add((int)OrderStateForSup.ToDeliver, timeoutDeliveryOrderCodeList);
            }
            if (afterSaleOrderCodeList != null && afterSaleOrderCodeList.Count > 0)
            {
                dict.Add((int)OrderStateForSup.IsRefund, afterSaleOrderCodeList);
            }
            return dict;
        }


        /// <summary>
        /// Runs the wait-for-delivery scan. It starts one GetOrderState thread per order code from
        /// the DAO, at most three at once, and waits for each shop's threads before moving to the
        /// next shop.
        /// </summary>
        private void MultiThreadExecution()
        {
            _isRunNow = true;
            try
            {
            sentOrderCodeList = new List<string>();
            timeoutDeliveryOrderCodeList = new List<string>();
            afterSaleOrderCodeList = new List<string>();

            IDictionary<int, IList<string>> dict = _dao.GetWaiDeliveryOrders();
            if (dict != null && dict.Count > 0)
            {
                foreach (int shopId in dict.Keys)
                {
                    if (dict[shopId] != null && dict[shopId].Count > 0)
                    {
                        foreach (string orderCode in dict[shopId])
                        {
                            while (_threadMessageCount >= 3)
                            {
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(100);
                            }
                            Dictionary<int, string> dictOrder = new Dictionary<int, string>();
                            dictOrder.Add(shopId, orderCode.ToString());
                            (new Thread(new ParameterizedThreadStart(GetOrderState)) { IsBackground = true }).Start(dictOrder);
                            lock (_lockMessageObj)
                            {
                                _threadMessageCount++;
                            }
                        }
                        while (_threadMessageCount > 0)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
            }
            }
            finally
            {
                // The flag is reset in finally, so an exception does not leave GetOrdersList
                // permanently returning empty results.
                _isRunNow = false;
            }
        }

        /// <summary>
        /// Worker for MultiThreadExecution. It fetches refund data for one order and logs when the
        /// call fails or returns a non-zero ErrNo. A successful response leads to no further action
        /// here.
        /// </summary>
        public void GetOrderState(object obj)
        {
            try
            {
                Dictionary<int, string> dict = obj as Dictionary<int, string>;
                foreach (int shopId in dict.Keys)
                {
                    string ordercode = dict[shopId];
                    OrderPartRefundGetResponse response = RepeatCallInterface(ordercode, shopId);
                    if (response != null)
                    {
                        if (response.body.ErrNo != 0)
                        {
                            Log.WriteLog("获取订单状态结束：" + ordercode + ",response.message:" + response.body.Error);
                            continue;
                        }
                        else if (response.body != null && response.body.Data != null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        Log.WriteLog("获取订单状态出错");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单状态出错,原因：" + ex);
            }
            finally
            {
                // The counter is released under the same lock MultiThreadExecution uses when it
                // increments it.
                lock (_lockMessageObj)
                {
                    _threadMessageCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Calls the order-part-refund API for one order and returns the last response, or null
        /// when the shop is unknown. It makes one call, then up to three more, and stops at the
        /// first response whose ErrNo is 0.
        /// </summary>
        public OrderPartRefundGetResponse RepeatCallInterface(string ordercode, int shopId)
        {
            Sys_shop currShop = ToolServer.ShopData.GetShopById(shopId);
            if (currShop == null)
            {
                Log.WriteLog("获取店铺信息失败");
                return null;
            }
            OrderPartRefundGetRequest request = new OrderPartRefundGetRequest();
            request.OrderId = ordercode;
            // This first call passes currShop.Id. The loop below always makes at least one more
            // call and overwrites this response.
            OrderPartRefundGetResponse response = ToolServer.ELM.Order.OrderPartRefundGet(currShop.Id, request);
            for (int i = 0; i < 3; i++)
            {
                Application.DoEvents();
                response = ToolServer.ELM.Order.OrderPartRefundGet(shopId, request);
                {
                    if (response != null)
                    {
                        // A failed attempt is logged with its attempt index. A null response is
                        // not logged, and both cases sleep 100 ms before the next try.
                        if (response.body.ErrNo != 0)
                        {
                            Log.WriteLog(i + "重复获取订单状态：response.message:" + response.body.Error);
                        }
                        else
                        {
                            // A successful attempt pauses 50 ms and then ends the retries.
                            System.Threading.Thread.Sleep(50);
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            return response;
        }

        /// <summary>
        /// Collects the order codes whose express state is above -1 after the express-check service
        /// has processed every page of orders.
        /// </summary>
        public IList<string> GetDeliveryOrdersExpressCheck()
        {
            int totalPageCount = 0;
            int totalOrderCount = 0;
            string message = string.Empty;
            IList<string> checkFailsOrderList = new List<string>();
            // Page 1 is fetched first, mainly to learn totalOrderCount. The loop reuses it instead
            // of fetching it again.
            IList<Bill_order> billOrderList = _dao.GetOrderList(1, ref totalOrderCount, true);
            if (totalOrderCount > 0)
            {
                // The page size is 10000, so page counts round up. For example, 25000 orders give
                // 25000 / 10000 = 2 pages plus 1 for the remainder of 5000, which makes 3 pages.
                totalPageCount = totalOrderCount / 10000;
                if (totalOrderCount % 10000 > 0)
                {
                    totalPageCount++;
                }
                for (int startPage = 1; startPage <= totalPageCount; startPage++)
                {
                    if (startPage >= 2)
                    {
                        billOrderList = _dao.GetOrderList(startPage, ref totalOrderCount, true);
                    }
                    // IsTurn is set before each batch and cleared once after the loop.
                    _billOrderExpressCheckService.IsTurn = true;
                    _billOrderExpressCheckService.UpdateLogisticsMessage(billOrderList, ref message);
                    // Codes from a page are collected only when the service left message empty.
                    if (billOrderList != null && billOrderList.Count > 0 && string.IsNullOrEmpty(message))
                    {
                        foreach (Bill_order billOrder in billOrderList)
                        {
                            if (billOrder.ExpressState > -1 && !checkFailsOrderList.Contains(billOrder.Ordercode))
                            {
                                checkFailsOrderList.Add(billOrder.Ordercode);
                            }
                        }
                    }
                }
            }
            _billOrderExpressCheckService.IsTurn = false;
            return checkFailsOrderList;
        }

        #region 公共函数（移植过来的）
        /// <summary>
        /// 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string DoPost(string url, Dictionary<string, string> parameters)
        {
            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                string param = BuildQuery(parameters);
                // 如果需要POST数据    
                postData = System.Text.Encoding.UTF8.GetBytes(param);
                System.IO.Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Joins the non-empty pairs as name=value with "&amp;" between them, appending each value
        /// unchanged. For example, {a:"1", b:"", c:"3"} gives "a=1&amp;c=3".
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }

                    postData.Append(name);
                    postData.Append("=");

                    string encodedValue = null;
                    encodedValue = value;

                    postData.Append(encodedValue);
                    hasParam = true;
                }
            }

            return postData.ToString();
        }

        /// <summary>
        /// Every request built here has a 5000 ms timeout, keeps the connection alive, and uses the
        /// user agent string shown.
        /// </summary>
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 5000;

            return req;
        }

        /// <summary>
        /// Reads the whole body with the given encoding. The finally block closes the reader, the
        /// stream and the response even if reading throws.
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, System.Text.Encoding encoding)
        {
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应     
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源  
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
        /// <summary>
        /// 发送GET请求并返回结果
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            string result = "";//返回json
            int times = 0;
            const int tryCount = 3;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            StreamReader streamReader = null;
            // times starts at 0 and the loop runs while times <= 3, so there are up to four
            // attempts. times is incremented in finally, whether the attempt succeeds or fails.
            while (times <= tryCount)
            {
                string result2 = "";
                httpWebResponse = null;
                stream = null;
                streamReader = null;
                try
                {
                    // Assigning this callback changes certificate validation for the whole
                    // process, not only for this request.
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    HttpWebRequest httpWebRequest = UrlUtil.GetHttpWebRequest(url);
                    httpWebRequest.Method = "GET";//get还是post请求
                    httpWebRequest.KeepAlive = false;
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    stream = httpWebResponse.GetResponseStream(); //得到回写的字节流 
                    streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));

                    result2 = streamReader.ReadToEnd();
                    // If the body is not a JSON object, the parse or the cast throws. The catch
                    // logs it, and the next attempt starts at once without the one-second sleep.
                    JObject obj = (JObject)JsonConvert.DeserializeObject(result2);
                    if (!string.IsNullOrEmpty(result2))
                    {
                        result = result2;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                finally
                {
                    times++;
                    if (streamReader != null)
                    {
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (httpWebResponse != null)
                    {
                        httpWebResponse.Close();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy reports no errors.
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 获取顺手关注密码
        /// </summary>
        /// <returns></returns>
        public static string GetSszgpassword()
        {
            string tempServerOrderCode = "YOUR_PASSWORD_PREFIX";
            DateTime bjTime = DateTime.Parse(ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan timeSpan = ToolServer.Taobao.TaobaoTime.Subtract(bjTime);
            return tempServerOrderCode + timeSpan.TotalMinutes.ToString();
        }
        #endregion

        /// <summary>
        /// 转化订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private int OrderStateConvert(int state)
        {
            int orderState = 0;
            switch (state)
            {
                case 1://待付款
                    orderState = 0;
                    break;
                case 2://付款完成（待发货)
                    orderState = (int)OrderState.SentGoods;
                    break;
                case 3://一发货
                    orderState = (int)OrderState.Delivered;
                    break;
                case 4://完成
                    orderState = (int)OrderState.OrderFinished;
                    break;
                case 5://订单关闭 （超时订单？）
                    orderState = (int)OrderState.Closure;
                    break;
                case 6://确认收货
                case 7://退款完成
                case 8://退款中
                    orderState = (int)OrderState.AfterSales;
                    break;
                case 21://返回包裹
                    orderState = (int)OrderState.ReturnGoods;
                    break;
                default:
                    orderState = 0;
                    break;
            }
            return orderState;
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        public bool SetDeliveryState(IList<int> Arr, bool IsDelivery)
        {
            return _dao.SetDeliveryState(Arr, IsDelivery);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _dao.GetOrderProduct(OrderCode);
        }

        public void SavelogisticsBySql(List<string> sqls)
        {
            _dao.SavelogisticsBySql(sqls);
        }

        public void TransactionExecuteNonQuery(List<string> sqls)
        {
            _dao.TransactionExecuteNonQuery(sqls);
        }

        /// <summary>
        /// Both index methods below delegate to the tool DAO. No arguments are passed, so the DAO
        /// decides what is indexed.
        /// </summary>
        public void CreatePrintIndex()
        {
            _toolDao.InsertPrintIndexForBillOrder();
        }

        public void CreateLogisticsIndex()
        {
            _toolDao.InsertLogisticsIndexForBillOrder();
        }

        /// <summary>
        /// 获取快递公司id
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetCompanyIds()
        {
            string companyName = string.Empty;
            List<Bean> companyList = new List<Bean>();
            DataTable dtDistrict = _shipTemplateDao.GetCompanyIds();
            string showMessage = string.Empty;
            if (dtDistrict != null && dtDistrict.Rows.Count > 0)
            {
                showMessage = "快递分拣策略查询";//查询全部，不区分是否省份为空
            }
            else
            {
                showMessage = "请先设置快递分拣策略";
            }
            Bean tempBean = new Bean();
            tempBean.Name = showMessage;
            tempBean.Value = "-1";
            companyList.Add(tempBean);
            // dtDistrict is read here only when it is not null, as the check above allows for
            // null.
            if (dtDistrict != null)
            foreach (DataRow dr in dtDistrict.Rows)
            {
                Sys_shipCompany company = null;
                // The row's shipCompanyId is converted to an int and looked up. The bean below
                // keeps the raw column text as its Value.
                company = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (company != null)
                {
                    companyName = company.Name;
                }
                // A row is skipped while no company name has been found.
                if (string.IsNullOrEmpty(companyName))
                {
                    continue;
                }
                Bean bean = new Bean();
                bean.Name = companyName;
                bean.Value = dr["shipCompanyId"].ToString();
                companyList.Add(bean);
            }
            Bean temp = new Bean();
            temp.Name = "未设置策略订单";
            temp.Value = "-2";
            companyList.Add(temp);
            return companyList;
        }

        /// <summary>
        /// 获取地区id与快递公司id
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistrictIdAndCompanyId()
        {
            return _dao.GetDistrictIdAndCompanyId();
        }


        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderInfo()
        {
            return _dao.GetOrderInfo();
        }

        /// <summary>
        /// 更新订单物流公司ID
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="orderCode"></param>
        public void UpdateOrderCompanyId(int companyId, string orderCode)
        {
            _dao.UpdateOrderCompanyId(companyId, orderCode);
        }

        /// <summary>
        /// 增量更新订单信息
        /// </summary>
        /// <param name="orderList"></param>
        public int UpdateBillOrder(IList<Bill_order> orderList)
        {
            return _dao.UpdateBillOrder(orderList);
        }
    }
}
