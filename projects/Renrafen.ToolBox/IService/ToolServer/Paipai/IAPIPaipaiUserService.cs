/*
 * Declares member reads: a receiver address list and member details. Both take a request plus an
 * int shopId, so each lookup is tied to one shop by its id.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiUserService : IServiceBase
    {
        /// <summary>
        /// 获取收货地址列表
        /// </summary>
        ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId);
        /// <summary>
        /// 获取会员详细信息
        /// </summary>
        GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId);
    }
}
