// Stand-in for the Taobao open-platform client SDK (Top.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>AftersaleGetResponse</summary>
    public class AftersaleGetResponse : Top.Api.TopResponse
    {
        /// <summary>售后服务模板</summary>
        public List<Top.Api.Domain.AfterSale> AfterSales { get; set; }
    }

    /// <summary>CainiaoCloudprintCustomaresGetResponse</summary>
    public class CainiaoCloudprintCustomaresGetResponse : Top.Api.TopResponse
    {
        /// <summary>结果</summary>
        public CloudPrintBaseResultDomain<CustomAreaResultDomain> Result { get; set; }

        /// <summary>自定义区</summary>
        public class CustomAreaResultDomain
        {
            public string CustomAreaUrl { get; set; }
        }
    }

    /// <summary>CainiaoCloudprintIsvResourcesGetResponse</summary>
    public class CainiaoCloudprintIsvResourcesGetResponse : Top.Api.TopResponse
    {
        /// <summary>结果</summary>
        public IsvResourcesResultDomain Result { get; set; }

        /// <summary>结果：成功与否、资源</summary>
        public class IsvResourcesResultDomain
        {
            public bool Success { get; set; }

            public List<IsvResourceDoDomain> ResourceList { get; set; }
        }

        /// <summary>服务商资源：名称、地址</summary>
        public class IsvResourceDoDomain
        {
            public string ResourceName { get; set; }

            public string ResourceUrl { get; set; }
        }
    }

    /// <summary>CainiaoCloudprintIsvtemplatesGetResponse</summary>
    public class CainiaoCloudprintIsvtemplatesGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>CainiaoCloudprintMystdtemplatesGetResponse</summary>
    public class CainiaoCloudprintMystdtemplatesGetResponse : Top.Api.TopResponse
    {
        /// <summary>结果</summary>
        public CloudPrintBaseResultDomain<UserTemplateResultDomain> Result { get; set; }

        /// <summary>一家快递的用户模板</summary>
        public class UserTemplateResultDomain
        {
            public string CpCode { get; set; }

            public List<UserTemplateDoDomain> UserStdTemplates { get; set; }
        }

        /// <summary>用户模板：编号、地址</summary>
        public class UserTemplateDoDomain
        {
            public long UserStdTemplateId { get; set; }

            public string UserStdTemplateUrl { get; set; }
        }
    }

    /// <summary>CainiaoCloudprintStdtemplatesGetResponse</summary>
    public class CainiaoCloudprintStdtemplatesGetResponse : Top.Api.TopResponse
    {
        /// <summary>结果</summary>
        public CloudPrintBaseResultDomain<StandardTemplateResultDomain> Result { get; set; }

        /// <summary>一家快递的标准模板</summary>
        public class StandardTemplateResultDomain
        {
            public string CpCode { get; set; }

            public List<StandardTemplateDoDomain> StandardTemplates { get; set; }
        }

        /// <summary>标准模板：编号、名称、地址</summary>
        public class StandardTemplateDoDomain
        {
            public long StandardTemplateId { get; set; }

            public string StandardTemplateName { get; set; }

            public string StandardTemplateUrl { get; set; }

            public string BrandCode { get; set; }

            public long StandardWaybillType { get; set; }
        }
    }

    /// <summary>云打印接口的结果：成功与否、数据</summary>
    public class CloudPrintBaseResultDomain<T>
    {
        public bool Success { get; set; }

        public List<T> Datas { get; set; }
    }

    /// <summary>CainiaoReachableBatchjudgeResponse</summary>
    public partial class CainiaoReachableBatchjudgeResponse : Top.Api.TopResponse
    {
    }

    /// <summary>CainiaoWaybillIiCancelResponse</summary>
    public class CainiaoWaybillIiCancelResponse : Top.Api.TopResponse
    {
        /// <summary>是否已取消</summary>
        public bool CancelResult { get; set; }
    }

    /// <summary>CainiaoWaybillIiGetResponse</summary>
    public class CainiaoWaybillIiGetResponse : Top.Api.TopResponse
    {
        /// <summary>每个订单的面单号与打印数据</summary>
        public List<WaybillCloudPrintResponseDomain> Modules { get; set; }

        /// <summary>面单：对象编号、面单号、打印数据（JSON 文本）</summary>
        public class WaybillCloudPrintResponseDomain
        {
            public string ObjectId { get; set; }

            public string WaybillCode { get; set; }

            public string ParentWaybillCode { get; set; }

            public string PrintData { get; set; }
        }
    }

    /// <summary>CainiaoWaybillIiLogisticsdetailUrlGetResponse</summary>
    public class CainiaoWaybillIiLogisticsdetailUrlGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>CainiaoWaybillIiProductResponse</summary>
    public class CainiaoWaybillIiProductResponse : Top.Api.TopResponse
    {
        /// <summary>产品类型</summary>
        public List<WaybillProductTypeDomain> ProductTypes { get; set; }

        public class WaybillProductTypeDomain
        {
            public string Code { get; set; }

            public string Name { get; set; }
        }
    }

    /// <summary>CainiaoWaybillIiQueryByTradecodeResponse</summary>
    public class CainiaoWaybillIiQueryByTradecodeResponse : Top.Api.TopResponse
    {
        /// <summary>查到的面单</summary>
        public List<WaybillCloudPrintWithResultDescResponseDomain> Modules { get; set; }

        public class WaybillCloudPrintWithResultDescResponseDomain
        {
            public CainiaoWaybillIiGetResponse.WaybillCloudPrintResponseDomain WaybillCloudPrintResponse { get; set; }
        }
    }

    /// <summary>CainiaoWaybillIiQueryByWaybillcodeResponse</summary>
    public class CainiaoWaybillIiQueryByWaybillcodeResponse : Top.Api.TopResponse
    {
    }

    /// <summary>CainiaoWaybillIiSearchResponse</summary>
    public class CainiaoWaybillIiSearchResponse : Top.Api.TopResponse
    {
        /// <summary>订购关系：每个快递公司的网点账号</summary>
        public List<WaybillApplySubscriptionInfoDomain> WaybillApplySubscriptionCols { get; set; }

        public class WaybillApplySubscriptionInfoDomain
        {
            public string CpCode { get; set; }

            public long CpType { get; set; }

            public List<WaybillBranchAccountDomain> BranchAccountCols { get; set; }
        }

        /// <summary>网点账号：网点、品牌、单号余量与已用数量、发货地址</summary>
        public class WaybillBranchAccountDomain
        {
            public List<string> CustomerCodeList { get; set; }

            public string BranchCode { get; set; }

            public string BranchName { get; set; }

            public string BrandCode { get; set; }

            public long Quantity { get; set; }

            public long AllocatedQuantity { get; set; }

            public long CancelQuantity { get; set; }

            public long PrintQuantity { get; set; }

            public List<AddressDtoDomain> ShippAddressCols { get; set; }
        }

        public class AddressDtoDomain
        {
            public string Province { get; set; }

            public string City { get; set; }

            public string District { get; set; }

            public string Town { get; set; }

            public string Detail { get; set; }
        }
    }

    /// <summary>CainiaoWaybillIiUpdateResponse</summary>
    public class CainiaoWaybillIiUpdateResponse : Top.Api.TopResponse
    {
        public string WaybillCode { get; set; }

        public string PrintData { get; set; }
    }

    /// <summary>DeliveryTemplateAddResponse</summary>
    public class DeliveryTemplateAddResponse : Top.Api.TopResponse
    {
    }

    /// <summary>DeliveryTemplateGetResponse</summary>
    public class DeliveryTemplateGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>DeliveryTemplatesGetResponse</summary>
    public class DeliveryTemplatesGetResponse : Top.Api.TopResponse
    {
        /// <summary>运费模板</summary>
        public List<Top.Api.Domain.DeliveryTemplate> DeliveryTemplates { get; set; }
    }

    /// <summary>FenxiaoDealerRequisitionorderGetResponse</summary>
    public partial class FenxiaoDealerRequisitionorderGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoDealerRequisitionorderQueryResponse</summary>
    public partial class FenxiaoDealerRequisitionorderQueryResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoLoginUserGetResponse</summary>
    public class FenxiaoLoginUserGetResponse : Top.Api.TopResponse
    {
        /// <summary>当前登录的分销用户</summary>
        public Top.Api.Domain.LoginUser LoginUser { get; set; }
    }

    /// <summary>FenxiaoOrderConfirmPaidResponse</summary>
    public class FenxiaoOrderConfirmPaidResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoOrderRemarkUpdateResponse</summary>
    public class FenxiaoOrderRemarkUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoOrdersGetResponse</summary>
    public partial class FenxiaoOrdersGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoProductcatsGetResponse</summary>
    public class FenxiaoProductcatsGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>FenxiaoProductsGetResponse</summary>
    public partial class FenxiaoProductsGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemAddResponse</summary>
    public class ItemAddResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Item Item { get; set; }
    }

    /// <summary>ItemDeleteResponse</summary>
    public class ItemDeleteResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemImgDeleteResponse</summary>
    public class ItemImgDeleteResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemImgUploadResponse</summary>
    public class ItemImgUploadResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemPropimgDeleteResponse</summary>
    public class ItemPropimgDeleteResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemPropimgUploadResponse</summary>
    public class ItemPropimgUploadResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemSellerGetResponse</summary>
    public class ItemSellerGetResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Item Item { get; set; }
    }

    /// <summary>ItemSkuDeleteResponse</summary>
    public class ItemSkuDeleteResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemSkusGetResponse</summary>
    public class ItemSkusGetResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.Sku> Skus { get; set; }
    }

    /// <summary>ItemUpdateDelistingResponse</summary>
    public class ItemUpdateDelistingResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemUpdateListingResponse</summary>
    public class ItemUpdateListingResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ItemUpdateResponse</summary>
    public class ItemUpdateResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Item Item { get; set; }
    }

    /// <summary>ItemcatsAuthorizeGetResponse</summary>
    public class ItemcatsAuthorizeGetResponse : Top.Api.TopResponse
    {
        /// <summary>卖家授权的品牌和类目</summary>
        public Top.Api.Domain.SellerAuthorize SellerAuthorize { get; set; }
    }

    /// <summary>ItemsInventoryGetResponse</summary>
    public class ItemsInventoryGetResponse : Top.Api.TopResponse
    {
        /// <summary>商品列表</summary>
        public List<Top.Api.Domain.Item> Items { get; set; }

        /// <summary>搜索到的商品总数</summary>
        public long TotalResults { get; set; }
    }

    /// <summary>ItemsOnsaleGetResponse</summary>
    public class ItemsOnsaleGetResponse : Top.Api.TopResponse
    {
        /// <summary>商品列表</summary>
        public List<Top.Api.Domain.Item> Items { get; set; }

        /// <summary>搜索到的商品总数</summary>
        public long TotalResults { get; set; }
    }

    /// <summary>ItemsSellerListGetResponse</summary>
    public class ItemsSellerListGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>IxvonexAscpLogisticsOfflineSendResponse</summary>
    public class IxvonexAscpLogisticsOfflineSendResponse : Top.Api.TopResponse
    {
    }

    /// <summary>IxvonexEinvoiceApplyGetResponse</summary>
    public class IxvonexEinvoiceApplyGetResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.Apply> ApplyList { get; set; }
    }

    /// <summary>JushitaJdpUserAddResponse</summary>
    public class JushitaJdpUserAddResponse : Top.Api.TopResponse
    {
        /// <summary>是否开通成功</summary>
        public bool IsSuccess { get; set; }
    }

    /// <summary>JushitaJdpUsersGetResponse</summary>
    public class JushitaJdpUsersGetResponse : Top.Api.TopResponse
    {
        /// <summary>已开通数据推送的用户</summary>
        public List<Top.Api.Domain.JdpUser> Users { get; set; }
    }

    /// <summary>LogisticsAddressReachableResponse</summary>
    public class LogisticsAddressReachableResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsAddressReachablebatchGetResponse</summary>
    public class LogisticsAddressReachablebatchGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsAddressSearchResponse</summary>
    public class LogisticsAddressSearchResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.AddressResult> Addresses { get; set; }
    }

    /// <summary>LogisticsCompaniesGetResponse</summary>
    public class LogisticsCompaniesGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsConsignResendResponse</summary>
    public class LogisticsConsignResendResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Shipping Shipping { get; set; }
    }

    /// <summary>LogisticsDummySendResponse</summary>
    public class LogisticsDummySendResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsOfflineSendResponse</summary>
    public class LogisticsOfflineSendResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsOnlineConfirmResponse</summary>
    public class LogisticsOnlineConfirmResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsOnlineSendResponse</summary>
    public class LogisticsOnlineSendResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsOrdersDetailGetResponse</summary>
    public class LogisticsOrdersDetailGetResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.Shipping> Shippings { get; set; }
    }

    /// <summary>LogisticsPartnersGetResponse</summary>
    public partial class LogisticsPartnersGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>LogisticsTraceSearchResponse</summary>
    public class LogisticsTraceSearchResponse : Top.Api.TopResponse
    {
        public class TransitStepInfoDomain { public string StatusTime { get; set; } public string StatusDesc { get; set; } }
        public System.Collections.Generic.List<TransitStepInfoDomain> TraceList { get; set; }
        public string Status { get; set; }
    }

    /// <summary>PictureCategoryGetResponse</summary>
    public class PictureCategoryGetResponse : Top.Api.TopResponse
    {
        /// <summary>图片分类</summary>
        public List<Top.Api.Domain.PictureCategory> PictureCategories { get; set; }
    }

    /// <summary>PictureUploadResponse</summary>
    public class PictureUploadResponse : Top.Api.TopResponse
    {
        /// <summary>上传后的图片</summary>
        public Top.Api.Domain.Picture Picture { get; set; }
    }

    /// <summary>QimenEventProduceResponse</summary>
    public partial class QimenEventProduceResponse : Top.Api.TopResponse
    {
        public bool IsSuccess { get; set; }
    }

    /// <summary>QimenTradeUserAddResponse</summary>
    public class QimenTradeUserAddResponse : Top.Api.TopResponse
    {
    }

    /// <summary>ScitemOutercodeGetResponse</summary>
    public class ScitemOutercodeGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>SellercatsListGetResponse</summary>
    public class SellercatsListGetResponse : Top.Api.TopResponse
    {
        /// <summary>卖家自定义类目</summary>
        public List<Top.Api.Domain.SellerCat> SellerCats { get; set; }
    }

    /// <summary>TmallItemAddSchemaGetResponse</summary>
    public class TmallItemAddSchemaGetResponse : Top.Api.TopResponse
    {
        /// <summary>商品发布规则（schema XML）</summary>
        public string AddItemResult { get; set; }
    }

    /// <summary>TmallItemIncrementUpdateSchemaGetResponse</summary>
    public class TmallItemIncrementUpdateSchemaGetResponse : Top.Api.TopResponse
    {
        public string UpdateItemResult { get; set; }
    }

    /// <summary>TmallItemSchemaAddResponse</summary>
    public class TmallItemSchemaAddResponse : Top.Api.TopResponse
    {
        public string AddItemResult { get; set; }
    }

    /// <summary>TmallItemSchemaIncrementUpdateResponse</summary>
    public class TmallItemSchemaIncrementUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSchemaUpdateResponse</summary>
    public class TmallItemSchemaUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSizemappingTemplateCreateResponse</summary>
    public class TmallItemSizemappingTemplateCreateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSizemappingTemplateDeleteResponse</summary>
    public class TmallItemSizemappingTemplateDeleteResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSizemappingTemplateGetResponse</summary>
    public class TmallItemSizemappingTemplateGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSizemappingTemplateUpdateResponse</summary>
    public class TmallItemSizemappingTemplateUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallItemSizemappingTemplatesListResponse</summary>
    public class TmallItemSizemappingTemplatesListResponse : Top.Api.TopResponse
    {
        /// <summary>尺码表模板</summary>
        public List<SizeMappingTemplateDomain> SizeMappingTemplates { get; set; }

        /// <summary>尺码表模板</summary>
        public class SizeMappingTemplateDomain
        {
            /// <summary>模板ID</summary>
            public int TemplateId { get; set; }

            /// <summary>模板名称</summary>
            public string TemplateName { get; set; }
        }
    }

    /// <summary>TmallItemUpdateSchemaGetResponse</summary>
    public class TmallItemUpdateSchemaGetResponse : Top.Api.TopResponse
    {
        public string UpdateItemResult { get; set; }
    }

    /// <summary>TmallProductAddSchemaGetResponse</summary>
    public class TmallProductAddSchemaGetResponse : Top.Api.TopResponse
    {
        /// <summary>产品发布规则（schema XML）</summary>
        public string AddProductRule { get; set; }
    }

    /// <summary>TmallProductMatchSchemaGetResponse</summary>
    public class TmallProductMatchSchemaGetResponse : Top.Api.TopResponse
    {
        /// <summary>产品匹配规则（schema XML）</summary>
        public string MatchResult { get; set; }
    }

    /// <summary>TmallProductSchemaAddResponse</summary>
    public class TmallProductSchemaAddResponse : Top.Api.TopResponse
    {
        /// <summary>新增产品的结果（产品ID）</summary>
        public string AddProductResult { get; set; }
    }

    /// <summary>TmallProductSchemaGetResponse</summary>
    public class TmallProductSchemaGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallProductSchemaMatchResponse</summary>
    public class TmallProductSchemaMatchResponse : Top.Api.TopResponse
    {
        /// <summary>匹配到的产品ID（逗号分隔）</summary>
        public string MatchResult { get; set; }
    }

    /// <summary>TmallProductSchemaUpdateResponse</summary>
    public class TmallProductSchemaUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmallProductUpdateSchemaGetResponse</summary>
    public class TmallProductUpdateSchemaGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmcMessageProduceResponse</summary>
    public partial class TmcMessageProduceResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmcMessagesConfirmResponse</summary>
    public class TmcMessagesConfirmResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmcMessagesConsumeResponse</summary>
    public class TmcMessagesConsumeResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TmcUserGetResponse</summary>
    public class TmcUserGetResponse : Top.Api.TopResponse
    {
        /// <summary>消息服务的用户</summary>
        public Top.Api.Domain.TmcUser TmcUser { get; set; }
    }

    /// <summary>TmcUserPermitResponse</summary>
    public class TmcUserPermitResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TopOaidDecryptResponse</summary>
    public partial class TopOaidDecryptResponse : Top.Api.TopResponse
    {
        public System.Collections.Generic.List<Top.Api.Domain.Receiver> ReceiverList { get; set; }
    }

    /// <summary>TopOaidMergeResponse</summary>
    public partial class TopOaidMergeResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TradeFullinfoGetResponse</summary>
    public class TradeFullinfoGetResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Trade Trade { get; set; }
    }

    /// <summary>TradeGetResponse</summary>
    public class TradeGetResponse : Top.Api.TopResponse
    {
        public Top.Api.Domain.Trade Trade { get; set; }
    }

    /// <summary>TradeMemoUpdateResponse</summary>
    public class TradeMemoUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TradeShippingaddressUpdateResponse</summary>
    public class TradeShippingaddressUpdateResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TraderateAddResponse</summary>
    public class TraderateAddResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TraderateListAddResponse</summary>
    public class TraderateListAddResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TradesSoldGetResponse</summary>
    public class TradesSoldGetResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.Trade> Trades { get; set; }
        public long TotalResults { get; set; }
    }

    /// <summary>TradesSoldIncrementGetResponse</summary>
    public class TradesSoldIncrementGetResponse : Top.Api.TopResponse
    {
        public List<Top.Api.Domain.Trade> Trades { get; set; }
        public long TotalResults { get; set; }
    }

    /// <summary>TradesSoldIncrementvGetResponse</summary>
    public class TradesSoldIncrementvGetResponse : Top.Api.TopResponse
    {
    }

    /// <summary>TradesSoldQueryResponse</summary>
    public class TradesSoldQueryResponse : Top.Api.TopResponse
    {
        public System.Collections.Generic.List<string> TidList { get; set; }
    }

    /// <summary>UserSellerGetResponse</summary>
    public class UserSellerGetResponse : Top.Api.TopResponse
    {
        /// <summary>卖家</summary>
        public Top.Api.Domain.User User { get; set; }
    }

    /// <summary>VasSubscribeGetResponse</summary>
    public class VasSubscribeGetResponse : Top.Api.TopResponse
    {
        /// <summary>订购关系</summary>
        public List<Top.Api.Domain.ArticleUserSubscribe> ArticleUserSubscribes { get; set; }
    }

    /// <summary>WlbOrderCancelResponse</summary>
    public class WlbOrderCancelResponse : Top.Api.TopResponse
    {
    }

    /// <summary>WlbWaybillICancelResponse</summary>
    public class WlbWaybillICancelResponse : Top.Api.TopResponse
    {
        /// <summary>是否取消成功</summary>
        public bool CancelResult { get; set; }
    }

    /// <summary>WlbWaybillIFullupdateResponse</summary>
    public class WlbWaybillIFullupdateResponse : Top.Api.TopResponse
    {
        /// <summary>更新后的面单</summary>
        public Top.Api.Domain.WaybillApplyUpdateInfo WaybillApplyUpdateInfo { get; set; }
    }

    /// <summary>WlbWaybillIGetResponse</summary>
    public class WlbWaybillIGetResponse : Top.Api.TopResponse
    {
        /// <summary>取到的面单</summary>
        public List<Top.Api.Domain.WaybillApplyNewInfo> WaybillApplyNewCols { get; set; }
    }

    /// <summary>WlbWaybillIPrintResponse</summary>
    public class WlbWaybillIPrintResponse : Top.Api.TopResponse
    {
        /// <summary>打印检查结果</summary>
        public List<Top.Api.Domain.WaybillApplyPrintCheckInfo> WaybillApplyPrintCheckInfos { get; set; }
    }

    /// <summary>WlbWaybillIProductResponse</summary>
    public class WlbWaybillIProductResponse : Top.Api.TopResponse
    {
        /// <summary>产品类型</summary>
        public List<Top.Api.Domain.WaybillProductType> ProductTypes { get; set; }
    }

    /// <summary>WlbWaybillIQuerydetailResponse</summary>
    public class WlbWaybillIQuerydetailResponse : Top.Api.TopResponse
    {
        /// <summary>不存在的面单号</summary>
        public List<string> InexistentWaybillCodes { get; set; }

        /// <summary>面单详情</summary>
        public List<Top.Api.Domain.WaybillDetailQueryInfo> WaybillDetails { get; set; }
    }

    /// <summary>WlbWaybillISearchResponse</summary>
    public class WlbWaybillISearchResponse : Top.Api.TopResponse
    {
        /// <summary>订购的面单服务</summary>
        public List<Top.Api.Domain.WaybillApplySubscriptionInfo> Subscribtions { get; set; }
    }

    /// <summary>WlbWlborderGetResponse</summary>
    public class WlbWlborderGetResponse : Top.Api.TopResponse
    {
    }
}
