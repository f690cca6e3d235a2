/*
 * JSON model of an after-sale query reply, mapped by Newtonsoft.Json attributes: the result and
 * cause strings plus the orders read from the "list" array. The properties only store and return
 * what deserialization assigns, with no checking, so a field missing from the JSON stays null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA
{
    public class AfterSaleOrder
    {
        /// <summary>
        /// 请求是否成功，0-失败，1-成功
        /// </summary>
        private string _result;

        /// <summary>
        /// 请求是否成功，0-失败，1-成功
        /// </summary>
        [JsonProperty("result")]
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 失败原因提示
        /// </summary>
        private string _cause;

        /// <summary>
        /// 失败原因提示
        /// </summary>
        [JsonProperty("cause")]
        public string cause
        {
            get { return _cause; }
            set { _cause = value; }
        }

        private List<Order> _orderSNlist;
        /// <summary>
        /// 订单号集合，可查询的订单总数量最大支持500，超过部分数据不作数据处理
        /// </summary>
        [JsonProperty("list")]
        public List<Order> orderSNlist
        {
            get { return _orderSNlist; }
            set { _orderSNlist = value; }
        }
    }
}
