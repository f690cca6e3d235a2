/*
 * Forwards Taobao and Cainiao logistics, waybill and cloud-print calls to
 * IAPITaobaoWuliuNewService, with no logic of its own. Most calls identify the shop by a shopId.
 * Ten of them also have an overload that takes a token and an appkey instead, and passes them
 * straight through so the caller supplies those credentials directly. Each pair shares its name
 * and its request and response types and differs only in the trailing arguments, so C# picks a
 * form by argument count: two arguments select the shopId form, three select the token form.
 */
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Taobao
{
    partial class APITaobaoWuliuNew : IAPITaobaoWuliuNew
    {
        /// <summary>
        /// Set once from the constructor. Every method in both overload families reads it, and none
        /// checks it for null.
        /// </summary>
        private IAPITaobaoWuliuNewService _aPITaobaoWuliuNewService = null;
        /// <summary>
        /// Receives the service by constructor injection. The class creates no service of its own
        /// and keeps no other fields.
        /// </summary>
        public APITaobaoWuliuNew(IAPITaobaoWuliuNewService aPITaobaoWuliuNewService)
        {
            _aPITaobaoWuliuNewService = aPITaobaoWuliuNewService;
        }
       
        /// <summary>
        /// The seven WlbWaybillI* methods that follow have only a shopId form; there is no
        /// token/appkey overload for them in this class.
        /// </summary>
        public WlbWaybillICancelResponse WlbWaybillICancel(WlbWaybillICancelRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillICancel(request, shopId);
        }

        public WlbWaybillIPrintResponse WlbWaybillIPrint(WlbWaybillIPrintRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIPrint(request, shopId);
        }

        public WlbWaybillIQuerydetailResponse WlbWaybillIQuerydetail(WlbWaybillIQuerydetailRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIQuerydetail(request, shopId);
        }

        public WlbWaybillIFullupdateResponse WlbWaybillIFullUpdate(WlbWaybillIFullupdateRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIFullUpdate(request, shopId);
        }

        public WlbWaybillIGetResponse WlbWaybillIGet(WlbWaybillIGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIGet(request,shopId);
        }

        public WlbWaybillISearchResponse WlbWaybillISearch(WlbWaybillISearchRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillISearch(request,shopId);
        }

        public WlbWaybillIProductResponse WlbWaybillIProduct(WlbWaybillIProductRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.WlbWaybillIProduct(request,shopId);
        }

        /// <summary>
        /// LogisticsPartnersGet, LogisticsTraceSearch and LogisticsConsignResend also have only a
        /// shopId form.
        /// </summary>
        public LogisticsPartnersGetResponse LogisticsPartnersGet(LogisticsPartnersGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.LogisticsPartnersGet(request,shopId);
        }

        public LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.LogisticsTraceSearch(request,shopId);
        }

        public LogisticsConsignResendResponse LogisticsConsignResend(LogisticsConsignResendRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.LogisticsConsignResend(request,shopId);
        }

        /// <summary>
        /// This shopId form has a token/appkey counterpart at the end of the class. If the request
        /// or response type of either changes, change both so the pair stays one overload set.
        /// </summary>
        public CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintMystdtemplatesGet(request,shopId);
        }

        /// <summary>
        /// CainiaoWaybillIiProduct, CainiaoWaybillIiUpdate and both QueryBy methods exist only with
        /// a shopId, while Cancel, Get and Search also have token/appkey forms below.
        /// </summary>
        public CainiaoWaybillIiProductResponse CainiaoWaybillIiProduct(CainiaoWaybillIiProductRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiProduct(request,shopId);
        }

        /// <summary>
        /// Cancel, the Get below and the Search further down share their request and response types
        /// with their token/appkey overloads, so a response from either path has the same shape.
        /// </summary>
        public CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiCancel(request,shopId);
        }

        public CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiGet(request,shopId);
        }

        public CainiaoWaybillIiUpdateResponse CainiaoWaybillIiUpdate(CainiaoWaybillIiUpdateRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiUpdate(request,shopId);
        }

        public CainiaoWaybillIiQueryByTradecodeResponse CainiaoWaybillIiQueryByTradecode(CainiaoWaybillIiQueryByTradecodeRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiQueryByTradecode(request,shopId);
        }

        public CainiaoWaybillIiQueryByWaybillcodeResponse CainiaoWaybillIiQueryByWaybillcode(CainiaoWaybillIiQueryByWaybillcodeRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiQueryByWaybillcode(request,shopId);
        }

        public CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintIsvtemplatesGet(request,shopId);
        }

        public CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiSearch(request,shopId);
        }

        public CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintCustomaresGet(request,shopId);
        }
             
        public CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintStdtemplatesGet(request,shopId);
        }

        public CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintIsvResourcesGet(request,shopId);
        }

        /// <summary>
        /// The method name spells "bach" while its types say "batch". The service method uses the
        /// same spelling, so renaming it here alone would break the call.
        /// </summary>
        public LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.LogisticsAddressReachablebachGet(request,shopId);
        }

        /// <summary>
        /// Same name and types as APITaobaoWuliu.LogisticsAddressReachable, but this one goes to
        /// the new service. A token/appkey overload of it follows further down.
        /// </summary>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
        {

            return _aPITaobaoWuliuNewService.LogisticsAddressReachable(request,shopId);
        }

        public LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.LogisticsCompaniesGet(request,shopId);
        }

        /// <summary>
        /// CainiaoReachableBatchjudge, LogisticsCompaniesGet and
        /// CainiaoWaybillIiLogisticsdetailUrlGet have only a shopId form.
        /// </summary>
        public CainiaoReachableBatchjudgeResponse CainiaoReachableBatchjudge(CainiaoReachableBatchjudgeRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoReachableBatchjudge(request,shopId);
        }

        public CainiaoWaybillIiLogisticsdetailUrlGetResponse CainiaoWaybillIiLogisticsdetailUrlGet(CainiaoWaybillIiLogisticsdetailUrlGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiLogisticsdetailUrlGet(request,shopId);
        }

        /// <summary>
        /// From here on, each method takes a token and an appkey in place of the shopId and hands
        /// both strings through in the same order, after the request. No method checks them for
        /// null or empty. For example, CainiaoWaybillIiCancel(req, 5) goes to the shopId form
        /// above, while CainiaoWaybillIiCancel(req, token, appkey) reaches this one.
        /// </summary>
        public CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, string token,string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiCancel(request, token,appkey);
        }

        public CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, string token,string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiGet(request,token,appkey);
        }

        public CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, string token,string appkey)
        {
             return _aPITaobaoWuliuNewService.CainiaoCloudprintIsvtemplatesGet(request, token, appkey);
        }

        public CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoWaybillIiSearch(request, token, appkey);
        }

        public CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintCustomaresGet(request, token, appkey);
        }

        public CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintStdtemplatesGet(request, token, appkey);
        }

        public CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintIsvResourcesGet(request, token, appkey);
        }

        /// <summary>
        /// Keeps the "bach" spelling of its shopId counterpart, so both stay in one overload set.
        /// </summary>
        public LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.LogisticsAddressReachablebachGet(request, token, appkey);
        }

        /// <summary>
        /// The argument order, token then appkey, must match the service signature. Both are
        /// strings, so swapping them would still compile.
        /// </summary>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.LogisticsAddressReachable(request, token,appkey);
        }

        /// <summary>
        /// The last token/appkey overload; it pairs with the shopId
        /// CainiaoCloudprintMystdtemplatesGet near the top of the class.
        /// </summary>
        public CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, string token, string appkey)
        {
            return _aPITaobaoWuliuNewService.CainiaoCloudprintMystdtemplatesGet(request, token, appkey);
        }
    }
}
