using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    /// <summary>
    /// Declares no fields of its own; only what MELLEDORResponse carries is read.
    /// </summary>
    public class ProductSkuEditCodeResponse: MELLEDORResponse
    {
    }
}
