/*
 * Has no edit-type step: a NumsTaobaoViewEntity goes to preview or save, while reset and close
 * take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface INumsTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnPreviewChange(NumsTaobaoViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(NumsTaobaoViewEntity viewEntity);

        void OnCloseView();
    }
}
