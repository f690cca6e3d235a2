using KSSDK.Common;
namespace KSSDK.Request
{
    /// <summary>
    /// One value and its type, used as input for building a search index.
    /// </summary>
    public class IndexParamData
    {
        /// <summary>
        /// Ciphertext to be processed
        /// </summary>
        public string plainText { get; set; }
        /// <summary>
        /// Address, string; phoneNumber, mobile phone number
        /// </summary>
        public string type { get; set; }
    }
}
