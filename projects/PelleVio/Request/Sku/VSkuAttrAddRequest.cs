/*
 * Describes the selvefen.sku.attr.add call. GetBusinessParams serialises SkuAttrList by hand into
 * a JSON array string sent as attr_list, built by JointSkuAttrList and JointSkuAttrValues. Titles
 * and values are escaped and quoted with JsonConvert.ToString. Validate checks only the version,
 * so an empty or null list is still sent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PelleVio.Domain.Sku;
using PelleVio.Response;
using PelleVio.Response.Sku;

namespace PelleVio.Request.Sku
{
    /// <summary>
    /// 新增属性规格值的API
    /// </summary>
    public class VSkuAttrAddRequest : BaseRequest<VSkuAttrAddResponse>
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

        private IList<VSkuAttrList> skuAttrList;
        /// <summary>
        /// 属性列表
        /// </summary>
        public IList<VSkuAttrList> SkuAttrList
        {
            get { return skuAttrList; }
            set { skuAttrList = value; }
        }
        
        public override string GetApiName()
        {
            return "selvefen.sku.attr.add";
        }

        public override string GetApiVsersion()
        {
            return ApiVersion;
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            // The built string is never empty, because even a null list gives "[]", so attr_list
            // is always sent.
            txtParams.Add("attr_list", JointSkuAttrList(this.SkuAttrList));
            if (BusinessParams != null)
            {
                txtParams.AddAll(BusinessParams);
            }
            return txtParams;
        }

        /// <summary>
        /// For one title "Color" with values "Red" and "Blue", this yields
        /// [{"attr_title":"Color","attr_values":[{"attr_value":"Red"},{"attr_value":"Blue"}]}]; a
        /// null or empty list yields "[]".
        /// </summary>
        public string JointSkuAttrList(IList<VSkuAttrList> atterAttrList)
        {
            string value = "[";
            if (atterAttrList != null && atterAttrList.Count > 0)
            {
                for (int i = 0; i < atterAttrList.Count; i++)
                {
                    value += "{\"attr_title\":" + JsonConvert.ToString(atterAttrList[i].attrTitle) + ",\"attr_values\":" + string.Format("{0}", JointSkuAttrValues(atterAttrList[i].attrValues)) + "},";
                }
            }
            // Each entry ends with a comma, so TrimEnd strips the last one before closing the
            // array; with no entries the string is just "[" and becomes "[]".
            value = value.TrimEnd(',') +  "]";
            return value;
        }  

        /// <summary>
        /// Builds the inner array in the same way, one {"attr_value":...} object per entry, with
        /// "[]" for null or empty input.
        /// </summary>
        public string JointSkuAttrValues(IList<VSkuAttrValues> atterAttrValues)
        {
            string value = "[";
            if (atterAttrValues != null && atterAttrValues.Count > 0)
            {
                for (int i = 0; i < atterAttrValues.Count; i++)
                {
                    value += "{\"attr_value\":" + JsonConvert.ToString(atterAttrValues[i].attrValue) + "},";
                }
            }
            value = value.TrimEnd(',') + "]";
            return value;
        }  
    
        #region ISelvefenRequest 成员

        public override void  Validate()
        {
            RequestValidator.ValidateRequired("version", ApiVersion);
        }
            

        #endregion

    }
    
}
