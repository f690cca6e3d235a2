/*
 * Describes one API call: the path appended to serverUrl, the HTTP verb, and its parameters.
 */
using System;
using System.Collections.Generic;

using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{

    public interface IPelrenixRequest<T> where T : PelrenixResponse
    {

        string GetApiName();

        string GetMethod();


        IDictionary<String, String> GetParameters();

    }
}
