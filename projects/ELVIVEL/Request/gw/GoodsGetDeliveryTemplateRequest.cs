/*
 * Describes a POST that fetches delivery templates for a store; poi_id is its only parameter.
 */
using ELVIVEL.Common;
using ELVIVEL.Response.gw;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request.gw
{
    public class GoodsGetDeliveryTemplateRequest : IMTTHHRequest<GoodsGetDeliveryTemplateResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public String PoiId { get; set; }

        public string GetApiName()
        {
            return "/api/v1/gw/goods/getDeliveryTemplate";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<String, Object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();

            // If PoiId is null, the key is still signed but is omitted from the form body.
            parameters.Add("poi_id", PoiId);

            return parameters;
        }
    }
}
