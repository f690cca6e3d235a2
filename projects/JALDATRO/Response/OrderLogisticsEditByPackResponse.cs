/*
 * Reply for editing logistics by pack; adds no fields to its base.
 */
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    public class OrderLogisticsEditByPackResponse : MELLEDORResponse
    {
    }
}
