/*
 * Credit-amount reply for one shop. The amount is held as a decimal, and an error code and message
 * are carried alongside the shop record.
 */
namespace KdSDK.response
{
    using KD.Api.Response;

    public class MemberCreditAmountGetResponse : KdResponse
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string ShopName { get; set; }

        public decimal CreditAmount { get; set; }

        public int IsActive { get; set; }

        
        public string ErrCode { get; set; }

        public string ErrMsg { get; set; }
    }
}
