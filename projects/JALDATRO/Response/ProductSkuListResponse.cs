/*
 * Reads an SKU list whose "data" is an array of SkuProp. These classes have no JsonProperty
 * attributes, so Json.NET binds each field by its property name.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class ProductSkuListResponse : MELLEDORResponse
    {
        public List<SkuProp> data { get; set; }
    }
    public class SkuProp
    {
        public long id { get; set; }
        public long open_user_id { get; set; }
        /// <summary>
        /// out_sku_id and the ids are long here and price is decimal, while SkuDetail reads the
        /// same keys as strings.
        /// </summary>
        public long out_sku_id { get; set; }
        public long product_id { get; set; }
        public long spec_detail_id1 { get; set; }
        public long spec_detail_id2 { get; set; }
        public long spec_detail_id3 { get; set; }
        public string spec_detail_name1 { get; set; }
        public string spec_detail_name2 { get; set; }
        public string spec_detail_name3 { get; set; }
        public int stock_num { get; set; }
        public decimal price { get; set; }
        public long spec_id { get; set; }
        public string code { get; set; }
    }
}
