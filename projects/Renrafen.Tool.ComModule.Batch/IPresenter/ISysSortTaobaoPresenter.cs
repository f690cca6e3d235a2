using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// Presenter for batch-editing the system category of Taobao items. Choosing the category is
    /// separate from preview and save, which then receive the view entity; reset and close take no
    /// arguments.
    /// </summary>
    public interface ISysSortTaobaoPresenter : IBatchItemPresenter,ICommonPresenterBase,IPresenterBase
    {
        #region 方法
        /// <summary>
        /// 选择系统分类
        /// </summary>
        void OnChooseSysSort();

        /// <summary>
        /// 预览的时候
        /// </summary>
        void OnPreviewChange(SysSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 重置的时候
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存的时候
        /// </summary>
        void OnSaveChange(SysSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseView();
        #endregion
    }
}
