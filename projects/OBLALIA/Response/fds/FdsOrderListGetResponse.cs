/*
 * Maps the pdd_fds_order_list_get_response JSON object to a list of fdsOrder items plus a total
 * count.
 */
using System.Collections.Generic;
using OBLALIA.Response;
using OBLALIA.Response.fds;
using Newtonsoft.Json;

namespace OBLALIA.Response.fds
{
    public class FdsOrderListGetResponse : PDDResponse
    {

        [JsonProperty("pdd_fds_order_list_get_response")]
        public fdsOrderList Response { get; set; }

    }
    public class fdsOrderList
    {
        [JsonProperty("order_list")]
        public IList<fdsOrder> orderList { get; set; }

        [JsonProperty("total")]
        public int total { get; set; }
    }
}
