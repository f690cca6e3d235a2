using System;

namespace AmazonSDK.DTO
{
    /// <summary>
    /// 商品价格信息
    /// </summary>
    public class SpPriceDTO
    {
        /// <summary>
        /// 商品SKU
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 促销价
        /// </summary>
        public decimal Saleprice { get; set; }
        /// <summary>
        /// 促销开始时间
        /// </summary>
        public DateTime Salepricebegindate { get; set; }
        /// <summary>
        /// 促销结束时间
        /// </summary>
        public DateTime Salepriceenddate { get; set; }
    }
}
