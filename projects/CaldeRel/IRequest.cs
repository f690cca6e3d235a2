/*
 * Describes an API call: its name, target app key, string parameters and validation.
 */
using System.Collections.Generic;

namespace CaldeRel
{
    public interface IRequest<T> where T : MResponse
    {
        string GetApiName();
        string GetTargetAppKey();
        IDictionary<string, string> GetBusinessParams();
        void Validate();
    }
}
