// EncryptType: the kinds of receiver field that OrderListService encrypts, as the codes the encryption dao's GetBatchEncryptData takes (no part holds it).
namespace jalrero.DYDDOrderPrint.Common
{
    public static class EncryptType
    {
        public const string EncryptNameKey = "name";
        public const string EncryptMobileKey = "phone";
        public const string EncryptAddressKey = "address";
    }
}
