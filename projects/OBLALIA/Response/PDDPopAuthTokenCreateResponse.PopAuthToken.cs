/*
 * Adds to the partial PddPopAuthTokenCreateResponse the nested object read from
 * pop_auth_token_create_response, which holds the access and refresh tokens, their expiry values,
 * the authorised shop owner, the granted scope and the reserve-token limits. Every time and
 * duration value is kept as a string, so callers must parse it before comparing it with a clock.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace OBLALIA.Response
{
    public partial class PddPopAuthTokenCreateResponse : PDDResponse
    {
        /// <summary>
        /// The token data sits under this one key; if the key is missing from the JSON, the
        /// property stays null.
        /// </summary>
        [JsonProperty("pop_auth_token_create_response")]
        public PopAuthTokenCreateResponse PopAuthTokenCreateResponse { get; set; }
    }

    /// <summary>
    /// Expiry values come in two forms, an absolute expiry time under *_expires_at and a duration
    /// under *_expires_in, both for the access token and the refresh token.
    /// </summary>
    public class PopAuthTokenCreateResponse
    {
        /// <summary>
        /// access_token
        /// </summary>
        [JsonProperty("access_token")]
        public string Access_Token { get; set; }

        /// <summary>
        /// access_token过期时间，long数字
        /// </summary>
        [JsonProperty("expires_at")]
        public string Expires_At { get; set; }

        /// <summary>
        /// access_token过期时间，单位秒
        /// </summary>
        [JsonProperty("expires_in")]
        public string Expires_In { get; set; }

        /// <summary>
        /// POP商家账户
        /// </summary>
        [JsonProperty("owner_id")]
        public string Owner_Id { get; set; }

        /// <summary>
        /// POP商家名称
        /// </summary>
        [JsonProperty("owner_name")]
        public string Owner_Name { get; set; }

        /// <summary>
        /// 保留令牌R1的过期时间戳，单位ms
        /// </summary>
        [JsonProperty("r1_expires_at")]
        public string R1_Expires_At { get; set; }

        /// <summary>
        /// 保留令牌R1的过期时间，单位ms
        /// </summary>
        [JsonProperty("r1_expires_in")]
        public string R1_Expires_In { get; set; }

        /// <summary>
        /// 保留令牌R2的过期时间
        /// </summary>
        [JsonProperty("r2_expires_at")]
        public string R2_Expires_At { get; set; }

        /// <summary>
        /// 保留令牌R2的过期时间，单位ms
        /// </summary>
        [JsonProperty("r2_expires_in")]
        public string R2_Expires_In { get; set; }

        /// <summary>
        /// refresh_token
        /// </summary>
        [JsonProperty("refresh_token")]
        public string Refresh_Token { get; set; }

        /// <summary>
        /// refresh_token过期时间，long数字
        /// </summary>
        [JsonProperty("refresh_token_expires_at")]
        public string Refresh_Token_Expires_At { get; set; }

        /// <summary>
        /// refresh_token过期时间，单位秒
        /// </summary>
        [JsonProperty("refresh_token_expires_in")]
        public string Refresh_Token_Expires_In { get; set; }

        /// <summary>
        /// 授权的Scope
        /// </summary>
        [JsonProperty("scope")]
        public IList<String> Scope { get; set; }

        /// <summary>
        /// 保留令牌W1的过期时间戳，单位ms
        /// </summary>
        [JsonProperty("w1_expires_at")]
        public string W1_Expires_At { get; set; }

        /// <summary>
        /// 保留令牌W1的有效时间，单位ms
        /// </summary>
        [JsonProperty("w1_expires_in")]
        public string W1_Expires_In { get; set; }

        /// <summary>
        /// 保留令牌W2的过期时间戳，单位ms
        /// </summary>
        [JsonProperty("w2_expires_at")]
        public string W2_Expires_At { get; set; }

        /// <summary>
        /// 保留令牌W2的过期时间，单位ms
        /// </summary>
        [JsonProperty("w2_expires_in")]
        public string W2_Expires_In { get; set; }

    }
}
