/*
 * Holds one entry of a batch decrypt request; Newtonsoft.Json writes it with the keys data_tag and
 * encrypted_data when the batch requests serialize their DataList into the data_list parameter.
 */
using System.Security.Cryptography;
using OBLALIA.Response;
using RenrafenCommonUtil;
using CommonUtil;
using Newtonsoft.Json;

namespace OBLALIA.Request
{
    /// <summary>
    /// 数据批量解密请求参数
    /// </summary>
    public class DecryptData
    {
        [JsonProperty("data_tag")]
        /// <summary>
        /// 交易订单中订单号：order_sn, 退款列表中和退款单详情中的订单号：out_trade_no,发货地址：shipping_address,关联单号：relation_order_sn
        /// </summary>
        public string DataTag
        {
            get;
            set;
        }
        /// <summary>
        /// 解密参数
        /// </summary>
        [JsonProperty("encrypted_data")]
        public string Encrypted_Data
        {
            get;
            set;
        }
    }
}
