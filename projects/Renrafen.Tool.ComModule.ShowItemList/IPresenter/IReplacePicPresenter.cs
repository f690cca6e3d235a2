/*
 * Declares a presenter that shows a list of ItemPicViewEntity and saves or returns one entity at a
 * time, each call giving back a bool. IShowItemListService.ReplacePic produces the same list type.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.View;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IReplacePicPresenter : ICommonPresenterBase
    {
        void ShowView(List<ItemPicViewEntity> resultList);

        bool OnSaveItemPic(ItemPicViewEntity _currViewEntity);

        bool OnReturnItemPic(ItemPicViewEntity _currViewEntity);
    }
}
