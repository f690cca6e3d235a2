/*
 * Presenter contract for editing an item's food-safety record, which goes into the view through
 * ShowView and is read back through GetFoodSecurityViewEntity.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 编辑食品安全
    /// </summary>
    public interface IEditFoodSecurityPresenter : ICommonPresenterBase
    {
        UserControl FoodSecurityControl { get; }
        Sp_foodSecurity GetFoodSecurityViewEntity();
        void ShowView(Sp_foodSecurity foodSecurity);
        void LoadView();
    }
}
