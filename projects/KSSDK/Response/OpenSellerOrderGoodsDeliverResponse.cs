/*
 * A shipment response with no fields beyond those of KSResponse.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderGoodsDeliverResponse : KSResponse
    {
    }
}
