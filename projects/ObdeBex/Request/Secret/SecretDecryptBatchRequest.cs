/*
 * Assembles the parameters for the batch decryption call, which names its endpoint and version
 * through the two getter overrides. The ciphertext list travels as a single JSON string under the
 * key sources, and any extra business parameters are added after it.
 */
namespace ObdeBex.Request.Secret
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ObdeBex.Response.Secret;

    /// <summary>
    /// 批量解密密文数据**（密文）**，按照输入的顺序返回待解密原始输入密文，及解密后的明文。
    /// https://www.youzanyun.com/docs/dev/api/garrerix.cloud.secret.decrypt.batch/1.0.0/official.html
    /// </summary>
    public class SecretDecryptBatchRequest : BaseRequest<SecretDecryptBatchResponse>
    {
        /// <summary>
        /// 加密数据列表**（数组）**,密文列表。
        /// </summary>
        public List<string> sources { get; set; }

        public override string GetApiName()
        {
            return "garrerix.cloud.secret.decrypt.batch/1.0.0";
        }

        public override string GetApiVsersion()
        {
            return "4.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            var pairs = new MDictionary();
            // Json.NET turns a list such as a, b into the text ["a","b"]; a null list becomes the
            // text null.
            pairs.Add("sources", JsonConvert.SerializeObject(this.sources));

            if (this.BusinessParams != null)
            {
                pairs.AddAll(this.BusinessParams);
            }

            return pairs;
        }

        public override void Validate()
        {
        }
    }
}
