/*
 * Presenter contract for the batch shop-category edit screen.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Preview and save take the whole view entity, while reset and close take no arguments. Reset
    /// therefore receives nothing from the caller to restore from.
    /// </summary>
    public interface IShopSortPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        #region 方法
        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(ShopSortPaipaiViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(ShopSortPaipaiViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView(); 
        #endregion
    }
}
