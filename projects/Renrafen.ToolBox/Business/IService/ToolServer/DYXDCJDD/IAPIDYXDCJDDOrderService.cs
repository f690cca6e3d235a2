using JALDATRO.Request;
using JALDATRO.Response;
using Renrafen.ToolBox.Common;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;

namespace Renrafen.ToolBox.Business.IService.ToolServer.DYXDCJDD
{
    /// <summary>
    /// Contract for the construction-team and appointment calls, made per shop. It lives in a
    /// separate namespace from the MELLEDOR order contract but reuses the same SDK's types.
    /// </summary>
    internal interface IAPIDYXDCJDDOrderService : IServiceBase
    {
        //【京东】京喜角色权限-根据角色获得权限-施工队
        IopRoleGetResponse IopRoleGet(IopRoleGetRequest request, int shopId);

        //【京东】京喜施工队-查询施工队订单列表
        IopOrderListResponse IopOrderList(IopOrderListRequest request, int shopId);

        //【京东】京喜施工队-查询施工队订单详情
        IopOrderInfoResponse IopOrderInfo(IopOrderInfoRequest request, int shopId);

        //【京东】京喜施工队 查询预约单
        IopWaybillGetResponse IopWaybillGet(IopWaybillGetRequest request, int shopId);

        //【京东】京喜施工队 预约单取消
        IopWaybillCancelResponse IopWaybillCancel(IopWaybillCancelRequest request, int shopId);

        //【京东】京喜施工队 预约单退还
        IopWaybillReturnResponse IopWaybillReturn(IopWaybillReturnRequest request, int shopId);

        //【京东】京喜施工队 预约单修改
        IopWaybillUpdateResponse IopWaybillUpdate(IopWaybillUpdateRequest request, int shopId);


        /// <summary>
        /// 获取物流公司列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OrderLogisticsCompanyListResponse LogCompanyList(OrderLogisticsCompanyListRequest request, int shopId);


    }
}
