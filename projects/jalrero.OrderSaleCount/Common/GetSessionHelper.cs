// GetSessionHelper of the sales statistics tool: UpdateSysDataService opens each platform's order database by its sysId through it (GetSessionBySysId);
// no part holds this tool's copy, so it is the order modules' OrderDbSessionHelper (the database as the shell finds it) under the tool's namespace.
namespace jalrero.OrderSaleCount.Common
{
    public class GetSessionHelper : Jalrero.OrderCommon.Common.OrderDbSessionHelper
    {
    }
}
