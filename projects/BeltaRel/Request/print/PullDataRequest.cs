/*
 * Builds the request for the "/PullDataService/pullData" endpoint. The caller fills
 * pullDataReqDTO, and both PrepareParam and GetParamJson send that object serialized to a JSON
 * string with Json.NET.
 */
using System.Collections.Generic;
using System;
using BeltaRel.Request;
using BeltaRel.Response;
using BeltaRel.response.print;
using Newtonsoft.Json;
namespace BeltaRel.request.print
{
 /// <summary>
 /// P-解析运单数据
 /// </summary>
 /// <example>
 ///  JdClient client= new DefaultJdClient(url, accessToken, appSecret, appKey);
 ///  PullDataRequest request = new PullDataRequest();
 ///  request.pullDataReqDTO = new PullDataReqDTO();
 ///  PullDataResponse response = client.Execute(request);
 /// </example>
 public class PullDataRequest : JdRequestBase<PullDataResponse>
 {
  
  public PullDataReqDTO pullDataReqDTO { get; set; }

  public override string ApiName
  {
   get{ return "/PullDataService/pullData"; }
  }

  protected override void PrepareParam (IDictionary<string, object> paramters)
  {
    // The whole DTO goes in as one JSON string under a single key. If pullDataReqDTO is unset,
    // Json.NET writes the text "null".
    paramters.Add("pullDataReqDTO", JsonConvert.SerializeObject(this.pullDataReqDTO));
  }

  public override string GetParamJson()
  {
   // This uses the same serialization as PrepareParam, so both forms of the payload match.
   return JsonConvert.SerializeObject(this.pullDataReqDTO);
  }

 }

 public class PullDataReqDTO
 {

	public String cpCode { get; set; }

	public String objectId { get; set; }

	public Dictionary<String, String> parameters { get; set; }

	public String pin { get; set; }

	public List<WayBillInfo> wayBillInfos { get; set; }

 }

 public class WayBillInfo
 {

	public String orderNo { get; set; }

	public String jdWayBillCode { get; set; }

	/// <summary>
	/// Being an int, this is never null. It is serialized as 0 when unset.
	/// </summary>
	public int popFlag { get; set; }

	public String wayBillCode { get; set; }

 }

}
