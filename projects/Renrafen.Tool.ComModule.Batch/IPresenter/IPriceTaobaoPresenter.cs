/*
 * The view reports a PriceTaobaoViewEntity.ChangeTypeEnum value, then hands its
 * PriceTaobaoViewEntity to preview or save. Reset and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IPriceTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(PriceTaobaoViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(PriceTaobaoViewEntity viewEntity);

        void OnCloseView();
    }
}
