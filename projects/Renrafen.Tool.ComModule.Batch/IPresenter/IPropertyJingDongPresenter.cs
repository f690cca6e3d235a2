/*
 * The view hands its own WinForms ComboBox and DevExpress CheckEdit controls to the presenter,
 * which then reads their state from the controls themselves. Sort changes and reset carry both a
 * sortId and a shopid, and OnViewItemList pairs a sort name with item ids.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    public interface IPropertyJingDongPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnCloseView();

        void OnHelp();

        void OnClearSelectCheckedChanged(CheckEdit checkBox);

        void OnCmbSelectedChanged(ComboBox comboBox);

        void OnChkHasChildPropertyCheckedChanged(CheckEdit checkBox);

        void OnChkNoChildPropertyCheckedChanged(CheckEdit checkBox);

        /// <summary>
        /// Takes the same sortId and shopid pair as OnSortSelectedChanged.
        /// </summary>
        void OnResetChange(int sortId, int shopid);

        void OnSaveChange();

        void OnSortSelectedChanged(int sortId, int shopid);

        void OnViewItemList(string sortName, IList<int> itemIdList);
    }
}
