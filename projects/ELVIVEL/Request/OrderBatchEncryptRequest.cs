/*
 * Describes a POST to /order/batchEncrypt that sends a poi_id and a list of plain values. The list
 * is serialized into a single JSON string parameter, which the client signs and form-encodes.
 */
using ELVIVEL.Common;
using ELVIVEL.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request
{
    /// <summary>
    /// 批量加密手机号检验
    /// 请传递平台订单号
    /// </summary>
    public class OrderBatchEncryptRequest : IMTTHHRequest<OrderBatchEncryptResponse>
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        private string poiId;
        public string poi_id
        {
            get { return this.poiId; }
            set { this.poiId = value; }
        }

        ///// <summary>
        ///// 待加密的数据集合。注意：集合长度不能超过30（长度超过30时，接口返回特定报错信息）
        ///// </summary>
        private List<EncryptPlainInfoList> plainInfoList;
        /// <summary>
        /// A null list is serialized to the text null, which is still sent.
        /// </summary>
        public List<EncryptPlainInfoList> plain_info_list
        {
            get { return this.plainInfoList; }
            set { this.plainInfoList = value; }
        }

        public string GetApiName()
        {
            return "/order/batchEncrypt";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();
            parameters.Add("poi_id", poi_id);
            // The JSON keys come from the property names of EncryptPlainInfoList.
            parameters.Add("plain_info_list", JsonConvert.SerializeObject(this.plain_info_list));
            return parameters;
        }
    }
}
