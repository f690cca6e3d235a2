/*
 * Declares a view contract that displays a list of ItemPicViewEntity results and holds a settable
 * IReplacePicPresenter, assigned from outside the view.
 */
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.ShowItemList.IView
{
    public interface IReplacePicView : IViewBase
    {
        void OnShowView(List<ItemPicViewEntity> resultList);

        IReplacePicPresenter ReplacePicPresenter { get; set; }
    }
}
