using KSSDK.Common;
using System;
namespace KSSDK.Request
{
    /// <summary>
    /// One ciphertext to mask, tagged with a bizId so that its result can be matched up.
    /// </summary>
    public class DesensitiseBaseMetaInfo
    {
        /// <summary>
        /// encryptedData
        /// </summary>
        public string encryptedData { get; set; }
        /// <summary>
        /// decryptable id      String(36) must be unique, uuid recommended
        /// </summary>
        public string bizId { get; set; }

    }
}
