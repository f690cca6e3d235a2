using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 淘宝条形码编辑Presenter接口
    /// </summary>
    public interface ICodeTaobaoPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 预览批量条码修改效果
        /// </summary>
        /// <param name="viewEntity">条形码编辑视图</param>
        void OnPreviewChange(CodeTaobaoViewEntity viewEntity);

        /// <summary>
        /// 重置保存
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存批量编辑
        /// </summary>
        /// <param name="viewEntity">条形码编辑试图</param>
        void OnSaveChange(CodeTaobaoViewEntity viewEntity);
        
        /// <summary>
        /// 关闭预览视图
        /// </summary>
        void OnCloseView();
    }
}
