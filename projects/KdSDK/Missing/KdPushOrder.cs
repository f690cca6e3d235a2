// GetKdExpressMessage.PushOrderInfo: the order push to the vendor's data service that the order tools' download daos call (parts 100, 107,
// 114, 124, 153), written from them and part 260's PushOrderInfoRequest; part 260 holds the rest of the class.
namespace KdSDK
{
    using System;
    using KD.Api;
    using KD.Api.Request;
    using KD.Api.Response;

    public partial class GetKdExpressMessage
    {
        /// <summary>
        /// 推送订单信息（data为加密后的订单文本）；失败时Success为"false"，ErrMessage为原因
        /// </summary>
        public static PushOrderInfoResponse PushOrderInfo(string data)
        {
            try
            {
                KdClient client = new KdClient("http://kd-service.example/api/PushOrderInfo.ashx");
                PushOrderInfoResponse response = client.Execute<PushOrderInfoResponse>(new PushOrderInfoRequest { Data = data });
                if (response != null)
                {
                    return response;
                }
            }
            catch (Exception e)
            {
                return new PushOrderInfoResponse { Success = "false", ErrMessage = e.Message, ErrCode = "100", body = "" };
            }
            return new PushOrderInfoResponse { Success = "false", ErrMessage = "推送订单信息失败", ErrCode = "100", body = "" };
        }
    }
}
