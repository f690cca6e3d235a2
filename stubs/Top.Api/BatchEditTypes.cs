// Top.Api stand-in: the item members and domain types that the batch-edit tool (jalrero.BatchEdit) reads from a downloaded item (taobao.item.seller.get), written from its callers.
namespace Top.Api.Domain
{
    public partial class Item
    {
        /// <summary>商品所在地</summary>
        public Location Location { get; set; }

        /// <summary>属性值别名，如 "1627207:28341:深黑;..."</summary>
        public string PropertyAlias { get; set; }

        /// <summary>自定义输入属性的属性ID（逗号分隔）</summary>
        public string InputPids { get; set; }

        /// <summary>自定义输入属性的值（逗号分隔，与InputPids对应）</summary>
        public string InputStr { get; set; }

        /// <summary>食品安全信息</summary>
        public FoodSecurity FoodSecurity { get; set; }

        /// <summary>新旧程度：new、second、unused</summary>
        public string StuffStatus { get; set; }

        /// <summary>发布类型：fixed 一口价，auction 拍卖</summary>
        public string Type { get; set; }

        /// <summary>加价幅度</summary>
        public string Increment { get; set; }

        /// <summary>运费承担方：seller、buyer</summary>
        public string FreightPayer { get; set; }

        /// <summary>运费模板ID</summary>
        public long PostageId { get; set; }

        /// <summary>平邮费用</summary>
        public string PostFee { get; set; }

        /// <summary>快递费用</summary>
        public string ExpressFee { get; set; }

        /// <summary>EMS费用</summary>
        public string EmsFee { get; set; }

        /// <summary>是否橱窗推荐</summary>
        public bool HasShowcase { get; set; }

        /// <summary>是否承诺退换货</summary>
        public bool SellPromise { get; set; }

        /// <summary>是否有发票</summary>
        public bool HasInvoice { get; set; }

        /// <summary>是否有保修</summary>
        public bool HasWarranty { get; set; }

        /// <summary>商品链接</summary>
        public string DetailUrl { get; set; }

        /// <summary>售后服务ID</summary>
        public long AfterSaleId { get; set; }

        /// <summary>物流体积</summary>
        public string ItemSize { get; set; }

        /// <summary>物流重量</summary>
        public string ItemWeight { get; set; }

        /// <summary>拍下减库存（1）或付款减库存（2）</summary>
        public long SubStock { get; set; }

        /// <summary>卖点</summary>
        public string SellPoint { get; set; }

        /// <summary>积分比例</summary>
        public string AuctionPoint { get; set; }
    }

    /// <summary>
    /// 商品所在地
    /// </summary>
    public class Location
    {
        public string State { get; set; }

        public string City { get; set; }
    }

    /// <summary>
    /// 食品安全信息
    /// </summary>
    public class FoodSecurity
    {
        public string PrdLicenseNo { get; set; }
        public string DesignCode { get; set; }
        public string Factory { get; set; }
        public string FactorySite { get; set; }
        public string Contact { get; set; }
        public string Mix { get; set; }
        public string PlanStorage { get; set; }
        public string Period { get; set; }
        public string FoodAdditive { get; set; }
        public string Supplier { get; set; }
        public string ProductDateStart { get; set; }
        public string ProductDateEnd { get; set; }
        public string StockDateStart { get; set; }
        public string StockDateEnd { get; set; }
        public string HealthProductNo { get; set; }
    }
}
