/*
 * Holds the CPS data of a line as strings: distributor id and name, commission rate and estimated
 * income.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class cpsInfo
    {
        public string distributorId { get; set; }
        public string distributorName { get; set; }
        public string commissionRate { get; set; }
        public string estimatedIncome { get; set; }
    }

}
