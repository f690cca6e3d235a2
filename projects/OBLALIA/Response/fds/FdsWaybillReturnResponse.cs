/*
 * Maps the pdd_fds_waybill_return_response JSON object onto Response, typed as fdsWaybill.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.fds
{
    public class FdsWaybillReturnResponse : PDDResponse
    {
        [JsonProperty("pdd_fds_waybill_return_response")]
        public fdsWaybill Response { get; set; }
    }
}
