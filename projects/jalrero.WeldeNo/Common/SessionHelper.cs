// SessionHelper (this tool's copy after the order query tool's): the tool's Daos open each platform's order database by its sysId through it (GetSessionBySysId);
// no part holds this tool's copy, so it is the order modules' Jalrero.OrderCommon.Common.SessionHelper under the tool's namespace.
namespace jalrero.WeldeNo.Common
{
    public class SessionHelper : Jalrero.OrderCommon.Common.SessionHelper
    {
    }
}
