/*
 * Forwards logistics and Cainiao waybill requests to the Taobao open platform through a client
 * from DefaultTopClientExtendFactory, and returns the response that ExecuteWithRetry produces.
 * Most methods take a shopId and get their client from GetTopClient. The overloads that take a
 * token and app key use GetTopShareClient instead and do not look up the shop in this class. Four
 * shop-based Cainiao calls (product, cancel, get and search) check the response body for an
 * invalid-or-expired phrase. When it is found, they load the shop through a lazily created DAO,
 * ask the shop presenter to edit it, and if that succeeds they fetch a new client and send the
 * same request once more.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝API服务实现
    /// 用于创建服务实例，并返回相关数据
    /// </summary>
    partial class APITaobaoWuliuNewService : IAPITaobaoWuliuNewService, IServiceBase
    {

        /// <summary>
        /// DAO used only by GetShopById. Because it is static, one instance is shared by every
        /// object of this class, and it is resolved on the first shop lookup rather than at
        /// construction.
        /// </summary>
        private static Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao;

        /// <summary>
        /// 根据店铺ID获取店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static DbEntity.Sys_shop GetShopById(int shopId)
        {
            // The DAO is requested from ObjectGetter only while the field is still null. The first
            // recovery attempt resolves it, and later lookups reuse the stored instance.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            // Callers treat a null result as "no shop" and fall back to returning their first
            // response unchanged.
            return _shopSetDao.GetShopById(shopId);
        }

        #region 电子面单接口
        /// <summary>
        /// 电子面单取消
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        public WlbWaybillICancelResponse WlbWaybillICancel(WlbWaybillICancelRequest request, int shopId)
        {
            // A client is requested on every call from the shop id alone. This method adds no
            // validation or handling before or after ExecuteWithRetry, so whatever the platform
            // replies, including an error body, reaches the caller as is.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 电子面单打印
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillIPrintResponse WlbWaybillIPrint(WlbWaybillIPrintRequest request, int shopId)
        {
            // Print follows the same pass-through pattern. A null request or an unknown shopId is
            // not checked here and goes straight to the factory and ExecuteWithRetry.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }


        /// <summary>
        /// 电子面单详情查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillIQuerydetailResponse WlbWaybillIQuerydetail(WlbWaybillIQuerydetailRequest request, int shopId)
        {
            // The body of the detail query is not inspected. An expired-credential reply is
            // returned to the caller rather than triggering the shop edit used by the Cainiao get,
            // cancel, product and search methods.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 电子面单号修改
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillIFullupdateResponse WlbWaybillIFullUpdate(WlbWaybillIFullupdateRequest request, int shopId)
        {
            // Full update of a Wlb waybill is a plain pass-through with no recovery step.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }


        /// <summary>
        /// 获取淘宝菜鸟单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillIGetResponse WlbWaybillIGet(WlbWaybillIGetRequest request, int shopId)
        {
            // The older Wlb waybill get has no expiry handling; only the four Cainiao methods
            // further down re-edit the shop and resend.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取淘宝菜鸟单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillISearchResponse WlbWaybillISearch(WlbWaybillISearchRequest request, int shopId)
        {
            // Search over Wlb waybills is sent once through ExecuteWithRetry, and its paging
            // fields travel inside the request untouched.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 查询被主账户授权的物流账户资源集列表。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WlbWaybillIProductResponse WlbWaybillIProduct(WlbWaybillIProductRequest request, int shopId)
        {
            // Product query for the Wlb API is a pass-through; its Cainiao counterpart,
            // CainiaoWaybillIiProduct, is the one with the recovery path.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        #endregion

        /// <summary>
        ///  获取物流宝支持的物流公司列表 
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsPartnersGetResponse LogisticsPartnersGet(LogisticsPartnersGetRequest request, int shopId)
        {
            // Logistics partner list is fetched with the shop's client and returned without
            // filtering.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 物流宝-根据运单取查询物流踪迹
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId)
        {
            // Trace search by waybill is sent with the shop's client, and the trace list comes
            // back in the response unchanged.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 补寄运单
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsConsignResendResponse LogisticsConsignResend(LogisticsConsignResendRequest request, int shopId)
        {
            // Resend consignment is a write call. ExecuteWithRetry is used here as for reads, so
            // any retrying it does also applies to this request.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }



        /// <summary>
        /// 菜鸟打印机查询自定义面单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, int shopId)
        {
            // Template list query for the shop-based client. A token-based overload with the same
            // name sits at the end of the class.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 查询当前登陆账户被授权的物流账户资源集列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiProductResponse CainiaoWaybillIiProduct(CainiaoWaybillIiProductRequest request, int shopId)
        {
            // The first attempt's response is kept so it can be returned when recovery is not
            // possible.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            CainiaoWaybillIiProductResponse response = client.ExecuteWithRetry(request);
            // The credential is judged invalid or expired only when the body text contains the
            // phrase meaning "illegal or expired" at any position. No error code field is
            // consulted.
            if (response.Body.IndexOf("非法或过期的") >= 0)
            {
                // The shop presenter is resolved only on this path, so calls whose body lacks the
                // phrase never touch it.
                Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter shopPresenter = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
                // The shop record comes through the static DAO held by GetShopById.
                DbEntity.Sys_shop currentShop = GetShopById(shopId);
                if (currentShop != null)
                {
                    // Only a true result from EditShop leads to a second request. A false result
                    // drops through to returning the first response.
                    if (shopPresenter.EditShop(currentShop))
                    {
                        // The client is requested again after the edit instead of reusing the
                        // earlier one. Anything GetTopClient derives from the edited shop is
                        // therefore picked up for the resend.
                        client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
                        // The resend happens once, and its response is returned whatever it holds,
                        // even if it carries the same phrase again, so there is no loop.
                        return client.ExecuteWithRetry(request);
                    }
                }
            }
            // Reached when the phrase is absent, the shop is not found, or EditShop returns false.
            // For example, a body without the phrase returns here after a single ExecuteWithRetry
            // call.
            return response;
        }

        /// <summary>
        /// 电子面单取消
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, int shopId)
        {
            // Cancel repeats the recovery steps of CainiaoWaybillIiProduct: first attempt, phrase
            // check, shop edit and one resend.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            CainiaoWaybillIiCancelResponse response = client.ExecuteWithRetry(request);
            // Same substring test on the body as in CainiaoWaybillIiProduct.
            if (response.Body.IndexOf("非法或过期的") >= 0)
            {
                Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter shopPresenter = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
                DbEntity.Sys_shop currentShop = GetShopById(shopId);
                if (currentShop != null)
                {
                    // A successful shop edit is required before the cancel is sent a second time.
                    if (shopPresenter.EditShop(currentShop))
                    {
                        client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
                        return client.ExecuteWithRetry(request);
                    }
                }
            }
            // Without recovery, the caller receives the original cancel response, including any
            // expired-credential body.
            return response;
        }

        /// <summary>
        /// 电子面单信息获取
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, int shopId)
        {
            // Waybill get uses the same recovery path; the four copies have to be kept in step
            // when one of them changes.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            CainiaoWaybillIiGetResponse response = client.ExecuteWithRetry(request);
            if (response.Body.IndexOf("非法或过期的") >= 0)
            {
                Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter shopPresenter = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
                DbEntity.Sys_shop currentShop = GetShopById(shopId);
                if (currentShop != null)
                {
                    // A second get request is sent only after EditShop reports success.
                    if (shopPresenter.EditShop(currentShop))
                    {
                        client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
                        return client.ExecuteWithRetry(request);
                    }
                }
            }
            // Original get response returned when any recovery condition fails.
            return response;
        }

        /// <summary>
        /// 电子面单号更新接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiUpdateResponse CainiaoWaybillIiUpdate(CainiaoWaybillIiUpdateRequest request, int shopId)
        {
            // The update call has no phrase check, so an expired credential is reported to the
            // caller instead of causing a shop edit.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 菜鸟单信息获取
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiQueryByTradecodeResponse CainiaoWaybillIiQueryByTradecode(CainiaoWaybillIiQueryByTradecodeRequest request, int shopId)
        {
            // Query by trade code, sent once with the shop's client.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 菜鸟单信息获取
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiQueryByWaybillcodeResponse CainiaoWaybillIiQueryByWaybillcode(CainiaoWaybillIiQueryByWaybillcodeRequest request, int shopId)
        {
            // Query by waybill code, the counterpart of the trade-code query, with the same
            // pass-through handling.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 菜鸟单模板信息取得
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, int shopId)
        {
            // ISV template query by shop. A token-based overload below sends the same request
            // type.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取菜鸟电子面单列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, int shopId)
        {
            // Search is the fourth method with the recovery path, identical in its steps to
            // product, cancel and get.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            CainiaoWaybillIiSearchResponse response = client.ExecuteWithRetry(request);
            if (response.Body.IndexOf("非法或过期的") >= 0)
            {
                Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter shopPresenter = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
                DbEntity.Sys_shop currentShop = GetShopById(shopId);
                if (currentShop != null)
                {
                    // The search is resent only when the presenter's edit returns true.
                    if (shopPresenter.EditShop(currentShop))
                    {
                        client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
                        return client.ExecuteWithRetry(request);
                    }
                }
            }
            // Original search response returned when the phrase is absent or recovery is not
            // possible.
            return response;
        }

        /// <summary>
        /// 在线服务商-菜鸟打印机自定义模板列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, int shopId)
        {
            // Custom template list by shop, a plain pass-through.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 在线服务商-菜鸟打印机标准模板列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, int shopId)
        {
            // Standard template list by shop, a plain pass-through.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取菜鸟电子面单模板
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, int shopId)
        {
            // ISV resource query by shop, returned unchanged.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        #region 物流宝接口

        /// <summary>
        /// 获取物流宝货到付款的物流公司服务网点的网点地址是否可达
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, int shopId)
        {
            // Batch reachability check by shop. The method name's spelling differs from the
            // request type's, and callers reach it by this name.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 物流宝获取物流货到付款的物流公司是否可达
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
        {
            // Single reachability check by shop, a pass-through.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取物流宝支持的物流公司列表  
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId)
        {
            // Company list by shop, returned as the platform sends it.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 批量获取物流保支持的发货物流公司是否可达
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoReachableBatchjudgeResponse CainiaoReachableBatchjudge(CainiaoReachableBatchjudgeRequest request, int shopId)
        {
            // Cainiao batch reachability judgement by shop, sent once through ExecuteWithRetry.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 通过菜鸟订单ID获取物流详情的URL链接地址
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public CainiaoWaybillIiLogisticsdetailUrlGetResponse CainiaoWaybillIiLogisticsdetailUrlGet(CainiaoWaybillIiLogisticsdetailUrlGetRequest request, int shopId)
        {
            // Logistics detail URL query by shop. The URL is read by the caller from the response.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 电子面单取消
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, string token, string appkey)
        {
            // Overload for callers that hold a token and app key instead of a shop id.
            // GetTopShareClient receives both plus a fixed true flag, and no recovery is attempted
            // because there is no shop to edit.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 电子面单信息获取
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, string token, string appkey)
        {
            // Token-based get: the same request type as the shop overload, but without the phrase
            // check.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 菜鸟单模板信息取得
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request,
            string token, string appkey)
        {
            // Token-based ISV template query, using the same share-client call with true.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取菜鸟电子面单列表
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request,
            string token, string appkey)
        {
            // Token-based search has no recovery, unlike its shop-based overload.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }


        /// <summary>
        /// 在线服务商-菜鸟打印机自定义模板列表
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request,
            string token, string appkey)
        {
            // Token-based custom template list.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 在线服务商-菜鸟打印机标准模板列表
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request,
            string token, string appkey)
        {
            // Token-based standard template list.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取菜鸟电子面单模板
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request,
            string token, string appkey)
        {
            // Token-based ISV resource query.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 获取物流宝货到付款的物流公司服务网点的网点地址是否可达
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request,
            string token, string appkey)
        {
            // Token-based batch reachability check. Every token overload in this class passes true
            // as the third factory argument.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 物流宝获取物流货到付款的物流公司是否可达
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request,
            string token, string appkey)
        {
            // Token-based single reachability check.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 菜鸟打印机查询自定义面单列表
        /// </summary>
        /// <param name="request">请求实例</param>
        /// <param name="token">授权码</param>
        /// <param name="appkey">应用Key</param>
        /// <returns></returns>
        public CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request,
            string token, string appkey)
        {
            // Token-based template list, mirroring the shop-based
            // CainiaoCloudprintMystdtemplatesGet.
            var client = Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopShareClient(token, appkey, true);
            return client.ExecuteWithRetry(request);
        }
        #endregion
    }
}
