// GetKdExpressMessage.PushOrderInfo and PushOrderInfoResponse.Success: the vendor's order push that the Pinduoduo tool's download Dao
// calls with its encrypted order data (part 124) and whose success flag it reads; no part holds them. Sent like the other calls of this class.
using System;
using KD.Api;
using KD.Api.Request;
using KD.Api.Response;

namespace KdSDK
{
    public partial class GetKdExpressMessage
    {
        /// <summary>
        /// 推送订单信息（加密后的订单数据）；失败时 Success 为 "false"，ErrMessage 为原因
        /// </summary>
        public static PushOrderInfoResponse PushOrderInfo(string data)
        {
            PushOrderInfoRequest request = new PushOrderInfoRequest();
            request.Data = data;
            PushOrderInfoResponse response;
            try
            {
                response = new KdClient("http://kd-service.example/api/PushOrderInfo.ashx").Execute<PushOrderInfoResponse>(request);
            }
            catch (Exception e)
            {
                response = new PushOrderInfoResponse();
                response.ErrMessage = e.Message;
                response.ErrCode = "100";
            }
            if (response == null)
            {
                response = new PushOrderInfoResponse();
                response.ErrCode = "100";
            }
            if (response.Success == null)
            {
                response.Success = string.IsNullOrEmpty(response.ErrCode) || response.ErrCode == "0" ? "true" : "false";
            }
            return response;
        }
    }
}

namespace KD.Api.Response
{
    public partial class PushOrderInfoResponse
    {
        public string Success { get; set; }
    }
}
