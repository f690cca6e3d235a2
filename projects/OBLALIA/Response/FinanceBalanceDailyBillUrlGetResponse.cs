/*
 * Maps the reply that carries a daily balance bill download link, read from download_url under
 * finance_balance_daily_bill_url_get_response.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class FinanceBalanceDailyBillUrlGetResponse : PDDResponse
    {
        /// <summary>
        /// 响应body
        /// </summary>
        [JsonProperty("finance_balance_daily_bill_url_get_response")]
        public BalanceDailyBillUrlGetResponse Response { get; set; }
    }

    public class BalanceDailyBillUrlGetResponse
    {
        [JsonProperty("download_url")]
        public string DownloadUrl { get; set; }
    }
}
