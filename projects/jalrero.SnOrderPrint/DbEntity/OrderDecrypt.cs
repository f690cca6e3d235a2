// OrderDecrypt: the receiver data that the Suning decryption answer holds as JSON in plainText (customerAddress, customerName, mobNum),
// read by the order download; no part holds it, written from those callers.
namespace jalrero.SnOrderPrint.DbEntity
{
    public class OrderDecrypt
    {
        public string customerAddress { get; set; }

        public string customerName { get; set; }

        public string mobNum { get; set; }
    }
}
