namespace ObdeBex.Response.Logistics
{
  /// <summary>
  /// 轨迹详细信息
  /// </summary>
  public class TradeLogisticsTrack
  {
    /// <summary>
    /// 物流状态
    /// </summary>
    [Newtonsoft.Json.JsonProperty("status")]
    public string Status { get; set; }

    /// <summary>
    /// 物流公司名称
    /// </summary>
    [Newtonsoft.Json.JsonProperty("com")]
    public string CompanyName { get; set; }

    /// <summary>
    /// 物流单号
    /// </summary>
    [Newtonsoft.Json.JsonProperty("nu")]
    public string OutSid { get; set; }

    /// <summary>
    /// 物流发生的城市名称
    /// </summary>
    [Newtonsoft.Json.JsonProperty("name")]
    public string name { get; set; }

    /// <summary>
    /// 物流公司ID
    /// </summary>
    [Newtonsoft.Json.JsonProperty("express_id")]
    public string ExpressId { get; set; }

    /// <summary>
    /// 物流跟踪状态开始时间
    /// </summary>
    [Newtonsoft.Json.JsonProperty("created_time")]
    public int StartTime { get; set; }

    /// <summary>
    /// 轨迹详细信息
    /// </summary>
    [Newtonsoft.Json.JsonProperty("state")]
    public string Status_Desc { get; set; }
  }
}
