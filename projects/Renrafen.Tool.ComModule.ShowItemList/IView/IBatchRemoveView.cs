/*
 * Declares a view contract for Sp_itemContentDescViewEntity rows. The view shows a whole list,
 * refreshes one entity at a given index, and exposes a settable IBatchRemovePresenter.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.IView
{
    using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
    using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public interface IBatchRemoveView : IViewBase
    {
        void RefreshView(Sp_itemContentDescViewEntity selectedViewEntity, int selectIndex);
        void ShowView(IList<Sp_itemContentDescViewEntity> spcontentEntity);

        IBatchRemovePresenter Presenter { get; set; }
    }
}
