/*
 * Driven directly by view buttons: preview and save take the item list and a name string, reset
 * takes only the list, and cancel takes nothing.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface INewOrOldPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnBtnCancelClick();

        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name);

        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name);
    }
}
