/*
 * Maps the time slot reply: a list of LogisticPickupTime entries read from pickup_time, plus the
 * request_id string.
 */
using System.Collections.Generic;

using System.Web;

using Newtonsoft.Json;



/// <summary>

///GetTimeSlotResponse 的摘要说明

/// </summary>

namespace ShopeeSDK.Response

{
    public class GetTimeSlotResponse:ShopeeResponse

    {

        [JsonProperty("pickup_time")]

        public IList<LogisticPickupTime> Pickup_Time { get; set; }



        [JsonProperty("request_id")]

        public string Request_Id { get; set; }

    }



}
