/*
 * Describes a POST to the category standard endpoint, sending the same poi_id and category_id pair
 * as the category property request.
 */
using ELVIVEL.Common;
using ELVIVEL.Response.gw;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request.gw
{
    public class GoodsGetCategoryStandardRequest : IMTTHHRequest<GoodsGetCategoryStandardResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public String PoiId { get; set; }

        /// <summary>
        /// 三级品类类目
        /// </summary>
        public Int64 CategoryId { get; set; }

        public string GetApiName()
        {
            return "/api/v1/gw/goods/getCategoryStandard";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<String, Object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("poi_id", PoiId);
            // CategoryId is an Int64, so an unset value goes out as 0.
            parameters.Add("category_id", CategoryId);
             
            return parameters;
        }
    }
}
