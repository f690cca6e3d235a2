/*
 * Adds no members of its own, so only PDDResponse's members get filled.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddDdkGoodsSearchResponse : PDDResponse
    {

    }
}
