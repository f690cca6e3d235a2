/*
 * Exposes Suning shop-category, category-item and merchant-info calls that all follow one pattern.
 * Each call builds a client for the shop, sends the request with transport retries, and checks the
 * error code. On an authorization-type error it refreshes the shop's token and sends once more.
 * The shop lookup goes through a DAO fetched lazily into a static field shared by every instance.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk;
using suning_api_sdk.BizRequest.CustomShopRequest;
using suning_api_sdk.BizResponse;
using suning_api_sdk.BizResponse.CustomShopResponse;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
	class APISuningShopService : IAPISuningShopService, IServiceBase
	{
		/// <summary>
		/// One DAO reference serves all instances; GetShopById fills it on first use.
		/// </summary>
		static IShopSetDao _shopSetDao = null;

		/// <summary>
		/// 店铺分类添加
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryAddResponse ShopcategoryAdd(ShopcategoryAddRequest request, int shopId)
		{
			// The factory looks the shop up by id to pick the app key and, outside test mode, the
			// token; a shopId with no shop row fails there before any request is sent.
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryAddResponse>(request);
			// Only an error_code containing "authority" or "inexistence" triggers the token
			// refresh; any other error goes straight back to the caller, and so does a null
			// response after the client's retries ran out.
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					// For an add call the repeat sends the same request object again, and its
					// result replaces the first error response whatever it contains.
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 店铺分类查询
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryQueryResponse ShopcategoryQuery(ShopcategoryQueryRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryQueryResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				// The shop is read here independently of the factory, which loads it on its own
				// when building the client.
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					// Rebuilding the client makes the factory read the shop's token anew; reusing
					// the old client would resend the token that was just rejected.
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 店铺分类项查询
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryitemQueryResponse ShopcategoryitemQuery(ShopcategoryitemQueryRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryitemQueryResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				// When ReGetToken returns false or the shop is missing, no second call is made and
				// the first error response is returned.
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 店铺分类项添加
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryitemAddResponse ShopcategoryitemAdd(ShopcategoryitemAddRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryitemAddResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				// Example: the first call returns an error_code containing "authority", ReGetToken
				// succeeds and the second call succeeds, so the caller sees only the success; if
				// ReGetToken fails, the caller sees the authority error.
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 店铺分类修改
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryModifyResponse ShopcategoryModify(ShopcategoryModifyRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryModifyResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				// The transport retries inside ExecuteWithRetry are separate from this step, so
				// with the default RetryTimes of 3 each of the two sends can itself make up to
				// four attempts.
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 商家信息修改
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopinfoModifyResponse ShopinfoModify(ShopinfoModifyRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopinfoModifyResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 商家信息获取
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopinfoGetResponse ShopinfoGet(ShopinfoGetRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopinfoGetResponse>(request);
			// respError is checked before error_code, so a successful response with no error
			// object passes through untouched.
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 店铺分类项删除
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public ShopcategoryitemDeleteResponse ShopcategoryitemDelete(ShopcategoryitemDeleteRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<ShopcategoryitemDeleteResponse>(request);
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					// A delete repeated after a refresh is returned as is; the caller sees only
					// the second attempt's outcome.
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// Fetches the DAO through ObjectGetter on the first call and reuses it afterward; callers
		/// check the returned shop for null.
		/// </summary>
		private static Sys_shop GetShopById(int shopId)
		{
			if (_shopSetDao == null)
				_shopSetDao = ObjectGetter.GetDao<IShopSetDao>();

			return _shopSetDao.GetShopById(shopId);
		}
	}
}
