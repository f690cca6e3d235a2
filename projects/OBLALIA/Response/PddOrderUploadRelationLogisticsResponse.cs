/*
 * Reads the "success" flag nested under "upload_extra_logistics_response"; a missing outer object
 * leaves the property null, and a missing flag leaves it false.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddOrderUploadRelationLogisticsResponse : PDDResponse
    {
        [JsonProperty(PropertyName = "upload_extra_logistics_response")]
        public UploadExtraLogisticsResponse UploadExtraLogisticsResponse { set; get; }

    }

    public class UploadExtraLogisticsResponse
    {

        [JsonProperty(PropertyName = "success")]
        public bool Success { set; get; }
    }
}
