// Stand-in for the Taobao open-platform client SDK (Top.Api): the logistics domain types that the express-slip module (Jalrero.OrderCommon.LogisticsTmp) names; written from its callers, which read no member of them.
namespace Top.Api.Domain
{
    /// <summary>物流公司网点（推荐物流）</summary>
    public partial class LogisticsPartner
    {
    }

    /// <summary>地址可达结果（cainiao.reachable.batchjudge）</summary>
    public class AddressReachableResult
    {
    }
}
