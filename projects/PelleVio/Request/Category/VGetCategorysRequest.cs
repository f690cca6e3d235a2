/*
 * Builds the request for the selvefen.shop.cate.get call: the version comes from the caller-set
 * ApiVersion, which Validate requires, and the business parameters are only what was added to
 * BusinessParams, copied into a fresh VDictionary.
 */
using System.Collections.Generic;
using PelleVio;
using PelleVio.Response.Category;

namespace PelleVio.Request.Category
{
    /// <summary>
    /// 获取店铺分类接口
    /// </summary>
    public class VGetCategorysRequest : BaseRequest<VGetCategorysResponse>
    {
        private string apiVersion;

        public string ApiVersion { get { return this.apiVersion; } set { this.apiVersion = value; } }

        public override string GetApiName()
        {
            return "selvefen.shop.cate.get";
        }

        public override string GetApiVsersion()
        {
            return this.ApiVersion;
        }



        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();

            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }

            return txtParams;
        }

        /// <summary>
        /// Only the version is checked; a missing ApiVersion is reported under the name version.
        /// </summary>
        public override void Validate()
        {
            RequestValidator.ValidateRequired("version", this.ApiVersion);
        }
    }
}
