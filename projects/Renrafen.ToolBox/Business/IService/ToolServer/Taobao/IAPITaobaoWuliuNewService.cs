/*
 * Declares logistics and waybill calls built on Top.Api request and response types. Most methods
 * take a request plus an int shopId. The last region repeats ten of the Cainiao calls with a token
 * string and an appkey string in place of shopId, so a caller that already holds those two values
 * can call without a shop id. Each overload pair shares its request and response types, and the
 * compiler picks between them by the argument list alone.
 */
using Renrafen.ToolBox.Common;

using Top.Api.Request;
using Top.Api.Response;
namespace Renrafen.ToolBox.Business.IService.ToolServer.Taobao
{
    internal partial interface IAPITaobaoWuliuNewService : Common.IServiceBase
    {
        #region 菜鸟电子面单服务（新）

        /// <summary>
        /// This is the first of seven WlbWaybillI calls (cancel, print, query detail, full update,
        /// get, search, product), each bound to its own request and response pair.
        /// </summary>
        WlbWaybillICancelResponse WlbWaybillICancel(WlbWaybillICancelRequest request, int shopId);

        WlbWaybillIPrintResponse WlbWaybillIPrint(WlbWaybillIPrintRequest request, int shopId);

        /// <summary>
        /// Query detail and full update each take their own request object, and the contract sets
        /// no call order between them.
        /// </summary>
        WlbWaybillIQuerydetailResponse WlbWaybillIQuerydetail(WlbWaybillIQuerydetailRequest request, int shopId);

        WlbWaybillIFullupdateResponse WlbWaybillIFullUpdate(WlbWaybillIFullupdateRequest request, int shopId);

        /// <summary>
        /// Get and search use separate request types, so a caller fills a WlbWaybillIGetRequest or
        /// a WlbWaybillISearchRequest depending on which call it makes.
        /// </summary>
        WlbWaybillIGetResponse WlbWaybillIGet(WlbWaybillIGetRequest request, int shopId);

        /// <summary>
        /// Search and product finish the WlbWaybillI set, and none of the seven has a token and
        /// appkey overload.
        /// </summary>
        WlbWaybillISearchResponse WlbWaybillISearch(WlbWaybillISearchRequest request, int shopId);

        WlbWaybillIProductResponse WlbWaybillIProduct(WlbWaybillIProductRequest request, int shopId);
        
        #endregion

        #region 查询淘宝物流服务商

        /// <summary>
        /// Takes a LogisticsPartnersGetRequest and is the only call in its region.
        /// </summary>
        LogisticsPartnersGetResponse LogisticsPartnersGet(LogisticsPartnersGetRequest request, int shopId);
        
        #endregion

        #region 查询订单物流轨迹信息

        /// <summary>
        /// Trace search and consign resend share a region, and both follow the request-plus-shopId
        /// shape.
        /// </summary>
        LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId);

        LogisticsConsignResendResponse LogisticsConsignResend(LogisticsConsignResendRequest request, int shopId);
        
        #endregion

        #region 菜鸟打印 OK

        /// <summary>
        /// The shopId forms of the Cainiao calls start here. CainiaoCloudprintMystdtemplatesGet and
        /// nine others below also have token and appkey overloads in the last region.
        /// </summary>
        CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, int shopId);
        /// <summary>
        /// CainiaoWaybillIiProduct has no token and appkey overload, so it is reached only by
        /// shopId.
        /// </summary>
        CainiaoWaybillIiProductResponse CainiaoWaybillIiProduct(CainiaoWaybillIiProductRequest request, int shopId);
        CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(Top.Api.Request.CainiaoWaybillIiCancelRequest request, int shopId);
        CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, int shopId);
        /// <summary>
        /// CainiaoWaybillIiUpdate, like Product, exists only in the shopId form.
        /// </summary>
        CainiaoWaybillIiUpdateResponse CainiaoWaybillIiUpdate(CainiaoWaybillIiUpdateRequest request, int shopId);
        /// <summary>
        /// These are two queries for existing waybills, one keyed by trade code and the next by
        /// waybill code. Neither has a token and appkey overload.
        /// </summary>
        CainiaoWaybillIiQueryByTradecodeResponse CainiaoWaybillIiQueryByTradecode(CainiaoWaybillIiQueryByTradecodeRequest request, int shopId);
        CainiaoWaybillIiQueryByWaybillcodeResponse CainiaoWaybillIiQueryByWaybillcode(CainiaoWaybillIiQueryByWaybillcodeRequest request, int shopId);
        /// <summary>
        /// CainiaoCloudprintIsvtemplatesGet and the cloud-print lookups after it each pair with a
        /// same-named token and appkey overload that uses the same request and response types.
        /// </summary>
        CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, int shopId);
        CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, int shopId);
        CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, int shopId);
        CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, int shopId);
        CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, int shopId);
        /// <summary>
        /// This batch reachability check pairs with the single-address LogisticsAddressReachable
        /// below, and both have token and appkey overloads.
        /// </summary>
        LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, int shopId);
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId);
        /// <summary>
        /// LogisticsCompaniesGet, CainiaoReachableBatchjudge and
        /// CainiaoWaybillIiLogisticsdetailUrlGet close the shopId region and are reachable only by
        /// shopId.
        /// </summary>
        LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId);
        CainiaoReachableBatchjudgeResponse CainiaoReachableBatchjudge(CainiaoReachableBatchjudgeRequest request, int shopId);
        CainiaoWaybillIiLogisticsdetailUrlGetResponse CainiaoWaybillIiLogisticsdetailUrlGet(CainiaoWaybillIiLogisticsdetailUrlGetRequest request, int shopId);

        #endregion

        #region 菜鸟打印-（代码开发）

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, string token, string appkey);

        /// <summary>
        ///  已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, string token, string appkey);

        /// <summary>
        /// 已获取的 小类型面单申请对象
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="appkey"></param>
        /// <returns></returns>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, string token, string appkey);

        #endregion

    }
}
