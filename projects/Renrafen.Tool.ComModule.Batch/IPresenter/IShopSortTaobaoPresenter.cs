/*
 * Presenter contract for the batch shop-category edit screen.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Preview and save both receive the full view entity; reset and close take no input. Every
    /// handler returns void, so outcomes surface only through the implementation.
    /// </summary>
    public interface IShopSortTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法

        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(ShopSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(ShopSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView();
        #endregion
    }
}
