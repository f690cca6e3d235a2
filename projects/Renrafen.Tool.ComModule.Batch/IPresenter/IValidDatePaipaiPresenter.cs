/*
 * Presenter contract for the batch valid-period edit screen.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Preview and save receive the view entity, and reset and close receive nothing. Because every
    /// handler returns void, the caller gets no result back from any of them.
    /// </summary>
    public interface IValidDatePaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        #region 方法
        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(ValidDatePaipaiViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(ValidDatePaipaiViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView(); 
        #endregion
    }
}
