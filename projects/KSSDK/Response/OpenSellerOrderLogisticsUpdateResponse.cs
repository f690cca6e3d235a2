/*
 * A logistics-update response that adds nothing to what KSResponse holds.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderLogisticsUpdateResponse : KSResponse
    {
    }
}
