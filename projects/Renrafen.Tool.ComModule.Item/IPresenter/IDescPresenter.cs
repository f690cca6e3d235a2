using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑描述presenter
    /// </summary>
    public interface IDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 描述view
        /// </summary>
        UserControl DescView { get; }
        /// <summary>
        /// 描述值
        /// </summary>
        string BodyHtml { get; set; }
        /// <summary>
        /// 删除无用描述图片
        /// </summary>
        void OnRemoveUselessPictures();
        /// <summary>
        /// 清除a标签
        /// </summary>
        void OnClearATag();

        /// <summary>
        /// 显示本地图片
        /// </summary>
        void VisibleLocalPhoto();
    }
}
