/*
 * Wraps the Marketplace Web Service client for two jobs: submitting product feeds and checking on
 * them, and requesting, finding and downloading reports that are parsed into AmazonProduct lists.
 * Every public method calls Waiting first and then gets the client through GetService. GetService
 * keeps one client, and the key pair it was built with, in fields shared by all calls on the
 * instance, and rebuilds it only when a token brings different keys. Report download runs in the
 * order RequestReport, GetReportRequestList, GetReportList, GetReport; GetProductDownLoadReport
 * chains the last two. Service exceptions reach callers as plain Exception objects that hold only
 * the message.
 */
using System;
using System.Collections.Generic;
using MarketplaceWebService.Model;
using System.IO;
using System.Xml.Serialization;
using MarketplaceWebService;
using AmazonSDK.Response;

namespace AmazonSDK
{
    /// <summary>
    /// Amazon商品上架提交接口
    /// </summary>
    public class AmazonProductClient:AmazonDefaultClient
    {
        /// <summary>
        /// Endpoint set on the shared config, so every client built by GetService talks to it.
        /// </summary>
        private const string SERVICE_URL = "https://mws.amazonservices.com.cn";
        /// <summary>
        /// The cached client and the key pair it was built with; GetService compares this pair with
        /// each incoming token to decide whether the client can be reused.
        /// </summary>
        private MarketplaceWebService.MarketplaceWebService marketplaceService = null;
        private string serviceAccessKeyId = null;
        private string serviceSecretAccessKey = null;
        private MarketplaceWebServiceConfig config = null; 
        
        protected void GetConfig()
        {
            // Built once and then reused for every client; the only setting is the fixed endpoint,
            // so later calls leave it untouched.
            if (config == null)
            {
                config = new MarketplaceWebService.MarketplaceWebServiceConfig();
                config.ServiceURL = AmazonProductClient.SERVICE_URL;
            }
        }

        /// <summary>
        /// The service is created from the token it is given and then cached. It is created again
        /// when a later call passes a token with different credentials.
        /// </summary>
        private MarketplaceWebService.MarketplaceWebService GetService(AmazonToken token)
        {
            GetConfig();
            // Example: a first call with token A creates the client; a second call with A reuses
            // it; a call with token B, whose access key or secret differs, builds a new client and
            // drops the old one.
            if (marketplaceService == null || serviceAccessKeyId != token.AccessKeyId || serviceSecretAccessKey != token.SecretAccessKey)
            {
                marketplaceService = new MarketplaceWebService.MarketplaceWebServiceClient(
                    token.AccessKeyId, token.SecretAccessKey, AmazonProductClient.APP_NAME, "2", config);
                // Recorded only after construction, so the next call's comparison sees exactly the
                // keys this client holds.
                serviceAccessKeyId = token.AccessKeyId;
                serviceSecretAccessKey = token.SecretAccessKey;
            }

            return marketplaceService;
        }

        #region 上架提交接口

        /// <summary>
        /// Returns the FeedSubmissionInfo of the submitted feed, or null when the response is null
        /// or lacks a result or submission info. Unlike the methods below, it does not copy the
        /// token's merchant and marketplace ids into the request, so whatever the caller set there
        /// is sent as is.
        /// </summary>
        public FeedSubmissionInfo FeedSubmissRequest(SubmitFeedRequest request, AmazonToken token)
        {
            {
                try
                {
                    this.Waiting();
                    marketplaceService = GetService(token);
                    FeedSubmissionInfo feedSubmissionInfoResult = null;
                    if (marketplaceService != null)
                    {
                        SubmitFeedResponse response = marketplaceService.SubmitFeed(request);
                        if (response != null)
                        {
                            if (response.IsSetSubmitFeedResult())
                            {
                                SubmitFeedResult submitFeedResult = response.SubmitFeedResult;
                                if (submitFeedResult.IsSetFeedSubmissionInfo())
                                {
                                    FeedSubmissionInfo feedSubmissionInfo = submitFeedResult.FeedSubmissionInfo;
                                    
                                    feedSubmissionInfoResult = feedSubmissionInfo;
                                }
                            }
                            if (response.IsSetResponseMetadata())
                            {
                                ResponseMetadata responseMetadata = response.ResponseMetadata;
                            }

                        }

                        
                    }
                    return feedSubmissionInfoResult;
                }
                catch (MarketplaceWebServiceException ex)
                {
                    // Only MarketplaceWebServiceException is caught here and in every method
                    // below. It is replaced by a plain Exception holding just the message, so the
                    // status and other fields of the service error do not reach callers, and catch
                    // blocks for the service type will not match. Other exceptions pass through
                    // unchanged.
                    throw new Exception(ex.Message);
                }
                
            }
        }

