/*
 * The view reports a PricePaipaiViewEntity.ChangeTypeEnum choice, then passes its
 * PricePaipaiViewEntity to preview or save. Reset and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IPricePaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(PricePaipaiViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(PricePaipaiViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(PricePaipaiViewEntity viewEntity);

        void OnCloseView();
    }
}
