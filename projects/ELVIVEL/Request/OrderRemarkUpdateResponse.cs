/*
 * Reply type for the remark update; adds nothing to GALLATORResponse.
 */
using ELVIVEL.Common;

namespace ELVIVEL.Request
{
    public class OrderRemarkUpdateResponse : GALLATORResponse
    {
    }
}
