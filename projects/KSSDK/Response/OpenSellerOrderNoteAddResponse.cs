/*
 * A memo-add response whose content all comes from the KSResponse base.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OpenSellerOrderNoteAddResponse : KSResponse
    {
    }
}
