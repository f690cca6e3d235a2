/*
 * Describes the spec add call, which creates a named spec from a caller-built specs string.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    public class ProductSpecAddRequest : IDYXDRequest<ProductSpecAddResponse>
    {
        public string specs { get; set; }

        public string name { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/spec/add";
        }

        public string GetMethod()
        {
            return "spec.add";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // specs is one string, so the caller must encode any grouping of spec values inside
            // it.
            dic.Add("specs", specs);
            dic.Add("name", name);
            return dic;

        }

        #endregion
    }
}
