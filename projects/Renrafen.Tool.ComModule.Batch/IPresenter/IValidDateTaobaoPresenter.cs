/*
 * Presenter contract for the batch valid-period edit screen.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Preview and save take the whole view entity, while reset and close are parameterless. Every
    /// handler returns void, so the implementation alone shows results.
    /// </summary>
    public interface IValidDateTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法

        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(ValidDateTaobaoViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(ValidDateTaobaoViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView();
        #endregion
    }
}
