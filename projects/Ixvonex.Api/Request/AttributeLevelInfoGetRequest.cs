/*
 * Request for attribute level information of a category, sent as categoryID and pathValues.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
    public class AttributeLevelInfoGetRequest : IIxvonexRequest<Ixvonex.Api.Response.AttributeLevelInfoGetResponse>
    {
        public long CategoryID { get; set; }
        public string PathValues { get; set; }

        public string GetApiName()
        {
            return "attribute.levelInfo.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }
        public IDictionary<string, string> GetParameters()
        {
            // CategoryID is always sent, as 0 when unset. PathValues goes as set, and converting
            // the long to text is left to IxvonexDictionary.
            return new IxvonexDictionary
			{
				{ "categoryID", CategoryID },
                { "pathValues",PathValues }
			};
        }
    }
}
