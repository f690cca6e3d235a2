/*
 * Typed reply for a security log call; it adds nothing to KSResponse.
 */
using KSSDK.Common;

namespace KSSDK.Response
{
    public class OpenSecurityLogBatchResponse : KSResponse
    {
    }
}
