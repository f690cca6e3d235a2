/*
 * Uses the shared NameViewEntity and its ChangeTypeEnum. The edit type is reported first, then the
 * entity goes to preview or save, and reset and close carry no data.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IServiceJingDongPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(NameViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(NameViewEntity viewEntity);

        void OnCloseView();
    }
}
