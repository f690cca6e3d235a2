/*
 * Holds a waybill number and a carrier code, both kept as strings.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class LogisticsInfo
    {
        public string expressNo { get; set; }
        public string expressCode { get; set; }
    }

}
