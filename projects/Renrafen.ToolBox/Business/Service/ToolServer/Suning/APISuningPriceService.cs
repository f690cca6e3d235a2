/*
 * Wraps two Suning price calls, update and get, so each runs through a retrying client built for
 * the shop and recovers once from authorization-type errors. On such an error, each method loads
 * the shop and asks SuningTokenGetter.ReGetToken for a new token. If that succeeds, it builds a
 * fresh client and sends the same request again.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk;
using suning_api_sdk.BizRequest.CustomPriceRequest;
using suning_api_sdk.BizResponse;
using suning_api_sdk.BizResponse.CustomPriceResponse;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
	class APISuningPriceService : IAPISuningPriceService, IServiceBase
	{
		/// <summary>
		/// Shared by every instance; stays null until GetShopById first needs it.
		/// </summary>
		static IShopSetDao _shopSetDao = null;

		/// <summary>
		/// 价格修改
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public PriceUpdateResponse PriceUpdate(PriceUpdateRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<PriceUpdateResponse>(request);
			// IndexOf is a case-sensitive match here, so "Authority" would not trigger the
			// refresh; a null response, left when the client's retries ran out, skips this branch
			// and is returned as null.
			if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
				&& (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
			{
				var shop = GetShopById(shopId);
				if (shop != null && SuningTokenGetter.ReGetToken(shop))
				{
					// A new client is built because the old one still holds the old token; the
					// second call's result is returned even if it fails again, so there is at most
					// one refresh per call.
					service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
					return service.ExecuteWithRetry(request);
				}
			}
			return response;
		}

		/// <summary>
		/// 价格获取
		/// </summary>
		/// <param name="request"></param>
		/// <param name="shopId"></param>
		/// <returns></returns>
		public PriceGetResponse PriceGet(PriceGetRequest request, int shopId)
		{
			var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
			var response = service.ExecuteWithRetry<PriceGetResponse>(request);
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

		private static Sys_shop GetShopById(int shopId)
		{
			if (_shopSetDao == null)
				_shopSetDao = ObjectGetter.GetDao<IShopSetDao>();

			return _shopSetDao.GetShopById(shopId);
		}
	}
}
