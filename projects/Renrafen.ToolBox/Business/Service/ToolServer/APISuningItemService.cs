using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    /// <summary>
    /// 苏宁商品接口服务：每个接口用网店的授权调用平台，授权失效时重取一次再调
    /// </summary>
    class APISuningItemService : IAPISuningItemService, IServiceBase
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

        public suning_api_sdk.BizResponse.CustomItemResponse.CategoryQueryResponse CategoryQuery(suning_api_sdk.BizRequest.CustomItemRequest.CategoryQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.CategoryQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.CategoryQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BrandQueryResponse BrandQuery(suning_api_sdk.BizRequest.CustomItemRequest.BrandQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BrandQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BrandQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookBrandQueryResponse BookBrandQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookBrandQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookBrandQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookBrandQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookSalescatalogQueryResponse BookSalescatalogQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookSalescatalogQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookSalescatalogQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookSalescatalogQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ProductQueryResponse ProductQuery(suning_api_sdk.BizRequest.CustomItemRequest.ProductQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ProductdetailQueryResponse ProductdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.ProductdetailQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductdetailQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductdetailQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookProductdetailQueryResponse BookProductdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookProductdetailQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookProductdetailQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookProductdetailQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemQueryResponse ItemQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemQueryResponse BookItemQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookItemQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemDetailQueryResponse ItemdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemDetailQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemDetailQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemDetailQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemdetailQueryResponse BookItemdetailQuery(suning_api_sdk.BizRequest.CustomItemRequest.BookItemdetailQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemdetailQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemdetailQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemparametersQueryResponse ItemparametersQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemparametersQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemparametersQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemparametersQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemAddResponse ItemAdd(suning_api_sdk.BizRequest.CustomItemRequest.ItemAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemAddResponse BookItemAdd(suning_api_sdk.BizRequest.CustomItemRequest.BookItemAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsAddResponse ItemcontentsAdd(suning_api_sdk.BizRequest.CustomItemRequest.ItemcontentsAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsAddResponse BookItemcontentsAdd(suning_api_sdk.BizRequest.CustomItemRequest.BookItemcontentsAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemsaleQueryResponse ItemsaleQuery(suning_api_sdk.BizRequest.CustomItemRequest.ItemsaleQueryRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemsaleQueryResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemsaleQueryResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsModifyResponse ItemcontentsModify(suning_api_sdk.BizRequest.CustomItemRequest.ItemcontentsModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemcontentsModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsModifyResponse BookItemcontentsModify(suning_api_sdk.BizRequest.CustomItemRequest.BookItemcontentsModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemcontentsModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ShelvesAddResponse ShelvesAdd(suning_api_sdk.BizRequest.CustomItemRequest.ShelvesAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ShelvesMoveResponse ShelvesMove(suning_api_sdk.BizRequest.CustomItemRequest.ShelvesMoveRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesMoveResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ShelvesMoveResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ChilditemAddResponse ChilditemAdd(suning_api_sdk.BizRequest.CustomItemRequest.ChilditemAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ChilditemAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ChilditemAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.PicDeleteResponse PicDelete(suning_api_sdk.BizRequest.CustomItemRequest.PicDeleteRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.PicDeleteResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.PicDeleteResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.PicAddResponse PicAdd(suning_api_sdk.BizRequest.CustomItemRequest.PicAddRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.PicAddResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.PicAddResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookProductGetResponse BookProductGet(suning_api_sdk.BizRequest.CustomItemRequest.BookProductGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookProductGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookProductGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemGetResponse ItemGet(suning_api_sdk.BizRequest.CustomItemRequest.ItemGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookItemGetResponse BookItemGet(suning_api_sdk.BizRequest.CustomItemRequest.BookItemGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookItemGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductModifyResponse BookMainproductModify(suning_api_sdk.BizRequest.CustomItemRequest.BookMainproductModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductGetResponse BookMainproductGet(suning_api_sdk.BizRequest.CustomItemRequest.BookMainproductGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.BookMainproductGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ItemDelorresResponse ItemDelorres(suning_api_sdk.BizRequest.CustomItemRequest.ItemDelorresRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemDelorresResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ItemDelorresResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.MainproductModifyResponse MainproductModify(suning_api_sdk.BizRequest.CustomItemRequest.MainproductModifyRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.MainproductModifyResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.MainproductModifyResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.MainproductGetResponse MainproductGet(suning_api_sdk.BizRequest.CustomItemRequest.MainproductGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.MainproductGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.MainproductGetResponse>(request);
                }
            }
            return response;
        }

        public suning_api_sdk.BizResponse.CustomItemResponse.ProductGetResponse ProductGet(suning_api_sdk.BizRequest.CustomItemRequest.ProductGetRequest request, int shopId)
        {
            var service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
            var response = service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductGetResponse>(request);
            if (response != null && response.respError != null && !string.IsNullOrEmpty(response.respError.error_code)
                && (response.respError.error_code.IndexOf("authority") >= 0 || response.respError.error_code.IndexOf("inexistence") >= 0))
            {
                var shop = GetShopById(shopId);
                if (shop != null && SuningTokenGetter.ReGetToken(shop))
                {
                    service = DefaultSuningClientExtendFactory.GetSuningClient(shopId);
                    return service.ExecuteWithRetry<suning_api_sdk.BizResponse.CustomItemResponse.ProductGetResponse>(request);
                }
            }
            return response;
        }
    }
}
