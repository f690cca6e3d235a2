/*
 * Contract for overwriting an item's description content by item id.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IDao
{
    public interface IBatchRemoveDao : ICommonDaoBase
    {
        void Update(int itemId, string content);
    }
}
