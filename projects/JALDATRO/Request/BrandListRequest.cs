/*
 * Describes the brand-list call: it names the "/shop/brandList" path and the "shop.brandList"
 * method, and returns a new empty dictionary each time because it sends no parameters.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 获取品牌列表
    /// </summary>
    public class BrandListRequest: IDYXDRequest<BrandListResponse>
    {
        public string GetApiName()
        {
            return "/shop/brandList";
        }

        public string GetMethod()
        {
            return "shop.brandList";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new MELLEDORDictionary();
        }
    }
}
