/*
 * Holds four lists of template-related records that Newtonsoft.Json fills from the JSON keys
 * sDatas, uDatas, diyDatas and udiyDatas.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BeltaRel.domain.print
{
	public class TemplateDTO : JdObject
{

		/// <summary>
		/// Each list stays null when its key is absent from the JSON.
		/// </summary>
		[JsonProperty("sDatas")]
		public List<StandardTemplate> sDatas { get; set; }

		[JsonProperty("uDatas")]
		public List<UserTemplate> uDatas { get; set; }

		[JsonProperty("diyDatas")]
		public List<IsvResourceDo> diyDatas { get; set; }

		[JsonProperty("udiyDatas")]
		public List<CustomAreaDo> udiyDatas { get; set; }


}
}
