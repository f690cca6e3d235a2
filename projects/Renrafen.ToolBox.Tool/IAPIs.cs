using System.Collections.Generic;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Yp.Request;
using Open.Yp.Response;
using Renrafen.ToolBox.Tool.SysAPI;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 拍拍API接口
    /// </summary>
    public interface IAPIPaipai
    {
        /// <summary>
        /// 商品相关
        /// </summary>
        IAPIPaipaiItem Item { get; set; }
        /// <summary>
        /// 订单相关
        /// </summary>
        IAPIPaipaiDeal Deal { get; set; }
        /// <summary>
        /// 相册相关
        /// </summary>
        IAPIPaipaiPicture Picture { get; set; }
        /// <summary>
        /// 评价相关
        /// </summary>
        IAPIPaipaiEvaluation Evaluation { get; set; }
        /// <summary>
        /// 店铺相关
        /// </summary>
        IAPIPaipaiShop Shop { get; set; }
        /// <summary>
        /// SPU相关
        /// </summary>
        IAPIPaipaiSpu Spu { get; set; }
        /// <summary>
        /// 用户相关
        /// </summary>
        IAPIPaipaiUser User { get; set; }
    }

    /// <summary>
    /// 淘宝API商品接口
    /// </summary>
    public interface IAPITaobaoItem
    {
        /// <summary>
        /// 获取单个宝贝信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId);

        /// <summary>
        /// 批量获取宝贝信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemsSellerListGetResponse ItemSellerListGet(ItemsSellerListGetRequest request, int shopId);


        /// <summary>
        /// 宝贝上架
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        /// <summary>
        /// 宝贝下架
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 宝贝删除
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId);

        /// <summary>
        /// 添加宝贝
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemAddResponse Add(ItemAddRequest request, int shopId);

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <param name="needR2Right">是否需要R2权限</param>
        /// <param name="needW2Right">是否需要W2权限</param>
        /// <returns>结果</returns>
        ItemUpdateResponse Update(ItemUpdateRequest request, int shopId, bool needR2Right, bool needW2Right);

        /// <summary>
        /// 上传宝贝图片
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId);

        /// <summary>
        /// 删除宝贝图片
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemImgDeleteResponse DeleteImg(ItemImgDeleteRequest request, int shopId);

        /// <summary>
        /// 上传一条属性图片
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId);

        /// <summary>
        /// 删除属性图片
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemPropimgDeleteResponse DeletePropImg(ItemPropimgDeleteRequest request, int shopId);

        /// <summary>
        /// 获取库存中宝贝列表
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId);

        /// <summary>
        /// 获取在出售中宝贝列表
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId);

        /// <summary>
        /// 获取宝贝所有SKU信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemSkusGetResponse GetOnsaleSkusItemList(ItemSkusGetRequest request, int shopId);

        /// <summary>
        /// 删除宝贝SKU
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        ItemSkuDeleteResponse DeleteItemSku(ItemSkuDeleteRequest request, int shopId);

        /// <summary>
        /// 天猫商品添加
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallItemSchemaAddResponse TmallItemSchemaAdd(TmallItemSchemaAddRequest request, int shopId);

        /// <summary>
        /// 获取添加新宝贝的schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallItemAddSchemaGetResponse TmallItemAddSchemaGet(TmallItemAddSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品资料库获取schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductAddSchemaGetResponse TmallProductAddSchemaGet(TmallProductAddSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品库商品匹配Schema获取
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductMatchSchemaGetResponse TmallProductMatchSchemaGet(TmallProductMatchSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品库商品匹配
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductSchemaMatchResponse TmallProductSchemaMatch(TmallProductSchemaMatchRequest request, int shopId);

        /// <summary>
        /// 天猫商品库发布商品
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductSchemaAddResponse TmallProductSchemaAdd(TmallProductSchemaAddRequest request, int shopId);

        /// <summary>
        /// 获取天猫产品更新schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductUpdateSchemaGetResponse TmallProductUpdateSchemaGet(TmallProductUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品库信息修改
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductSchemaUpdateResponse TmallProductSchemaUpdate(TmallProductSchemaUpdateRequest request, int shopId);

        /// <summary>
        /// 天猫商品全量更新
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallItemSchemaUpdateResponse TmallItemSchemaUpdate(TmallItemSchemaUpdateRequest request, int shopId);

        /// <summary>
        /// 获取天猫商品更新schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">商店ID</param>
        /// <returns>结果</returns>
        TmallItemUpdateSchemaGetResponse TmallItemUpdateSchemaGet(TmallItemUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// 获取天猫产品schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallProductSchemaGetResponse TmallProductSchemaGet(TmallProductSchemaGetRequest request, int shopId);

        /// <summary>
        /// 获取天猫商品增量更新schema
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallItemIncrementUpdateSchemaGetResponse TmallItemIncrementUpdateSchemaGet(TmallItemIncrementUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// 天猫商品增量更新
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmallItemSchemaIncrementUpdateResponse TmallItemSchemaIncrementUpdate(TmallItemSchemaIncrementUpdateRequest request, int shopId);
        ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId);
        ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId);

    }

    /// <summary>
    /// 淘宝API物流接口
    /// </summary>
    public interface IAPITaobaoWuliu
    {
        /// <summary>
        /// 收货地址可达性校验
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId);

        /// <summary>
        /// 获取物流订单内容
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId);

        /// <summary>
        /// 取消单个物流服务订单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId);

        /// <summary>
        /// 查询运费模版
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId);

        /// <summary>
        /// 新增运费模板
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId);

    }

    /// <summary>
    /// 淘宝API物流管理单据新接口
    /// </summary>
    public partial interface IAPITaobaoWuliuNew
    {
        /// <summary>
        /// 取消物流管理系统面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillICancelResponse WlbWaybillICancel(WlbWaybillICancelRequest request, int shopId);

        /// <summary>
        /// 打印面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIPrintResponse WlbWaybillIPrint(WlbWaybillIPrintRequest request, int shopId);

        /// <summary>
        /// 查询面单明细
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIQuerydetailResponse WlbWaybillIQuerydetail(WlbWaybillIQuerydetailRequest request, int shopId);

        /// <summary>
        /// 更新物流管理系统面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIFullupdateResponse WlbWaybillIFullUpdate(WlbWaybillIFullupdateRequest request, int shopId);

        /// <summary>
        /// 获取物流管理系统面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIGetResponse WlbWaybillIGet(WlbWaybillIGetRequest request, int shopId);

        /// <summary>
        /// 查询用户自己面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillISearchResponse WlbWaybillISearch(WlbWaybillISearchRequest request, int shopId);

        /// <summary>
        /// 获取电子面单所属物流服务
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        WlbWaybillIProductResponse WlbWaybillIProduct(WlbWaybillIProductRequest request, int shopId);

        /// <summary>
        /// 查询物流公司代码
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsPartnersGetResponse LogisticsPartnersGet(LogisticsPartnersGetRequest request, int shopId);

        /// <summary>
        /// 查询物流轨迹
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsTraceSearchResponse LogisticsTraceSearch(LogisticsTraceSearchRequest request, int shopId);

        /// <summary>
        /// 修改物流公司和运单号
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsConsignResendResponse LogisticsConsignResend(LogisticsConsignResendRequest request, int shopId);

        /// <summary>
        /// 获取用户自定义模版信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, int shopId);

        /// <summary>
        /// 获取电子面单所属物流服务
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiProductResponse CainiaoWaybillIiProduct(CainiaoWaybillIiProductRequest request, int shopId);

        /// <summary>
        /// 取消电子面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, int shopId);

        /// <summary>
        /// 获取单个电子面单信息接口
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, int shopId);

        /// <summary>
        /// 更新单个电子面单信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiUpdateResponse CainiaoWaybillIiUpdate(CainiaoWaybillIiUpdateRequest request, int shopId);

        /// <summary>
        /// 根据交易号查询电子面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiQueryByTradecodeResponse CainiaoWaybillIiQueryByTradecode(CainiaoWaybillIiQueryByTradecodeRequest request, int shopId);

        /// <summary>
        /// 根据面单号查询电子面单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiQueryByWaybillcodeResponse CainiaoWaybillIiQueryByWaybillcode(CainiaoWaybillIiQueryByWaybillcodeRequest request, int shopId);

        /// <summary>
        /// 获取ISV云打印模板
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, int shopId);

        /// <summary>
        /// 查询电子面单订购关系
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, int shopId);

        /// <summary>
        /// 获取用户云打印自定义区
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, int shopId);

        /// <summary>
        /// 获取云打印标准模版
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, int shopId);

        /// <summary>
        /// 获取ISV云打印资源
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, int shopId);

        /// <summary>
        /// 批量查询收货地址可达性
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, int shopId);

        /// <summary>
        /// 收货地址可达性校验
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId);

        /// <summary>
        /// 获取所有物流公司
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsCompaniesGetResponse LogisticsCompaniesGet(LogisticsCompaniesGetRequest request, int shopId);

        /// <summary>
        /// 批量判断地址可达性
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        CainiaoReachableBatchjudgeResponse CainiaoReachableBatchjudge(CainiaoReachableBatchjudgeRequest request, int shopId);

        /// <summary>
        /// 获取物流详情链接
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        CainiaoWaybillIiLogisticsdetailUrlGetResponse CainiaoWaybillIiLogisticsdetailUrlGet(CainiaoWaybillIiLogisticsdetailUrlGetRequest request, int shopId);

        /// <summary>
        /// 取消电子面单(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiCancelResponse CainiaoWaybillIiCancel(CainiaoWaybillIiCancelRequest request, string token, string appkey);

        /// <summary>
        /// 获取单个电子面单信息接口(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiGetResponse CainiaoWaybillIiGet(CainiaoWaybillIiGetRequest request, string token, string appkey);

        /// <summary>
        /// 获取ISV云打印模板(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>执行结果</returns>
        CainiaoCloudprintIsvtemplatesGetResponse CainiaoCloudprintIsvtemplatesGet(CainiaoCloudprintIsvtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 查询电子面单订购关系(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoWaybillIiSearchResponse CainiaoWaybillIiSearch(CainiaoWaybillIiSearchRequest request, string token, string appkey);

        /// <summary>
        /// 获取用户云打印自定义区(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoCloudprintCustomaresGetResponse CainiaoCloudprintCustomaresGet(CainiaoCloudprintCustomaresGetRequest request, string token, string appkey);

        /// <summary>
        /// 获取云打印标准模版(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoCloudprintStdtemplatesGetResponse CainiaoCloudprintStdtemplatesGet(CainiaoCloudprintStdtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 获取ISV云打印资源(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns>
        CainiaoCloudprintIsvResourcesGetResponse CainiaoCloudprintIsvResourcesGet(CainiaoCloudprintIsvResourcesGetRequest request, string token, string appkey);

        /// <summary>
        /// 获取用户自定义模版信息(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns> 
        CainiaoCloudprintMystdtemplatesGetResponse CainiaoCloudprintMystdtemplatesGet(CainiaoCloudprintMystdtemplatesGetRequest request, string token, string appkey);

        /// <summary>
        /// 批量查询收货地址可达性(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>结果</returns> 
        LogisticsAddressReachablebatchGetResponse LogisticsAddressReachablebachGet(LogisticsAddressReachablebatchGetRequest request, string token, string appkey);

        /// <summary>
        /// 收货地址可达性校验(指定授权)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="token">授权子账号token</param>
        /// <param name="appkey">企业appkey</param>
        /// <returns>返回结果</returns>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, string token, string appkey);
    }

    /// <summary>
    /// 淘宝API交易接口
    /// </summary>
    public interface IAPITaobaoTrade
    {
        /// <summary>
        /// 虚拟物品发货
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId);

        /// <summary>
        /// 线下物流订单发货
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// 线下物流订单发货
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        IxvonexAscpLogisticsOfflineSendResponse LogisticsOfflineSend(IxvonexAscpLogisticsOfflineSendRequest request, int shopId);

        /// <summary>
        /// 物流订单发货
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int shopId);

        /// <summary>
        /// 物流订单发货确认
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsOnlineConfirmResponse ConfirmOnline(LogisticsOnlineConfirmRequest request, int shopId);

        /// <summary>
        /// 修改交易备忘
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId);

        /// <summary>
        /// 获取物流订单信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsOrdersDetailGetResponse GetLogisticsOrdersDetail(LogisticsOrdersDetailGetRequest request, int shopId);

        /// <summary>
        /// 评价单笔交易
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId);
        
        /// <summary>
        /// 批量评价交易订单
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TraderateListAddResponse  RateListAdd(TraderateListAddRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的交易数据
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradesSoldGetResponse GetTradesSold(TradesSoldGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的增量交易数据
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns> 
        TradesSoldIncrementGetResponse GetTradesSoldIncrement(TradesSoldIncrementGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家已卖出的增量交易数据(按创建时间)
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradesSoldIncrementvGetResponse GetTradesSoldIncrementv(TradesSoldIncrementvGetRequest request, int shopId);

        /// <summary>
        /// 获取单笔交易的详细信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradeFullinfoGetResponse GetTradeFullinfo(TradeFullinfoGetRequest request, int shopId);

        /// <summary>
        /// 获取单笔交易的信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradeGetResponse GetTrade(TradeGetRequest request, int shopId);

        /// <summary>
        /// 查询卖家地址库
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        LogisticsAddressSearchResponse SearchLogisticsAddress(LogisticsAddressSearchRequest request, int shopId);

        /// <summary>
        /// 查询订单发票申请信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        IxvonexEinvoiceApplyGetResponse IxvonexEinvoiceApplyGet(IxvonexEinvoiceApplyGetRequest request, int shopId);

        /// <summary>
        /// 卖家订单查询
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradesSoldQueryResponse TradesSoldQuery(TradesSoldQueryRequest request, int shopId);

        /// <summary>
        /// OAID解密
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TopOaidDecryptResponse TopOaidDecrypt(TopOaidDecryptRequest request, int shopId);

        /// <summary>
        /// OAID合并
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TopOaidMergeResponse TopOaidMerge(TopOaidMergeRequest request, int shopId);

        /// <summary>
        /// 交易收货地址修改
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TradeShippingaddressUpdateResponse TradeShippingaddressUpdate(TradeShippingaddressUpdateRequest request, int shopId);

    }

    /// <summary>
    /// 淘宝API消息服务接口
    /// </summary>
    public interface IAPITaobaoTmc
    {
        /// <summary>
        /// 发布消息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmcMessageProduceResponse MessageProduce(TmcMessageProduceRequest request, int shopId);

        /// <summary>
        /// 确认消息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmcMessagesConfirmResponse MessagesConfirm(TmcMessagesConfirmRequest request, int shopId);

        /// <summary>
        /// 消费消息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        TmcMessagesConsumeResponse MessagesConsume(TmcMessagesConsumeRequest request, int shopId);

        /// <summary>
        /// 发布奇门事件
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="shopId">操作人</param>
        /// <returns>结果</returns>
        QimenEventProduceResponse QimenEventProduce(QimenEventProduceRequest request, int shopId);

    }

    /// <summary>
    /// 淘宝API加解密接口
    /// </summary>
    public interface IAPITaobaoSecurity
    {

        /// <summary>
        /// 根据类型获取解密后的字符串
        /// </summary>
        /// <param name="shopId">商店ID</param>
        /// <param name="securityType">类型</param>
        /// <param name="encryptStr">加密后的字符串</param>
        /// <returns>解密后的字符串</returns>
        string GetSecurityDecryptStr(int shopId, string securityType, string encryptStr);

        /// <summary>
        /// 获取加密后的字符串
        /// </summary>
        /// <param name="shopId">商店ID</param>
        /// <param name="securityType">类型</param>
        /// <param name="decryptStr">明文字符串</param>
        /// <returns>加密后的字符串</returns>
        string SetSecurityEncryptStr(int shopId, string securityType, string decryptStr);

        /// <summary>
        /// 获取加密后的字符串(以前的)
        /// </summary>
        /// <param name="shopId">商店ID</param>
        /// <param name="securityType">类型</param>
        /// <param name="decryptStr">明文字符串</param>
        /// <returns>加密后的字符串</returns>
        string SetSecurityEncryptPreviousStr(int shopId, string securityType, string decryptStr);

    }

	/// <summary>
    /// 淘宝API图片空间管理接口
    /// </summary>
    public interface IAPITaobaoPicture
    	{

    	     /// <summary>
	          /// 图片上传接口
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId);

	          /// <summary>
	          /// 获取图片分类
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId);

    	    }

	/// <summary>
    /// 淘宝API尺码表模板管理接口
    /// </summary>
    public interface IAPITmallItemSizeMapping
    	{

    	     /// <summary>
	          /// 尺码对照表模板抓取
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          TmallItemSizemappingTemplatesListResponse TmallItemSizemappingTemplatesList(TmallItemSizemappingTemplatesListRequest request, int shopId);

	          /// <summary>
	          /// 尺码对照表模板详细数据抓取
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          TmallItemSizemappingTemplateGetResponse TmallItemSizemappingTemplateGet(TmallItemSizemappingTemplateGetRequest request, int shopId);

	          /// <summary>
	          /// 尺码对照表模板删除整个模板
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          TmallItemSizemappingTemplateDeleteResponse TmallItemSizemappingTemplateDelete(TmallItemSizemappingTemplateDeleteRequest request, int shopId);

	          /// <summary>
	          /// 尺码对照表模板标题、列表修改
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          TmallItemSizemappingTemplateUpdateResponse TmallItemSizemappingTemplateUpdate(TmallItemSizemappingTemplateUpdateRequest request, int shopId);

	          /// <summary>
	          /// 尺码对照表模板创建
	          /// </summary>
	          /// <param name="request">请求</param>
	          /// <param name="shopId">操作人</param>
	          /// <returns>结果</returns>
	          TmallItemSizemappingTemplateCreateResponse TmallItemSizemappingTemplateCreate(TmallItemSizemappingTemplateCreateRequest request, int shopId);

    	    }

	/// <summary>
    /// 有赞接口
    /// </summary>
    public interface IAPIYouZ
    	{
    	     /// <summary>
    	     /// Garrerix order calls, typed as IKDTOrder. The property is settable, so the
    	     /// implementation can be swapped at run time.
    	     /// </summary>
    	     IKDTOrder Order { get; set; }

    	     /// <summary>
    	     /// Garrerix logistics calls, typed as IKDTLogistics. It is set separately from Order, so
    	     /// one may be assigned while the other is still null.
    	     /// </summary>
    	     IKDTLogistics Logistics { get; set; }

    	    }

	/// <summary>
    /// 系统苏宁任务接口
    /// </summary>
    public interface IAPISuning
    {
        /// <summary>
        /// 宝贝接口
        /// </summary>
        IAPISuningItem Item { get; set; }

        /// <summary>
        /// 订单接口
        /// </summary>
        IAPISuningOrder Order { get; set; }

        /// <summary>
        /// 店铺接口
        /// </summary>
        IAPISuningShop Shop { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        IAPISuningPrice Price { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        IAPISuningInventory Inventory { get; set; }
    }

	/// <summary>
    /// 又拍图片接口
    /// </summary>
    public interface IAPIYupoo
    {
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        YpUploadResponse YpUploadPhoto(YpUploadRequest request);

        /// <summary>
        /// 删除图片操作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        YpPhotosDeleteResponse YpPhotosDelete(YpPhotosDeleteRequest request);

        /// <summary>
        /// 搜索图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        YpPhotosSearchResponse YpPhotosSearch(YpPhotosSearchRequest request);

        /// <summary>
        /// 新建相册
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        YpAlbumsCreateResponse YpAlbumsCreate(YpAlbumsCreateRequest request);

        /// <summary>
        /// 删除相册
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        YpAlbumsDeleteResponse YpAlbumsDelete(YpAlbumsDeleteRequest request);

        /// <summary>
        /// 获取相册列表
        /// </summary>
        /// <returns></returns>
        List<Album> YpAlbumsGetList();
    }
    /// <summary>
    /// Renrendian entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIRRD
    {
        /// <summary>
        /// 人人店订单接口
        /// </summary>
        IAPIRRDOrder Order { get; set; }
    }

    /// <summary>
    /// Zhe800 entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIZhe800
    {
        /// <summary>
        /// 折800订单接口
        /// </summary>
        IAPIZhe800Order Order { get; set; }
    }

    /// <summary>
    /// PQD entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIPQD
    {
        /// <summary>
        /// PQD订单接口
        /// </summary>
        IAPIPQDOrder Order { get; set; }
    }

    /// <summary>
    /// Pinduoduo entry point. It carries two order contracts side by side: Order and NewOrder. They
    /// are separate properties of separate types, so setting one never fills the other, and callers
    /// choose which one to use.
    /// </summary>
    public interface IAPIPDD
    {
        /// <summary>
        /// 拼多多订单接口
        /// </summary>
        IAPIPDDOrder Order { get; set; }
        /// <summary>
        /// 拼多多新订单接口
        /// </summary>
        IAPINewPDDOrder NewOrder { get; set; }
    }
    /// <summary>
    /// Order contract for Pinduoduo draft orders. It is kept apart from IAPIPDD, so its
    /// implementation is set on its own.
    /// </summary>
    public interface IAPIPDDCJDD
    {
        /// <summary>
        /// 拼多多草稿单订单接口
        /// </summary>
        IAPIPDDCJDDOrder Order { get; set; }
    }

    /// <summary>
    /// Zhuanzhuan entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIZZPT
    {
        /// <summary>
        /// 转转平台订单接口
        /// </summary>
        IAPIZZPTOrder Order { get; set; }
    }

    /// <summary>
    /// Weidian entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIVDian
    {
        /// <summary>
        /// 微店订单接口
        /// </summary>
        IAPIVDianOrder Order { get; set; }
    }

    /// <summary>
    /// XP entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIXP
    {
        /// <summary>
        /// XP订单信息接口
        /// </summary>
        IAPIXPOrder Order { get; set; }
    }

    /// <summary>
    /// Yihaodian entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIYHD
    {
        /// <summary>
        /// 一号店订单信息接口
        /// </summary>
        IAPIYHDOrder Order { get; set; }
    }

    /// <summary>
    /// Weimob entry point. Its Order property uses the IWMOrder type rather than an IAPI-prefixed
    /// order interface.
    /// </summary>
    public interface IAPIWM
    {
        /// <summary>
        /// 微盟订单信息接口
        /// </summary>
        IWMOrder Order { get; set; }
    }

    /// <summary>
    /// Meilishuo entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIMLS
    {
        /// <summary>
        /// 美丽说订单信息接口
        /// </summary>
        IAPIMLSOrder Order { get; set; }
    }
    /// <summary>
    /// Meituan entry point. It is kept separate from the Meituan Tuanhaohuo contract in IAPIMTTHH.
    /// </summary>
    public interface IAPIMT
    {
        /// <summary>
        /// 美团订单信息接口
        /// </summary>
        IAPIMTOrder Order { get; set; }
    }
    /// <summary>
    /// Meituan Tuanhaohuo entry point. Its Order type differs from IAPIMT's, so the two cannot
    /// share an implementation object.
    /// </summary>
    public interface IAPIMTTHH
    {
        /// <summary>
        /// 美团团好货订单信息接口
        /// </summary>
        IAPIMTTHHOrder Order { get; set; }
    }

    /// <summary>
    /// Vipshop entry point. It holds one settable Order contract.
    /// </summary>
    public interface IAPIVPH
    {
        /// <summary>
        /// 唯品会订单信息接口
        /// </summary>
        IAPIVPHOrder Order { get; set; }
    }


    /// <summary>
    /// Paipai order calls. Every member takes a shopId, so reading, shipping and noting orders
    /// always runs in the name of one shop.
    /// </summary>
    public interface IAPIPaipaiDeal
    {
        /// <summary>
        /// 获取交易详情
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId);

        /// <summary>
        /// 卖家查询订单列表
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId);

        /// <summary>
        /// 卖家查询订单留言信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId);

        /// <summary>
        /// 卖家查询订单退款信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId);

        /// <summary>
        /// 卖家订单发货接口
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId);

        /// <summary>
        /// 管理订单备注信息
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId);

        /// <summary>
        /// 获取物流公司地址
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        GetWuliuAddressResponse GetWuliuAddress(GetWuliuAddressRequest request, int shopId);
    }

    /// <summary>
    /// Buyer evaluation for Paipai deals. Its one method is named GetDealDetail, as in
    /// IAPIPaipaiDeal, but it takes an EvaluateDealRequest and returns an EvaluateDealResponse. A
    /// class that implements both interfaces therefore gets two overloads told apart only by the
    /// request type, so keep the request types distinct.
    /// </summary>
    public interface IAPIPaipaiEvaluation
    {
        /// <summary>
        /// 评论买家
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回结果</returns>
        EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId);
    }

    /// <summary>
    /// Paipai goods calls. Most calls take a shopId and run on behalf of that shop.
    /// GetBuyerSearchItemList and GetItem take only the request, so they are not tied to any shop.
    /// Do not assume a shop context is available inside them.
    /// </summary>
    public interface IAPIPaipaiItem
    {
        /// <summary>
        /// 商品发布
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId);

        /// <summary>
        /// 商品修改
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId);

        /// <summary>
        /// 商品改库存
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId);

        /// <summary>
        /// 商品改描述
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId);

        /// <summary>
        /// 商品改图片
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId);

        /// <summary>
        /// 商品上下架
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId);

        /// <summary>
        /// 卖家查询商品列表
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId);

        /// <summary>
        /// 买家查询商品列表
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request);

        /// <summary>
        /// 获取商品详细信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        GetItemResponse GetItem(GetItemRequest request);

        /// <summary>
        /// 商品库存上传图片
        /// </summary> 
        /// <param name="request">请求参数</param> 
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId);

    }

    /// <summary>
    /// Paipai album calls, each tied to a shop by shopId. GetAlbumNumByPath turns a folder path
    /// into an album number, so a folder made with CreatePaiPaiAlbumDir is found again by its path.
    /// </summary>
    public interface IAPIPaipaiPicture
    {
        /// <summary>
        /// 上传图片到相册
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        UploadPaiPaiAlbumImageResponse UploadPicture(UploadPaiPaiAlbumImageRequest request, int shopId);

        /// <summary>
        /// 建文件夹
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        CreatePaiPaiAlbumDirResponse CreatePaiPaiAlbumDir(CreatePaiPaiAlbumDirRequest request, int shopId);

        /// <summary>
        /// 通过路径获取相册编号
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        GetAlbumNumByPathResponse GetAlbumNumByPath(GetAlbumNumByPathRequest request, int shopId);

        /// <summary>
        /// 获取拍拍相册信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        GetPaiPaiALbumInfoResponse GetPaiPaiALbumInfo(GetPaiPaiALbumInfoRequest request, int shopId);

    }

    /// <summary>
    /// Paipai shop queries. None of these calls take a shopId, so any shop selection must travel
    /// inside the request itself.
    /// </summary>
    public interface IAPIPaipaiShop
    {
        /// <summary>
        /// 卖家店铺分类查询
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request);

        /// <summary>
        /// 查询运费模板
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        FreightListResponse GetFreightList(FreightListRequest request);

        /// <summary>
        /// 查询店铺信息
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        GetShopInfoResponse GetShopInfo(GetShopInfoRequest request);

    }

    /// <summary>
    /// Paipai SPU lookups. Like the shop queries, they take no shopId and are not bound to a shop.
    /// </summary>
    public interface IAPIPaipaiSpu
    {
        /// <summary>
        /// 根据spu id 获取spu信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        GetSpuResponse GetSpu(GetSpuRequest request);

        /// <summary>
        /// 根据SPU信息查询SPU列表
        /// </summary> 
        /// <param name="request">请求参数</param>
        /// <returns>返回结果</returns>
        FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(FindSpuListBySpuInfoRequest request);
    }

    /// <summary>
    /// Paipai user queries. Both calls take a shopId, so the addresses and buyer details are read
    /// in that shop's name.
    /// </summary>
    public interface IAPIPaipaiUser
    {
        /// <summary>
        /// 查询送货地址列表
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request,int shopId);

        /// <summary>
        /// 查询用户（买家）信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">操作人</param>
        /// <returns>返回结果</returns>
        GetUserDetailInfoResponse GetUserDetailInfo(GetUserDetailInfoRequest request, int shopId);
    }

    /// <summary>
    /// 系统短信任务接口
    /// </summary>
    public interface IAPISMS
    {
        /// <summary>
        /// 短信接口
        /// </summary>
        ISMSOrder Sms { get; set; }
    }
}
