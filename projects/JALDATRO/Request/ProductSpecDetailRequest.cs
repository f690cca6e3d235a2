/*
 * Describes the spec specDetail call, which looks up one spec by id.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    /// <summary>
    /// spec.specDetail
    /// </summary>
    public class ProductSpecDetailRequest : IDYXDRequest<ProductSpecDetailResponse>
    {
        public string id { get; set; }
        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/spec/specDetail";
        }

        public string GetMethod()
        {
            return "spec.specDetail";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // The only parameter. It is added even when null, and its text is passed as given.
            dic.Add("id", id);
            return dic;

        }

        #endregion
    }
}
