/*
 * Like the Tmall item contract, it leaves out IBatchItemPresenter. Here UpdateCpItem takes a whole
 * list of Cp_item records, and completion is signalled through a
 * TmallProductBatchEditCompleteEventHandle event.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.ComModule.DbEntity;

    public interface IPropertyTmallProductPresenter : ICommonPresenterBase, IPresenterBase
    {
        IList<Cp_item> GetCpItemById(IList<int> idList);

        void Intial(IList<int> itemIdList);

        void OnSaveChange();

        void OnSortSelectedChanged(int sortId);

        void OnViewItemList(string sortName, IList<int> itemIdList);

        void UpdateCpItem(IList<Cp_item> items);

        event TmallProductBatchEditCompleteEventHandle ItemBatchEditComplete;
    }
}
