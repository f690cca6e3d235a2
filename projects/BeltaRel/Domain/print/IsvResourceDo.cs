using Newtonsoft.Json;
using BeltaRel.api.domain;

namespace BeltaRel.domain.print
{
    /// <summary>
    /// Resource type is a string that holds codes such as "0" for a seal and "1" for a logo, so
    /// compare it as text. resourceContent carries the seal as base64, while images come through
    /// resourceUrl.
    /// </summary>
    public class IsvResourceDo : JdObject
    {
        ///<summary>
        /// 资源Id
        ///</summary>
        [JsonProperty("resourceId")]
        public int resourceId{ get; set; }

        ///<summary>
        /// 资源内容(公章为base64编码字符串)
        ///</summary>
        [JsonProperty("resourceContent")]
        public string resourceContent{ get; set; }

        ///<summary>
        /// 资源URL（图片资源URL）
        ///</summary>
        [JsonProperty("resourceUrl")]
        public string resourceUrl{ get; set; }

        ///<summary>
        /// 资源名称
        ///</summary>
        [JsonProperty("resourceName")]
        public string resourceName{ get; set; }

        ///<summary>
        /// 资源类型（0 公章 1 LOGO）
        ///</summary>
        [JsonProperty("resourceType")]
        public string resourceType{ get; set; }

    }
}
