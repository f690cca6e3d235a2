using KSSDK.Common;

namespace KSSDK.Request
{
    /// <summary>
    /// One plaintext value to encrypt. The type field selects which kind of data it is, and bizId
    /// is used to match up the result.
    /// </summary>
    public class EncryptBaseMetaInfo
    {
        /// <summary>
        /// decryptedData
        /// </summary>
        public string decryptedData { get; set; }
        /// <summary>
        /// encryptable id String(36) must be unique, uuid recommended
        /// </summary>
        public string bizId { get; set; }
        /// <summary>
        /// EncryptType encryption type "Phone, phone number;«Name,name;«Address,address"
        /// </summary>
        public string type { get; set; }

    }
}
