using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService.ToolServer.PDD
{
    /// <summary>
    /// Contract for the marketplace's order, goods, stock, waybill, staff, encryption and logistics
    /// calls. Most methods identify the store by shopId. The waybill methods are overloaded: one
    /// set takes shopId, another takes token and refreshToken directly, and a third adds isShop for
    /// shared waybills. Callers pick the credential form by overload, so keep the parameter lists
    /// of each set distinct. The interface has no access modifier, so it is internal to this
    /// assembly.
    /// </summary>
    interface IAPINewPDDOrderService : IServiceBase
    {

        #region 基础订单类接口

        /// <summary>
        /// Checks whether the orders in the request are in after-sale, using the credentials of the
        /// shop identified by shopId.
        /// </summary>
        OBLALIA.Response.CheckOrdersAfterSaleResponse CheckOrdersAfterSale(OBLALIA.Request.CheckOrdersAfterSaleRequest request, int shopId);

        /// <summary>
        /// 拼多多获取商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.GetGoodsResponse GetGoods(OBLALIA.Request.GetGoodsRequest request, int shopId);


        /// <summary>
        /// 商家库存详情接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.GetSkuStockResponse GetSkuStock(OBLALIA.Request.GetSkuStockRequest request, int shopId);

        /// <summary>
        /// 拼多多商品接口调用
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        OBLALIA.Response.GoodsInformationGetResponse GoodsInformationGet(OBLALIA.Request.GoodsInformationGetRequest request, int shopId);


        /// <summary>
        /// 拼多多查看单条订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.OrderGetResponse OrderGet(OBLALIA.Request.OrderGetRequest request, int shopId);

        /// <summary>
        /// 拼多多获取订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.OrderListGetResponse OrderListGet(OBLALIA.Request.OrderListGetRequest request, int shopId);

        /// <summary>
        /// 拼多多获取订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.PddOrderListGetResponse OrderListGet(OBLALIA.Request.PddOrderListGetRequest request, int shopId);

        /// <summary>
        /// 拼多多查询订单状态接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.GetOrderStatusResponse GetOrderStatus(OBLALIA.Request.GetOrderStatusRequest request, int shopId);

        /// <summary>
        /// 拼多多增量订单列表接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.OrderNumberListIncrementGetResponse OrderNumberListIncrementGet(OBLALIA.Request.OrderNumberListIncrementGetRequest request, int shopId);

        /// <summary>
        /// 拼多多订单发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.SendGoodResponse SendGood(OBLALIA.Request.SendGoodRequest request, int shopId);

        /// <summary>
        /// （加密后）手机号批量解密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.OrderSyncResponse OrderSync(OBLALIA.Request.OrderSyncRequest request, int shopId);

        /// <summary>
        /// 拼多多在线打单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.OnlineCreateResponse OnlineCreate(OBLALIA.Request.OnlineCreateRequest request, int shopId);

        /// <summary>
        /// 退货地址查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.RefundAddressListGetResponse RefundAddressListGet(OBLALIA.Request.RefundAddressListGetRequest request, int shopId);

        /// <summary>
        /// 拼多多发货地址查询接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.LogisticsAddressGetResponse LogisticsAddressGet(OBLALIA.Request.LogisticsAddressGetRequest request, int shopId);



        #endregion

        #region 订单售后

        /// <summary>
        /// 拼多多4.0退款增量同步接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        OBLALIA.Response.RefundListIncrementGetResponse RefundListIncrementGet(OBLALIA.Request.RefundListIncrementGetRequest request, int shopId);

        #endregion

        #region 面单订单物流

        /// <summary>
        /// 拼多多获取打印面单模板列表
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, int shopId);

        /// <summary>
        /// 拼多多取消电子面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, int shopId);

        /// <summary>
        /// 拼多多面单获取接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, int shopId);

        /// <summary>
        /// 拼多多面单号查询面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, int shopId);

        /// <summary>
        /// 拼多多面单列表查询接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, int shopId);

        /// <summary>
        /// 拼多多面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, int shopId);

        /// <summary>
        ///拼多多订单轨迹查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.LogisticsOrderTraceGetResposne LogisticsOrderTraceGet(OBLALIA.Request.LogisticsOrdertraceGetRequest request, int shopId);

        /// <summary>
        /// 拼多多取消发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.SendGoodCancelResponse SendGoodCancel(OBLALIA.Request.SendGoodCancelRequest request, int shopId);

        /// <summary>
        /// 拼多多获取打印面单模板列表
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多取消电子面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多面单获取接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多面单号查询面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多面单列表查询接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken);

        /// <summary>
        /// 拼多多增值服务面单列表查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddVasOrderSearchResponse PddVasOrderSearch(OBLALIA.Request.PddVasOrderSearchRequest request, int shopId);

        #endregion

        #region 面单员工管理

        /// <summary>
        /// 拼多多获取打印面单模板列表
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken, bool isShop);

        /// <summary>
        /// 拼多多取消电子面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken, bool isShop);

        /// <summary>
        /// 拼多多面单获取接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken, bool isShop);

        /// <summary>
        /// 拼多多面单号查询面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken, bool isShop);

        /// <summary>
        /// 拼多多面单列表查询接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken, bool isShop);

        /// <summary>
        /// 拼多多面单接口
        /// </summary>
        /// <param name="request">拼多多请求</param>
        /// <param name="token">授权token</param>
        /// <param name="refreshToken">授权刷新token</param>
        /// <param name="isShop">是否共享面单</param>
        /// <returns>拼多多响应</returns>
        OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken, bool isShop);

        

        #endregion

        #region 员工管理

        /// <summary>
        /// 查询员工
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddDdyPdpUsersGetResponse PddDdyPdpUsersGet(OBLALIA.Request.PddDdyPdpUsersGetRequest request, int shopId);


        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="refreshToken"></param>
        /// <param name="username">被操作员工账号</param>
        /// <returns></returns>
        OBLALIA.Response.PddDdyPdpUserAddResponse PddPmcUserPermit(OBLALIA.Request.PddDdyPdpUserAddRequest request, string token, string refreshToken,string username);

        #endregion

        #region 加密解密

        /// <summary>
        /// 拼多多订单部分明文批量查密文
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenDecryptMaskBatchResponse PddOpenDecryptMaskBatch(OBLALIA.Request.PddOpenDecryptMaskBatchRequest request, int shopId);
        /// <summary>
        /// 拼多多订单部分密文批量查明文
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenDecryptBatchResponse PddOpenDecryptBatch(OBLALIA.Request.PddOpenDecryptBatchRequest request, int shopId);

        /// <summary>
        /// 批量临时查询文本加密后的内容
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenKmsEncryptBatchResposne PddOpenKmsEncryptBatch(OBLALIA.Request.PddOpenKmsEncryptBatchRequest request, int shopId);

        /// <summary>
        /// 批量查询加密后的内容对应的文本
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenKmsSearchBatchResponse PddOpenKmsSearchBatch(OBLALIA.Request.PddOpenKmsSearchBatchRequest request, int shopId);

        /// <summary>
        /// 拼多多网关解密
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddGatewayDecryptResponse PddGatewayDecrypt(OBLALIA.Request.PddGatewayDecryptRequest request, int shopId);

        

        #endregion

        #region 拼多多聚合账号授权

        /// <summary>
        /// 拼多多聚合授权
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        OBLALIA.Response.PddGetClientCodeResponse PddGetCode(OBLALIA.Request.PddGetClientCodeRequest request);

        #endregion

        #region 查询AccessToken接口

        /// <summary>
        /// Unlike most members here, this takes no shopId or token arguments, so anything it needs
        /// has to travel inside the request. Its name starts with a lowercase letter, and
        /// implementations must match that spelling exactly.
        /// </summary>
        OBLALIA.Response.PddVerifyAuthTokenResponse pddGetVerifyAuthToken(OBLALIA.Request.PddVerifyAuthTokenRequest request);

        #endregion

        #region 其他

        /// <summary>
        /// 拼多多上报操作日志（打印面单）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenWaybillTypeReportResponse PddOpenWaybillTypeReport(OBLALIA.Request.PddOpenWaybillTypeReportRequest request, int shopId);

        /// <summary>
        /// 拼多多订单承诺时间查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOrderPromiseInfoGetResponse PddOrderPromiseInfoGet(OBLALIA.Request.PddOrderPromiseInfoGetRequest request, int shopId);

        /// <summary>
        /// 物流产品联查验证
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOpenLogisticsPreCheckResponse PddOpenLogisticsPreCheck(OBLALIA.Request.PddOpenLogisticsPreCheckRequest request, int shopId);


        /// <summary>
        /// 订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.OrderNoteUpdateResponse OrderNoteUpdate(OBLALIA.Request.OrderNoteUpdateRequest request, int shopId);

        /// <summary>
        /// 修改订单地址
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOrderUpdateAddressResponse PddOrderUpdateAddress(OBLALIA.Request.PddOrderUpdateAddressRequest request, int shopId);

        /// <summary>
        /// 运单号区分品牌
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOrderUploadextralogisticsResponse PddOrderUploadextralogistics(OBLALIA.Request.PddOrderUploadextralogisticsRequest request, int shopId);

        /// <summary>
        /// 该类用于售卖成套的物流商账号给一个优质物流公司的场景，上报之后映射给映射的物流公司。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.PddOrderUploadRelationLogisticsResponse PddOrderUploadRelationLogistics(OBLALIA.Request.PddOrderUploadRelationLogisticsRequest request, int shopId);

        /// <summary>
        /// 根据商品及商品地址在平台指定的物流推荐规则的获取推荐的物流公司列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.LogisticsAvailableCompanyRecommendResponse logisticsAvailableCompanyRecommend(OBLALIA.Request.LogisticsAvailableCompanyRecommendRequest request, int shopId);

        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        OBLALIA.Response.CompaniesGetResponse PddCompaniesGet(OBLALIA.Request.CompaniesGetRequest request, int shopId);

        #endregion

    }
}
