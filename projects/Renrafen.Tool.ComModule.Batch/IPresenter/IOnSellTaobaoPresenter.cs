/*
 * The two checkbox callbacks pass only a bool, separate from the OnSellTaobaoViewEntity given to
 * preview and save. Reset and close take no arguments.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IOnSellTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnClickChkTime(bool checkState);

        void OnClickChkWhen(bool checkState);

        void OnPreviewChange(OnSellTaobaoViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(OnSellTaobaoViewEntity viewEntity);

        void OnCloseView();
    }
}
