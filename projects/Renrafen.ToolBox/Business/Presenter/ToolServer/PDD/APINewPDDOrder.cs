/*
 * Fronts IAPINewPDDOrderService with a thin pass-through layer: every method calls the service
 * method of the same name with the same arguments and returns its result unchanged. Three calling
 * styles coexist. Most methods identify the account by an integer shop id, a group of waybill and
 * template methods instead take an access token and a refresh token, and a further group adds a
 * bool isShop flag. Overloads with the same name are chosen at compile time from the argument
 * types, and the matching service overload receives those arguments unaltered; nothing is cached
 * or checked here.
 */
using OBLALIA.Request;
using OBLALIA.Response;
using OBLALIA.Request.dzmd;
using OBLALIA.Response.dzmd;
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PDD
{
    class APINewPDDOrder : IAPINewPDDOrder
    {
        /// <summary>
        /// This is the only state in the class; it is assigned in the constructor and read by every
        /// method, so all calls share one service instance.
        /// </summary>
        private IAPINewPDDOrderService _service = null;

        /// <summary>
        /// A null service is accepted here and fails only on first use, with a
        /// NullReferenceException.
        /// </summary>
        public APINewPDDOrder(IAPINewPDDOrderService service)
        {
            this._service = service;
        }

        /// <summary>
        /// Shop-id methods pass the integer untouched; zero, negative or unknown ids are left for
        /// the service to accept or reject.
        /// </summary>
        public CheckOrdersAfterSaleResponse CheckOrdersAfterSale(CheckOrdersAfterSaleRequest request, int shopId)
        {
            return this._service.CheckOrdersAfterSale(request, shopId);
        }
        public GetGoodsResponse GetGoods(GetGoodsRequest request, int shopId)
        {
            return this._service.GetGoods(request, shopId);
        }
        public GetOrderStatusResponse GetOrderStatus(GetOrderStatusRequest request, int shopId)
        {
            return this._service.GetOrderStatus(request, shopId);
        }
        public GetSkuStockResponse GetSkuStock(GetSkuStockRequest request, int shopId)
        {
            return this._service.GetSkuStock(request, shopId);
        }
        public GoodsInformationGetResponse GoodsInformationGet(GoodsInformationGetRequest request, int shopId)
        {
            return this._service.GoodsInformationGet(request, shopId);
        }
        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            return this._service.OrderGet(request, shopId);
        }
        /// <summary>
        /// The two OrderListGet overloads differ only by request type: an OrderListGetRequest binds
        /// here and a PddOrderListGetRequest binds to the next one, each forwarding to the service
        /// overload with the same parameter type and returning its own response type.
        /// </summary>
        public OrderListGetResponse OrderListGet(OrderListGetRequest request, int shopId)
        {
            return this._service.OrderListGet(request, shopId);
        }
        /// <summary>
        /// The compiler chooses this overload when the argument's static type is
        /// PddOrderListGetRequest, and the result is then a PddOrderListGetResponse rather than an
        /// OrderListGetResponse.
        /// </summary>
        public PddOrderListGetResponse OrderListGet(PddOrderListGetRequest request, int shopId)
        {
            return this._service.OrderListGet(request, shopId);
        }
        public OrderNumberListIncrementGetResponse OrderNumberListIncrementGet(OrderNumberListIncrementGetRequest request, int shopId)
        {
            return this._service.OrderNumberListIncrementGet(request, shopId);
        }
        /// <summary>
        /// SendGood and SendGoodCancel are independent calls here; nothing records a send so that a
        /// later cancel can be checked against it.
        /// </summary>
        public SendGoodResponse SendGood(SendGoodRequest request, int shopId)
        {
            return this._service.SendGood(request, shopId);
        }
        public OrderSyncResponse OrderSync(OrderSyncRequest request, int shopId)
        {
            return this._service.OrderSync(request, shopId);
        }
        public OnlineCreateResponse OnlineCreate(OnlineCreateRequest request, int shopId)
        {
            return this._service.OnlineCreate(request, shopId);
        }
        public RefundAddressListGetResponse RefundAddressListGet(RefundAddressListGetRequest request, int shopId)
        {
            return this._service.RefundAddressListGet(request, shopId);
        }
        public LogisticsAddressGetResponse LogisticsAddressGet(LogisticsAddressGetRequest request, int shopId)
        {
            return this._service.LogisticsAddressGet(request, shopId);
        }
        public RefundListIncrementGetResponse RefundListIncrementGet(RefundListIncrementGetRequest request, int shopId)
        {
            return this._service.RefundListIncrementGet(request, shopId);
        }
        /// <summary>
        /// This shop-id version of the template and waybill methods is the first of three overload
        /// sets for the same six operations; the other two sets take tokens instead of a shop id.
        /// </summary>
        public PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(PddCloudprintStdtemplatesGetRequest request, int shopId)
        {
            return this._service.PddCloudprintStdtemplatesGet(request, shopId);
        }
        /// <summary>
        /// Cancel, query, search and update all follow this shape; a cancel or update that the
        /// service rejects comes back as the service's response or exception, unchanged by this
        /// layer.
        /// </summary>
        public PddWaybillCancelResponse PddWaybillCancel(PddWaybillCancelRequest request, int shopId)
        {
            return this._service.PddWaybillCancel(request, shopId);
        }
        public PddWaybillGetResponse PddWaybillGet(PddWaybillGetRequest request, int shopId)
        {
            return this._service.PddWaybillGet(request, shopId);
        }
        public PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(PddWaybillQueryByWaybillcodeRequest request, int shopId)
        {
            return this._service.PddWaybillQueryByWaybillcode(request, shopId);
        }
        public PddWaybillSearchResponse PddWaybillSearch(PddWaybillSearchRequest request, int shopId)
        {
            return this._service.PddWaybillSearch(request, shopId);
        }
        public PddWaybillUpdateResponse PddWaybillUpdate(PddWaybillUpdateRequest request, int shopId)
        {
            return this._service.PddWaybillUpdate(request, shopId);
        }
        public LogisticsOrderTraceGetResposne LogisticsOrderTraceGet(LogisticsOrdertraceGetRequest request, int shopId)
        {
            return this._service.LogisticsOrderTraceGet(request, shopId);
        }
        public SendGoodCancelResponse SendGoodCancel(SendGoodCancelRequest request, int shopId)
        {
            return this._service.SendGoodCancel(request, shopId);
        }

        /// <summary>
        /// In the token overloads, the caller supplies the access token and refresh token directly,
        /// and both strings are passed to the service untouched, so no shop id is involved in
        /// choosing credentials at this layer.
        /// </summary>
        public PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken)
        {
            return this._service.PddCloudprintStdtemplatesGet(request, token, refreshToken);
        }
        public PddWaybillCancelResponse PddWaybillCancel(PddWaybillCancelRequest request, string token, string refreshToken)
        {
            return this._service.PddWaybillCancel(request, token, refreshToken);
        }
        public PddWaybillGetResponse PddWaybillGet(PddWaybillGetRequest request, string token, string refreshToken)
        {
            return this._service.PddWaybillGet(request, token, refreshToken);
        }
        public PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken)
        {
            return this._service.PddWaybillQueryByWaybillcode(request, token, refreshToken);
        }
        public PddWaybillSearchResponse PddWaybillSearch(PddWaybillSearchRequest request, string token, string refreshToken)
        {
            return this._service.PddWaybillSearch(request, token, refreshToken);
        }
        public PddWaybillUpdateResponse PddWaybillUpdate(PddWaybillUpdateRequest request, string token, string refreshToken)
        {
            return this._service.PddWaybillUpdate(request, token, refreshToken);
        }

        /// <summary>
        /// This method returns to the shop-id style; it sits between the token overload sets but
        /// behaves like the other shop-id methods.
        /// </summary>
        public PddVasOrderSearchResponse PddVasOrderSearch(PddVasOrderSearchRequest request, int shopId)
        {
            return this._service.PddVasOrderSearch(request, shopId);
        }

        /// <summary>
        /// Adding the bool isShop selects a third overload set; the flag is forwarded as is, and
        /// what it changes is decided by the service.
        /// </summary>
        public PddCloudprintStdtemplatesGetResponse PddCloudprintStdtemplatesGet(PddCloudprintStdtemplatesGetRequest request, string token, string refreshToken,bool isShop)
        {
            return this._service.PddCloudprintStdtemplatesGet(request, token, refreshToken,isShop);
        }
        public PddWaybillCancelResponse PddWaybillCancel(PddWaybillCancelRequest request, string token, string refreshToken, bool isShop)
        {
            return this._service.PddWaybillCancel(request, token, refreshToken,isShop);
        }
        public PddWaybillGetResponse PddWaybillGet(PddWaybillGetRequest request, string token, string refreshToken, bool isShop)
        {
            return this._service.PddWaybillGet(request, token, refreshToken,isShop);
        }
        public PddWaybillQueryByWaybillcodeResponse PddWaybillQueryByWaybillcode(PddWaybillQueryByWaybillcodeRequest request, string token, string refreshToken, bool isShop)
        {
            return this._service.PddWaybillQueryByWaybillcode(request, token, refreshToken,isShop);
        }
        public PddWaybillSearchResponse PddWaybillSearch(PddWaybillSearchRequest request, string token, string refreshToken, bool isShop)
        {
            return this._service.PddWaybillSearch(request, token, refreshToken,isShop);
        }
        public PddWaybillUpdateResponse PddWaybillUpdate(PddWaybillUpdateRequest request, string token, string refreshToken, bool isShop)
        {
            return this._service.PddWaybillUpdate(request, token, refreshToken, isShop);
        }

        /// <summary>
        /// The batch decrypt, encrypt and search methods from here on send the whole batch in one
        /// service call; this class neither splits large batches nor merges results.
        /// </summary>
        public PddOpenDecryptMaskBatchResponse PddOpenDecryptMaskBatch(PddOpenDecryptMaskBatchRequest request, int shopId)
        {
            return this._service.PddOpenDecryptMaskBatch(request, shopId);
        }
        public PddOpenDecryptBatchResponse PddOpenDecryptBatch(PddOpenDecryptBatchRequest request, int shopId)
        {
            return this._service.PddOpenDecryptBatch(request, shopId);
        }
        public PddOpenKmsEncryptBatchResposne PddOpenKmsEncryptBatch(PddOpenKmsEncryptBatchRequest request, int shopId)
        {
            return this._service.PddOpenKmsEncryptBatch(request, shopId);
        }
        public PddOpenKmsSearchBatchResponse PddOpenKmsSearchBatch(PddOpenKmsSearchBatchRequest request, int shopId)
        {
            return this._service.PddOpenKmsSearchBatch(request, shopId);
        }
        /// <summary>
        /// Namespace-qualified because the request types are imported from several OBLALIA
        /// namespaces at once.
        /// </summary>
        public PddGatewayDecryptResponse PddGatewayDecrypt(OBLALIA.Request.PddGatewayDecryptRequest request, int shopId)
        {
            return this._service.PddGatewayDecrypt(request, shopId);
        }
        /// <summary>
        /// This is one of two methods here with no shop id or token: only the request reaches the
        /// service, so the call carries no account argument beyond what the request itself holds.
        /// </summary>
        public PddGetClientCodeResponse PddGetCode(PddGetClientCodeRequest request)
        {
            return this._service.PddGetCode(request);
        }
        public OBLALIA.Response.PddVerifyAuthTokenResponse pddGetVerifyAuthToken(OBLALIA.Request.PddVerifyAuthTokenRequest request)
        {
            // This method has the same request-only shape as PddGetCode; the fully qualified
            // OBLALIA.Request and OBLALIA.Response names fix which types bind, regardless of the
            // using directives.
            return this._service.pddGetVerifyAuthToken(request);
        }
        /// <summary>
        /// From here on, several requests are written with the full OBLALIA.Request namespace,
        /// which pins the binding to that namespace even though OBLALIA.Request.dzmd is also
        /// imported; unqualified response types still resolve through the using directives.
        /// </summary>
        public PddOpenWaybillTypeReportResponse PddOpenWaybillTypeReport(OBLALIA.Request.PddOpenWaybillTypeReportRequest request, int shopId)
        {
            return this._service.PddOpenWaybillTypeReport(request, shopId);
        }

        /// <summary>
        /// Promise info, logistics pre-check, note update, address update and the logistics uploads
        /// all follow the same one-line forwarding shape with a qualified request type.
        /// </summary>
        public PddOrderPromiseInfoGetResponse PddOrderPromiseInfoGet(OBLALIA.Request.PddOrderPromiseInfoGetRequest request, int shopId)
        {
            return this._service.PddOrderPromiseInfoGet(request, shopId);
        }

        public PddOpenLogisticsPreCheckResponse PddOpenLogisticsPreCheck(OBLALIA.Request.PddOpenLogisticsPreCheckRequest request, int shopId)
        {
            return this._service.PddOpenLogisticsPreCheck(request, shopId);
        }

        public OrderNoteUpdateResponse OrderNoteUpdate(OBLALIA.Request.OrderNoteUpdateRequest request, int shopId)
        {
            return this._service.OrderNoteUpdate(request, shopId);
        }

        public PddOrderUpdateAddressResponse PddOrderUpdateAddress(OBLALIA.Request.PddOrderUpdateAddressRequest request, int shopId)
        {
            return this._service.PddOrderUpdateAddress(request, shopId);
        }

        public PddOrderUploadextralogisticsResponse PddOrderUploadextralogistics(OBLALIA.Request.PddOrderUploadextralogisticsRequest request, int shopId)
        {
            return this._service.PddOrderUploadextralogistics(request, shopId);
        }

        public PddOrderUploadRelationLogisticsResponse PddOrderUploadRelationLogistics(OBLALIA.Request.PddOrderUploadRelationLogisticsRequest request,int shopId)
        {
            return this._service.PddOrderUploadRelationLogistics(request, shopId);
        }

        /// <summary>
        /// The service is called with the same lower-case name; C# matches names case-sensitively,
        /// so this spelling must stay aligned with the service member.
        /// </summary>
        public LogisticsAvailableCompanyRecommendResponse logisticsAvailableCompanyRecommend(LogisticsAvailableCompanyRecommendRequest request, int shopId)
        {
            return this._service.logisticsAvailableCompanyRecommend(request, shopId);
        }

        /// <summary>
        /// The public name adds a Pdd prefix that the request and response types lack; the service
        /// method uses the same prefixed name.
        /// </summary>
        public CompaniesGetResponse PddCompaniesGet(CompaniesGetRequest request, int shopId)
        {
            return this._service.PddCompaniesGet(request, shopId);
        }
    }
}
