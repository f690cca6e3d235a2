using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.DbEntity;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IDao
{
    /// <summary>
    /// Read access to an item's stored listing data for each marketplace check, plus writing check
    /// results back.
    /// </summary>
    public interface IItemValidCheckDao : ICommonDaoBase
    {
        /// <summary>
        /// 取Sp_item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetItem(int itemId);
        /// <summary>
        /// 取Sp_jdItem
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_jdItem GetSpjdItem(int itemId);
        /// <summary>
        /// 取Sp_itemContent
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_itemContent GetItemContent(int itemId);
        /// <summary>
        /// 取Sp_pictures
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_pictures> GetItemPictures(int itemId);
        /// <summary>
        /// 取Sp_sysSort
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetItemSysSort(int itemId);
        /// <summary>
        /// 取Sp_property
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId);
        /// <summary>
        /// 取Sp_property
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId, int propertyId);
        /// <summary>
        /// 取Sp_sellProperty
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetItemSellProperties(int itemId);
        /// <summary>
        /// 取Sp_customProperty
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customProperty> GetItemCustomProperties(int itemId);
        /// <summary>
        /// 取Sp_customPropertyValue
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId);
        /// <summary>
        /// 取Sp_customPropertyValue
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId, int customPropertyId);
        /// <summary>
        /// 取Sp_foodSecurity
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_foodSecurity GetItemFoodSecurity(int itemId);
        /// <summary>
        /// 取Sp_ixvonexItem
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        Sp_ixvonexItem GetSpIxvonexItemByItemId(int p);
        /// <summary>
        /// 修改检测结果
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="checkMsg"></param>
        void UpdateCheckResult(int itemId , string checkMsg);
        /// <summary>
        /// 获取检测的宝贝Id列表
        /// </summary>
        /// <param name="id">任务id</param>
        /// <returns>宝贝IdList</returns>
        IList<int> GetItemIdListByTaskId(int id);
    }
}
