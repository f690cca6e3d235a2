/*
 * Describes a POST to the goods batch status endpoint, carrying a store id, a goods id string and
 * a target sale status as three form parameters.
 */
using ELVIVEL.Common;
using ELVIVEL.Response.gw;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request.gw
{
    public class GoodsBatchUpdateStatusRequest : IMTTHHRequest<GoodsBatchUpdateStatusResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public String PoiId { get; set; }

        /// <summary>
        /// 商品id串，用英文逗号分隔，单次最多20个商品
        /// </summary>
        public String GoodsIdList { get; set; }

        /// <summary>
        /// 售卖状态，1-售卖中，3-已下架，6-已删除
        /// </summary>
        public int SaleStatus { get; set; }

        public string GetApiName()
        {
            return "/api/v1/gw/goods/batchUpdateStatus";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<String, Object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();

            parameters.Add("poi_id", PoiId);
            // The string is passed through as is; BuildQuery URL-encodes the commas in the body.
            parameters.Add("goods_id_list", GoodsIdList);
            // SaleStatus is an int, so it is always sent; left unset, it goes out as 0.
            parameters.Add("sale_status", SaleStatus);

            return parameters;
        }
    }
}
