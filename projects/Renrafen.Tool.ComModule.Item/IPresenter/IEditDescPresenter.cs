using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑商品描述回调委托
    /// </summary>
    public delegate void EditCompleteEventHandle(string newDesc);

    /// <summary>
    /// 编辑商品描述Presenter层接口
    /// </summary>
    public interface IEditDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 显示view
        /// </summary>
        /// <param name="desc">商品描述html</param>
        void ShowView(string desc);
        /// <summary>
        /// 删除图片
        /// </summary>
        void OnRemovePics();
        /// <summary>
        /// 确定
        /// </summary>
        void OnOK();
        /// <summary>
        /// 编辑回调页面
        /// </summary>
        event EditCompleteEventHandle EditComplete;
    }
}
