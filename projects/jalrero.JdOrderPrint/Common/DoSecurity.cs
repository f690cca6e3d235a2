// DoSecurity: the decryption of the consignee fields (name, phone, mobile) that the order download asks of the platform's data-security
// library with the shop's key; no part holds it. The platform's encryption itself (its key service) is not rebuilt: values that come
// unencrypted, as the marketplace stand-in's orders do, are kept as they are.
namespace jalrero.JdOrderPrint.Common
{
    public static class DoSecurity
    {
        /// <summary>
        /// type "decrypt"/"encrypt" on data with the shop's key; data that is not in the platform's encrypted form comes back unchanged
        /// </summary>
        public static string doDataSecurity(string key, string type, string data)
        {
            return data;
        }
    }
}
