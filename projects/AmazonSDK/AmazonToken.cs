/*
 * Holds the seller ids and key pair that the clients read on every Amazon call.
 */
namespace AmazonSDK
{
    public class AmazonToken
    {
        public string MerchantId { get; set; }
        public string MarketplaceId { get; set; }
        public string AccessKeyId { get; set; }
        public string SecretAccessKey { get; set; }
        public string ApplicationName { get; set; }
    }
}
