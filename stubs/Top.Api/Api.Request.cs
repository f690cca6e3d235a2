// Stand-in for the Taobao open-platform client SDK (Top.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Top.Api.Request
{
    /// <summary>AftersaleGetRequest</summary>
    public class AftersaleGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.AftersaleGetResponse>
    {
    }

    /// <summary>CainiaoCloudprintCustomaresGetRequest</summary>
    public class CainiaoCloudprintCustomaresGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoCloudprintCustomaresGetResponse>
    {
        /// <summary>模板编号</summary>
        public Nullable<long> TemplateId { get; set; }
    }

    /// <summary>CainiaoCloudprintIsvResourcesGetRequest</summary>
    public class CainiaoCloudprintIsvResourcesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoCloudprintIsvResourcesGetResponse>
    {
        /// <summary>资源类型 (TEMPLATE, CUSTOM_AREA)</summary>
        public string IsvResourceType { get; set; }
    }

    /// <summary>CainiaoCloudprintIsvtemplatesGetRequest</summary>
    public class CainiaoCloudprintIsvtemplatesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoCloudprintIsvtemplatesGetResponse>
    {
    }

    /// <summary>CainiaoCloudprintMystdtemplatesGetRequest</summary>
    public class CainiaoCloudprintMystdtemplatesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoCloudprintMystdtemplatesGetResponse>
    {
    }

    /// <summary>CainiaoCloudprintStdtemplatesGetRequest</summary>
    public class CainiaoCloudprintStdtemplatesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoCloudprintStdtemplatesGetResponse>
    {
    }

    /// <summary>CainiaoReachableBatchjudgeRequest</summary>
    public partial class CainiaoReachableBatchjudgeRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoReachableBatchjudgeResponse>
    {
    }

    /// <summary>CainiaoWaybillIiCancelRequest</summary>
    public class CainiaoWaybillIiCancelRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiCancelResponse>
    {
        /// <summary>快递公司编码</summary>
        public string CpCode { get; set; }

        /// <summary>面单号</summary>
        public string WaybillCode { get; set; }
    }

    /// <summary>CainiaoWaybillIiGetRequest</summary>
    public class CainiaoWaybillIiGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiGetResponse>
    {
        /// <summary>取号参数（JSON：cp_code、sender、trade_order_info_dtos 等）</summary>
        public string ParamWaybillCloudPrintApplyNewRequest { get; set; }
    }

    /// <summary>CainiaoWaybillIiLogisticsdetailUrlGetRequest</summary>
    public class CainiaoWaybillIiLogisticsdetailUrlGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiLogisticsdetailUrlGetResponse>
    {
    }

    /// <summary>CainiaoWaybillIiProductRequest</summary>
    public class CainiaoWaybillIiProductRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiProductResponse>
    {
        /// <summary>快递公司编码</summary>
        public string CpCode { get; set; }
    }

    /// <summary>CainiaoWaybillIiQueryByTradecodeRequest</summary>
    public class CainiaoWaybillIiQueryByTradecodeRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiQueryByTradecodeResponse>
    {
        /// <summary>按子单号查询的条件</summary>
        public List<WaybillDetailQueryByBizSubCodeRequestDomain> ParamList_ { get; set; }

        /// <summary>子单号与对象编号</summary>
        public class WaybillDetailQueryByBizSubCodeRequestDomain
        {
            public string BizSubCode { get; set; }

            public string ObjectId { get; set; }
        }
    }

    /// <summary>CainiaoWaybillIiQueryByWaybillcodeRequest</summary>
    public class CainiaoWaybillIiQueryByWaybillcodeRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiQueryByWaybillcodeResponse>
    {
    }

    /// <summary>CainiaoWaybillIiSearchRequest</summary>
    public class CainiaoWaybillIiSearchRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiSearchResponse>
    {
        /// <summary>快递公司编码（空为全部）</summary>
        public string CpCode { get; set; }
    }

    /// <summary>CainiaoWaybillIiUpdateRequest</summary>
    public class CainiaoWaybillIiUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.CainiaoWaybillIiUpdateResponse>
    {
        /// <summary>更新参数（JSON）</summary>
        public string ParamWaybillCloudPrintUpdateRequest { get; set; }
    }

    /// <summary>DeliveryTemplateAddRequest</summary>
    public class DeliveryTemplateAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.DeliveryTemplateAddResponse>
    {
    }

    /// <summary>DeliveryTemplateGetRequest</summary>
    public class DeliveryTemplateGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.DeliveryTemplateGetResponse>
    {
    }

    /// <summary>DeliveryTemplatesGetRequest</summary>
    public class DeliveryTemplatesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.DeliveryTemplatesGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
    }

    /// <summary>FenxiaoDealerRequisitionorderGetRequest</summary>
    public partial class FenxiaoDealerRequisitionorderGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse>
    {
    }

    /// <summary>FenxiaoDealerRequisitionorderQueryRequest</summary>
    public partial class FenxiaoDealerRequisitionorderQueryRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoDealerRequisitionorderQueryResponse>
    {
    }

    /// <summary>FenxiaoLoginUserGetRequest</summary>
    public class FenxiaoLoginUserGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoLoginUserGetResponse>
    {
    }

    /// <summary>FenxiaoOrderConfirmPaidRequest</summary>
    public class FenxiaoOrderConfirmPaidRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoOrderConfirmPaidResponse>
    {
    }

    /// <summary>FenxiaoOrderRemarkUpdateRequest</summary>
    public class FenxiaoOrderRemarkUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoOrderRemarkUpdateResponse>
    {
    }

    /// <summary>FenxiaoOrdersGetRequest</summary>
    public partial class FenxiaoOrdersGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoOrdersGetResponse>
    {
    }

    /// <summary>FenxiaoProductcatsGetRequest</summary>
    public class FenxiaoProductcatsGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoProductcatsGetResponse>
    {
    }

    /// <summary>FenxiaoProductsGetRequest</summary>
    public partial class FenxiaoProductsGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.FenxiaoProductsGetResponse>
    {
    }

    /// <summary>ItemAddRequest</summary>
    public class ItemAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemAddResponse>
    {
        public string ApproveStatus { get; set; }
        public long? AuctionPoint { get; set; }
        public string Barcode { get; set; }
        public long? Cid { get; set; }
        public string Desc { get; set; }
        public string EmsFee { get; set; }
        public string ExpressFee { get; set; }
        public string FoodSecurityContact { get; set; }
        public string FoodSecurityDesignCode { get; set; }
        public string FoodSecurityFactory { get; set; }
        public string FoodSecurityFactorySite { get; set; }
        public string FoodSecurityFoodAdditive { get; set; }
        public string FoodSecurityHealthProductNo { get; set; }
        public string FoodSecurityMix { get; set; }
        public string FoodSecurityPeriod { get; set; }
        public string FoodSecurityPlanStorage { get; set; }
        public string FoodSecurityPrdLicenseNo { get; set; }
        public string FoodSecurityProductDateEnd { get; set; }
        public string FoodSecurityProductDateStart { get; set; }
        public string FoodSecurityStockDateEnd { get; set; }
        public string FoodSecurityStockDateStart { get; set; }
        public string FoodSecuritySupplier { get; set; }
        public string FreightPayer { get; set; }
        public bool? HasDiscount { get; set; }
        public bool? HasInvoice { get; set; }
        public bool? HasShowcase { get; set; }
        public bool? HasWarranty { get; set; }
        public string Increment { get; set; }
        public string InputPids { get; set; }
        public string InputStr { get; set; }
        public string ItemSize { get; set; }
        public string ItemWeight { get; set; }
        public DateTime? ListTime { get; set; }
        public string LocationCity { get; set; }
        public string LocationState { get; set; }
        public long? Num { get; set; }
        public string OuterId { get; set; }
        public string PostFee { get; set; }
        public long? PostageId { get; set; }
        public string Price { get; set; }
        public long? ProductId { get; set; }
        public string PropertyAlias { get; set; }
        public string Props { get; set; }
        public string Qualification { get; set; }
        public string SellPoint { get; set; }
        public bool? SellPromise { get; set; }
        public string SellerCids { get; set; }
        public string SkuBarcode { get; set; }
        public string SkuHdHeight { get; set; }
        public string SkuOuterIds { get; set; }
        public string SkuPrices { get; set; }
        public string SkuProperties { get; set; }
        public string SkuQuantities { get; set; }
        public string StuffStatus { get; set; }
        public long? SubStock { get; set; }
        public string Title { get; set; }
        public long? ValidThru { get; set; }
        public string InputCustomCpv { get; set; }
        public bool? SupportCustomMade { get; set; }
        public string Type { get; set; }
    }

    /// <summary>ItemDeleteRequest</summary>
    public class ItemDeleteRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemDeleteResponse>
    {
        /// <summary>NumIid</summary>
        public Nullable<long> NumIid { get; set; }
    }

    /// <summary>ItemImgDeleteRequest</summary>
    public class ItemImgDeleteRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemImgDeleteResponse>
    {
        public long? Id { get; set; }
        public long? NumIid { get; set; }
    }

    /// <summary>ItemImgUploadRequest</summary>
    public class ItemImgUploadRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemImgUploadResponse>
    {
        public long? Id { get; set; }
        public long? NumIid { get; set; }
        public Top.Api.Util.FileItem Image { get; set; }
        public bool? IsMajor { get; set; }
        public long? Position { get; set; }
    }

    /// <summary>ItemPropimgDeleteRequest</summary>
    public class ItemPropimgDeleteRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemPropimgDeleteResponse>
    {
        public long? Id { get; set; }
        public long? NumIid { get; set; }
    }

    /// <summary>ItemPropimgUploadRequest</summary>
    public class ItemPropimgUploadRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemPropimgUploadResponse>
    {
        public Top.Api.Util.FileItem Image { get; set; }
        public long? NumIid { get; set; }
        public string Properties { get; set; }
        public class ItemPropimgDataDomain { }
    }

    /// <summary>ItemSellerGetRequest</summary>
    public class ItemSellerGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemSellerGetResponse>
    {
        public string Fields { get; set; }
        public long? NumIid { get; set; }
    }

    /// <summary>ItemSkuDeleteRequest</summary>
    public class ItemSkuDeleteRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemSkuDeleteResponse>
    {
        public long? NumIid { get; set; }
        public string Properties { get; set; }
    }

    /// <summary>ItemSkusGetRequest</summary>
    public class ItemSkusGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemSkusGetResponse>
    {
        public string Fields { get; set; }
        /// <summary>商品数字ID，逗号分隔</summary>
        public string NumIids { get; set; }
    }

    /// <summary>ItemUpdateDelistingRequest</summary>
    public class ItemUpdateDelistingRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemUpdateDelistingResponse>
    {
        public long? NumIid { get; set; }
    }

    /// <summary>ItemUpdateListingRequest</summary>
    public class ItemUpdateListingRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemUpdateListingResponse>
    {
        public long? NumIid { get; set; }
        public long? Num { get; set; }
    }

    /// <summary>ItemUpdateRequest</summary>
    public class ItemUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemUpdateResponse>
    {
        public string ApproveStatus { get; set; }
        public long? AuctionPoint { get; set; }
        public string Barcode { get; set; }
        public long? Cid { get; set; }
        public string Desc { get; set; }
        public string EmsFee { get; set; }
        public string ExpressFee { get; set; }
        public string FoodSecurityContact { get; set; }
        public string FoodSecurityDesignCode { get; set; }
        public string FoodSecurityFactory { get; set; }
        public string FoodSecurityFactorySite { get; set; }
        public string FoodSecurityFoodAdditive { get; set; }
        public string FoodSecurityHealthProductNo { get; set; }
        public string FoodSecurityMix { get; set; }
        public string FoodSecurityPeriod { get; set; }
        public string FoodSecurityPlanStorage { get; set; }
        public string FoodSecurityPrdLicenseNo { get; set; }
        public string FoodSecurityProductDateEnd { get; set; }
        public string FoodSecurityProductDateStart { get; set; }
        public string FoodSecurityStockDateEnd { get; set; }
        public string FoodSecurityStockDateStart { get; set; }
        public string FoodSecuritySupplier { get; set; }
        public string FreightPayer { get; set; }
        public bool? HasDiscount { get; set; }
        public bool? HasInvoice { get; set; }
        public bool? HasShowcase { get; set; }
        public bool? HasWarranty { get; set; }
        public string Increment { get; set; }
        public string InputPids { get; set; }
        public string InputStr { get; set; }
        public string ItemSize { get; set; }
        public string ItemWeight { get; set; }
        public DateTime? ListTime { get; set; }
        public string LocationCity { get; set; }
        public string LocationState { get; set; }
        public long? Num { get; set; }
        public string OuterId { get; set; }
        public string PostFee { get; set; }
        public long? PostageId { get; set; }
        public string Price { get; set; }
        public long? ProductId { get; set; }
        public string PropertyAlias { get; set; }
        public string Props { get; set; }
        public string Qualification { get; set; }
        public string SellPoint { get; set; }
        public bool? SellPromise { get; set; }
        public string SellerCids { get; set; }
        public string SkuBarcode { get; set; }
        public string SkuHdHeight { get; set; }
        public string SkuOuterIds { get; set; }
        public string SkuPrices { get; set; }
        public string SkuProperties { get; set; }
        public string SkuQuantities { get; set; }
        public string StuffStatus { get; set; }
        public long? SubStock { get; set; }
        public string Title { get; set; }
        public long? ValidThru { get; set; }
        public long? NumIid { get; set; }
        public long? AfterSaleId { get; set; }
        public bool? IsXinpin { get; set; }
    }

    /// <summary>ItemcatsAuthorizeGetRequest</summary>
    public class ItemcatsAuthorizeGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemcatsAuthorizeGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
    }

    /// <summary>ItemsInventoryGetRequest</summary>
    public class ItemsInventoryGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemsInventoryGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
        
        /// <summary>PageNo</summary>
        public long? PageNo { get; set; }
        
        /// <summary>PageSize</summary>
        public long? PageSize { get; set; }
    }

    /// <summary>ItemsOnsaleGetRequest</summary>
    public class ItemsOnsaleGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemsOnsaleGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }

        /// <summary>PageNo</summary>
        public long? PageNo { get; set; }

        /// <summary>PageSize</summary>
        public long? PageSize { get; set; }
    }

    /// <summary>ItemsSellerListGetRequest</summary>
    public class ItemsSellerListGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ItemsSellerListGetResponse>
    {
    }

    /// <summary>IxvonexAscpLogisticsOfflineSendRequest</summary>
    public class IxvonexAscpLogisticsOfflineSendRequest : Top.Api.BaseTopRequest<Top.Api.Response.IxvonexAscpLogisticsOfflineSendResponse>
    {
        public string Tid { get; set; }
        /// <summary>包裹（运单号、快递公司编码）</summary>
        public List<TopConsignPkgRequestDomain> ConsignPkgs_ { get; set; }

        /// <summary>包裹</summary>
        public class TopConsignPkgRequestDomain
        {
            public string CompanyCode { get; set; }
            public string OutSid { get; set; }
        }
    }

    /// <summary>IxvonexEinvoiceApplyGetRequest</summary>
    public class IxvonexEinvoiceApplyGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.IxvonexEinvoiceApplyGetResponse>
    {
        public string PlatformTid { get; set; }
    }

    /// <summary>JushitaJdpUserAddRequest</summary>
    public class JushitaJdpUserAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.JushitaJdpUserAddResponse>
    {
        /// <summary>HistoryDays</summary>
        public long? HistoryDays { get; set; }
        
        /// <summary>RdsName</summary>
        public string RdsName { get; set; }
    }

    /// <summary>JushitaJdpUsersGetRequest</summary>
    public class JushitaJdpUsersGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.JushitaJdpUsersGetResponse>
    {
        /// <summary>UserId</summary>
        public object UserId { get; set; }
    }

    /// <summary>LogisticsAddressReachableRequest</summary>
    public class LogisticsAddressReachableRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsAddressReachableResponse>
    {
        /// <summary>服务类型</summary>
        public long? ServiceType { get; set; }

        /// <summary>区县编码</summary>
        public string AreaCode { get; set; }
    }

    /// <summary>LogisticsAddressReachablebatchGetRequest</summary>
    public class LogisticsAddressReachablebatchGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsAddressReachablebatchGetResponse>
    {
    }

    /// <summary>LogisticsAddressSearchRequest</summary>
    public class LogisticsAddressSearchRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsAddressSearchResponse>
    {
    }

    /// <summary>LogisticsCompaniesGetRequest</summary>
    public class LogisticsCompaniesGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsCompaniesGetResponse>
    {
    }

    /// <summary>LogisticsConsignResendRequest</summary>
    public class LogisticsConsignResendRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsConsignResendResponse>
    {
        public string OutSid { get; set; }
        public long? Tid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>LogisticsDummySendRequest</summary>
    public class LogisticsDummySendRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsDummySendResponse>
    {
        public long? Tid { get; set; }
    }

    /// <summary>LogisticsOfflineSendRequest</summary>
    public class LogisticsOfflineSendRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsOfflineSendResponse>
    {
        public long? Tid { get; set; }
        public string OutSid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>LogisticsOnlineConfirmRequest</summary>
    public class LogisticsOnlineConfirmRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsOnlineConfirmResponse>
    {
    }

    /// <summary>LogisticsOnlineSendRequest</summary>
    public class LogisticsOnlineSendRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsOnlineSendResponse>
    {
        public long? Tid { get; set; }
        public string OutSid { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>LogisticsOrdersDetailGetRequest</summary>
    public class LogisticsOrdersDetailGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsOrdersDetailGetResponse>
    {
        public string Fields { get; set; }
        public long? Tid { get; set; }
    }

    /// <summary>LogisticsPartnersGetRequest</summary>
    public partial class LogisticsPartnersGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsPartnersGetResponse>
    {
    }

    /// <summary>LogisticsTraceSearchRequest</summary>
    public class LogisticsTraceSearchRequest : Top.Api.BaseTopRequest<Top.Api.Response.LogisticsTraceSearchResponse>
    {
        public long? Tid { get; set; }
    }

    /// <summary>PictureCategoryGetRequest</summary>
    public class PictureCategoryGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.PictureCategoryGetResponse>
    {
    }

    /// <summary>PictureUploadRequest</summary>
    public class PictureUploadRequest : Top.Api.BaseTopRequest<Top.Api.Response.PictureUploadResponse>
    {
        /// <summary>图片分类ID</summary>
        public long? PictureCategoryId { get; set; }
        /// <summary>图片文件</summary>
        public Top.Api.Util.FileItem Img { get; set; }
        /// <summary>图片名称</summary>
        public string ImageInputTitle { get; set; }
        /// <summary>图片标题</summary>
        public string Title { get; set; }
    }

    /// <summary>PmcUserPermitRequest</summary>
    public class PmcUserPermitRequest
    {
    }

    /// <summary>QimenEventProduceRequest</summary>
    public partial class QimenEventProduceRequest : Top.Api.BaseTopRequest<Top.Api.Response.QimenEventProduceResponse>
    {
        public string Status { get; set; }
        public string Tid { get; set; }
    }

    /// <summary>QimenTradeUserAddRequest</summary>
    public class QimenTradeUserAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.QimenTradeUserAddResponse>
    {
        /// <summary>Memo</summary>
        public object Memo { get; set; }
    }

    /// <summary>ScitemOutercodeGetRequest</summary>
    public class ScitemOutercodeGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.ScitemOutercodeGetResponse>
    {
    }

    /// <summary>SellercatsListGetRequest</summary>
    public class SellercatsListGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.SellercatsListGetResponse>
    {
        /// <summary>Nick</summary>
        public object Nick { get; set; }
    }

    /// <summary>TmallItemAddSchemaGetRequest</summary>
    public class TmallItemAddSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemAddSchemaGetResponse>
    {
        /// <summary>类目ID</summary>
        public long? CategoryId { get; set; }
        /// <summary>产品ID</summary>
        public long? ProductId { get; set; }
        /// <summary>是否由ISV初始化</summary>
        public bool? IsvInit { get; set; }
    }

    /// <summary>TmallItemIncrementUpdateSchemaGetRequest</summary>
    public class TmallItemIncrementUpdateSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemIncrementUpdateSchemaGetResponse>
    {
        public long? ItemId { get; set; }
    }

    /// <summary>TmallItemSchemaAddRequest</summary>
    public class TmallItemSchemaAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSchemaAddResponse>
    {
        public long? CategoryId { get; set; }
        public long? ProductId { get; set; }
        public string XmlData { get; set; }
    }

    /// <summary>TmallItemSchemaIncrementUpdateRequest</summary>
    public class TmallItemSchemaIncrementUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSchemaIncrementUpdateResponse>
    {
        public long? ItemId { get; set; }
        public string XmlData { get; set; }
    }

    /// <summary>TmallItemSchemaUpdateRequest</summary>
    public class TmallItemSchemaUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSchemaUpdateResponse>
    {
        public long? CategoryId { get; set; }
        public long? ItemId { get; set; }
        public long? ProductId { get; set; }
        public string XmlData { get; set; }
    }

    /// <summary>TmallItemSizemappingTemplateCreateRequest</summary>
    public class TmallItemSizemappingTemplateCreateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSizemappingTemplateCreateResponse>
    {
    }

    /// <summary>TmallItemSizemappingTemplateDeleteRequest</summary>
    public class TmallItemSizemappingTemplateDeleteRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSizemappingTemplateDeleteResponse>
    {
    }

    /// <summary>TmallItemSizemappingTemplateGetRequest</summary>
    public class TmallItemSizemappingTemplateGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSizemappingTemplateGetResponse>
    {
    }

    /// <summary>TmallItemSizemappingTemplateUpdateRequest</summary>
    public class TmallItemSizemappingTemplateUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSizemappingTemplateUpdateResponse>
    {
    }

    /// <summary>TmallItemSizemappingTemplatesListRequest</summary>
    public class TmallItemSizemappingTemplatesListRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemSizemappingTemplatesListResponse>
    {
    }

    /// <summary>TmallItemUpdateSchemaGetRequest</summary>
    public class TmallItemUpdateSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallItemUpdateSchemaGetResponse>
    {
        public long? CategoryId { get; set; }
        public long? ItemId { get; set; }
        public long? ProductId { get; set; }
    }

    /// <summary>TmallProductAddSchemaGetRequest</summary>
    public class TmallProductAddSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductAddSchemaGetResponse>
    {
        /// <summary>类目ID</summary>
        public long? CategoryId { get; set; }
        /// <summary>品牌ID</summary>
        public long? BrandId { get; set; }
    }

    /// <summary>TmallProductMatchSchemaGetRequest</summary>
    public class TmallProductMatchSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductMatchSchemaGetResponse>
    {
        /// <summary>类目ID</summary>
        public long? CategoryId { get; set; }
    }

    /// <summary>TmallProductSchemaAddRequest</summary>
    public class TmallProductSchemaAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductSchemaAddResponse>
    {
        /// <summary>类目ID</summary>
        public long? CategoryId { get; set; }
        /// <summary>品牌ID</summary>
        public long? BrandId { get; set; }
        /// <summary>产品信息（参数XML）</summary>
        public string XmlData { get; set; }
    }

    /// <summary>TmallProductSchemaGetRequest</summary>
    public class TmallProductSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductSchemaGetResponse>
    {
    }

    /// <summary>TmallProductSchemaMatchRequest</summary>
    public class TmallProductSchemaMatchRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductSchemaMatchResponse>
    {
        /// <summary>类目ID</summary>
        public long? CategoryId { get; set; }
        /// <summary>匹配用的属性值（参数XML）</summary>
        public string Propvalues { get; set; }
    }

    /// <summary>TmallProductSchemaUpdateRequest</summary>
    public class TmallProductSchemaUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductSchemaUpdateResponse>
    {
        /// <summary>产品ID</summary>
        public long? ProductId { get; set; }
        /// <summary>产品信息（参数XML）</summary>
        public string XmlData { get; set; }
    }

    /// <summary>TmallProductUpdateSchemaGetRequest</summary>
    public class TmallProductUpdateSchemaGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmallProductUpdateSchemaGetResponse>
    {
    }

    /// <summary>TmcMessageProduceRequest</summary>
    public partial class TmcMessageProduceRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmcMessageProduceResponse>
    {
    }

    /// <summary>TmcMessagesConfirmRequest</summary>
    public class TmcMessagesConfirmRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmcMessagesConfirmResponse>
    {
    }

    /// <summary>TmcMessagesConsumeRequest</summary>
    public class TmcMessagesConsumeRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmcMessagesConsumeResponse>
    {
    }

    /// <summary>TmcUserGetRequest</summary>
    public class TmcUserGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmcUserGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
        
        /// <summary>Nick</summary>
        public object Nick { get; set; }
    }

    /// <summary>TmcUserPermitRequest</summary>
    public class TmcUserPermitRequest : Top.Api.BaseTopRequest<Top.Api.Response.TmcUserPermitResponse>
    {
    }

    /// <summary>TopOaidDecryptRequest</summary>
    public class TopOaidDecryptRequest : Top.Api.BaseTopRequest<Top.Api.Response.TopOaidDecryptResponse>
    {
        public class ReceiverQueryDomain { public string Oaid { get; set; } public string Tid { get; set; } public string Scene { get; set; } }
        public System.Collections.Generic.List<ReceiverQueryDomain> QueryList_ { get; set; }
    }

    /// <summary>TopOaidMergeRequest</summary>
    public partial class TopOaidMergeRequest : Top.Api.BaseTopRequest<Top.Api.Response.TopOaidMergeResponse>
    {
    }

    /// <summary>TradeFullinfoGetRequest</summary>
    public partial class TradeFullinfoGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradeFullinfoGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
        /// <summary>Tid</summary>
        public long? Tid { get; set; }
        /// <summary>是否返回收货人的OAID（"true"）</summary>
        public string IncludeOaid { get; set; }
    }

    /// <summary>TradeGetRequest</summary>
    public class TradeGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradeGetResponse>
    {
        public string Fields { get; set; }
        public long? Tid { get; set; }
    }

    /// <summary>TradeMemoUpdateRequest</summary>
    public class TradeMemoUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradeMemoUpdateResponse>
    {
        public long? Tid { get; set; }
        public string Memo { get; set; }
        /// <summary>旗帜 0-5</summary>
        public long? Flag { get; set; }
    }

    /// <summary>TradeShippingaddressUpdateRequest</summary>
    public partial class TradeShippingaddressUpdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradeShippingaddressUpdateResponse>
    {
    }

    /// <summary>TraderateAddRequest</summary>
    public class TraderateAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.TraderateAddResponse>
    {
        public long? Tid { get; set; }
        /// <summary>good、neutral、bad</summary>
        public string Result { get; set; }
        /// <summary>seller 或 buyer</summary>
        public string Role { get; set; }
        public string Content { get; set; }
    }

    /// <summary>TraderateListAddRequest</summary>
    public class TraderateListAddRequest : Top.Api.BaseTopRequest<Top.Api.Response.TraderateListAddResponse>
    {
        public long? Tid { get; set; }
        /// <summary>good、neutral、bad</summary>
        public string Result { get; set; }
        /// <summary>seller 或 buyer</summary>
        public string Role { get; set; }
        public string Content { get; set; }
    }

    /// <summary>TradesSoldGetRequest</summary>
    public class TradesSoldGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradesSoldGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
        /// <summary>StartCreated</summary>
        public DateTime? StartCreated { get; set; }
        /// <summary>EndCreated</summary>
        public DateTime? EndCreated { get; set; }
        /// <summary>Status</summary>
        public string Status { get; set; }
        /// <summary>Type</summary>
        public string Type { get; set; }
        /// <summary>PageNo</summary>
        public long? PageNo { get; set; }
        /// <summary>PageSize</summary>
        public long? PageSize { get; set; }
        /// <summary>为 true 时返回 has_next 而不返回总数</summary>
        public bool? UseHasNext { get; set; }
    }

    /// <summary>TradesSoldIncrementGetRequest</summary>
    public class TradesSoldIncrementGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradesSoldIncrementGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
        /// <summary>StartModified</summary>
        public DateTime? StartModified { get; set; }
        /// <summary>EndModified</summary>
        public DateTime? EndModified { get; set; }
        /// <summary>Status</summary>
        public string Status { get; set; }
        /// <summary>Type</summary>
        public string Type { get; set; }
        /// <summary>PageNo</summary>
        public long? PageNo { get; set; }
        /// <summary>PageSize</summary>
        public long? PageSize { get; set; }
        /// <summary>为 true 时返回 has_next 而不返回总数</summary>
        public bool? UseHasNext { get; set; }
    }

    /// <summary>TradesSoldIncrementvGetRequest</summary>
    public class TradesSoldIncrementvGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradesSoldIncrementvGetResponse>
    {
    }

    /// <summary>TradesSoldQueryRequest</summary>
    public class TradesSoldQueryRequest : Top.Api.BaseTopRequest<Top.Api.Response.TradesSoldQueryResponse>
    {
        public class OrderQueryDomain { public string ReceiverName { get; set; } public string ReceiverMobile { get; set; } }
        public System.Collections.Generic.List<OrderQueryDomain> QueryList_ { get; set; }
        public string Scene { get; set; }
    }

    /// <summary>UserSellerGetRequest</summary>
    public class UserSellerGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.UserSellerGetResponse>
    {
        /// <summary>Fields</summary>
        public string Fields { get; set; }
    }

    /// <summary>VasSubscribeGetRequest</summary>
    public class VasSubscribeGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.VasSubscribeGetResponse>
    {
        /// <summary>ArticleCode</summary>
        public object ArticleCode { get; set; }
        
        /// <summary>ItemCode</summary>
        public object ItemCode { get; set; }
        
        /// <summary>Nick</summary>
        public object Nick { get; set; }
        
        /// <summary>UserName</summary>
        public object UserName { get; set; }
    }

    /// <summary>WlbOrderCancelRequest</summary>
    public class WlbOrderCancelRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbOrderCancelResponse>
    {
    }

    /// <summary>WlbWaybillICancelRequest</summary>
    public class WlbWaybillICancelRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillICancelResponse>
    {
        /// <summary>取消面单的请求（JSON：cp_code、real_user_id、trade_order_list、waybill_code）</summary>
        public string WaybillApplyCancelRequest { get; set; }
    }

    /// <summary>WlbWaybillIFullupdateRequest</summary>
    public class WlbWaybillIFullupdateRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIFullupdateResponse>
    {
        /// <summary>更新面单的请求（JSON：收件人、cp_code、包裹、trade_order_list ...）</summary>
        public string WaybillApplyFullUpdateRequest { get; set; }
    }

    /// <summary>WlbWaybillIGetRequest</summary>
    public class WlbWaybillIGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIGetResponse>
    {
        /// <summary>取号请求（JSON：cp_code、shipping_address、trade_order_info_cols）</summary>
        public string WaybillApplyNewRequest { get; set; }
    }

    /// <summary>WlbWaybillIPrintRequest</summary>
    public class WlbWaybillIPrintRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIPrintResponse>
    {
        /// <summary>打印检查请求（JSON：cp_code、print_check_info_cols）</summary>
        public string WaybillApplyPrintCheckRequest { get; set; }
    }

    /// <summary>WlbWaybillIProductRequest</summary>
    public class WlbWaybillIProductRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIProductResponse>
    {
        /// <summary>产品类型请求（JSON：cp_code）</summary>
        public string WaybillProductTypeRequest { get; set; }
    }

    /// <summary>WlbWaybillIQuerydetailRequest</summary>
    public class WlbWaybillIQuerydetailRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillIQuerydetailResponse>
    {
        /// <summary>快递公司与要查询的面单号</summary>
        public Top.Api.Domain.WaybillDetailQueryRequest WaybillDetailQueryRequest_ { get; set; }
    }

    /// <summary>WlbWaybillISearchRequest</summary>
    public class WlbWaybillISearchRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWaybillISearchResponse>
    {
        /// <summary>订购查询请求（JSON：cp_code）</summary>
        public string WaybillApplyRequest { get; set; }
    }

    /// <summary>WlbWlborderGetRequest</summary>
    public class WlbWlborderGetRequest : Top.Api.BaseTopRequest<Top.Api.Response.WlbWlborderGetResponse>
    {
    }
}
