// SessionHelper of the order query tool: the tool's Daos open each platform's order database by its sysId through it (GetSessionBySysId);
// no part holds this tool's copy, so it is the order modules' OrderDbSessionHelper (the database as the shell finds it) under the tool's namespace.
namespace jalrero.OrderSaleQuery.Common
{
    public class SessionHelper : Jalrero.OrderCommon.Common.OrderDbSessionHelper
    {
    }
}
