/*
 * Maps the reply to a logistics-company recommendation request. The response object holds a
 * request id and a result list, in which each entry pairs a city id with an array of company ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// 三方物流服务获取三方可用物流公司<see cref="OBLALIA.Response.LogisticsAvailableCompanyRecommendResponse"/>
    /// </summary>
    public class LogisticsAvailableCompanyRecommendResponse : PDDResponse
    {
        [JsonProperty("response")]
        public CompanyRecommendResponse Response { get; set; }
    }

    /// <summary>
    /// CompanyIdList holds the entries rather than bare ids; the ids themselves are in each entry's
    /// CompanyId array.
    /// </summary>
    public class CompanyRecommendResponse
    {
        /// <summary>
        /// 公司id
        /// </summary>
        [JsonProperty("result")]
        public List<CompanyRecommendData> CompanyIdList { get; set; }

        /// <summary>
        /// 请求id
        /// </summary>
        [JsonProperty("request_id")]
        public string RequestId { get; set; }
    }

    /// <summary>
    /// 推荐数据
    /// </summary>
    public class CompanyRecommendData
    {
        /// <summary>
        /// 公司uid
        /// </summary>
        [JsonProperty("company_id")]
        public long[] CompanyId { get; set; }

        /// <summary>
        /// 城市id
        /// </summary>
        [JsonProperty("city_id")]
        public long CityId { get; set; }
    }
}
