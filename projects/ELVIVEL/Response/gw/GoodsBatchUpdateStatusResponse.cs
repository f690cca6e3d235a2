/*
 * Reply for batch goods status update; no fields beyond GALLATORResponse.
 */
using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response.gw
{
    public class GoodsBatchUpdateStatusResponse : GALLATORResponse
    { }
}
