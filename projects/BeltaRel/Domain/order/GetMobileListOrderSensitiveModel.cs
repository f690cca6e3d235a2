/*
 * Maps a JSON object with one order's sensitive contact data (order ID, vender ID, customer
 * contact and consignee mobile) onto string properties through Newtonsoft.Json key names.
 */
using Newtonsoft.Json;
using BeltaRel.api.domain;

namespace BeltaRel.domain.order
{
    /// <summary>
    /// Every field is a string, and Newtonsoft.Json still reads a numeric orderId into it. A
    /// missing key leaves its property null.
    /// </summary>
    public class GetMobileListOrderSensitiveModel : JdObject
    {
        ///<summary>
        /// 订单号
        ///</summary>
        [JsonProperty("orderId")]
        public string orderId{ get; set; }

        ///<summary>
        /// 商家ID
        ///</summary>
        [JsonProperty("venderId")]
        public string venderId{ get; set; }

        ///<summary>
        /// 客户联系方式
        ///</summary>
        [JsonProperty("customerPhone")]
        public string customerPhone{ get; set; }

        ///<summary>
        /// 收货人手机号
        ///</summary>
        [JsonProperty("consMobilePhone")]
        public string consMobilePhone{ get; set; }

    }
}
