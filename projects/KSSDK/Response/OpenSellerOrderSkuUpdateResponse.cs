/*
 * An SKU-change response that adds no fields to KSResponse.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderSkuUpdateResponse : KSResponse
    {
    }
}
