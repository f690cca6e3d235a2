// The order-info push of the courier service (GetKdExpressMessage.PushOrderInfo, with part 260's PushOrderInfoRequest; called by the JD order tool's download with the encrypted order data), which part 260 does not hold.
using KD.Api;
using KD.Api.Request;
using KD.Api.Response;

namespace KdSDK
{
    public partial class GetKdExpressMessage
    {
        /// <summary>
        /// 把加密后的订单数据推送给快递服务
        /// </summary>
        public static PushOrderInfoResponse PushOrderInfo(string data)
        {
            KdClient client = new KdClient("http://kd-service.example/api/PushOrderInfo.ashx");
            return client.Execute<PushOrderInfoResponse>(new PushOrderInfoRequest { Data = data });
        }
    }
}
