using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品详描接口
    /// </summary>
    public interface IIxvonexDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 商品详描视图
        /// </summary>
        UserControl IxvonexDescView { get;}
        /// <summary>
        /// 主框架视图
        /// </summary>
        /// <returns></returns>
        IIxvonexDescView IxvonexDescViewPage { get; set; }
        /// <summary>
        /// 初始化详描
        /// </summary>
        /// <param name="content"></param>
        void InitIxvonexContent(string content);

        /// <summary>
        /// 获取详描
        /// </summary>
        /// <returns></returns>
        string GetContent();
        /// <summary>
        /// 保存
        /// </summary>
        void FillDetails();

       
    }
}
