using System.Collections.Generic;
using BRINEREN.Api.Response;


namespace BRINEREN.Api.Request
{
    public class OrderInfoGetRequest : IBrinerenRequest<OrderInfoGetResponse>
    {
        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "/merchantapi/orderinfo";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            BrinerenDictionary parameters = new BrinerenDictionary();
            // A null or empty OrderId is dropped by BrinerenDictionary, so the request then carries
            // no orderId.
            parameters.Add("orderId", OrderId);
            return parameters;
        }
    }
}
