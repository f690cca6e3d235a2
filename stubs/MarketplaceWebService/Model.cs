// Stand-in for the Amazon MWS Feeds/Reports client library (MarketplaceWebService): only the types and members that this program's files use; written from its callers. Element names follow the service's XML answer, which MwsConnection reads into these classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace MarketplaceWebService.Model
{
    /// <summary>应答的元数据</summary>
    public class ResponseMetadata
    {
        /// <summary>请求编号</summary>
        public string RequestId { get; set; }
    }

    /// <summary>应答基类：结果之外的元数据</summary>
    public abstract class FeedsResponseBase
    {
        /// <summary>元数据</summary>
        public ResponseMetadata ResponseMetadata { get; set; }

        /// <summary>是否有元数据</summary>
        public bool IsSetResponseMetadata()
        {
            return this.ResponseMetadata != null;
        }
    }

    /// <summary>编号列表（参数 XxxIdList.Id.n）</summary>
    public class IdList
    {
        /// <summary>编号</summary>
        public List<string> Id { get; set; }
    }

    /// <summary>一次 Feed 提交的信息</summary>
    public class FeedSubmissionInfo
    {
        /// <summary>提交编号</summary>
        public string FeedSubmissionId { get; set; }

        /// <summary>Feed 类型</summary>
        public string FeedType { get; set; }

        /// <summary>提交时间</summary>
        public DateTime SubmittedDate { get; set; }

        /// <summary>处理状态（_SUBMITTED_、_IN_PROGRESS_、_DONE_…）</summary>
        public string FeedProcessingStatus { get; set; }
    }

    /// <summary>SubmitFeed 请求：FeedContent 是上传的内容，ContentMD5 是它的 MD5（Base64）</summary>
    public class SubmitFeedRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>Feed 类型，如 _POST_ORDER_FULFILLMENT_DATA_</summary>
        public string FeedType { get; set; }

        /// <summary>上传的内容</summary>
        public Stream FeedContent { get; set; }

        /// <summary>内容的 MD5（Base64）</summary>
        public string ContentMD5 { get; set; }
    }

    /// <summary>SubmitFeed 结果</summary>
    public class SubmitFeedResult
    {
        /// <summary>提交信息</summary>
        public FeedSubmissionInfo FeedSubmissionInfo { get; set; }

        /// <summary>是否有提交信息</summary>
        public bool IsSetFeedSubmissionInfo()
        {
            return this.FeedSubmissionInfo != null;
        }
    }

    /// <summary>SubmitFeed 应答</summary>
    public class SubmitFeedResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public SubmitFeedResult SubmitFeedResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetSubmitFeedResult()
        {
            return this.SubmitFeedResult != null;
        }
    }

    /// <summary>GetFeedSubmissionList 请求</summary>
    public class GetFeedSubmissionListRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>要查的提交编号</summary>
        public IdList FeedSubmissionIdList { get; set; }
    }

    /// <summary>GetFeedSubmissionList 结果</summary>
    public class GetFeedSubmissionListResult
    {
        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }

        /// <summary>是否还有下一页</summary>
        public bool HasNext { get; set; }

        /// <summary>提交信息</summary>
        [XmlElement("FeedSubmissionInfo")]
        public List<FeedSubmissionInfo> FeedSubmissionInfo { get; set; }
    }

    /// <summary>GetFeedSubmissionList 应答</summary>
    public class GetFeedSubmissionListResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public GetFeedSubmissionListResult GetFeedSubmissionListResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetFeedSubmissionListResult()
        {
            return this.GetFeedSubmissionListResult != null;
        }
    }

    /// <summary>GetFeedSubmissionResult 请求：处理报告写入 FeedSubmissionResult 流</summary>
    public class GetFeedSubmissionResultRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>提交编号</summary>
        public string FeedSubmissionId { get; set; }

        /// <summary>接收处理报告的流</summary>
        public Stream FeedSubmissionResult { get; set; }
    }

    /// <summary>GetFeedSubmissionResult 结果</summary>
    public class GetFeedSubmissionResultResult
    {
        /// <summary>报告内容的 MD5</summary>
        public string ContentMD5 { get; set; }
    }

    /// <summary>GetFeedSubmissionResult 应答</summary>
    public class GetFeedSubmissionResultResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public GetFeedSubmissionResultResult GetFeedSubmissionResultResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetFeedSubmissionResultResult()
        {
            return this.GetFeedSubmissionResultResult != null;
        }
    }

    /// <summary>一次报告请求的信息</summary>
    public class ReportRequestInfo
    {
        /// <summary>报告请求编号</summary>
        public string ReportRequestId { get; set; }

        /// <summary>报告类型</summary>
        public string ReportType { get; set; }

        /// <summary>处理状态</summary>
        public string ReportProcessingStatus { get; set; }

        /// <summary>生成的报告编号</summary>
        public string GeneratedReportId { get; set; }
    }

    /// <summary>RequestReport 请求</summary>
    public class RequestReportRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>报告类型</summary>
        public string ReportType { get; set; }

        /// <summary>开始时间</summary>
        public DateTime? StartDate { get; set; }

        /// <summary>结束时间</summary>
        public DateTime? EndDate { get; set; }
    }

    /// <summary>RequestReport 结果</summary>
    public class RequestReportResult
    {
        /// <summary>报告请求信息</summary>
        public ReportRequestInfo ReportRequestInfo { get; set; }
    }

    /// <summary>RequestReport 应答</summary>
    public class RequestReportResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public RequestReportResult RequestReportResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetRequestReportResult()
        {
            return this.RequestReportResult != null;
        }
    }

    /// <summary>GetReportRequestList 请求</summary>
    public class GetReportRequestListRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>要查的报告请求编号</summary>
        public IdList ReportRequestIdList { get; set; }
    }

    /// <summary>GetReportRequestList 结果</summary>
    public class GetReportRequestListResult
    {
        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }

        /// <summary>是否还有下一页</summary>
        public bool HasNext { get; set; }

        /// <summary>报告请求信息</summary>
        [XmlElement("ReportRequestInfo")]
        public List<ReportRequestInfo> ReportRequestInfo { get; set; }
    }

    /// <summary>GetReportRequestList 应答</summary>
    public class GetReportRequestListResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public GetReportRequestListResult GetReportRequestListResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetReportRequestListResult()
        {
            return this.GetReportRequestListResult != null;
        }
    }

    /// <summary>一个已生成报告的信息</summary>
    public class ReportInfo
    {
        /// <summary>报告编号</summary>
        public string ReportId { get; set; }

        /// <summary>报告类型</summary>
        public string ReportType { get; set; }

        /// <summary>报告请求编号</summary>
        public string ReportRequestId { get; set; }
    }

    /// <summary>GetReportList 请求</summary>
    public class GetReportListRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>报告请求编号</summary>
        public IdList ReportRequestIdList { get; set; }
    }

    /// <summary>GetReportList 结果</summary>
    public class GetReportListResult
    {
        /// <summary>下一页标记</summary>
        public string NextToken { get; set; }

        /// <summary>是否还有下一页</summary>
        public bool HasNext { get; set; }

        /// <summary>报告信息</summary>
        [XmlElement("ReportInfo")]
        public List<ReportInfo> ReportInfo { get; set; }
    }

    /// <summary>GetReportList 应答</summary>
    public class GetReportListResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public GetReportListResult GetReportListResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetReportListResult()
        {
            return this.GetReportListResult != null;
        }
    }

    /// <summary>GetReport 请求：报告内容写入 Report 流</summary>
    public class GetReportRequest
    {
        /// <summary>卖家编号</summary>
        public string Merchant { get; set; }

        /// <summary>站点</summary>
        public string Marketplace { get; set; }

        /// <summary>报告编号</summary>
        public string ReportId { get; set; }

        /// <summary>接收报告内容的流</summary>
        public Stream Report { get; set; }
    }

    /// <summary>GetReport 结果</summary>
    public class GetReportResult
    {
        /// <summary>报告内容的 MD5</summary>
        public string ContentMD5 { get; set; }
    }

    /// <summary>GetReport 应答</summary>
    public class GetReportResponse : FeedsResponseBase
    {
        /// <summary>结果</summary>
        public GetReportResult GetReportResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetReportResult()
        {
            return this.GetReportResult != null;
        }
    }
}
