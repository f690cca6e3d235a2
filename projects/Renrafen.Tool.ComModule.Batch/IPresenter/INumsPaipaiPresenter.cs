/*
 * Has no edit-type choice. The view passes a NumsPaipaiViewEntity to preview or save, and reset
 * and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface INumsPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnPreviewChange(NumsPaipaiViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(NumsPaipaiViewEntity viewEntity);

        void OnCloseView();
    }
}
