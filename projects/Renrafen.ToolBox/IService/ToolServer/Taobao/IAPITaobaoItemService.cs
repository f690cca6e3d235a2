/*
 * Declares item calls over Top.Api request and response types, and every member takes a request
 * plus an int shopId. It covers the item lifecycle: single and batch reads, listing and delisting,
 * add, update and delete. It also covers main and property image upload and removal, inventory and
 * on-sale lists, and SKU reads and deletion. The schema members pair by name: a SchemaGet call
 * fetches a schema, and the matching Add, Update, Match or IncrementUpdate call submits it. For
 * example, TmallItemAddSchemaGet pairs with TmallItemSchemaAdd. It also imports
 * Renrafen.ToolBox.Tool.Entity.Api.Taobao.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.Entity.Api.Taobao;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// Update is the only member with extra parameters: two bools, needR2Right and needW2Right,
    /// after the shopId. Their effect is decided by the implementing class, so each caller must
    /// pass both explicitly. The interface is internal and also requires the members of
    /// IServiceBase.
    /// </summary>
    interface IAPITaobaoItemService : IServiceBase
    {
        /// <summary>
        /// 获取单个商品及其详细信息
        /// </summary>
        ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId);

        /// <summary>
        /// 批量获取商品及其详细信息
        /// </summary>
        ItemsSellerListGetResponse ItemSellerListGet(ItemsSellerListGetRequest request, int shopId);
        /// <summary>
        /// 商品上架
        /// </summary>
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        /// <summary>
        /// 商品下架
        /// </summary>
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 删除商品
        /// </summary>
        ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId);
      
        /// <summary>
        /// 发布商品
        /// </summary>
        ItemAddResponse Add(ItemAddRequest request, int shopId);

        /// <summary>
        /// 更新商品
        /// </summary>
        ItemUpdateResponse Update(ItemUpdateRequest request, int shopId, bool needR2Right, bool needW2Right);

        /// <summary>
        /// 商品图片上传接口
        /// </summary>
        ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId);

        /// <summary>
        /// 商品图片删除接口
        /// </summary>
        ItemImgDeleteResponse DeleteImg(ItemImgDeleteRequest request, int shopId);

        /// <summary>
        /// 商品属性图片删除
        /// </summary>
        ItemPropimgDeleteResponse DeletePropImg(ItemPropimgDeleteRequest request, int shopId);

        /// <summary>
        /// 商品属性图片上传
        /// </summary>
        ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId);

        /// <summary>
        /// 批量获取当前会话用户仓库中的商品列表
        /// </summary>
        ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId);

        /// <summary>
        /// 批量获取当前会话用户出售中的商品列表
        /// </summary>
        ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId);

        /// <summary>
        /// 批量返回指定商品的sku的信息
        /// </summary>
        ItemSkusGetResponse GetOnsaleSkusItemList(ItemSkusGetRequest request, int shopId);

        /// <summary>
        /// 删除商品上的某个sku
        /// </summary>
        ItemSkuDeleteResponse DeleteItemSku(ItemSkuDeleteRequest request, int shopId);

        /// <summary>
        /// 发布商品schema商品上传
        /// </summary>
        TmallItemSchemaAddResponse TmallItemSchemaAdd(TmallItemSchemaAddRequest request, int shopId);

        /// <summary>
        /// 新增商品添加schema获取
        /// </summary>
        TmallItemAddSchemaGetResponse TmallItemAddSchemaGet(TmallItemAddSchemaGetRequest request, int shopId);

        /// <summary>
        /// 新增商品添加属性关联schema获取
        /// </summary>
        TmallProductAddSchemaGetResponse TmallProductAddSchemaGet(TmallProductAddSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品属性值匹配的schema获取
        /// </summary>
        TmallProductMatchSchemaGetResponse TmallProductMatchSchemaGet(TmallProductMatchSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫后台已有属性值匹配schema
        /// </summary>
        TmallProductSchemaMatchResponse TmallProductSchemaMatch(TmallProductSchemaMatchRequest request, int shopId);

        /// <summary>
        /// 商家后台无匹配新增属性提交api
        /// </summary>
        TmallProductSchemaAddResponse TmallProductSchemaAdd(TmallProductSchemaAddRequest request, int shopId);

        /// <summary>
        /// 新增更新属性关联schema获取
        /// </summary>
        TmallProductUpdateSchemaGetResponse TmallProductUpdateSchemaGet(TmallProductUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// 提交schema更新属性关联到天猫
        /// </summary>
        TmallProductSchemaUpdateResponse TmallProductSchemaUpdate(TmallProductSchemaUpdateRequest request, int shopId);

        /// <summary>
        /// 提交schema商品更新到天猫
        /// </summary>
        TmallItemSchemaUpdateResponse TmallItemSchemaUpdate(TmallItemSchemaUpdateRequest request, int shopId);

        /// <summary>
        /// 新增更新商品schema获取
        /// </summary>
        TmallItemUpdateSchemaGetResponse TmallItemUpdateSchemaGet(TmallItemUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// 新增商品更新属性schema获取
        /// </summary>
        TmallProductSchemaGetResponse TmallProductSchemaGet(TmallProductSchemaGetRequest request, int shopId);

        /// <summary>
        /// Fetches the schema for an incremental update of a Tmall item. By name, it pairs with
        /// TmallItemSchemaIncrementUpdate just below, which submits the increment.
        /// </summary>
        TmallItemIncrementUpdateSchemaGetResponse TmallItemIncrementUpdateSchemaGet(TmallItemIncrementUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// SCHEMA新增商品增量更新接口
        /// </summary>
        TmallItemSchemaIncrementUpdateResponse TmallItemSchemaIncrementUpdate(TmallItemSchemaIncrementUpdateRequest request, int shopId);
        /// <summary>
        /// This is the same get-then-submit pair as the two Tmall increment members above, but its
        /// types lack the Tmall prefix. It fetches the schema that ItemSchemaIncrementUpdate then
        /// sends back.
        /// </summary>
        ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId);
        /// <summary>
        /// Submits the incremental update built from the schema that ItemIncrementUpdateSchemaGet
        /// fetched. Like every member here, it takes the shop's id with the request.
        /// </summary>
        ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId);
    }
}
