/*
 * Contract for turning a raw response string into a typed PelrenixResponse, from XML or JSON.
 */
using System;

using Pelrenix.Api.Response;

namespace Pelrenix.Api.Parser
{
    public interface IPelrenixParser
    {
        T ParseToXml<T>(String responseResult) where T : PelrenixResponse;

        T ParseToJson<T>(String responseResult) where T : PelrenixResponse;
    }
}
