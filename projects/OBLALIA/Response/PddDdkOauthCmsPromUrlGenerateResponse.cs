/*
 * Newtonsoft.Json models for the batch promotion link generation reply. The top-level property
 * maps the wrapper object. That object holds a link list and a total count. Each list entry
 * carries long and short variants of the standard, mobile and group-buy promotion links. Keys
 * absent from the JSON leave the matching property null, or 0 for Total.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    /// 批量生成备案推广链接
    /// </summary>
    public class PddDdkOauthCmsPromUrlGenerateResponse : PDDResponse
    {
        /// <summary>
        /// 链接生成结果
        /// </summary>
        [JsonProperty(PropertyName = "cms_promotion_url_generate_response")]
        public CmsPromotionUrlGenerateResponse CmsPromotionUrlGenerateResponse { get; set; }
    }

    /// <summary>
    /// 链接生成结果
    /// </summary>
    public class CmsPromotionUrlGenerateResponse
    {
        /// <summary>
        /// 备案推广链接集合
        /// </summary>
        [JsonProperty(PropertyName = "url_list")]
        public System.Collections.Generic.IList<DdjbUrl> UrlList { get; set; }

        /// <summary>
        /// 转链总个数
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public int Total { get; set; }
    }


    /// <summary>
    /// One generated link set. All eight values are plain strings taken directly from the
    /// snake_case JSON keys named in each attribute.
    /// </summary>
    public class DdjbUrl
    {
        /// <summary>
        /// 长链
        /// </summary>
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        /// <summary>
        ///短链
        /// </summary>
        [JsonProperty(PropertyName = "short_url")]
        public string ShortUrl { get; set; }

        /// <summary>
        /// 手机端长链
        /// </summary>
        [JsonProperty(PropertyName = "mobile_url")]
        public string MobileUrl { get; set; }

        /// <summary>
        /// 手机端短链
        /// </summary>
        [JsonProperty(PropertyName = "mobile_short_url")]
        public string MobileShortUrl { get; set; }

        /// <summary>
        /// 多多进宝拼单推广长链
        /// </summary>
        [JsonProperty(PropertyName = "multi_group_url")]
        public string MultiGroupUrl { get; set; }

        /// <summary>
        /// 多多进宝拼单推广短链
        /// </summary>
        [JsonProperty(PropertyName = "multi_group_short_url")]
        public string MultiGroupShortUrl { get; set; }

        /// <summary>
        /// 多多进宝拼单推广手机端长链
        /// </summary>
        [JsonProperty(PropertyName = "multi_group_mobile_url")]
        public string MultiGroupMobileUrl { get; set; }

        /// <summary>
        /// 多多进宝拼单推广手机端短链
        /// </summary>
        [JsonProperty(PropertyName = "multi_group_mobile_short_url")]
        public string MultiGroupMobileShortUrl { get; set; }
    }
}
