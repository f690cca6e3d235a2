/*
 * Declares a view contract that redraws itself from a list of ShowItemListItemViewEntity rows. It
 * also holds a settable IShowItemListPresenter that is assigned from outside the view.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IView
{
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public interface IShowItemListView : IViewBase
    {
        void RefreshShowItemList(IList<ShowItemListItemViewEntity> viewEntityList);

        IShowItemListPresenter ShowItemListPresenter { get; set; }
    }
}
