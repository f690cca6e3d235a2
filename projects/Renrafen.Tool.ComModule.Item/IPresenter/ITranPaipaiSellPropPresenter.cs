/*
 * Contract for reading an Sp_item's old color and size Sp_customPropertyValue lists and a color
 * value id by name, then saving new color and size lists together for one item id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    public interface ITranPaipaiSellPropPresenter : ICommonPresenterBase
    {
        Sp_item GetSpItemById(int itemId);
        IList<Sp_customPropertyValue> GetOldProductColor(int itemId);
        string GetColorValueId(int itemId, string propertyValueName);
        IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId);
        void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId);
    }
}
