/*
 * Reads a cancel reply nested as data.cancel_result.success.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System;

namespace JALDATRO.Response
{
    public class LogisticsCancelOrderResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public LogisticsCancelData Data { get; set; }
    }

    public class LogisticsCancelData
    {
        [JsonProperty("cancel_result")]
        public DetailCancelResult DetailCancelResult { get; set; }
    }

    public class DetailCancelResult
    {
        /// <summary>
        /// Under Json.NET, a reply without this key leaves Success false, which reads the same as
        /// an explicit false.
        /// </summary>
        [JsonProperty("success")]
        public Boolean Success { get; set; }
    }
}
