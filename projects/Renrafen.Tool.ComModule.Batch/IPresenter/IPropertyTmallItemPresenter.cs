/*
 * Extends only the two common base interfaces, not IBatchItemPresenter. Intial receives the item
 * ids up front, the lookups return Cp_item, Sp_item and Sp_sysSort records, and completion is
 * announced through the ItemBatchEditComplete event.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.ComModule.DbEntity;

    public interface IPropertyTmallItemPresenter : ICommonPresenterBase, IPresenterBase
    {
        int GetItemIdBySortId(int sortId);
        IList<Cp_item> GetCpItemById(IList<int> idList);

        void Intial(IList<int> itemIdList);

        void OnSaveChange();

        void OnSortSelectedChanged(int sortId);

        void OnViewItemList(string sortName, IList<int> itemIdList);

        void UpdateCpItem(Cp_item item);
        /// <summary>
        /// Writes from a PropertyTmallItemViewEntity, whereas UpdateCpItem takes a single Cp_item
        /// record.
        /// </summary>
        void UpdateSpProperty(PropertyTmallItemViewEntity viewEntity);

        event TmallItemBatchEditCompleteEventHandle ItemBatchEditComplete;

        Sp_item GetItem(int itemId);
        Sp_sysSort GetItemSysSort(int itemId);
    }
}
