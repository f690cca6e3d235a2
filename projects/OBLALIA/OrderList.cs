using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA
{
    /// <summary>
    /// 获取拼多多订单号列表请求 返回值
    /// </summary>
    public class OrderListGetNewResponse : BaseResponse
    {
        /// <summary>
        /// Filled only when the JSON has an "order_sn_list_get_response" object. Otherwise it stays
        /// null, so check it before reading the order numbers or total_count.
        /// </summary>
        private OrderSnListGetResponse order_sn_list_get_response;
        /// <summary>
        /// Body has no JsonProperty, so Json.NET matches it to a "body" key by name, ignoring case.
        /// If that key is absent, it stays null.
        /// </summary>
        private string body;

        ///<summary>
        ///订单号列表返回结果
        ///</summary>
        [JsonProperty("order_sn_list_get_response")]
        public OrderSnListGetResponse Reponse { get => order_sn_list_get_response; set => order_sn_list_get_response = value; }
        /// <summary>
        /// 订单信息如下，没有数据时则不返默认空；
        /// </summary>
        public string Body { get => body; set => body = value; }

    }
    /// <summary>
    /// 订单返回结果
    /// </summary>
    public class OrderSnListGetResponse
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty("order_sn_list")]
        public IList<OrderSnList> Orders { get; set; }
        /// <summary>
        /// 订单总数
        /// </summary>
        [JsonProperty("total_count")]
        public int Total_Count { get; set; }
    }
    /// <summary>
    /// 订单列表
    /// </summary>
    [Serializable]
    public class OrderSnList
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("order_sn")]
        public string Order_Sn { get; set; }
    }
}
