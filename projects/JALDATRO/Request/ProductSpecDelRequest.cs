/*
 * Describes the spec del call, which deletes one spec by id.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    ///spec.del
    /// </summary>
    public class ProductSpecDelRequest : IDYXDRequest<ProductSpecDelResponse>
    {
        public string Id { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/spec/del";
        }

        public string GetMethod()
        {
            return "spec.del";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The key is the lower-case id, although the property is named Id.
            dic.Add("id", Id);
            return dic;

        }

        #endregion
    }
}
