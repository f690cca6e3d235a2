using DalreTro.Request;
using Renrafen.ToolBox.Business.BLL.ToolServer.AliC2M;
using Renrafen.ToolBox.Business.IService.Authentication;
using Renrafen.ToolBox.Business.IService.ToolServer.AliC2M;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SysAPI;
using Ixvonex.Api.Request;
using DalreTro.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Ixvonex
{
    /// <summary>
    /// Internal wrapper for seller-view, delivery and order-id calls. It mixes types from
    /// Ixvonex.Api and DalreTro, so fully qualified names keep the two SDKs apart.
    /// </summary>
    class APIAliC2MOrder : IAPIAliC2MOrder
    {
        IAPIAliC2MOrderService _aPIAliC2MOrderService = null;
        public APIAliC2MOrder(IAPIAliC2MOrderService aPIAliC2MOrderService)
        {
            this._aPIAliC2MOrderService = aPIAliC2MOrderService;
        }

        #region 订单详情相关
        /// <summary>
        /// 订单列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public global::Ixvonex.Api.Response.ixvonexAscpTradeSellerViewGetListResponse AscpTradeSellerViewGetList(global::Ixvonex.Api.Request.ixvonexAscpTradeSellerViewGetListRequest request, int shopId)
        {
            // global:: is required because the enclosing namespace ends in .Ixvonex. A bare
            // Ixvonex.Api would resolve relative to that namespace.
            return _aPIAliC2MOrderService.AscpTradeSellerViewGetList(request, shopId);
        }

        /// <summary>
        /// 查询订单履约数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.ixvonexAscpTradeSellerViewGetResponse AscpTradeSellerViewGet(ixvonexAscpTradeSellerViewGetRequest request, int shopId)
        {
            // DalreTro.Response is named explicitly because both SDK namespaces are imported and
            // may define similarly named types.
            return _aPIAliC2MOrderService.AscpTradeSellerViewGet(request, shopId);
        }
        #endregion
        /// <summary>
        /// 离线导单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.ixvonexAscpDeliveryOfflineResponse AscpDeliveryOffline(ixvonexAscpDeliveryOfflineRequest request, int shopId)
        {
            return _aPIAliC2MOrderService.AscpDeliveryOffline(request, shopId);
        }
        /// <summary>
        /// 解密收货人敏感信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.C2M.ixvonexAscpTradeSellerViewDecyrptRecevierResponse AscpTradeSellerViewDecyrptRecevier(DalreTro.Request.C2M.ixvonexAscpTradeSellerViewDecyrptRecevierRequest request, int shopId)
        {
            // Receiver data is decrypted by the service. This method passes the result back
            // without storing it.
            return _aPIAliC2MOrderService.AscpTradeSellerViewDecyrptRecevier(request, shopId);
        }
        /// <summary>
        /// 批量获取待发货订单ID列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DalreTro.Response.C2M.ixvonexAscpSoldOrderIdGetListResponse IxvonexAscpSoldOrderIdGetList(ixvonexAscpSoldOrderIdGetListRequest request, int shopId)
        {
            return _aPIAliC2MOrderService.IxvonexAscpSoldOrderIdGetList(request, shopId);
        }
        /// <summary>
        /// 批量合并子订单号/合并订单号
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ixvonexTradeSoldOrderIdMergeResponse ixvonexTradeSoldOrderIdMerge(ixvonexTradeSoldOrderIdMergeRequest request, int shopId)
        {
            // The method name starts with a lowercase letter to match the service member it calls.
            // Renaming it means changing IAPIAliC2MOrder too.
            return _aPIAliC2MOrderService.ixvonexTradeSoldOrderIdMerge(request, shopId);
        }
    }
}
