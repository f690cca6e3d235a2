/*
 * Asks for the list of logistics companies. The request takes no inputs, so GetParameters returns
 * an empty MELLEDORDictionary.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsCompanyList request
    /// </summary>
	public class OrderLogisticsCompanyListRequest : IDYXDRequest<OrderLogisticsCompanyListResponse>
	{
        
        public string GetApiName()
	    {
            return "/order/logisticsCompanyList";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsCompanyList";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            // A new map is built on each call, so entries a caller adds to one result do not carry
            // into later calls.
            MELLEDORDictionary parameters = new MELLEDORDictionary();

	        return parameters;
	    }

	}
}
