/*
 * Maps the delivery template reply, whose data holds a list of Delivery entries read from
 * delivery_template_list.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response.gw
{
    public class GoodsGetDeliveryTemplateResponse : GALLATORResponse
    {
        private GoodsGetDeliveryTemplateData data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsGetDeliveryTemplateData Data { get => data_; set => data_ = value; }
    }

    public class GoodsGetDeliveryTemplateData
    {
        /// <summary>
        /// Null when the key is missing from the reply, so check it before iterating.
        /// </summary>
        private List<Delivery> deliveryTemplateList_;

        /// <summary>
        /// 配送批次
        /// </summary>
        [JsonProperty("delivery_template_list")]
        public List<Delivery> DeliveryTemplateList { get => deliveryTemplateList_; set => deliveryTemplateList_ = value; }

    }
}
