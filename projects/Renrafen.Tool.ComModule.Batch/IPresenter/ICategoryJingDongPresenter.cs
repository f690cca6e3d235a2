using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 京东商家分类批量编辑Presenter接口
    /// </summary>
    public interface ICategoryJingDongPresenter : IBatchItemPresenter
    {
        /// <summary>
        /// 预览批量分类修改效果
        /// </summary>
        /// <param name="viewEntity">分类编辑视图</param>
        void OnPreviewChange(ShopSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 重置保存
        /// </summary>
        void OnResetChange();

        /// <summary>
        /// 保存批量编辑
        /// </summary>
        /// <param name="viewEntity">分类编辑视图</param>
        void OnSaveChange(ShopSortTaobaoViewEntity viewEntity);

        /// <summary>
        /// 关闭预览视图
        /// </summary>
        void OnCloseView();
    }
}
