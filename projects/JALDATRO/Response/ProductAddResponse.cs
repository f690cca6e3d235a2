/*
 * Maps a product-add reply without JsonProperty attributes, so Newtonsoft matches keys to the
 * snake_case member names. create_time is a non-nullable DateTime, so when absent it stays
 * DateTime.MinValue.
 */
using JALDATRO.Common;
using System;

namespace JALDATRO.Response
{
    public class ProductAddResponse : MELLEDORResponse
    {
        /// <summary>
        /// 添加商品成功的返回值
        /// </summary>
        public ProductAddRepInfo data { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public int err_no { get; set; }
        /// <summary>
        /// 错误描述
        /// </summary>
        public string message { get; set; }
    }

    public class ProductAddRepInfo
    {
        public long product_id { get; set; }
        public DateTime create_time { get; set; }
    }
}
