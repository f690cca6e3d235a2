namespace BELTETRA.Api.Response
{
    /// <summary>
    /// BELTETRA API: sqe.Order.api_order_shipping_v2 response.
    /// </summary>
    public class OrderDeliveryResponse : BeltetraResponse
    {

    }
}
