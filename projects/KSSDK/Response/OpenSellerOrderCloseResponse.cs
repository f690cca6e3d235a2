/*
 * A close response with no fields of its own beyond those of KSResponse.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderCloseResponse : KSResponse
    {
    }
}
