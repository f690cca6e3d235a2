using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 京东广告语批量编辑Presenter接口
    /// </summary>
    public interface IAdCountJingDongPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 编辑方式切换
        /// </summary>
        /// <param name="changeType">当前选中的编辑方式</param>
        void OnChangeEditType(NameViewEntity.ChangeTypeEnum changeType);

        /// <summary>
        /// 预览修改效果
        /// </summary>
        /// <param name="viewEntity">广告语编辑观察者</param>
        void OnPreviewChange(NameViewEntity viewEntity);

        /// <summary>
        /// 取消刚才所做的修改
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity">广告语编辑观察者</param>
        void OnSaveChange(NameViewEntity viewEntity);

        /// <summary>
        /// 关闭视图
        /// </summary>
        void OnCloseView();
    }
}
