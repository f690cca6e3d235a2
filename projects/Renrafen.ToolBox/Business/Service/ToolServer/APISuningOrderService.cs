using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service.Cache;
using suning_api_sdk.BizRequest.CustomTransactionRequest;
using suning_api_sdk.BizResponse.CustomTransactionResponse;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    /// <summary>
    /// 苏宁订单接口服务：每个接口用网店的授权调用平台，授权失效时重取一次再调
    /// </summary>
    class APISuningOrderService : IAPISuningOrderService, IServiceBase
    {
        private static IShopSetDao _shopSetDao = null;

        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse LogisticsnewsQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticsnewsQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticsnewsQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.HistoryorderQueryResponse HistoryorderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.HistoryorderQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.HistoryorderQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.HistoryorderQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse OrderQuery(suning_api_sdk.BizRequest.CustomCustomRequest.OrderQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.OrderQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercodeQueryResponse OrdercodeQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdercodeQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercodeQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercodeQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse OrderGet(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse OrderGet(suning_api_sdk.BizRequest.CustomCustomRequest.orderGetGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.orderGetGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteModifyResponse OrdernoteModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdernoteModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteGetResponse OrdernoteGet(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdernoteGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdernoteGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryAddResponse OrderdeliveryAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse OrderdeliveryModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdeliveryModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdelayModifyResponse OrderdelayModify(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdelayModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdelayModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderdelayModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercountdownQueryResponse OrdercountdownQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdercountdownQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercountdownQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdercountdownQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyGetResponse LogisticcompanyGet(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticcompanyGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyQueryResponse LogisticcompanyQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.LogisticcompanyQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.LogisticcompanyQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.OrdQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrdQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse OrdQuery(suning_api_sdk.BizRequest.CustomCustomRequest.orderQueryQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCustomResponse.orderQueryQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.UnpaidorderQueryResponse UnpaidorderQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.UnpaidorderQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.UnpaidorderQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.UnpaidorderQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.OrderselfdistAddResponse OrderselfdistAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.OrderselfdistAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderselfdistAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.OrderselfdistAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleAddResponse ComphandleAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.ComphandleAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleGetResponse ComphandleGet(suning_api_sdk.BizRequest.CustomTransactionRequest.ComphandleGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComphandleGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintGetResponse ComplaintGet(suning_api_sdk.BizRequest.CustomTransactionRequest.ComplaintGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintQueryResponse ComplaintQuery(suning_api_sdk.BizRequest.CustomTransactionRequest.ComplaintQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.ComplaintQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomTransactionResponse.SeaOrderDeliveryAddResponse SeaOrderDeliveryAdd(suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.SeaOrderDeliveryAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomTransactionResponse.SeaOrderDeliveryAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomCommonResponse.DecryptGetResponse DecryptGet(suning_api_sdk.BizRequest.CustomCommonRequest.DecryptGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCommonResponse.DecryptGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCommonResponse.DecryptGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomCommonResponse.EncryptGetResponse EncryptGet(suning_api_sdk.BizRequest.CustomCommonRequest.EncryptGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCommonResponse.EncryptGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomCommonResponse.EncryptGetResponse>(request);
                }
            }
            return response;
        }
    }
}
