/*
 * The view first reports the chosen ChangeTypeEnumJD, then passes its JDPriceJingDongViewEntity to
 * preview or save. Reset and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IJDPriceJingDongPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(JDPriceJingDongViewEntity.ChangeTypeEnumJD changeType);

        void OnPreviewChange(JDPriceJingDongViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(JDPriceJingDongViewEntity viewEntity);

        void OnCloseView();
    }
}
