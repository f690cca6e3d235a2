// GetSessionHelper: the session on an order tool's database that the member update (UpdateSysDataService) and the order notices read the downloaded
// orders from; no part holds it, so it is the order modules' OrderDbSessionHelper (the database as the shell finds it, in the folder of the
// platform's order tool) under the tool's namespace.
namespace jalrero.OrderCRM.Common
{
    public class GetSessionHelper : Jalrero.OrderCommon.Common.OrderDbSessionHelper
    {
    }
}
