/*
 * Service contract that exposes a single query, the shop id.
 */
namespace Renrafen.Tool.ComModule.TransSort.IService
{
    public interface ISetSortService : ToolBox.Common.ICommonServiceBase
    {
        int GetShopId();
    }
}
