using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.domain.vender
{
    /// <summary>
    /// ReturnAddressResult Data Structure.
    /// </summary>
    [Serializable]
    public class ReturnAddressResult : JdObject
    {
        
        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty("error_code")]
        public string Error_code { get; set; }
        
        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("error_msg")]
        public string Error_msg { get; set; }
        
        /// <summary>
        /// 退货地址
        /// </summary>
        [JsonProperty("ship_address_s")]
        public IList<ShipAddressVO> Ship_address_s { get; set; }
        
        /// <summary>
        /// 操作码（1： 成功 0： 失败）
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        
        /// <summary>
        /// 总数量
        /// </summary>
        [JsonProperty("total_count")]
        public string Total_count { get; set; }
        
        /// <summary>
        /// 操作结果(true是false否)
        /// </summary>
        [JsonProperty("is_success")]
        public string Is_success { get; set; }
        
    }
}
