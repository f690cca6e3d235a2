/*
 * Reads an after-sale detail reply: a "msg" text and a "data" object whose only bound field is
 * "final_status", which is kept as text.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System;

namespace JALDATRO.Response
{
    public class AfterSaleOrderDetailResponse:MELLEDORResponse
    {
        [JsonProperty("msg")]
        public String Msg { get; set; }

        [JsonProperty("data")]
        public SaleDetail Data { get; set; }
    }    
    public class SaleDetail
    { 
        [JsonProperty("final_status")]
        public String FinalStatus { get; set; }
 
    }

}
