/*
 * Newtonsoft.Json model for a promotion-URL generation response. The
 * "goods_promotion_url_generate_response" object holds a list of GoodsPromotionUrl entries. Each
 * entry carries several URL variants as plain strings plus an optional nested WeAppInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    /// <summary>
    ///PddDdkGoodsPromUrlGenerateResponse
    /// </summary>
    public class PddDdkOauthGoodsPromUrlGenerateResponse : PDDResponse
    {
        /// <summary>
        /// The lowercase property name does not matter for binding, because the JsonProperty key
        /// does the matching.
        /// </summary>
        [JsonProperty("goods_promotion_url_generate_response")]
        public GoodsPromotionUrlGenerateResponse response{get;set;}
    }

    public class GoodsPromotionUrlGenerateResponse
    {
        /// <summary>
        /// Left null, not empty, when "goods_promotion_url_list" is absent, so check it before
        /// iterating.
        /// </summary>
        [JsonProperty("goods_promotion_url_list")]
        public IList<GoodsPromotionUrl> GoodsPromotionUrlList { get; set; }
    }
    public class GoodsPromotionUrl 
    {
        [JsonProperty("we_app_web_view_short_url")]
        public string WeAppWebViewShortUrl { get; set; }
        [JsonProperty("we_app_web_view_url")]
        public string WeAppWebViewUrl { get; set; }
        [JsonProperty("mobile_short_url")]
        public string MobileShortUrl { get; set; }
        [JsonProperty("mobile_url")]
        public string MobileUrl { get; set; }
        [JsonProperty("short_url")]
        public string ShortUrl { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        /// <summary>
        /// Null when "we_app_info" is missing. No URLs are built or checked here; every string
        /// passes through unchanged.
        /// </summary>
        [JsonProperty("we_app_info")]
        public WeAppInfo WeAppInfo { get; set; }
    }
    public class WeAppInfo
    {
        [JsonProperty("we_app_icon_url")]
        public string WeAppIconUrl { get; set; }
        [JsonProperty("banner_url")]
        public string BannerUrl { get; set; }
        [JsonProperty("desc")]
        public string Desc { get; set; }
        [JsonProperty("source_display_name")]
        public string SourceDisplayName { get; set; }
        [JsonProperty("page_path")]
        public string PagePath { get; set; }
        [JsonProperty("user_name")]
        public string UserName { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }
    }
}
