/*
 * Declares the data access contract behind the transfer service. It covers transfer records and
 * their counts, saving check messages, looking up an item's shop, pictures, content, properties
 * and category, and updating a task by id.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    public interface ITransDetailDao : ICommonDaoBase
    {
        IList<Sp_transferRecord> GetSpTransferRecordList();
        void SaveCheckResult(int targetItemId, string checkMsg);
        int GetTransferRecordCount();
        int GetValidItemsCount();
        int GetShopIdByItemId(int itemId);
        IList<Sp_pictures> GetPhotos(int itemId);
        /// <summary>
        /// Unlike the other lookups here, this one takes the item id as a string.
        /// </summary>
        Sp_ixvonexItem GetSpIxvonexItemByItemId(string itemId);
        Sp_itemContent GetItemContent(int itemId);
        // 获取key值<平台PID类型，平台PID值>  value值为属性实体
        Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId);
        IList<Sp_property> GetProductProperty(int itemId);
        Sp_sysSort GetSourceProductSort(int itemId);
        void UpdateTaskType(int taskId);
    }
}
