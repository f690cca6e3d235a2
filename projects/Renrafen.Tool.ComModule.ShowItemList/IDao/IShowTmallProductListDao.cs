/*
 * Declares data access for a task's Cp_item rows and their Sp_item counterparts. Rows are read by
 * task id or by id list, deleted by id, by task or by list, and returned as
 * ShowTmallProductListViewEntity rows filtered by an int state. The interface extends
 * ICommonDaoBase.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IDao
{
    public interface IShowTmallProductListDao : ICommonDaoBase
    {
        IList<Sp_item> GetItemList(int taskId);
        IList<Cp_item> GetCpItemList(int taskId);
        IList<Sp_property> GetPropertyList(int itemId);
        Sp_sysSort GetEntityByItemId(int itemId);
        void DeleteItemProperty(int id);
        IList<ShowTmallProductListViewEntity> GetShowTmallProductListViewEntityList(Sp_task spTask, int completeState);
        /// <summary>
        /// Builds view rows from Cp_item entities the caller already holds, not from a task.
        /// </summary>
        IList<ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList);
        void OnDeleteProduct(IList<int> IdList);
        IList<Cp_item> GetCpItemListByIdList(IList<int> ids);
        void DeleteTmallProduct(int taskId);
        Sp_item GetSpItemById(int id);
        void ModifySpItem(Sp_item item);
        IList<ShowTmallProductListViewEntity> GetTmallProductFailListViewEntityList(Sp_task spTask, int uploadState);
        void AddToProduct(Cp_item cpItem);
        IList<Cp_item> GetFailCpItemList(int taskId);
    }
}