        /// <summary>
        /// Lists feed submissions for the token's merchant and marketplace; returns null when no
        /// client is available, when the response is null or when it carries no result.
        /// </summary>
        public GetFeedSubmissionListResult GetFeedSubmissionList(GetFeedSubmissionListRequest request, AmazonToken token)
        {
            {
                try
                {
                    GetFeedSubmissionListResult getFeedSubmissionListResult = null;
                    this.Waiting();
                    marketplaceService = GetService(token);
                    if (marketplaceService != null)
                    {
                        // The token's ids overwrite whatever the caller put on the request; the
                        // later methods do the same.
                        request.Merchant = token.MerchantId;
                        request.Marketplace = token.MarketplaceId; 
                        GetFeedSubmissionListResponse response = marketplaceService.GetFeedSubmissionList(request);
                        if (response != null)
                        {
                            if (response.IsSetGetFeedSubmissionListResult())
                            {
                                getFeedSubmissionListResult = response.GetFeedSubmissionListResult;
                            }
                            if (response.IsSetResponseMetadata())
                            {
                                ResponseMetadata responseMetadata = response.ResponseMetadata;
                            }

                        }

                        return getFeedSubmissionListResult;
                    }
                    return null;
                }
                catch (MarketplaceWebServiceException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns true when the response has either a result or response metadata, so true means a
        /// reply came back, not that the feed was processed without errors; the result content is
        /// not inspected here.
        /// </summary>
        public bool GetFeedSubmissionResult(GetFeedSubmissionResultRequest request, AmazonToken token)
        {
            bool result = false;
            try
            {
                this.Waiting();
                marketplaceService = GetService(token);
                if (marketplaceService != null)
                {
                    request.Merchant = token.MerchantId;
                    request.Marketplace = token.MarketplaceId; 

                    GetFeedSubmissionResultResponse response = marketplaceService.GetFeedSubmissionResult(request);
                    if (response.IsSetGetFeedSubmissionResultResult())
                    {
                        GetFeedSubmissionResultResult getFeedSubmissionResultResult = response.GetFeedSubmissionResultResult;
                        result = true;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;
                        result = true;
                    } 
                }
            }
            catch (MarketplaceWebServiceException ex)
            {
                result = false;
                throw new Exception(ex.Message);
            }
            return result;
        }

        #endregion

        #region 下载接口相关处理

        /// <summary> 
        /// 【步骤1】请求报告生成
        /// @return ReportRequestInfo
        /// </summary>
        public ReportRequestInfo RequestReport(RequestReportRequest request, AmazonToken token)
        {
            {
                try
                {
                    // Step 1 returns the ReportRequestInfo whose ReportRequestId
                    // GetProductDownLoadReport later looks up; it stays null when the response has
                    // no result.
                    ReportRequestInfo requestInfo = null;
                    this.Waiting();
                    marketplaceService = GetService(token);
                    if (marketplaceService != null)
                    {
                        request.Merchant = token.MerchantId;
                        request.Marketplace = token.MarketplaceId; 

                        //开始请求
                        RequestReportResponse response = marketplaceService.RequestReport(request);

                        if (response.IsSetRequestReportResult())
                        {
                            RequestReportResult requestResult = response.RequestReportResult;

                            requestInfo = requestResult.ReportRequestInfo;
                        }

                        if (response.IsSetResponseMetadata())
                        {
                            ResponseMetadata responseMetadata = response.ResponseMetadata;
                        }
                    }
                    return requestInfo;
                }
                catch (MarketplaceWebServiceException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary> 
        /// 【步骤2】请求报告生成信息
        /// </summary>
        public GetReportRequestListResult GetReportRequestList(GetReportRequestListRequest request, AmazonToken token)
        {
            {
                try
                {
                    List<ReportRequestInfo> requestInfoList = new List<ReportRequestInfo>();
                    // Starts as an empty result object rather than null, so callers get an empty
                    // object when no client exists or the response has no result; a result that is
                    // set replaces it.
                    GetReportRequestListResult result = new GetReportRequestListResult();
                    this.Waiting();
                    marketplaceService = GetService(token);
                    if (marketplaceService != null)
                    {
                        request.Merchant = token.MerchantId;
                        request.Marketplace = token.MarketplaceId;

                        //开始请求
                        GetReportRequestListResponse response = marketplaceService.GetReportRequestList(request);

                        if (response.IsSetGetReportRequestListResult())
                        {
                            result = response.GetReportRequestListResult;
                        }

                        if (response.IsSetResponseMetadata())
                        {
                            ResponseMetadata responseMetadata = response.ResponseMetadata;
                        }
                    }
                    return result;
                }
                catch (MarketplaceWebServiceException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 【步骤3】获取生成后的报告列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<ReportInfo> GetReportList(GetReportListRequest request, AmazonToken token)
        {
            {
                try
                {
                    // An empty list is the fallback, so a response without a result gives an empty
                    // list rather than null.
                    List<ReportInfo> reportInfoList = new List<ReportInfo>();
                    this.Waiting();
                    marketplaceService = GetService(token);
                    if (marketplaceService != null)
                    {
                        request.Merchant = token.MerchantId;
                        request.Marketplace = token.MarketplaceId;
                        GetReportListResponse response = marketplaceService.GetReportList(request);
                        if (response.IsSetGetReportListResult())
                        {
                            GetReportListResult listResult = response.GetReportListResult;
                            // The result's own list is returned as is; the null check in
                            // GetProductDownLoadReport covers the case where it is null.
                            reportInfoList = listResult.ReportInfo;
                        }
                        if (response.IsSetResponseMetadata())
                        {
                            ResponseMetadata responseMetadata = response.ResponseMetadata;
                        }
                    }

                    return reportInfoList;
                }
                catch (MarketplaceWebServiceException ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 【步骤4】提交获取报告结果的请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool GetReport(GetReportRequest request, AmazonToken token)
        {
            // Uses the same success rule as GetFeedSubmissionResult: true when the response has a
            // result or metadata. The report body goes to the stream the caller placed in
            // request.Report.
            bool result = false;
            try
            {
                this.Waiting();
                marketplaceService = GetService(token);
                if(marketplaceService != null)
                {
                    request.Merchant = token.MerchantId;
                    request.Marketplace = token.MarketplaceId;

                    GetReportResponse response = marketplaceService.GetReport(request);
                    if (response.IsSetGetReportResult())
                    {
                        GetReportResult getReportResult = response.GetReportResult;

                        result = true;
                    }
                    if (response.IsSetResponseMetadata())
                    {
                        ResponseMetadata responseMetadata = response.ResponseMetadata;

                        result = true;
                    }

                }
            }
            catch (MarketplaceWebServiceException ex)
            {
                result = false;
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取Amazon商品下载结果
        /// </summary>
        /// <param name="reportRequest"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public List<AmazonProduct> GetProductDownLoadReport(ReportRequestInfo reportRequest, AmazonToken token)
        {
            List<ReportInfo> reportInfoList = new List<ReportInfo>();
            // The step 3 query is narrowed to the single report request id from step 1. When no
            // report is listed for that id, GetReport is never called and an empty product list
            // comes back.
            GetReportListRequest reportListRequest = new GetReportListRequest();
            reportListRequest.Merchant = token.MerchantId;
            reportListRequest.Marketplace = token.MarketplaceId;
            IdList idList = new IdList();
            List<string> reportRequestIdList = new List<string>();
            // A null reportRequest throws NullReferenceException here, before any service call.
            reportRequestIdList.Add(reportRequest.ReportRequestId);
            idList.Id = reportRequestIdList;
            reportListRequest.ReportRequestIdList = idList;
            reportInfoList = this.GetReportList(reportListRequest,token);
            List<AmazonProduct> result = new List<AmazonProduct>();
            if (reportInfoList != null && reportInfoList.Count > 0)
            {
                //【步骤4】提交获取报告结果的请求
                using (Stream stream = new MemoryStream())
                {
                    GetReportRequest reportResquest = new GetReportRequest();
                    reportResquest.Merchant = token.MerchantId;
                    reportResquest.Marketplace = token.MarketplaceId;
                    reportResquest.Report = stream;
                    // Only the first listed report is downloaded; any further reports for the same
                    // request id are ignored.
                    reportResquest.ReportId = reportInfoList[0].ReportId;
                    bool isSuccess = this.GetReport(reportResquest,token);
                    if (isSuccess)
                    {
                        // Parses only when GetReport returned true; otherwise the empty list
                        // created above is returned.
                        result = AmazonProduct.GetProductList(stream);
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
