/*
 * Mirrors ITranPaipaiSellPropPresenter method for method: lookups of an Sp_item, its old color and
 * size lists and a color value id by name, and one save of new color and size lists for an item
 * id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IService
{
    public interface IItemTransPaipaiPropertyService : ICommonServiceBase
    {
        //修改颜色用到的属性
        Sp_item GetSpItemById(int itemId);
        string GetColorValueId(int itemId, string propertyValueName);
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);
    }
}
