/*
 * Shares NameTaobaoViewEntity and its ChangeTypeEnum with the Taobao name presenter. The view
 * reports the edit type, then passes the entity to preview or save.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface ISellPointTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType);

        void OnPreviewChange(NameTaobaoViewEntity viewEntity);

        void OnResetChange();

        void OnSaveChange(NameTaobaoViewEntity viewEntity);

        void OnCloseView();
    }
}
