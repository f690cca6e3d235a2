/*
 * Adds no members, so a reply is read only through what MELLEDORResponse carries.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class AddressAppliedSwitchResponse: MELLEDORResponse
    {
    }
}
