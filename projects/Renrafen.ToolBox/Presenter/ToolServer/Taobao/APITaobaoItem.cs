/*
 * Fronts the Taobao and Tmall item calls of IAPITaobaoItem, forwarding each request and shop id to
 * the injected IAPITaobaoItemService. Six calls first look up the shop's app key through
 * Service.Cache.TaobaoAppInfo.GetTBAppKey: item add, the inventory and on-sale lists, the Tmall
 * item-add schema fetch, and the single and batch seller item reads. When that key equals either
 * of two listed key strings, they return a locally built error response instead of calling the
 * service. Every other call is a plain pass-through, and the class keeps no state besides the
 * service reference.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoItem:IAPITaobaoItem
    {
        /// <summary>
        /// Set once in the constructor and used by every method. Nothing here checks it for null,
        /// so a null argument only surfaces when a method runs.
        /// </summary>
        private IAPITaobaoItemService _aPITaobaoItemService = null;

        public APITaobaoItem(IAPITaobaoItemService aPITaobaoItemService)
        {
            _aPITaobaoItemService = aPITaobaoItemService;
        }


        /// <summary>
        /// 淘宝API上架方法
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateListingResponse Listing(Top.Api.Request.ItemUpdateListingRequest request, int shopId)
        {
            // Listing and Delisting go straight to the service with no app-key check, so a shop
            // with a listed key can still list and delist items.
            return _aPITaobaoItemService.Listing(request, shopId);
        }

        /// <summary>
        /// 淘宝API下架方法
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            // Runs the same path as Listing. Only the response type differs, and nothing in the
            // request is inspected or altered here.
            return _aPITaobaoItemService.Delisting(request, shopId);
        }

        /// <summary>
        /// 淘宝API删除方法
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId)
        {
            // Deleting an item is forwarded without the app-key check that Add performs.
            return _aPITaobaoItemService.Delete(request, shopId);
        }


        /// <summary>
        /// 淘宝API添加方法
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemAddResponse Add(Top.Api.Request.ItemAddRequest request, int shopId)
        {
            // Both comparisons call GetTBAppKey with the same shopId. C# string == is an ordinal,
            // case-sensitive comparison, so a key that differs only in letter case, or a null key,
            // does not match, and the request goes on to the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                // The blocked path builds the response locally, with ErrCode "00" and an ErrMsg
                // saying the current app key lacks permission. The service is never called, so
                // callers must read ErrCode and ErrMsg rather than wait for an exception.
                return new ItemAddResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.Add(request, shopId);
            }
        }

        /// <summary>
        /// 淘宝API更新方法
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemUpdateResponse Update(ItemUpdateRequest request, int shopId, bool needR2Right, bool needW2Right)
        {
            // Update is the only call here with extra flags. needR2Right and needW2Right are
            // passed along untouched, and this layer does not read them.
            return _aPITaobaoItemService.Update(request, shopId, needR2Right, needW2Right);
        }



        /// <summary>
        /// 淘宝API商品图片上传
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId)
        {
            // Image upload and deletion, and the property-image pair below, have no app-key check
            // and return the service result as it is.
            return _aPITaobaoItemService.UploadImg(request, shopId);

        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemImgDeleteResponse DeleteImg(ItemImgDeleteRequest request, int shopId)
        {
            return _aPITaobaoItemService.DeleteImg(request, shopId);
           
        }


        /// <summary>
        /// 删除属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemPropimgDeleteResponse DeletePropImg(ItemPropimgDeleteRequest request, int shopId)
        {
            return _aPITaobaoItemService.DeletePropImg(request, shopId);
            
        }

        /// <summary>
        /// 上传属性图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            return _aPITaobaoItemService.UploadPropImg(request, shopId);
            
        }

        
        /// <summary>
        /// 获取库存中的商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId)
        {
            // The inventory list is gated like Add. A listed app key yields an
            // ItemsInventoryGetResponse carrying ErrCode "00" and the permission message, and the
            // service is skipped. Any other key, null included, falls through to the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new ItemsInventoryGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.GetInventoryItemList(request, shopId);
            }
        }

        /// <summary>
        /// 获取出售中的商品列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId)
        {
            // The on-sale list uses the same gate, so a shop with a listed key gets an error
            // response here while the SKU lookup below still reaches the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new ItemsOnsaleGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.GetOnsaleItemList(request, shopId);
            }
        }

        /// <summary>
        /// 获取指定商品的sku列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemSkusGetResponse GetOnsaleSkusItemList(ItemSkusGetRequest request, int shopId)
        {
            // Fetches the SKUs of a given item without the gate, so it can succeed for a shop
            // whose on-sale list call was refused.
            return _aPITaobaoItemService.GetOnsaleSkusItemList(request, shopId);
        }

        /// <summary>
        /// 淘宝API删除方法(删除商品sku)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ItemSkuDeleteResponse DeleteItemSku(ItemSkuDeleteRequest request, int shopId)
        {
            // SKU deletion is forwarded unchanged, and the response is whatever the service
            // returns for this shop id.
            return _aPITaobaoItemService.DeleteItemSku(request, shopId);
        }


        /// <summary>
        /// 发布天猫新商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemSchemaAddResponse TmallItemSchemaAdd(TmallItemSchemaAddRequest request, int shopId)
        {
            // Publishing a new Tmall item is not gated, although fetching its add schema in
            // TmallItemAddSchemaGet is.
            return _aPITaobaoItemService.TmallItemSchemaAdd(request, shopId);
        }


        /// <summary>
        /// 获取天猫商品发布的schema
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemAddSchemaGetResponse TmallItemAddSchemaGet(TmallItemAddSchemaGetRequest request, int shopId)
        {
            // Of all the Tmall schema calls, only this add-schema fetch carries the app-key gate.
            // The product and update schema calls below go straight to the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TmallItemAddSchemaGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.TmallItemAddSchemaGet(request, shopId);
            }
        }

        /// <summary>
        /// 获取天猫产品发布的schema
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductAddSchemaGetResponse TmallProductAddSchemaGet(TmallProductAddSchemaGetRequest request, int shopId)
        {
            // The Tmall product calls (schema fetch, matching, adding, updating) are each plain
            // forwards with no key check.
            return _aPITaobaoItemService.TmallProductAddSchemaGet(request, shopId);
        }


        /// <summary>
        /// 获取天猫产品匹配的schema
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductMatchSchemaGetResponse TmallProductMatchSchemaGet(TmallProductMatchSchemaGetRequest request, int shopId)
        {
            // Returns the matching schema from the service; this layer neither reads nor caches
            // it.
            return _aPITaobaoItemService.TmallProductMatchSchemaGet(request, shopId);
        }

        /// <summary>
        /// 匹配天猫产品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductSchemaMatchResponse TmallProductSchemaMatch(TmallProductSchemaMatchRequest request, int shopId)
        {
            // The match request is passed through unchanged, and the caller receives the same
            // object the service returned.
            return _aPITaobaoItemService.TmallProductSchemaMatch(request, shopId);
        }

        /// <summary>
        /// 发布天猫产品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductSchemaAddResponse TmallProductSchemaAdd(TmallProductSchemaAddRequest request, int shopId)
        {
            // Adding a product goes through without the gate that Add applies to items.
            return _aPITaobaoItemService.TmallProductSchemaAdd(request, shopId);
        }


        /// <summary>
        /// 获取天猫产品更新的schema
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductUpdateSchemaGetResponse TmallProductUpdateSchemaGet(TmallProductUpdateSchemaGetRequest request, int shopId)
        {
            // This update-schema fetch and the update in TmallProductSchemaUpdate follow the same
            // shop-id path, and neither one is gated.
            return _aPITaobaoItemService.TmallProductUpdateSchemaGet(request, shopId);
        }

        /// <summary>
        /// 更新天猫产品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductSchemaUpdateResponse TmallProductSchemaUpdate(TmallProductSchemaUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.TmallProductSchemaUpdate(request, shopId);
        }

        /// <summary>
        /// 全量更新天猫宝贝信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemSchemaUpdateResponse TmallItemSchemaUpdate(TmallItemSchemaUpdateRequest request, int shopId)
        {
            // The full Tmall item update forwards the whole request. Incremental changes go
            // through TmallItemSchemaIncrementUpdate below instead.
            return _aPITaobaoItemService.TmallItemSchemaUpdate(request, shopId);
        }

        /// <summary>
        /// 天猫商品更新时获取schema配置接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemUpdateSchemaGetResponse TmallItemUpdateSchemaGet(TmallItemUpdateSchemaGetRequest request, int shopId)
        {
            // Fetches the item update schema without the gate, unlike the add-schema fetch above.
            return _aPITaobaoItemService.TmallItemUpdateSchemaGet(request, shopId);
        }


        /// <summary>
        /// 获取天猫产品的schema
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallProductSchemaGetResponse TmallProductSchemaGet(TmallProductSchemaGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.TmallProductSchemaGet(request, shopId);
        }

        /// <summary>
        /// 天猫宝贝增量字段更新schema获取
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemIncrementUpdateSchemaGetResponse TmallItemIncrementUpdateSchemaGet(TmallItemIncrementUpdateSchemaGetRequest request, int shopId)
        {
            // The Tmall incremental schema fetch and its update are both forwarded without checks;
            // the two methods without the Tmall prefix follow.
            return _aPITaobaoItemService.TmallItemIncrementUpdateSchemaGet(request, shopId);
        }

        /// <summary>
        /// 天猫宝贝增量字段更新
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmallItemSchemaIncrementUpdateResponse TmallItemSchemaIncrementUpdate(TmallItemSchemaIncrementUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.TmallItemSchemaIncrementUpdate(request, shopId);
        }

        /// <summary>
        /// Has no summary and, like the Tmall incremental calls, no key check; request and shop id
        /// go to the service as given.
        /// </summary>
        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.ItemIncrementUpdateSchemaGet(request, shopId);
        }

        /// <summary>
        /// Applies an incremental item schema update through the service, forwarding the request
        /// and shop id unchanged.
        /// </summary>
        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.ItemSchemaIncrementUpdate(request, shopId);
        }
        
        /// <summary>
        /// 获取单个商品的详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId)
        {
            // The single seller item read is gated. A listed key returns an ItemSellerGetResponse
            // with ErrCode "00" and the permission message; any other key lets the service fetch
            // the details.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new ItemSellerGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.ItemSellerGet(request, shopId);
            }
        }


        /// <summary>
        /// 批量获取商品的详细信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public ItemsSellerListGetResponse ItemSellerListGet(ItemsSellerListGetRequest request, int shopId)
        {
            // The batch read repeats the same gate. For a listed key, both single and batch item
            // reads are refused, while Update and most schema calls still go through.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new ItemsSellerListGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoItemService.ItemSellerListGet(request, shopId);
            }
        }
    }
}
