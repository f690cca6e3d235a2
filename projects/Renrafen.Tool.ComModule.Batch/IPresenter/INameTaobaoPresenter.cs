/*
 * Uses NameTaobaoViewEntity and its own ChangeTypeEnum rather than the shared NameViewEntity.
 * Preview and save receive the same entity type, and reset and close carry no data.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface INameTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(NameTaobaoViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(NameTaobaoViewEntity viewEntity);

        void OnCloseView();
    }
}
