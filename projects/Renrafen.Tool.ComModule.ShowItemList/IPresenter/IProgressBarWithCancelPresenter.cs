/*
 * Declares a presenter that exposes a progress UserControl. Its Start takes the item id, row index
 * and batch edit type lists plus an ICreateMobileDescPresenter, whose LoadProgress accepts a
 * UserControl.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IProgressBarWithCancelPresenter : ICommonPresenterBase
    {
        UserControl ProgressBarWithCancelView { get; }

        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, ICreateMobileDescPresenter showMobileDescPresenter);
        void Stop();
    }
}
