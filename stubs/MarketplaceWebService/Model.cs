// Stand-in for the Amazon MWS Feeds client library (MarketplaceWebService): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace MarketplaceWebService.Model
{
    /// <summary>FeedSubmissionInfo</summary>
    public class FeedSubmissionInfo
    {
    }

    /// <summary>GetFeedSubmissionListRequest</summary>
    public class GetFeedSubmissionListRequest
    {
    }

    /// <summary>GetFeedSubmissionListResult</summary>
    public class GetFeedSubmissionListResult
    {
    }

    /// <summary>GetFeedSubmissionResultRequest</summary>
    public class GetFeedSubmissionResultRequest
    {
    }

    /// <summary>SubmitFeedRequest</summary>
    public class SubmitFeedRequest
    {
    }
}
