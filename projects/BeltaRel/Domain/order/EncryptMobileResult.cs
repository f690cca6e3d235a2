/*
 * Maps a JSON object holding a vender ID, a plain text and its cipher text onto string properties
 * through Newtonsoft.Json key names.
 */
using Newtonsoft.Json;
using BeltaRel.api.domain;

namespace BeltaRel.domain.order
{
    /// <summary>
    /// A key that is absent from the JSON leaves its property null.
    /// </summary>
    public class EncryptMobileResult : JdObject
    {
        ///<summary>
        /// 商家ID
        ///</summary>
        [JsonProperty("venderId")]
        public string venderId{ get; set; }

        ///<summary>
        /// 明文
        ///</summary>
        [JsonProperty("plainText")]
        public string plainText{ get; set; }

        ///<summary>
        /// 密文
        ///</summary>
        [JsonProperty("cipherText")]
        public string cipherText{ get; set; }

    }
}
