/*
 * Holds the seller profile as strings: name, sex, two head fields, seller id and open id.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class UserMessage
    {
        public string name { get; set; }
        public string sex { get; set; }
        public string head { get; set; }
        public string bigHead { get; set; }
        public string sellerId { get; set; }
        public string openId { get; set; }
    }

}
