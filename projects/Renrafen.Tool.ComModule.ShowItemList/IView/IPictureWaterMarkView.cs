/*
 * Declares a view contract that is shown with item ids, row indexes and edit-type codes, and that
 * holds a settable IMainPictureWaterMarkPresenter.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IView
{
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public interface IPictureWaterMarkView : IViewBase
    {
        void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);

        IMainPictureWaterMarkPresenter Presenter { get; set; }
    }
}
