using System;
using System.Collections.Generic;
using AmazonSDK.DTO;

namespace AmazonSDK
{
    /// <summary>
    /// Sp_Product
    /// </summary>
    public class SpProductDTO
    {
        /// <summary>
        /// Get itempackagequantity
        /// </summary>
        public string ItemPackageQuantity { get; set; }
        /// <summary>
        /// Get manufacturer
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// Get productname
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Get neworold
        /// </summary>
        public string Neworold { get; set; }
        /// <summary>
        /// Get sku
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// Get countryoforigion
        /// </summary>
        public string CountryOfOrigion { get; set; }
        /// <summary>
        /// Get crtdate
        /// </summary>
        public DateTime crtDate { get; set; }
        /// <summary>
        /// Get productidtype
        /// </summary>
        public string Productidtype { get; set; }
        /// <summary>
        /// Get standardproductid
        /// </summary>
        public string Standardproductid { get; set; }
        /// <summary>
        /// Get browsenodevalue1
        /// </summary>
        public string Browsenodevalue1 { get; set; }
        /// <summary>
        /// Get browsenodename1
        /// </summary>
        public string Browsenodename1 { get; set; }
        /// <summary>
        /// Get browsenodevalue2
        /// </summary>
        public string Browsenodevalue2 { get; set; }
        /// <summary>
        /// Get browsenodename2
        /// </summary>
        public string Browsenodename2 { get; set; }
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
        /// Get conditionnote
        /// </summary>
        public string Conditionnote { get; set; }
        /// <summary>
        /// Get selldate
        /// </summary>
        public DateTime Selldate { get; set; }
        /// <summary>
        /// Get itemlength
        /// </summary>
        public decimal Itemlength { get; set; }
        /// <summary>
        /// Get itemwidth
        /// </summary>
        public decimal Itemwidth { get; set; }
        /// <summary>
        /// Get itemheight
        /// </summary>
        public decimal Itemheight { get; set; }
        /// <summary>
        /// Get itemlengthunit
        /// </summary>
        public string Itemlengthunit { get; set; }
        /// <summary>
        /// Get itemweight
        /// </summary>
        public decimal Itemweight { get; set; }
        /// <summary>
        /// Get itemweightunit
        /// </summary>
        public string Itemweightunit { get; set; }
        /// <summary>
        /// Get shippingweight
        /// </summary>
        public decimal Shippingweight { get; set; }
        /// <summary>
        /// Get shippingweightunit
        /// </summary>
        public string Shippingweightunit { get; set; }
        /// <summary>
        /// Get packageheight
        /// </summary>
        public decimal Packageheight { get; set; }
        /// <summary>
        /// Get packagewidth
        /// </summary>
        public decimal Packagewidth { get; set; }
        /// <summary>
        /// Get packagelength
        /// </summary>
        public decimal Packagelength { get; set; }
        /// <summary>
        /// Get packagelengthunit
        /// </summary>
        public string Packagelengthunit { get; set; }
        /// <summary>
        /// Get packageweight
        /// </summary>
        public decimal Packageweight { get; set; }
        /// <summary>
        /// Get packageweightunit
        /// </summary>
        public string Packageweightunit { get; set; }
        /// <summary>
        /// Get packagequantity
        /// </summary>
        public int Packagequantity { get; set; }
        /// <summary>
        /// Get batteriesincluded
        /// </summary>
        public string Batteriesincluded { get; set; }
        /// <summary>
        /// Get batteriesrequired
        /// </summary>
        public string Batteriesrequired { get; set; }
        /// <summary>
        /// Get powersource
        /// </summary>
        public string Powersource { get; set; }
        /// <summary>
        /// Get batterytype
        /// </summary>
        public string Batterytype { get; set; }
        /// <summary>
        /// Get batteriesnumber
        /// </summary>
        public int Batteriesnumber { get; set; }
        /// <summary>
        /// Get batteryaveragelife
        /// </summary>
        public decimal Batteryaveragelife { get; set; }
        /// <summary>
        /// Get batterystandbylife
        /// </summary>
        public decimal Batterystandbylife { get; set; }
        /// <summary>
        /// Get batterychargetime
        /// </summary>
        public decimal Batterychargetime { get; set; }
        /// <summary>
        /// Get batteryvoltage
        /// </summary>
        public decimal Batteryvoltage { get; set; }
        /// <summary>
        /// Get batteryenergycontent
        /// </summary>
        public decimal Batteryenergycontent { get; set; }
        /// <summary>
        /// Get lithiumbatteryweight
        /// </summary>
        public decimal Lithiumbatteryweight { get; set; }
        /// <summary>
        /// Get batterypackaging
        /// </summary>
        public string Batterypackaging { get; set; }
        /// <summary>
        /// Get ioncellsnumer
        /// </summary>
        public int Ioncellsnumer { get; set; }
        /// <summary>
        /// Get metalcellsnumer
        /// </summary>
        public int Metalcellsnumer { get; set; }
        /// <summary>
        /// Get isdiscontinued
        /// </summary>
        public string Isdiscontinued { get; set; }
        /// <summary>
        /// Get bulletpint1
        /// </summary>
        public string Bulletpint1 { get; set; }
        /// <summary>
        /// Get bulletpint2
        /// </summary>
        public string Bulletpint2 { get; set; }
        /// <summary>
        /// Get bulletpint3
        /// </summary>
        public string Bulletpint3 { get; set; }
        /// <summary>
        /// Get bulletpint4
        /// </summary>
        public string Bulletpint4 { get; set; }
        /// <summary>
        /// Get bulletpint5
        /// </summary>
        public string Bulletpint5 { get; set; }
        /// <summary>
        /// Get searchterms1
        /// </summary>
        public string Searchterms1 { get; set; }
        /// <summary>
        /// Get searchterms2
        /// </summary>
        public string Searchterms2 { get; set; }
        /// <summary>
        /// Get searchterms3
        /// </summary>
        public string Searchterms3 { get; set; }
        /// <summary>
        /// Get searchterms4
        /// </summary>
        public string Searchterms4 { get; set; }
        /// <summary>
        /// Get searchterms5
        /// </summary>
        public string Searchterms5 { get; set; }
        /// <summary>
        /// Get platinumkeywords1
        /// </summary>
        public string Platinumkeywords1 { get; set; }
        /// <summary>
        /// Get platinumkeywords2
        /// </summary>
        public string Platinumkeywords2 { get; set; }
        /// <summary>
        /// Get platinumkeywords3
        /// </summary>
        public string Platinumkeywords3 { get; set; }
        /// <summary>
        /// Get platinumkeywords4
        /// </summary>
        public string Platinumkeywords4 { get; set; }
        /// <summary>
        /// Get platinumkeywords5
        /// </summary>
        public string Platinumkeywords5 { get; set; }
        /// <summary>
        /// Get legaldisclaimer
        /// </summary>
        public string Legaldisclaimer { get; set; }
        /// <summary>
        /// Get warnings
        /// </summary>
        public string Warnings { get; set; }
        /// <summary>
        /// Get sellerwarranty
        /// </summary>
        public string Sellerwarranty { get; set; }
        /// <summary>
        /// Get mfrwarrantytype
        /// </summary>
        public string Mfrwarrantytype { get; set; }
        /// <summary>
        /// Get mfrwarrantylabor
        /// </summary>
        public string Mfrwarrantylabor { get; set; }
        /// <summary>
        /// Get mfrwarrantyparts
        /// </summary>
        public string Mfrwarrantyparts { get; set; }
        /// <summary>
        /// Get content
        /// </summary>
        public string Content { get; set; }
        # region 属性集合
        /// <summary>
        /// Get or set SpPropertyDTOList
        /// </summary>
        public List<SpPropertyDTO> SpPropertyDTOList { get; set; }
        /// <summary>
        /// 销售属性信息
        /// </summary>
        public string Sellproinfos { get; set; }
        /// <summary>
        /// 转入的类别
        /// </summary>
        public SpSortAndSyssysSortDTO spSortAndSyssysSortDTO { get; set; } 
        #endregion
    }
}
