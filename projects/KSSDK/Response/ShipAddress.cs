/*
 * Holds a delivery address: the consignee, a phone number, then province, city and district each
 * as a code plus a name, then the street address. orderInfoList reads it through ConvertAddress.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class ShipAddress
    {
        public string userId { get; set; }
        public string consignee { get; set; }
        public string mobile { get; set; }
        public string provinceCode { get; set; }
        public string province { get; set; }
        public string cityCode { get; set; }
        public string city { get; set; }
        public string districtCode { get; set; }
        public string district { get; set; }
        public string address { get; set; }
    }

}
