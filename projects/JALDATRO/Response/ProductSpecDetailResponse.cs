using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    /// <summary>
    /// Same tree as ProductSpecAddResponse, but with no attributes, so it binds by property name.
    /// </summary>
    public class ProductSpecDetailResponse: MELLEDORResponse
    {
        public ProductSpecDetailData data { get; set; }
    }

    public class ProductSpecDetailData
    {
        public int id { get; set; }
        public string name { get; set; }
        public ProductSpecDetailDataSpecs[] Specs { get; set; }
    }

    /// <summary>
    /// id, spec_id and pid are long here, as in PropSpecs.
    /// </summary>
    public class ProductSpecDetailDataSpecs
    {
        public long id { get; set; }
        public long spec_id { get; set; }
        public string name { get; set; }
        public long pid { get; set; }
        public int is_leaf { get; set; }
        public ProductSpecDetailDataSpecsValues[] values { get; set; }
    }

    public class ProductSpecDetailDataSpecsValues
    {
        public long id { get; set; }
        public long spec_id { get; set; }
        public string name { get; set; }
        public long pid { get; set; }
        public int is_leaf { get; set; }
        public int status { get; set; }
    }
}
