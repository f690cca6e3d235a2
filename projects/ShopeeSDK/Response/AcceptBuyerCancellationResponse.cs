/*
 * Reply type for accepting a buyer cancellation; it adds only a string body property.
 */
namespace ShopeeSDK.Response
{
    public class AcceptBuyerCancellationResponse : ShopeeResponse
    {
        public string body { get; set; }
    }
}
