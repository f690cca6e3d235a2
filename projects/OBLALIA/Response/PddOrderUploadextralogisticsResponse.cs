namespace OBLALIA.Response
{
    /// <summary>
    /// PddOrderUploadextralogisticsResponse
    /// </summary>
    public class PddOrderUploadextralogisticsResponse : PDDResponse
    {

        /// <summary>
        /// 上传接口返回参数，结构体为【upload_extra_logistics_response】
        /// </summary>

        [Newtonsoft.Json.JsonPropertyAttribute("upload_extra_logistics_response")]
        public upload_extra_logistics_response result { get; set; }

    }

    /// <summary>
    /// 结果数据
    /// </summary>
    public class upload_extra_logistics_response
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool success { get; set; }

    }
}
