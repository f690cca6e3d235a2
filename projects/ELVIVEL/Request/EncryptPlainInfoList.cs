/*
 * Holds one order's plaintext phone, name, address and detail address, keyed by order_view_id. Its
 * property names match the plain_* fields of CipherInfoList, which carries the cipher and masked
 * forms of the same four values.
 */
namespace ELVIVEL.Request
{
    public class EncryptPlainInfoList
    {
        private string order_view_id_;
        private string plain_phone_;
        private string plain_name_;
        private string plain_address_;
        private string plain_detail_address_;

        public string order_view_id { get => order_view_id_; set => order_view_id_ = value; }
        public string plain_phone { get => plain_phone_; set => plain_phone_ = value; }
        public string plain_name { get => plain_name_; set => plain_name_ = value; }
        public string plain_address { get => plain_address_; set => plain_address_ = value; }
        public string plain_detail_address { get => plain_detail_address_; set => plain_detail_address_ = value; }
    }
}
