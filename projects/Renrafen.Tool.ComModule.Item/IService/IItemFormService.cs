/*
 * Loads an Sp_item by its integer id for the item form.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IItemFormService : ICommonServiceBase
    {
        Sp_item GetSpItem(int itemId);
    }
}
