/*
 * Builds the aftersale_detail API request, which sends the after-sale number under the boNo key
 * and has no validation rules.
 */
using System.Collections.Generic;
using CaldeRel.Response;
using CaldeRel.Parser;
using Newtonsoft.Json;

namespace CaldeRel.Request
{
    public class AfterSaleDetailGetRequest : BaseRequest<AfterSaleDetailGetResponse>
    {
        private string boNo;

        public string BoNo
        {
            get { return boNo; }
            set { boNo = value; }
        }

        public override string GetApiName()
        {
            return "aftersale_detail";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary businessParams = new MDictionary();
            businessParams.Add("boNo", this.boNo);

            if (this.BusinessParams != null)
            {
                // Extra business parameters are merged after boNo, so MDictionary.AddAll decides
                // what happens when a duplicate boNo key is passed.
                businessParams.AddAll(this.BusinessParams);
            }
            return businessParams;
        }

        public override void Validate()
        {
        }
    }
}
