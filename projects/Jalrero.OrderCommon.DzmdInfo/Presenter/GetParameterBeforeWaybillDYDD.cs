/*
 * Bundles a waybill get request, its response and a string-to-string dictionary as settable
 * properties.
 */
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class GetParameterBeforeWaybillDYDD
    {
        public IopWaybillGetRequest Request { get; set; }
        public IopWaybillGetResponse Response { get; set; }
        /// <summary>
        /// No initializer, so this stays null until a caller assigns it.
        /// </summary>
        public Dictionary<string, string> DicOldLogisticsNo { get; set; }
    }
}
