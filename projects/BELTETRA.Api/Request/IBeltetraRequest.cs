using System;
using System.Collections.Generic;
using BELTETRA.Api.Response;

namespace BELTETRA.Api.Request
{
    /// <summary>
    /// BELTETRA API: Request Interface.
    /// </summary>
    public interface IBeltetraRequest<T> where T : BeltetraResponse
    {
        /// <summary>
        /// Get the API name.
        /// </summary>
        /// <returns>The name of API.</returns>
        String GetApiName();

        /// <summary>
        /// Returns the HTTP verb. Exactly "GET" sends the parameters in the query string; anything
        /// else posts them as a form.
        /// </summary>
        String GetMethod();

        /// <summary>
        /// Get the parameters.
        /// </summary>
        /// <returns>Parameter dictionary.</returns>
        IDictionary<String, String> GetParameters();
    }
}
