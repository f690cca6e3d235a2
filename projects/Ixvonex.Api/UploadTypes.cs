// Ixvonex.Api.Domain.OfferEntity: the fields of a 1688 offer as the upload module gathers them before it writes the offer JSON of offer.new / offer.modify, written from its callers.
namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 发布/修改1688商品时组装的商品信息；ErrorMsg 不为空时不发送
    /// </summary>
    public class OfferEntity
    {
        public long OfferId { get; set; }
        public string ErrorMsg { get; set; }
        public string SkuPics { get; set; }
        public int BizType { get; set; }
        public bool SupportOnlineTrade { get; set; }
        public bool PictureAuthOffer { get; set; }
        public bool PriceAuthOffer { get; set; }
        public bool SkuTradeSupport { get; set; }
        public bool MixWholeSale { get; set; }
        public string PriceRanges { get; set; }
        public int AmountOnSale { get; set; }
        public string ProductFeatures { get; set; }
        public long CategoryID { get; set; }
        public string PeriodOfValidity { get; set; }
        public string OfferDetail { get; set; }
        public string Subject { get; set; }
        public string ImageUriList { get; set; }
        public string UserCategorys { get; set; }
        public string FreightType { get; set; }
        public int SendGoodsAddressId { get; set; }
        public long FreightTemplateId { get; set; }
        public decimal OfferWeight { get; set; }
        public string SkuList { get; set; }
        public string Unit { get; set; }
    }
}
