/*
 * Declares the presenter contract that the picture-move view calls. Its methods cover choosing a
 * picture space type, refreshing its categories, running or stopping a move over a set of items,
 * and editing or removing items. When moving ends, the presenter raises PhotoMoveFinished.
 */
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.PicMove.IPresenter
{
    public interface IPicMovePresenter : ICommonPresenterBase
    {
        void Dispose();

        void MoveItemsPics(IList<int> itemIds, int picSpace);

        void OnModifyItem(int itemId);

        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames, PicMoveViewEntity picMoveEntity);

        void OnRemoveItem(int itemId);

        void OnRefreshPicCategories(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);
                
        void OnSelectedPicSpaceType(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void OnBuyMorePicSpace(PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        void StopMove();

        /// <summary>
        /// Returns a single int for the given items. GetDicItemIdAndCount below returns one string
        /// value per item id.
        /// </summary>
        int GetItemsPics(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);

        Dictionary<int, string> GetDicItemIdAndCount(IList<int> itemIds, PicMoveViewEntity.PicSpaceTypeEnum picSpaceType);
            
        event PhotoMoveFinished PhotoMoveFinished;

        /// <summary>
        /// Reports success as a bool and passes the new category's path id back through the out
        /// parameter.
        /// </summary>
        bool CrtCategory(string categoryName , out string PathId);
    }

    /// <summary>
    /// Takes no arguments, so listeners learn only that a move finished, not how it went.
    /// </summary>
    public delegate void PhotoMoveFinished();
}
