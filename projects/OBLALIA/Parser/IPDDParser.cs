/*
 * Declares parsing of raw response text into a PDDResponse subtype, from either XML or JSON.
 */
using OBLALIA.Response;

namespace OBLALIA.Parser
{
    public interface IPDDParser
    {

        T ParseToXml<T>(string responseResult)
            where T : PDDResponse;

        T ParseToJson<T>(string responseResult)
            where T : PDDResponse;

    }
}
