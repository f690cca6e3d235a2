/*
 * Declares the view contract that the presenter drives. It holds its presenter through a settable
 * property and receives space types, category info and move items to display. It gets updates for
 * each item, a final result with space-used text, and progress values within a range set by
 * InitialView.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.IView
{
    interface IPicMoveView : IViewBase
    {

        IPicMovePresenter PicMovePresenter { get; set; }

        /// <summary>
        /// Differs from InitialView below: this one fills the space-type choices, while that one
        /// sets up task text and a progress range.
        /// </summary>
        void InitailView(IList<Bean> picSpaceTypes);

        void SetPicCategoryInfo(PicSpaceInfoViewEntity picCategoryInfo);

        void SetSelectedSpaceType(PicMoveViewEntity.PicSpaceTypeEnum spaceType, int sysId);

        void SetSelectedSpaceCategary(string categaryId);

        void ShowPicMoveItems(IList<PicMoveItemViewEntity> picMoveItems);

        void RefreshMoveInfo(PicMoveItemViewEntity picMoveItem);

        void RemovePicMoveItem(int itemId);

        void ShowMovedInfo(bool succeeded, string movedInfo, string spaceUsedInfo);
        
        event PhotoMoveFinished PhotoMoveFinished;

        void StartMoving();

        void ShowDialogView();

        /// <summary>
        /// Sets the minimum and maximum that later SetCurrentProgress values are shown against.
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);

        void DisposeImg();
    }
}
