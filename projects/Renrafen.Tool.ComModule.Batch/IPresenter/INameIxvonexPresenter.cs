namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// Ixvonex title editing through the shared NameViewEntity; the edit type is chosen before
    /// preview or save.
    /// </summary>
    public interface INameIxvonexPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(NameViewEntity viewEntity);

        void OnResetChange();

        /// <summary>
        /// Takes the same view entity as the preview, so saved titles match those shown.
        /// </summary>
        void OnSaveChange(NameViewEntity viewEntity);

        void OnCloseView();
    }
}
