/*
 * The view passes its ComboBox and CheckEdit controls themselves rather than their values. Sort
 * changes and reset are keyed by sortId alone, and OnViewItemList takes a sort name with a list of
 * item ids.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    public interface IPropertyPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnCloseView();

        void OnHelp();

        void OnClearSelectCheckedChanged(CheckEdit checkBox);

        void OnCmbSelectedChanged(ComboBox comboBox);

        void OnChkHasChildPropertyCheckedChanged(CheckEdit checkBox);

        void OnChkNoChildPropertyCheckedChanged(CheckEdit checkBox);

        /// <summary>
        /// Takes the same sortId as OnSortSelectedChanged.
        /// </summary>
        void OnResetChange(int sortId);

        void OnSaveChange();

        void OnSortSelectedChanged(int sortId);

        void OnViewItemList(string sortName, IList<int> itemIdList);
    }
}
