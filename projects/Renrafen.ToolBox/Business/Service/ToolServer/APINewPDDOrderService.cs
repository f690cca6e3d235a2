using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    /// <summary>
    /// 拼多多订单接口服务：每个接口用网店的授权调用平台
    /// </summary>
    class APINewPDDOrderService : IAPINewPDDOrderService, IServiceBase
    {
        private const string PddAppKey = "YOUR_PDD_APP_KEY";
        private const string PddAppSecret = "YOUR_PDD_APP_SECRET";

        /// <summary>
        /// 刷新网店授权（不属于某个网店）
        /// </summary>
        public OBLALIA.Response.PddPopAuthTokenRefreshResponse PddPopAuthTokenRefresh(OBLALIA.Request.pddPopAuthTokenRefreshRequest request)
        {
            return Execute<OBLALIA.Response.PddPopAuthTokenRefreshResponse>(DefaultPDDClientExtendFactory.GetPDDClient(0), request);
        }

        private static T Execute<T>(DefaultPDDClientExtend client, OBLALIA.Request.IPDDRequest<T> request) where T : OBLALIA.Response.PDDResponse
        {
            if (client == null)
            {
                return null;
            }
            return client.ExecuteWithRetryTime<T>(request);
        }

        public OBLALIA.Response.CheckOrdersAfterSaleResponse CheckOrdersAfterSale(OBLALIA.Request.CheckOrdersAfterSaleRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.CheckOrdersAfterSaleResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.GetGoodsResponse GetGoods(OBLALIA.Request.GetGoodsRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.GetGoodsResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.GetSkuStockResponse GetSkuStock(OBLALIA.Request.GetSkuStockRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.GetSkuStockResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.GoodsInformationGetResponse GoodsInformationGet(OBLALIA.Request.GoodsInformationGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.GoodsInformationGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OrderGetResponse OrderGet(OBLALIA.Request.OrderGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OrderGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OrderListGetResponse OrderListGet(OBLALIA.Request.OrderListGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OrderListGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOrderListGetResponse OrderListGet(OBLALIA.Request.PddOrderListGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOrderListGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.GetOrderStatusResponse GetOrderStatus(OBLALIA.Request.GetOrderStatusRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.GetOrderStatusResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OrderNumberListIncrementGetResponse OrderNumberListIncrementGet(OBLALIA.Request.OrderNumberListIncrementGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OrderNumberListIncrementGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.SendGoodResponse SendGood(OBLALIA.Request.SendGoodRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.SendGoodResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OrderSyncResponse OrderSync(OBLALIA.Request.OrderSyncRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OrderSyncResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OnlineCreateResponse OnlineCreate(OBLALIA.Request.OnlineCreateRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OnlineCreateResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.RefundAddressListGetResponse RefundAddressListGet(OBLALIA.Request.RefundAddressListGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.RefundAddressListGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.LogisticsAddressGetResponse LogisticsAddressGet(OBLALIA.Request.LogisticsAddressGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.LogisticsAddressGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.RefundListIncrementGetResponse RefundListIncrementGet(OBLALIA.Request.RefundListIncrementGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.RefundListIncrementGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        /// <summary>
        /// 取消电子面单：拼多多店铺和厂家代打店铺（CJDD 的取消拼多多电子面单）都取消
        /// </summary>
        public OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillCancelResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId, false, false), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        /// <summary>
        /// 电子面单订购关系：拼多多店铺和厂家代打店铺（CJDD，e-waybill module's PddCJDDWaybillPrintCheck）都查
        /// </summary>
        public OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillSearchResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId, false, false), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillUpdateResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.LogisticsOrderTraceGetResposne LogisticsOrderTraceGet(OBLALIA.Request.LogisticsOrdertraceGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.LogisticsOrderTraceGetResposne>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.SendGoodCancelResponse SendGoodCancel(OBLALIA.Request.SendGoodCancelRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.SendGoodCancelResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillCancelResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillGetResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillSearchResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillUpdateResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.PddVasOrderSearchResponse PddVasOrderSearch(OBLALIA.Request.PddVasOrderSearchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddVasOrderSearchResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddCloudprintStdtemplatesGetResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillCancelResponse PddWaybillCancel(OBLALIA.Request.dzmd.PddWaybillCancelRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillCancelResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillGetResponse PddWaybillGet(OBLALIA.Request.dzmd.PddWaybillGetRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillGetResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(OBLALIA.Request.dzmd.PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillQueryByWaybillcodeResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillSearchResponse PddWaybillSearch(OBLALIA.Request.dzmd.PddWaybillSearchRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillSearchResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.dzmd.PddWaybillUpdateResponse PddWaybillUpdate(OBLALIA.Request.dzmd.PddWaybillUpdateRequest request, string token, string refreshToken, bool isShop)
        {
            return Execute<OBLALIA.Response.dzmd.PddWaybillUpdateResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.PddDdyPdpUsersGetResponse PddDdyPdpUsersGet(OBLALIA.Request.PddDdyPdpUsersGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddDdyPdpUsersGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddDdyPdpUserAddResponse PddPmcUserPermit(OBLALIA.Request.PddDdyPdpUserAddRequest request, string token, string refreshToken,string username)
        {
            return Execute<OBLALIA.Response.PddDdyPdpUserAddResponse>(new DefaultPDDClientExtend(PddAppInfo.RequestUrl, PddAppKey, PddAppSecret, token, string.Empty), request);
        }

        public OBLALIA.Response.PddOpenDecryptMaskBatchResponse PddOpenDecryptMaskBatch(OBLALIA.Request.PddOpenDecryptMaskBatchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenDecryptMaskBatchResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOpenDecryptBatchResponse PddOpenDecryptBatch(OBLALIA.Request.PddOpenDecryptBatchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenDecryptBatchResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOpenKmsEncryptBatchResposne PddOpenKmsEncryptBatch(OBLALIA.Request.PddOpenKmsEncryptBatchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenKmsEncryptBatchResposne>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOpenKmsSearchBatchResponse PddOpenKmsSearchBatch(OBLALIA.Request.PddOpenKmsSearchBatchRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenKmsSearchBatchResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddGatewayDecryptResponse PddGatewayDecrypt(OBLALIA.Request.PddGatewayDecryptRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddGatewayDecryptResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddGetClientCodeResponse PddGetCode(OBLALIA.Request.PddGetClientCodeRequest request)
        {
            return Execute<OBLALIA.Response.PddGetClientCodeResponse>(DefaultPDDClientExtendFactory.GetPDDClient(0), request);
        }

        public OBLALIA.Response.PddVerifyAuthTokenResponse pddGetVerifyAuthToken(OBLALIA.Request.PddVerifyAuthTokenRequest request)
        {
            return Execute<OBLALIA.Response.PddVerifyAuthTokenResponse>(DefaultPDDClientExtendFactory.GetPDDClient(0), request);
        }

        public OBLALIA.Response.PddOpenWaybillTypeReportResponse PddOpenWaybillTypeReport(OBLALIA.Request.PddOpenWaybillTypeReportRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenWaybillTypeReportResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOrderPromiseInfoGetResponse PddOrderPromiseInfoGet(OBLALIA.Request.PddOrderPromiseInfoGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOrderPromiseInfoGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOpenLogisticsPreCheckResponse PddOpenLogisticsPreCheck(OBLALIA.Request.PddOpenLogisticsPreCheckRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOpenLogisticsPreCheckResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.OrderNoteUpdateResponse OrderNoteUpdate(OBLALIA.Request.OrderNoteUpdateRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.OrderNoteUpdateResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOrderUpdateAddressResponse PddOrderUpdateAddress(OBLALIA.Request.PddOrderUpdateAddressRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOrderUpdateAddressResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOrderUploadextralogisticsResponse PddOrderUploadextralogistics(OBLALIA.Request.PddOrderUploadextralogisticsRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOrderUploadextralogisticsResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.PddOrderUploadRelationLogisticsResponse PddOrderUploadRelationLogistics(OBLALIA.Request.PddOrderUploadRelationLogisticsRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.PddOrderUploadRelationLogisticsResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.LogisticsAvailableCompanyRecommendResponse logisticsAvailableCompanyRecommend(OBLALIA.Request.LogisticsAvailableCompanyRecommendRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.LogisticsAvailableCompanyRecommendResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }

        public OBLALIA.Response.CompaniesGetResponse PddCompaniesGet(OBLALIA.Request.CompaniesGetRequest request, int shopId)
        {
            return Execute<OBLALIA.Response.CompaniesGetResponse>(DefaultPDDClientExtendFactory.GetPDDClient(shopId), request);
        }
    }
}
