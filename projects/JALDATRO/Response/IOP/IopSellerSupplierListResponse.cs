/*
 * Reads a page of supplier shops with their binding state, with page, page_size and total beside
 * the list. Each entry holds its id and its apply, band and refuse times as Int64, and bind_status
 * as int.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JALDATRO.Response.IOP
{
    public class IopSellerSupplierListResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public IopSellerSupplierListData data { get; set; }
    }
    public class IopSellerSupplierListData
    { 
        [JsonProperty("supplier_shop_list")]
        public List<IopSellerSupplierInfo> supplierShopList { get; set; }
        [JsonProperty("page")]
        public int page { get; set; }
        [JsonProperty("page_size")]
        public int page_size { get; set; }
        [JsonProperty("total")]
        public int total { get; set; }
    }

    public class IopSellerSupplierInfo
    {
        [JsonProperty("supplier_shop_name")]
        public string supplier_shop_name { get; set; }
        /// <summary>
        /// This is Int64 here, while the seller-order and distribute replies read supplier_shop_id
        /// as int.
        /// </summary>
        [JsonProperty("supplier_shop_id")]
        public Int64 supplier_shop_id { get; set; }
        [JsonProperty("apply_time")]
        public Int64 apply_time { get; set; }
        [JsonProperty("band_time")]
        public Int64 band_time { get; set; }
        [JsonProperty("refuse_time")]
        public Int64 refuse_time { get; set; }
        [JsonProperty("bind_status")]
        public int bind_status { get; set; }
    }
}
