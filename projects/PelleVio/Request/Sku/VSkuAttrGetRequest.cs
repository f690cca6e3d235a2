/*
 * Describes the selvefen.sku.attrs.get call, which sends no fixed business parameters of its own;
 * only BusinessParams are forwarded. The version comes from ApiVersion, and Validate requires it.
 */
using System.Collections.Generic;
using PelleVio.Response.Sku;

namespace PelleVio.Request.Sku
{
    /// <summary>
    /// 获取规格列表的API
    /// </summary>
    public class VSkuAttrGetRequest : BaseRequest<VSkuAttrGetResponse>
    {
        private string apiVersion;
        /// <summary>
        /// 版本号
        /// </summary>
        public string ApiVersion
        {
            get { return apiVersion; }
            set { apiVersion = value; }
        }
      
        
        
        public override string GetApiName()
        {
            return "selvefen.sku.attrs.get";
        }

        public override string GetApiVsersion()
        {
            return ApiVersion;
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            // Starts empty on purpose; with BusinessParams null the request carries an empty
            // parameter set.
            VDictionary txtParams = new VDictionary();           
            if (BusinessParams != null)
            {
                txtParams.AddAll(BusinessParams);
            }
            return txtParams;
        }
    
        #region ISelvefenRequest 成员

        public override void  Validate()
        {
            // A null or empty ApiVersion is the only case this rejects.
            RequestValidator.ValidateRequired("version", ApiVersion);
        }
            

        #endregion

    }
    
}
