using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 修改提交时读取、更新工具数据库中的商品及其属性、图片、描述（实现：SpItemUploadDao）
    /// </summary>
    public interface ISpItemUploadDao : IDaoBase
    {
        Sp_item GetSpItemById(int SpItemId);
        Sp_item GetSpItemByOnlineKey(string onlineKey, int taskId);
        void UpdateSpItem(Sp_item item);
        IList<Sp_customPropertyValue> GetCustomProListByItemId(int itemId);
        Sp_foodSecurity GetFoodSecurityByItemId(int itemId);
        Sp_itemContent GetItemContentByItemId(int itemId);
        IList<Sp_pictures> GetSpPicListByItemId(int itemId);
        IList<Sp_property> GetPropertyListByItemId(int itemId);
        IList<Sp_property> GetPropertyListByItemIdAndProId(int itemId, int propertyId);
        IList<Sp_sellProperty> GetSellProListByItemId(int itemId);
        Sp_sysSort GetSysSortByItemId(int itemId);
    }
}
