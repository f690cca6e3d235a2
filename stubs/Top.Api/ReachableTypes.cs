// Stand-in for the Taobao open-platform client SDK (Top.Api): the cainiao.reachable.batchjudge (address reachability) request and answer, with the members that the express-slip module's smart check uses; written from its callers.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Top.Api.Request
{
    public partial class CainiaoReachableBatchjudgeRequest
    {
        /// <summary>快递公司与要检测的地址</summary>
        public RoutingReachableBatchRequestDtoDomain Data_ { get; set; }

        /// <summary>地址类型</summary>
        public long? AddressType { get; set; }

        /// <summary>调用方</summary>
        public ClientInfoDtoDomain ClientInfo_ { get; set; }

        public class RoutingReachableBatchRequestDtoDomain
        {
            [JsonProperty("cp_code")]
            public string CpCode { get; set; }

            [JsonProperty("address_and_service_list")]
            public List<ReachableAddressAndServiceDtoDomain> AddressAndServiceList { get; set; }
        }

        public class ReachableAddressAndServiceDtoDomain
        {
            [JsonProperty("object_id")]
            public string ObjectId { get; set; }

            [JsonProperty("receive_address")]
            public ReceiveAddressDomain ReceiveAddress { get; set; }

            [JsonProperty("oaid")]
            public string Oaid { get; set; }

            [JsonProperty("caid")]
            public string Caid { get; set; }
        }

        public class ReceiveAddressDomain
        {
            [JsonProperty("province_name")]
            public string ProvinceName { get; set; }

            [JsonProperty("city_name")]
            public string CityName { get; set; }

            [JsonProperty("area_name")]
            public string AreaName { get; set; }

            [JsonProperty("address_detail")]
            public string AddressDetail { get; set; }
        }

        public class ClientInfoDtoDomain
        {
            [JsonProperty("description")]
            public string Description { get; set; }
        }
    }
}

namespace Top.Api.Response
{
    public partial class CainiaoReachableBatchjudgeResponse
    {
        /// <summary>检测结果</summary>
        public BatchResultDomain Result { get; set; }

        public class BatchResultDomain
        {
            public bool Success { get; set; }

            public BatchModuleDomain Module { get; set; }
        }

        public class BatchModuleDomain
        {
            /// <summary>每个地址一项，顺序同请求</summary>
            public List<ReachableResultDomain> ResultList { get; set; }
        }

        public class ReachableResultDomain
        {
            public ReachableModuleDomain Module { get; set; }
        }

        public class ReachableModuleDomain
        {
            /// <summary>不可达：应停止取面单</summary>
            public bool InterruptApplyWaybillCode { get; set; }

            public string InterruptReason { get; set; }
        }
    }
}
