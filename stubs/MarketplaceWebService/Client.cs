// Stand-in for the Amazon MWS Feeds/Reports client library (MarketplaceWebService): service interface, client, config and exception; each call is a signed POST to the configured service (see MwsConnection): feeds go up as the request body, reports and feed results come back into the caller's stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using MarketplaceWebService.Internal;
using MarketplaceWebService.Model;

namespace MarketplaceWebService
{
    /// <summary>
    /// 上传（Feed）和报告（Report）服务接口
    /// </summary>
    public interface MarketplaceWebService
    {
        /// <summary>提交一个 Feed</summary>
        SubmitFeedResponse SubmitFeed(SubmitFeedRequest request);

        /// <summary>查询 Feed 的处理状态</summary>
        GetFeedSubmissionListResponse GetFeedSubmissionList(GetFeedSubmissionListRequest request);

        /// <summary>取 Feed 的处理报告（写入请求的 FeedSubmissionResult 流）</summary>
        GetFeedSubmissionResultResponse GetFeedSubmissionResult(GetFeedSubmissionResultRequest request);

        /// <summary>请求生成报告</summary>
        RequestReportResponse RequestReport(RequestReportRequest request);

        /// <summary>查询报告请求</summary>
        GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request);

        /// <summary>列出已生成的报告</summary>
        GetReportListResponse GetReportList(GetReportListRequest request);

        /// <summary>取报告内容（写入请求的 Report 流）</summary>
        GetReportResponse GetReport(GetReportRequest request);
    }

    /// <summary>
    /// 服务配置
    /// </summary>
    public class MarketplaceWebServiceConfig
    {
        /// <summary>服务地址</summary>
        public string ServiceURL { get; set; }
    }

    /// <summary>
    /// 服务返回的错误
    /// </summary>
    public class MarketplaceWebServiceException : Exception
    {
        /// <summary>构造</summary>
        public MarketplaceWebServiceException(string message, int statusCode, string errorCode, string errorType, string requestId, string xml)
            : base(message)
        {
            this.StatusCode = statusCode;
            this.ErrorCode = errorCode;
            this.ErrorType = errorType;
            this.RequestId = requestId;
            this.XML = xml;
        }

        /// <summary>HTTP 状态</summary>
        public int StatusCode { get; private set; }

        /// <summary>错误码</summary>
        public string ErrorCode { get; private set; }

        /// <summary>错误类型（Sender/Receiver）</summary>
        public string ErrorType { get; private set; }

        /// <summary>请求编号</summary>
        public string RequestId { get; private set; }

        /// <summary>错误应答原文</summary>
        public string XML { get; private set; }
    }

    /// <summary>
    /// 上传和报告服务客户端
    /// </summary>
    public class MarketplaceWebServiceClient : MarketplaceWebService
    {
        private const string Version = "2009-01-01";
        private readonly MwsConnection _connection;
        private readonly MarketplaceWebServiceConfig _config;

        /// <summary>构造</summary>
        public MarketplaceWebServiceClient(string awsAccessKeyId, string awsSecretAccessKey, string applicationName, string applicationVersion, MarketplaceWebServiceConfig config)
        {
            _connection = new MwsConnection(awsAccessKeyId, awsSecretAccessKey, applicationName, applicationVersion);
            _config = config;
        }

        /// <summary>
        /// 流从当前位置到末尾的 MD5（Base64），作为 Content-MD5；读完后流停在末尾
        /// </summary>
        public static string CalculateContentMD5(Stream content)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(content));
            }
        }

        /// <summary>提交一个 Feed</summary>
        public SubmitFeedResponse SubmitFeed(SubmitFeedRequest request)
        {
            return MwsConnection.Parse<SubmitFeedResponse>(Call("SubmitFeed", request, request.FeedContent, request.ContentMD5).Text);
        }

        /// <summary>查询 Feed 的处理状态</summary>
        public GetFeedSubmissionListResponse GetFeedSubmissionList(GetFeedSubmissionListRequest request)
        {
            return MwsConnection.Parse<GetFeedSubmissionListResponse>(Call("GetFeedSubmissionList", request, null, null).Text);
        }

        /// <summary>取 Feed 的处理报告（写入请求的 FeedSubmissionResult 流）</summary>
        public GetFeedSubmissionResultResponse GetFeedSubmissionResult(GetFeedSubmissionResultRequest request)
        {
            MwsReply reply = Call("GetFeedSubmissionResult", request, null, null);
            WriteBack(request.FeedSubmissionResult, reply.Body);
            return new GetFeedSubmissionResultResponse
            {
                GetFeedSubmissionResultResult = new GetFeedSubmissionResultResult { ContentMD5 = reply.Headers["Content-MD5"] },
                ResponseMetadata = new ResponseMetadata { RequestId = reply.Headers["x-mws-request-id"] }
            };
        }

        /// <summary>请求生成报告</summary>
        public RequestReportResponse RequestReport(RequestReportRequest request)
        {
            return MwsConnection.Parse<RequestReportResponse>(Call("RequestReport", request, null, null).Text);
        }

        /// <summary>查询报告请求</summary>
        public GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request)
        {
            return MwsConnection.Parse<GetReportRequestListResponse>(Call("GetReportRequestList", request, null, null).Text);
        }

        /// <summary>列出已生成的报告</summary>
        public GetReportListResponse GetReportList(GetReportListRequest request)
        {
            return MwsConnection.Parse<GetReportListResponse>(Call("GetReportList", request, null, null).Text);
        }

        /// <summary>取报告内容（写入请求的 Report 流）</summary>
        public GetReportResponse GetReport(GetReportRequest request)
        {
            MwsReply reply = Call("GetReport", request, null, null);
            WriteBack(request.Report, reply.Body);
            return new GetReportResponse
            {
                GetReportResult = new GetReportResult { ContentMD5 = reply.Headers["Content-MD5"] },
                ResponseMetadata = new ResponseMetadata { RequestId = reply.Headers["x-mws-request-id"] }
            };
        }

        /// <summary>
        /// 把下载的内容写入调用方的流，可定位的流回到写入前的位置，调用方接着就能读出内容
        /// </summary>
        private static void WriteBack(Stream target, byte[] content)
        {
            long start = target.CanSeek ? target.Position : 0;
            target.Write(content, 0, content.Length);
            if (target.CanSeek)
            {
                target.Position = start;
            }
        }

        private MwsReply Call(string action, object request, Stream body, string contentMD5)
        {
            var parameters = new Dictionary<string, string>();
            MwsConnection.AddParameters(parameters, string.Empty, request);
            MwsReply reply;
            try
            {
                reply = _connection.Invoke(_config.ServiceURL, action, Version, parameters, body, contentMD5);
            }
            catch (System.Net.WebException ex)
            {
                throw new MarketplaceWebServiceException(ex.Message, 0, "ConnectionFailure", "Receiver", string.Empty, string.Empty);
            }
            if (reply.StatusCode != 200)
            {
                string[] error = MwsConnection.ParseError(reply);
                throw new MarketplaceWebServiceException(error[2], reply.StatusCode, error[1], error[0], error[3], reply.Text);
            }
            return reply;
        }
    }
}
