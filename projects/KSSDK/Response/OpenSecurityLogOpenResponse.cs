/*
 * Typed reply for the security log open call; it adds nothing to KSResponse.
 */
using KSSDK.Common;

namespace KSSDK.Response
{
    public class OpenSecurityLogOpenResponse : KSResponse
    {
    }
}
