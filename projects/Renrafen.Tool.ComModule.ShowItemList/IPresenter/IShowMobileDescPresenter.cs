/*
 * Declares a presenter whose ShowView takes item ids, row indexes, batch edit types and the
 * calling IShowItemListPresenter. After that it reacts to the selection of a MobileDescViewEntity
 * and to a close action on its preview view.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IShowMobileDescPresenter : ICommonPresenterBase
    {
        void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter showItemListPresenter);

        void OnItemSelectedChanged(MobileDescViewEntity selectedViewEntity);

        void OnBtnCloseClickForPreviewView();
    }
}
