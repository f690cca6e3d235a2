// the courier account registration request and its answer, used by the shell's and part 140's KdnRegPresenter.
namespace KdSDK.request
{
    using KD.Api.Request;
    using KdSDK.response;

    /// <summary>
    /// 快递鸟账号注册：Data 为会员信息（MemberCode、Name、Mobile、SiteUrl、JoinTime）的 JSON，用 AppKey 签名
    /// </summary>
    public class KdNiaoRegRequest : KdDataRequest<KdNiaoRegResponse>
    {
        protected override string RequestType
        {
            get { return null; }
        }
    }
}

namespace KdSDK.response
{
    using KD.Api.Response;

    /// <summary>
    /// 注册结果：成功时带回注册用户的 EBusinessID 与 AppKey，失败时 Reason 为原因
    /// </summary>
    public class KdNiaoRegResponse : KdResultResponse
    {
        public string EBusinessID { get; set; }

        public string AppKey { get; set; }
    }
}
