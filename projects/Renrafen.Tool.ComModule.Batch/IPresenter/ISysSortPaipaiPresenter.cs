using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Presenter for batch-editing the system category of Paipai items. Choosing a category is a
    /// separate call from preview and save, so the chosen category has to be kept until the view
    /// entity is submitted.
    /// </summary>
    public interface ISysSortPaipaiPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        #region 方法
        /// <summary>
        /// 选择系统分类
        /// </summary>
        void OnChooseSysSort();

        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(SysSortPaipaiViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(SysSortPaipaiViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView(); 
        #endregion
    }
}
