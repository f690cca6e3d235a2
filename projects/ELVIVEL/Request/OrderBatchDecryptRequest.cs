/*
 * Describes a POST to /order/batchDecrypt that sends a store poi_id and a list of order number and
 * cipher text pairs. GetParameters serializes the list into one JSON string, which the client then
 * signs and form-encodes like any other value.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    /// <summary>
    /// 批量解密手机号检验
    /// 请传递平台订单号
    /// </summary>
    public class OrderBatchDecryptRequest : IMTTHHRequest<OrderBatchDecryptResponse>
    {
        ///// <summary>
        ///// 平台侧标识 门店的 poi_id
        ///// </summary>
        private string poiId; 
        /// <summary>
        /// A null value is left out of the form body by BuildQuery.
        /// </summary>
        public string poi_id
        {
            get { return this.poiId; }
            set { this.poiId = value; }
        }

        ///// <summary>
        ///// 待解密的数据集合。注意：集合长度不能超过30（长度超过30时，接口返回特定报错信息）
        ///// </summary>
        private List<DecryptCipherInfoList> cipherInfoList;
        /// <summary>
        /// A null list is serialized to the text null, which is non-empty and therefore still sent.
        /// </summary>
        public List<DecryptCipherInfoList> cipher_info_list
        {
            get { return this.cipherInfoList; }
            set { this.cipherInfoList = value; }
        }

        public string GetApiName()
        {
            return "/order/batchDecrypt";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("poi_id", poi_id);
            // Each item becomes a JSON object keyed order_view_id and cipher_text, e.g.
            // [{"order_view_id":"1","cipher_text":"c"}].
            parameters.Add("cipher_info_list", JsonConvert.SerializeObject(this.cipher_info_list));
            return parameters;
        }
    }
    /// <summary>
    /// Json.NET uses these property names unchanged as the JSON keys, because no naming attributes
    /// are applied.
    /// </summary>
    public class DecryptCipherInfoList
    {
        /// <summary>
        /// 平台订单号
        /// </summary>
        private string orderViewId;
        public string order_view_id
        {
            get { return this.orderViewId; }
            set { this.orderViewId = value; }
        }

        /// <summary>
        /// ORDER路由返回的密文
        /// </summary>
        private string cipherText;
        public string cipher_text
        {
            get { return this.cipherText; }
            set { this.cipherText = value; }
        }
    }
}
