/*
 * Submits a batch of orders to Amazon as either a shipment fulfillment feed or an invoice
 * confirmation feed, then turns the feed's processing report into SendItemStateEntity results.
 * DealItemOrInvoice builds one upload DTO per order with GetUploadOfOrderDTO and submits them
 * through ToolServer. It then polls with FeedSubmissionResultList until the feed is _DONE_, and
 * FeedSubmissionResult downloads each result into a MemoryStream that GetResultRequest registers
 * in dicResultSubmit. GetSubmissionResult deserializes that stream. The per-call state
 * (_isInvoice, _orderList, _listSendState, failOrderIdList, isBadErrors) lives in instance fields
 * that the helpers read instead of parameters, so calls on one instance share it. A failure before
 * the report is parsed marks every order in the batch failed with "提交请求失败".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using AmazonSDK;
using AmazonSDK.DTO;
using AmazonSDK.Response;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using MarketplaceWebService;
using MarketplaceWebService.Model;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Xml.XPath;

using System.IO;


namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 亚马逊发货及开发票的 实体类
    /// </summary>
    public class AmazonSendItemService:IAmazonSendItemService, IServiceBase
    {
        /// <summary>
        /// Maps a feed submission id to the stream its result is downloaded into; GetResultRequest
        /// adds entries and GetSubmissionResult reads them by key. Nothing in this class removes
        /// entries or clears the dictionary, so it keeps growing over calls on the same instance.
        /// </summary>
        private  Dictionary<string,Stream > dicResultSubmit = new Dictionary<string, Stream>();
        /// <summary>
        /// Holds the id returned by the submit call; FeedSubmissionResultList writes the same value
        /// again. It is not reset at the start of a call.
        /// </summary>
        string feedSubmissionId = string.Empty ;

        /// <summary>
        /// Used only to load each order's product lines while the upload DTOs are built.
        /// </summary>
        private IAmazonSendItemDao _amazonSendItemDao;
        /// <summary>
        /// Result list for the current call, recreated by DealItemOrInvoice; FeedSubmissionResult
        /// and GetSubmissionResult append to it and the same instance is returned.
        /// </summary>
        private List<SendItemStateEntity> _listSendState;
        /// <summary>
        /// Orders of the current call, kept so the result-parsing helpers can match report entries
        /// back to orders.
        /// </summary>
        private IList<Bill_order> _orderList;
        /// <summary>
        /// Selects which result field is written (InvoiceSuccess or Success). It also makes orders
        /// without an invoice requirement skipped when DTOs are built and in the all-success
        /// branch.
        /// </summary>
        private bool _isInvoice;
        /// <summary>
        /// Reset at the start of every DealItemOrInvoice call; once set, the rest of that call takes
        /// the all-failed branch.
        /// </summary>
        private bool isBadErrors;

        //记录出错的订单ID
        IList<int> failOrderIdList = new List<int>();

        public AmazonSendItemService( IAmazonSendItemDao amazonSendItemDao)
        {
            _amazonSendItemDao = amazonSendItemDao;
        }

        /// <summary>
        /// 处理订单商品和发票
        /// </summary>
        /// <param name="orderList">订单</param>
        /// <param name="isInvoice">是否开发票</param>
        /// <returns></returns>
        public List<SendItemStateEntity> DealItemOrInvoice(IList<Bill_order> orderList, bool isInvoice)
        {

            // These fields must be set before any helper runs, because FeedSubmissionResult and
            // GetSubmissionResult read them rather than taking parameters.
            _isInvoice = isInvoice;  //因为发货开发票公用们逻辑 这里记录是否是发票
            _orderList = orderList;
            _listSendState = new List<SendItemStateEntity>();
            // Cleared per call so failed ids from an earlier batch cannot suppress success entries
            // in this one; feedSubmissionId and dicResultSubmit are not reset here.
            failOrderIdList = new List<int>();
            isBadErrors = false;

            AmazonToken amazonToken = new AmazonToken();

            //2.亚马逊需要传一个字典进去，读订单表的信息放在字典里面
             List<AmazonApiUploadOfOrderDTO> amazonApiUploadOfOrderDTOs = GetUploadOfOrderDTO(orderList ,isInvoice); 
            
            // No DTO means nothing is submitted: either orderList is empty, or in invoice mode
            // every order has an empty Invoicerequirement or one containing "无需开发票". For example,
            // three invoice orders with no requirement give three failed entries and no Amazon
            // call.
            if (amazonApiUploadOfOrderDTOs.Count == 0 )
            {
                foreach (Bill_order order in orderList)
                {
                    SendItemStateEntity sendItem = new SendItemStateEntity();
                    sendItem.orderId = order.Id;

                    // Only the flag that matches the mode is written; the other success field
                    // keeps its default.
                    if (_isInvoice)
                        sendItem.InvoiceSuccess = false;
                    else
                        sendItem.Success = false;

                    sendItem.Errors = "提交请求失败";

                    _listSendState.Add(sendItem);
                }

                return _listSendState;
            }

            // At least one DTO exists here, so orderList has an order and the whole batch is
            // submitted under the shop of its first order.
            int shopId = 0;
            if ( orderList != null && orderList.Count > 0)
            {
                shopId = orderList[0].Shopid;
            }
            Exception exp;

            #region 亚马逊 生成 feedSubmissionId
            //--3 发送订单发货数据1-（取得RequestID）
            if (isInvoice)
            {
                // The submit call returns the feed submission id used by every later step and
                // reports failure through exp.
                feedSubmissionId = ToolServer.Amazon.Order.SubmitInvoiceConfirmation(amazonApiUploadOfOrderDTOs, shopId, out exp);
            }
            else
            {
                feedSubmissionId = ToolServer.Amazon.Order.SubmitOrderFulfillment(amazonApiUploadOfOrderDTOs, shopId, out exp);
            }
            #endregion

            #region 处理错误
            // An exception or an empty id means there is no feed to track. Every order is marked
            // failed and the poll is never started.
            if (exp != null || string.IsNullOrEmpty(feedSubmissionId))
            {
                if (_orderList != null && _orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        SendItemStateEntity sendItem = new SendItemStateEntity();
                        sendItem.orderId = order.Id;
                        if (_isInvoice)
                            sendItem.InvoiceSuccess = false;
                        else
                            sendItem.Success = false;
                        sendItem.Errors = "提交请求失败";
                        _listSendState.Add(sendItem);
                    }
                }
                return _listSendState;
            } 
            #endregion



            //4.发送订单发货数据1-（检查RequestID的状态，把请求状态是_DONE_的请求）
            GetFeedSubmissionListResult getFeedSubmissionListResult = FeedSubmissionResultList(feedSubmissionId,shopId );

            // Null means the status poll hit an exception or the submission was cancelled; every
            // order is then marked failed.
            if (getFeedSubmissionListResult != null)
            {


                //5.发送订单发货数据2-（提交RequestReport请求）
                FeedSubmissionResult(getFeedSubmissionListResult,shopId   );
            }
            else
            {
                foreach (Bill_order order in orderList)
                {
                    SendItemStateEntity sendItem = new SendItemStateEntity();
                    sendItem.orderId = order.Id;
                    
                    if (_isInvoice)
                        sendItem.InvoiceSuccess = false;
                    else
                        sendItem.Success = false;
                    sendItem.Errors = "提交请求失败";
                    _listSendState.Add(sendItem);
                }
                return _listSendState;
            }

            // On this path the list holds whatever FeedSubmissionResult and GetSubmissionResult
            // appended.
            return _listSendState;


        }

        /// <summary>
        /// 发送订单发货数据1-（检查RequestID的状态，把请求状态是_DONE_的请求）
        /// </summary>
        /// <param name="feedSubmissionId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private GetFeedSubmissionListResult FeedSubmissionResultList(string feedSubmissionId,int shopId)
        {
            // Stores the id in the field as well, the same value DealItemOrInvoice assigned before
            // calling.
            this.feedSubmissionId = feedSubmissionId;
            // This instance is replaced by the first poll's result; it is only returned if the
            // loop breaks, which needs a real response.
            GetFeedSubmissionListResult getFeedSubmissionListResult = new GetFeedSubmissionListResult();
            // Polls with no delay and no retry limit until the first submission info reports
            // _DONE_; it leaves the loop on _DONE_, and returns null on _CANCELLED_ or on an exception.
            while (true)
            {
                // A fresh request is built on each pass, filtered to this single submission id.
                GetFeedSubmissionListRequest getFeedSubmissionListRequest = GetListRequest(feedSubmissionId);
                Exception exp;

                getFeedSubmissionListResult = ToolServer.Amazon.Item.GetFeedSubmissionList(getFeedSubmissionListRequest, shopId, out exp);

                // Any exception ends polling with null, which the caller turns into failed entries
                // for every order.
                if (exp != null) return null;

                // An empty info list, or a status other than _DONE_ or _CANCELLED_, falls through
                // and loops again immediately with no wait.
                if (getFeedSubmissionListResult.FeedSubmissionInfo.Count > 0)
                {
                    // Only the first entry is checked because the request asked for one id.
                    FeedSubmissionInfo feedSubmissionInfo = getFeedSubmissionListResult.FeedSubmissionInfo[0];

                    if (feedSubmissionInfo != null && feedSubmissionInfo.FeedProcessingStatus == "_DONE_")
                    {
                        break;
                    }
                    if (feedSubmissionInfo != null && feedSubmissionInfo.FeedProcessingStatus == "_CANCELLED_")
                    {
                        return null;
                    }
                }
            }
            // The returned result's first entry has status _DONE_.
            return getFeedSubmissionListResult;
        }

        /// <summary>
        /// 发送订单发货数据2-（提交RequestReport请求）
        /// </summary>
        /// <param name="getFeedSubmissionListResult"></param>
        /// <param name="shopId"></param>
        private void FeedSubmissionResult(GetFeedSubmissionListResult getFeedSubmissionListResult,int shopId )
        {
            // The list was requested for one id, so this loop normally runs once, but it handles
            // every entry it is given.
            foreach (FeedSubmissionInfo feedSubmissionInfo in getFeedSubmissionListResult.FeedSubmissionInfo)
            {
                // Attaches a new MemoryStream to the request and registers it under this id.
                // GetSubmissionResult reads the report back from that dictionary entry.
                GetFeedSubmissionResultRequest getResultRequest = GetResultRequest(feedSubmissionInfo);
                Exception exp;

                // isSuccess and exp come back from ToolServer; only isSuccess decides which branch
                // runs below.
                bool isSuccess = ToolServer.Amazon.Item.GetFeedSubmissionResult(getResultRequest, shopId, out exp);


                // Only parsed when the download succeeded; if it fails, every order is marked
                // failed.
                if (isSuccess && dicResultSubmit != null)
                {
                    //根据返回的result 判断 处理成功与否
                    GetSubmissionResult(feedSubmissionInfo.FeedSubmissionId);
                }
                else
                {
                    // A failed download marks every order of the batch failed; nothing from this
                    // submission is parsed.
                    foreach (Bill_order order in _orderList)
                    {
                        SendItemStateEntity sendItem = new SendItemStateEntity();
                        sendItem.orderId = order.Id;
                        if (_isInvoice)
                            sendItem.InvoiceSuccess = false;
                        else
                            sendItem.Success = false;
                        sendItem.Errors = "提交请求失败";
                        _listSendState.Add(sendItem);
                    }
                }

            }
        }

        /// <summary>
        /// 发送订单发货数据2-（提交RequestReport请求）
        /// </summary>
        /// <param name="feedSubmissionInfo"></param>
        private GetFeedSubmissionResultRequest GetResultRequest(FeedSubmissionInfo feedSubmissionInfo)
        {
            // A new stream on each call; it becomes the download target of the request built here.
            Stream stream = new System.IO.MemoryStream();
            GetFeedSubmissionResultRequest getResultRequest = new GetFeedSubmissionResultRequest();
            getResultRequest.FeedSubmissionId = feedSubmissionInfo.FeedSubmissionId;
            getResultRequest.FeedSubmissionResult = stream;


            // Dictionary.Add throws on a duplicate key, so an id already present keeps the stream
            // registered first.
            if (!dicResultSubmit.ContainsKey(feedSubmissionInfo.FeedSubmissionId))
            {
                dicResultSubmit.Add(feedSubmissionInfo.FeedSubmissionId, stream);
            }

            return getResultRequest;
        }

        /// <summary>
        /// 发送订单发货数据1-（检查RequestID的状态，把请求状态是_DONE_的请求）
        /// </summary>
        /// <param name="feedSubmissionId"></param>
        /// <returns></returns>
        private GetFeedSubmissionListRequest GetListRequest(string feedSubmissionId)
        {
            GetFeedSubmissionListRequest getFeedSubmissionListRequest = new GetFeedSubmissionListRequest();

            // The id list holds exactly one entry, the submission being polled.
            IdList idList = new IdList();
            List<string> list = new List<string>();
            list.Add(feedSubmissionId);
            idList.Id = list;
            getFeedSubmissionListRequest.FeedSubmissionIdList = idList;
            return getFeedSubmissionListRequest;
        }

        /// <summary>
        /// 发送订单发货数据1-（设置DTO的信息和订单表信息配对）
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private List<AmazonApiUploadOfOrderDTO> GetUploadOfOrderDTO(IList<Bill_order> orderList, bool isInvoice)
        {
            // One DTO per order that passes the invoice filter; an empty result makes
            // DealItemOrInvoice fail the whole batch without submitting.
            List<AmazonApiUploadOfOrderDTO> amazonApiUploadOfOrderDTOs = new List<AmazonApiUploadOfOrderDTO>();

            foreach (var order in orderList)
            {
                // In invoice mode, orders with an empty Invoicerequirement or one containing
                // "无需开发票" get no DTO; the all-success branch of GetSubmissionResult repeats this
                // test.
                if (isInvoice && (string.IsNullOrEmpty( order.Invoicerequirement) || order.Invoicerequirement.Contains("无需开发票")))
                {
                    continue;
                }

                List<OrderItemDTO> orderItemDTOs = new List<OrderItemDTO>();
                // One DAO query per order; an order with no product lines still gets a DTO with an
                // empty item list.
                IList<Bill_orderProduct> billOrderProductList = _amazonSendItemDao.GetBillOrderProductList (order.Id);
                foreach (var product in billOrderProductList)
                {
                    OrderItemDTO orderItemDTO = new OrderItemDTO();
                    // The quantity is sent as a string produced by DataConvert.
                    orderItemDTO.nums = DataConvert.ToString(product.Nums);
                    // Productsellproperty is what goes out as the Amazon order item id.
                    orderItemDTO.OrderItemId = product.Productsellproperty;
                    orderItemDTOs.Add(orderItemDTO);
                }

                AmazonApiUploadOfOrderDTO amazonApiDto = new AmazonApiUploadOfOrderDTO();
                amazonApiDto.OrderCode = order.Ordercode;
                amazonApiDto.DeliveryTime = order.Deliverytime;
                amazonApiDto.LogisticsNo = order.Logisticsno;
                // Resolved per order, so a batch of n orders does up to 2n ship-company lookups.
                amazonApiDto.LogisticsName =GetLogisticscompany( order.Logisticscompanyid);
                // This changes the caller's Bill_order objects during DTO building, even if the
                // submission later fails.
                order.Logisticscompany = amazonApiDto.LogisticsName;      //为减少下面入库的查询
                amazonApiDto.orderItemList = orderItemDTOs;

                amazonApiUploadOfOrderDTOs.Add(amazonApiDto);
            }
            return amazonApiUploadOfOrderDTOs;

        }

        /// <summary>
        /// 获取快递公司名称
        /// </summary>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        private string GetLogisticscompany(int logisticscompanyid)
        {
            // Tries ConvertShipCompanyBySysId with the fixed argument 5 first, then
            // GetShipCompanyById on the same id. An empty string is returned when neither finds a
            // company.
            Renrafen.ToolBox.DbEntity.Sys_sysShipCompany sys_sysShipCompany=ToolServer.BaseData.ConvertShipCompanyBySysId(logisticscompanyid, 5);
             if (sys_sysShipCompany !=null)
             {
                 return  sys_sysShipCompany.Name;
             } 

             Renrafen.ToolBox.DbEntity.Sys_shipCompany   sys_shipCompany= ToolServer.BaseData.GetShipCompanyById(logisticscompanyid);
            if (sys_shipCompany !=null)
            {
                return sys_shipCompany.Name;
            }
            // The empty name is still placed in the DTO and written back to the order.
            return string.Empty;

        }
        

        /// <summary>
        /// 根据返回的result 判断 处理成功与否
        /// </summary>
        /// <param name="feedSubmissionId"></param>
        private void GetSubmissionResult(string feedSubmissionId )
        {
            // Looks up the stream stored for this id, deserializes it as an AmazonEnvelope and
            // decides results from ProcessingSummary.MessagesWithError. A null envelope, message,
            // report or summary adds no entry, so those orders get no result at all.
            XmlSerializer x;
            AmazonEnvelope amazonEnvelope;
            Message message;
            ProcessingReport processReport;
            ProcessingReportProcessingSummary processingSummary;
            SendItemStateEntity sendItem;
                 
            // Keys are unique, so at most one entry matches and is parsed.
            foreach (string feedSubmissionId1 in dicResultSubmit.Keys)
            {
                if (feedSubmissionId == feedSubmissionId1  )
                {
                    x = new XmlSerializer(typeof(AmazonEnvelope));

                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are rejected and no resolver is set, so the report cannot pull in DTDs
                    // or external resources while it is read.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    // XmlSerializer throws InvalidOperationException on XML it cannot read; it is
                    // not caught here and leaves DealItemOrInvoice. The as cast gives null for any
                    // other root type.
                    amazonEnvelope = x.Deserialize(XmlReader.Create(dicResultSubmit[feedSubmissionId1], readerSettings)) as AmazonEnvelope;

                    if (amazonEnvelope != null)
                    {
                        message = amazonEnvelope.Message;
                        if (message != null)
                        {
                            processReport = message.ProcessingReport;
                            if (processReport != null)
                            {
                                processingSummary = processReport.ProcessingSummary;
                                if (processingSummary != null)
                                {
                                    // int.Parse throws if the count is null or not numeric. A
                                    // count of zero means every order succeeded.
                                    if (int.Parse(processingSummary.MessagesWithError) == 0)
                                    {
                                        //所有的请求验证成功，所有的发货打标签成功
                                        if (_orderList != null && _orderList.Count > 0)
                                        {

                                            // Every order of the batch gets a success entry
                                            // except, in invoice mode, those without an invoice
                                            // requirement.
                                            foreach (Bill_order order in _orderList)
                                            {
                                                if (_isInvoice && (string.IsNullOrEmpty(order.Invoicerequirement) || order.Invoicerequirement.Contains("无需开发票")))
                                                    continue;
                                                 sendItem = new SendItemStateEntity();
                                                sendItem.orderId = order.Id;
                                                if (_isInvoice)
                                                    sendItem.InvoiceSuccess = true;
                                                else
                                                    sendItem.Success = true;

                                                sendItem.Errors = "";
                                                if (_listSendState != null)
                                                    _listSendState.Add(sendItem);
                                            }

                                        }
                                    } 
                                    else
                                    {
                                        //所有的请求验证失败，或部分发货请求验证失败，请联系OMS客服为您解决问题。
                                        Log.WriteLog("feedSubmissionId:" + feedSubmissionId);
                                        // Only the first result's description is logged here.
                                        Log.WriteLog(processReport.Result[0].ResultDescription);
                                        //取出失败的订单信息，写入
                                        for (int i = 0; i < processReport.Result.Length; i++)
                                        {
                                            //取出失败订单的ID
                                            var result = processReport.Result[i];

                                            // Each result that carries AdditionalInfo is matched
                                            // to orders by AmazonOrderID equal to Ordercode. For
                                            // example, with orders A, B and C and results naming B
                                            // and C, those two are failed with their own
                                            // descriptions and A is later marked successful.
                                            if (result != null)
                                            {
                                                var additionInfo = result.AdditionalInfo;
                                                if (additionInfo != null)
                                                {

                                                    for (int j = 0; j < _orderList.Count; j++)
                                                    {
                                                        Bill_order order = _orderList[j];

                                                        if (additionInfo.AmazonOrderID  == order.Ordercode)
                                                        {
                                                            sendItem = new SendItemStateEntity();
                                                            sendItem.orderId = order.Id;

                                                            if (_isInvoice)
                                                                sendItem.InvoiceSuccess = false;
                                                            else
                                                                sendItem.Success = false;


                                                            // The error text comes from the result that named
                                                            // this order, not from the first result.
                                                            sendItem.Errors = processReport.Result[i].ResultDescription;
                                                            if (_listSendState != null)
                                                                _listSendState.Add(sendItem);

                                                            // The Contains check keeps each id once even when
                                                            // several results name the same order.
                                                            if (!failOrderIdList.Contains(order.Id))
                                                            {
                                                                failOrderIdList.Add(order.Id );
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A result without AdditionalInfo cannot be tied to
                                                    // an order, so scanning stops and isBadErrors sends
                                                    // the call to the all-failed branch below.
                                                    Log.WriteLog(processReport.Result[0].ResultDescription);
                                                    isBadErrors = true;
                                                    break;
                                                }

                                            }

                                        }

                                        // Orders not named by any result are marked successful, so
                                        // a single bad order does not fail the rest of the batch.
                                        if (_orderList != null && _orderList.Count > 0 && !isBadErrors)
                                        {
                                            foreach (Bill_order order in _orderList)
                                            {
                                                if (!failOrderIdList.Contains (order.Id))
                                                {
                                                    //特意为只有一个订单用 ,以及全都不单跳错的情况，这样就不会都显示失败单了 
                                                    sendItem = new SendItemStateEntity();
                                                    sendItem.orderId =   order.Id;
                                                    if (_isInvoice)
                                                        sendItem.InvoiceSuccess = true;
                                                    else
                                                        sendItem.Success = true;
                                                    sendItem.Errors = "";
                                                    if (_listSendState != null)
                                                        _listSendState.Add(sendItem);
                                                }

                                            }
                                        }
                                        else
                                        {
                                            //因为亚马逊只能看到所有数据的第几条错误
                                            //只能把所有的订单都显示失败
                                            foreach (Bill_order order in _orderList)
                                            {
                                                sendItem = new SendItemStateEntity();
                                                sendItem.orderId =   order.Id;
                                                if (_isInvoice)
                                                    sendItem.InvoiceSuccess = false;
                                                else
                                                    sendItem.Success = false;
                                                // Every order gets the first result's description,
                                                // because the report gives no order to pin the error
                                                // on.
                                                sendItem.Errors = processReport.Result[0].ResultDescription;
                                                _listSendState.Add(sendItem);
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
