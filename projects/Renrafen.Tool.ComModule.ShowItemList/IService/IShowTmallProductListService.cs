/*
 * Declares a service contract over Cp_item, Sp_item, Sp_property and Sp_sysSort records, addressed
 * by integer task or item ids. Its reads return lists or single entities, and its writes return
 * nothing.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public interface IShowTmallProductListService : ICommonServiceBase, IServiceBase
    {
        IList<Cp_item> GetCpItemList(int taskId);
        Sp_sysSort GetEntityByItemId(int itemId);
        IList<Cp_item> GetFailCpItemList(int taskId);
        IList<Sp_item> GetItemList(int taskId);
        IList<Cp_item> GetCpItemListByIdList(IList<int> ids);
        IList<Sp_property> GetPropertyList(int itemId);
        Sp_item GetSpItemById(int id);
        /// <summary>
        /// These two take the whole Sp_task object plus an integer state filter, rather than a task
        /// id, and return ShowTmallProductListViewEntity rows.
        /// </summary>
        IList<ShowTmallProductListViewEntity> GetTmallProductFailListViewEntityList(Sp_task spTask, int uploadState);
        IList<ShowTmallProductListViewEntity> GetShowTmallProductListViewEntityList(Sp_task spTask, int completeState);
        void OnDeleteProduct(IList<int> IdList);
        void ModifySpItem(Sp_item item);
        void AddToProduct(Cp_item cpItem);
        void DeleteItemProperty(int id);
        /// <summary>
        /// Builds view rows from Cp_item objects the caller already holds instead of from a task.
        /// </summary>
        IList<ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList);
        void DeleteTmallProduct(int taskId);
    }
}
