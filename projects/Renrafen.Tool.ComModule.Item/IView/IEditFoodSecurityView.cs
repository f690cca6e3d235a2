using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.IView
{
    /// <summary>
    /// IEditFoodSecurityView 食品安全界面接口
    /// </summary>
    public interface IEditFoodSecurityView : IViewBase
    {
        /// <summary>
        /// EditFoodSecurityPresenter 食品安全Presenter
        /// </summary>
        IEditFoodSecurityPresenter EditFoodSecurityPresenter { get; set; }
        /// <summary>
        /// LoadView 加载食品安全界面
        /// </summary>
        /// <param name="foodSecurityView">食品安全界面</param>
        void LoadView(UserControl foodSecurityView);
        /// <summary>
        /// ShowView 显示界面
        /// </summary>
        void ShowView(Sp_foodSecurity foodSecurity);

        /// <summary>
        /// Returns the food-safety record as edited, the same type that ShowView takes in.
        /// </summary>
        Sp_foodSecurity GetViewEntity();
    }   
}
