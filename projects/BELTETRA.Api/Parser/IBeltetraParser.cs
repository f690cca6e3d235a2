using System;
using BELTETRA.Api.Response;

namespace BELTETRA.Api.Parser
{
    /// <summary>
    /// BELTETRA API: Response Parser Interface.
    /// </summary>
    public interface IBeltetraParser
    {
        /// <summary>
        /// Reads an XML reply into the given response type.
        /// </summary>
        T ParseToXml<T>(String responseResult) where T : BeltetraResponse;

        /// <summary>
        /// Reads a JSON reply into the given response type and keeps the raw text in Body.
        /// </summary>
        T ParseToJson<T>(string responseResult) where T : BeltetraResponse;

    }
}
