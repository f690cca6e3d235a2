/*
 * The view reports a PriceJingDongViewEntity.ChangeTypeEnum choice, then hands its
 * PriceJingDongViewEntity to preview or save. Reset and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IMarkPriceJingDongPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(PriceJingDongViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(PriceJingDongViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(PriceJingDongViewEntity viewEntity);

        void OnCloseView();
    }
}
