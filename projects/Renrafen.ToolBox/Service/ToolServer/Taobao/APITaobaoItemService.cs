//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
//本系统接口

using log4net;

using Top.Api.Request;

using Top.Api.Response;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// Each method asks DefaultTopClientExtendFactory for a client bound to the shop and returns
    /// the ExecuteWithRetry result unchanged. Nothing is caught here, so factory or call exceptions
    /// reach the caller, and callers read any error fields on the returned response themselves.
    /// </summary>
    class APITaobaoItemService:IAPITaobaoItemService, IServiceBase
    {

        /// <summary>
        /// 商品上架
        /// </summary>
        /// <param name="request"></param>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId)
        {
            // A new client is requested from the factory on every call; this service caches none.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            // The request is sent as built by the caller; this method adds no fields to it.
            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 商品下架
        /// </summary>
        /// <param name="request"></param>
        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            // Same one-argument client as Listing; only the request type differs.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 商品删除
        /// </summary>
        /// <param name="request"></param>
        public ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId)
        {
            // Unlike the other item calls, deletion passes true for both flags that Update takes
            // from its needR2Right and needW2Right parameters.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId, true, true);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品添加
        /// </summary>
        /// <param name="request"></param>
        public ItemAddResponse Add(ItemAddRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品更新
        /// </summary>
        /// <param name="request"></param>
        public ItemUpdateResponse Update(ItemUpdateRequest request, int shopId, bool needR2Right, bool needW2Right)
        {
            // Both flags are forwarded as given, so each caller chooses them per update, whereas
            // Delete always passes true for both.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId, needR2Right, needW2Right);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 图片上传
        /// </summary>
        /// <param name="request"></param>
        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId)
        {
            // Uploads use the five-argument overload with only the last flag true; UploadPropImg
            // and the picture service's UploadPicture pass the same values.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId, false, false, false, true);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 自定义属性值图片上传
        /// </summary>
        /// <param name="request"></param>
        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            // Same flag set as UploadImg.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId, false, false, false, true);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品图片删除
        /// </summary>
        /// <param name="request"></param>
        public ItemImgDeleteResponse DeleteImg(ItemImgDeleteRequest request, int shopId)
        {
            // Image deletion uses the one-argument overload, not the flag set of the uploads.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 商品自定义属性值图片删除
        /// </summary>
        /// <param name="request"></param>
        public ItemPropimgDeleteResponse DeletePropImg(ItemPropimgDeleteRequest request, int shopId)
        {
            // Same one-argument client as DeleteImg.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 查询库存商品列表
        /// </summary>
        /// <param name="request"></param>
        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId)
        {
            // Paging, filters and field selection travel inside the request, which is passed
            // through as is.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 获取当前用户的出售中的商品
        /// </summary>
        /// <param name="request"></param>
        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId)
        {
            // Same pass-through as GetInventoryItemList; only the request and response types
            // differ.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 查看商品SKU列表
        /// </summary>
        /// <param name="request"></param>
        public ItemSkusGetResponse GetOnsaleSkusItemList(ItemSkusGetRequest request, int shopId)
        {
            // SKU listing uses the same one-argument client as the other queries.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品SKU删除
        /// </summary>
        /// <param name="request"></param>
        public ItemSkuDeleteResponse DeleteItemSku(ItemSkuDeleteRequest request, int shopId)
        {
            // Unlike Delete for whole items, SKU deletion uses the one-argument overload with no
            // flags.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 天猫商店匹配属性发布商品
        /// </summary>
        /// <param name="request"></param>
        public TmallItemSchemaAddResponse TmallItemSchemaAdd(TmallItemSchemaAddRequest request, int shopId)
        {

            // This and each following Tmall schema method use the one-argument client and pass the
            // request straight through.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 获取用户类目商品上传模板
        /// </summary>
        /// <param name="request"></param>
        public TmallItemAddSchemaGetResponse TmallItemAddSchemaGet(TmallItemAddSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 获取商品库商品添加模板
        /// </summary>
        /// <param name="request"></param>
        public TmallProductAddSchemaGetResponse TmallProductAddSchemaGet(TmallProductAddSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品库商品匹配类目属性
        /// </summary>
        /// <param name="request"></param>
        public TmallProductMatchSchemaGetResponse TmallProductMatchSchemaGet(TmallProductMatchSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }



        /// <summary>
        /// 天猫商品schema匹配
        /// </summary>
        /// <param name="request"></param>
        public TmallProductSchemaMatchResponse TmallProductSchemaMatch(TmallProductSchemaMatchRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 天猫商品schema添加
        /// </summary>
        /// <param name="request"></param>
        public TmallProductSchemaAddResponse TmallProductSchemaAdd(TmallProductSchemaAddRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 商品库商品更新模板
        /// </summary>
        /// <param name="request"></param>
        public TmallProductUpdateSchemaGetResponse TmallProductUpdateSchemaGet(TmallProductUpdateSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }



        /// <summary>
        /// 商品库商品schema更新
        /// </summary>
        /// <param name="request"></param>
        public TmallProductSchemaUpdateResponse TmallProductSchemaUpdate(TmallProductSchemaUpdateRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 天猫店商品schema更新
        /// </summary>
        /// <param name="request"></param>
        public TmallItemSchemaUpdateResponse TmallItemSchemaUpdate(TmallItemSchemaUpdateRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 获取天猫商品的更新模板
        /// </summary>
        /// <param name="request"></param>
        public TmallItemUpdateSchemaGetResponse TmallItemUpdateSchemaGet(TmallItemUpdateSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }



        /// <summary>
        /// 获取商品库商品模板
        /// </summary>
        /// <param name="request"></param>
        public TmallProductSchemaGetResponse TmallProductSchemaGet(TmallProductSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 获取天猫商品增量更新模板
        /// </summary>
        /// <param name="request"></param>
        public TmallItemIncrementUpdateSchemaGetResponse TmallItemIncrementUpdateSchemaGet(TmallItemIncrementUpdateSchemaGetRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 天猫update增量修改
        /// </summary>
        /// <param name="request"></param>
        public TmallItemSchemaIncrementUpdateResponse TmallItemSchemaIncrementUpdate(TmallItemSchemaIncrementUpdateRequest request, int shopId)
        {

            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// Counterpart of TmallItemIncrementUpdateSchemaGet built on the non-Tmall Item request and
        /// response types, with the same one-argument client.
        /// </summary>
        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// Counterpart of TmallItemSchemaIncrementUpdate on the non-Tmall Item types.
        /// </summary>
        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return client.ExecuteWithRetry(request);
        }


        #region 店铺相关接口
        /// <summary>
        /// 查看卖家店铺信息
        /// </summary>
        /// <param name="request"></param>
        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId)
        {
            // Shop lookups use the same one-argument client as the item calls.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 查看卖家店铺商品列表
        /// </summary>
        /// <param name="request"></param>
        public ItemsSellerListGetResponse ItemSellerListGet(ItemsSellerListGetRequest request, int shopId)
        {
            // Same pass-through as ItemSellerGet, returning the list response unchanged.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);
        }
        #endregion
    }
}
