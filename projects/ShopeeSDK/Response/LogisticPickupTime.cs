using Newtonsoft.Json;



/// <summary>

///LogisticPickupTime 的摘要说明

/// </summary>

namespace ShopeeSDK.Response

{
    /// <summary>
    /// One selectable pickup slot: its id, date and display text, all read as strings from
    /// snake_case JSON keys.
    /// </summary>
    public class LogisticPickupTime

    {

        [JsonProperty("pickup_time_id")]

        public string Pickup_Time_Id { get; set; }



        [JsonProperty("date")]

        public string Date { get; set; }



        [JsonProperty("time_text")]

        public string Time_Text { get; set; }

    }



}
