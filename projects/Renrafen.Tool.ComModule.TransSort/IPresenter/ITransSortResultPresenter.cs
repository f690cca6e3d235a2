/*
 * Contract for the presenter behind TransSortResultView, where target sorts are assigned to
 * transferred items one at a time or in batch and items can be deleted. The result list can be
 * shown from given rows or loaded by the presenter itself, and both assignment calls return the
 * chosen Sys_sysSort.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.View;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    public interface ITransSortResultPresenter : ToolBox.Common.ICommonPresenterBase
    {
        TransSortResultView TransSortResultVeiw { get; }

        Sys_sysSort OnBatchAssignSort(IList<int> itemIds);

        Sys_sysSort OnAssignSort(int itemId, int sortId);

        void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts);

        void ShowTransSortResult();

        void ShowTransSortResultByIsNoTransEnd();

        void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts);

        void OnDeleteItem(int itemId);

        int GetCount();

        void CheckTransSortResult();

        void Dispose();
    }
}
