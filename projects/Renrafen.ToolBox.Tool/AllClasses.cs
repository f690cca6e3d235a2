using System;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool {
    #region 淘宝相关接口
    /// <summary>
    /// 淘宝类接口接口
    /// </summary>
    public interface IAPITaobao
    {
        /// <summary>
        /// 物流快递相关接口
        /// </summary>
        IAPITaobaoWuliu Wuliu { get; set; }
        /// <summary>
        /// 商品相关接口
        /// </summary>
        IAPITaobaoItem Item { get; set; }
        /// <summary>
        /// 图片相关接口
        /// </summary>
        IAPITaobaoPicture Picture { get; set; }
        /// <summary>
        /// 交易相关接口
        /// </summary>
        IAPITaobaoTrade Trade { get; set; }

        /// <summary>
        /// 天猫商品相关接口
        /// </summary>
        IAPITaobaoProduct Product { get; set; }

        /// <summary>
        /// 分销相关接口
        /// </summary>
        IAPITaobaoFenxiao Fenxiao { get; set; }

        /// <summary>
        /// 淘宝TMC相关接口
        /// </summary>
        IAPITaobaoTmc Tmc { get; set; }
        /// <summary>
        /// 淘宝码接口
        /// </summary>
        IAPITaobaoMa Ma { get; set; }
        /// <summary>
        /// 物流接口
        /// </summary>
        IAPITaobaoWuliuNew WuliuNew { get; set; }
        /// <summary>
        /// 淘宝安全电子面单接口
        /// </summary>
        IAPITaobaoSecurity Security { get; set; }
        /// <summary>
        /// 淘宝SIZE接口
        /// </summary>
        IAPITmallItemSizeMapping TmallItemSizeMapping { get; set; }

        /// <summary>
        /// Gets the seller record for one store. Like the distribution calls, it pairs the SDK
        /// request with a shopId, so the caller picks which store the call runs for; the request
        /// alone does not say which store.
        /// </summary>
        Top.Api.Response.UserSellerGetResponse UserSellerGet(Top.Api.Request.UserSellerGetRequest request, int shopId);
        /// <summary>
        /// Gets the shop categories of a seller. Unlike its sibling, this takes no request object
        /// and no shopId, so the only thing identifying the seller is the nick string passed in.
        /// </summary>
        Top.Api.Response.SellercatsListGetResponse GetSellercatsList(string sellerNickName);
        /// <summary>
        /// 淘宝服务器当前时间
        /// </summary>
        DateTime TaobaoTime { get; }

        /// <summary>
        /// Writes a system log entry through this interface. It returns nothing, so the caller gets
        /// no result back and can only learn of a failure from an exception.
        /// </summary>
        void UpdateYCHLog(Sys_sysLog syslog);
    }
    #endregion
    #region 淘宝分销
    /// <summary>
    /// 分销接口
    /// </summary>
    public interface IAPITaobaoFenxiao
    {
        /// <summary>
        /// 获取当前用户的分销商平台账号
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoLoginUserGetResponse FenxiaoLoginUserGet(Top.Api.Request.FenxiaoLoginUserGetRequest request, int shopId);
        /// <summary>
        /// 获取分销商平台的订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoOrdersGetResponse GetFenxiaoOrders(Top.Api.Request.FenxiaoOrdersGetRequest request, int shopId);
        /// <summary>
        /// 根据商家编码获取平台商品ID
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.ScitemOutercodeGetResponse GetScitemOutercode(Top.Api.Request.ScitemOutercodeGetRequest request, int shopId);
        /// <summary>
        /// 订单线下支付
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoOrderConfirmPaidResponse ConfirmPaidFenxiaoOrder(Top.Api.Request.FenxiaoOrderConfirmPaidRequest request, int shopId);
        /// <summary>
        /// 修改订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoOrderRemarkUpdateResponse UpdateFenxiaoOrderRemark(Top.Api.Request.FenxiaoOrderRemarkUpdateRequest request, int shopId);
        /// <summary>
        /// 批发商获取商品类目属性列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoProductcatsGetResponse GetFenxiaoProductcats(Top.Api.Request.FenxiaoProductcatsGetRequest request, int shopId);
        /// <summary>
        /// 获取分销商商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoProductsGetResponse GetFenxiaoProducts(Top.Api.Request.FenxiaoProductsGetRequest request, int shopId);
        /// <summary>
        /// 取得经销采购单详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse GetDealerRequisitionorder(Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest request, int shopId);
        /// <summary>
        /// 取得分销商的采购单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Top.Api.Response.FenxiaoDealerRequisitionorderQueryResponse QueryDealerRequisitionorder(Top.Api.Request.FenxiaoDealerRequisitionorderQueryRequest request, int shopId);
    }
    #endregion
}
