using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    /// <summary>
    /// OrderPerformResponse
    /// </summary>
    public class OrderPerformResponse : GALLATORResponse
    {
    }
}
