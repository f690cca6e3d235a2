/*
 * Builds the request for the xiaodian.item.getProperties call, version 1.0, whose only own
 * parameter is categoryId. The BaseRequest type argument sets the reply type to
 * GetPropertiesResponse.
 */
using NORDANEX.Domain.UserAuthorize;
using NORDANEX.Response.Item;
using System.Collections.Generic;

namespace NORDANEX.Request.Item
{
    public class GetPropertiesRequest : BaseRequest<GetPropertiesResponse>
    {
        private string categoryId;

        /// <summary>
        /// Returns the same dictionary GetBusinessParams builds, so both paths send identical
        /// parameters.
        /// </summary>
        public override IDictionary<string, string> GetBussinessParamsJson()
        {
            return GetBusinessParams();
        }

        public string CategoryId
        {
            get { return categoryId; }
            set { this.categoryId = value; }
        }

        public override string GetApiName()
        {
            return "xiaodian.item.getProperties";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("categoryId", this.CategoryId);

            // Extra entries in BusinessParams are merged only after categoryId has been added.
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }

            return txtParams;
        }

        public override void Validate()
        {
            
        }
    }
}
