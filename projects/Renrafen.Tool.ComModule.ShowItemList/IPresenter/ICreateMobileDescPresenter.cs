/*
 * Declares a presenter whose Start receives item ids, row indexes, batch edit types and the
 * calling IShowItemListPresenter; OnNext takes the same three lists again. LoadProgress takes a
 * UserControl, the type that IProgressBarWithCancelPresenter exposes, and that presenter's Start
 * in turn takes this one.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface ICreateMobileDescPresenter : ICommonPresenterBase
    {
        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter showItemListPresenter);
        void OnNext(List<int> _itemIdList, List<int> _rowIndexList, IList<int> _batchEditTypeList);

        void LoadProgress(UserControl ProgressBarWithCancelView);
        void CloseView();
    }
}
