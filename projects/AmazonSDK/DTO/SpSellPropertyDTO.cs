using System;

namespace AmazonSDK.DTO
{
    /// <summary>
    /// One sale-variant row of a product, keyed by Itemid, Shopid and Sysid. Sellproinfos holds the
    /// variant's sale-property text, and the extended Skuname and Childitemid link the row to the
    /// child item it describes. No member has logic, so every value comes straight from whoever
    /// fills it.
    /// </summary>
    public class SpSellPropertyDTO
    {
        /// <summary>
        /// Get itemid
        /// </summary>
        public int Itemid { get; set; }
        /// <summary>
        /// Get shopid
        /// </summary>
        public int Shopid { get; set; }
        /// <summary>
        /// Get sysid
        /// </summary>
        public int Sysid { get; set; }
        /// <summary>
        /// Get sellproinfos
        /// </summary>
        public string Sellproinfos { get; set; }
        /// <summary>
        /// Get price
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// Get nums
        /// </summary>
        public int Nums { get; set; }
        /// <summary>
        /// Get code
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Get remark
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// Get modifytime
        /// </summary>
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// Get name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Get neworold
        /// </summary>
        public string Neworold { get; set; }
        /// <summary>
        /// Get saleprice
        /// </summary>
        public decimal Saleprice { get; set; }
        /// <summary>
        /// Get salepricebegindate
        /// </summary>
        public DateTime Salepricebegindate { get; set; }
        /// <summary>
        /// Get salepriceenddate
        /// </summary>
        public DateTime Salepriceenddate { get; set; }
        /// <summary>
        /// Get standardproductid
        /// </summary>
        public string Standardproductid { get; set; }
        /// <summary>
        /// Get state
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// Get productidtype
        /// </summary>
        public string Productidtype { get; set; }
        /// <summary>
        /// Get pictures
        /// </summary>
        public string Pictures { get; set; }
        /// <summary>
        /// Get skuonlinekey
        /// </summary>
        public string Skuonlinekey { get; set; }
        #region 扩展属性
        /// <summary>
        /// Get skuname
        /// </summary>
        public string Skuname { get; set; }
        /// <summary>
        /// Get childitemid
        /// </summary>
        public int Childitemid { get; set; }
        #endregion
    }
}
