/*
 * Maps a waybill lookup reply by waybill code, binding the object under
 * pdd_waybill_query_by_waybillcode_response to the inner class exposed as Response.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response.dzmd
{
    /// <summary>
    /// 按运单号查询电子面单响应实体类
    /// </summary>
    public class PddWaybillQueryByWaybillcodeResponse : PDDResponse
    {
        [JsonProperty("pdd_waybill_query_by_waybillcode_response")]
        public pdd_waybill_query_by_waybillcode_response Response
        {
            get;
            set;
        }
    }
    public class pdd_waybill_query_by_waybillcode_response
    {


    }
}
