using Newtonsoft.Json;

namespace BeltaRel.domain.delivery
{
	/// <summary>
/// DTO取消运单响应集合
/// </summary>
	public class DeliveryProviderCancelWayBillDTO : JdObject
{

		/// <summary>
		/// 取消结果说明
		/// </summary>
		[JsonProperty("statusMessage")]
		public string statusMessage { get; set; }

		/// <summary>
		/// 取消结果代码
		/// </summary>
		[JsonProperty("statusCode")]
		public string statusCode { get; set; }


}
}
