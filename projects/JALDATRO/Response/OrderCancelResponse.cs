using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    #region OrderCancelResponse
    /// <summary>
    /// No data key; the result is carried only by the fields inherited from MELLEDORResponse.
    /// </summary>
    public class OrderCancelResponse :MELLEDORResponse
    {
        
    }
    #endregion
}
