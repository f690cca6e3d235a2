/*
 * Wraps an after-sale order-detail reply in two data layers. The outer data key maps to
 * AfterorderDetailData, which adds its own code and msg strings and an inner data key holding an
 * OrderDetailData.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    #region OrderDetailAfterSaleResponse
    public class OrderDetailAfterSaleResponse : MELLEDORResponse
    {
        [JsonProperty(PropertyName = "data")]
        public AfterorderDetailData Data { get; set; }
    }
    #endregion


    #region AfterorderDetailData
    public class AfterorderDetailData
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set; }

        [JsonProperty(PropertyName = "data")]
        public OrderDetailData DetailData { get; set; }
    }
    #endregion
}
