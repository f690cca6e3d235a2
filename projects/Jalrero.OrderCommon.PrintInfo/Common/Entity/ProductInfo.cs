namespace Jalrero.OrderCommon.PrintInfo.Common.Entity
{
    /// <summary>
    /// 打印订单商品
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 商品属性
        /// </summary>
        public string productSellProperty { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        public int nums { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 商品简称
        /// </summary>
        public string shortTitle { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string outerCode { get; set; }
        /// <summary>
        /// 商品Id或SPU Online Key
        /// </summary>
        public string productOnlineKey { get; set; }
        /// <summary>
        /// SKU Online Key
        /// </summary>
        public string skuOnlineKey { get; set; }
        /// <summary>
        /// SKU商家的编码 
        /// </summary>
        public string skuOuterCode { get; set; }
        /// <summary>
        /// These lowercase property names become the keys of the JSON stored in
        /// Bill_printInfo.ProductInfo; renaming one changes what is stored and what older records
        /// can be read back as.
        /// </summary>
        public string weight { get; set; }

    }
}
