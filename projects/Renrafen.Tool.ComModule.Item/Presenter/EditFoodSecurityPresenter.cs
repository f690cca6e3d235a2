/*
 * Connects a food-security view with its service. The constructor hands the presenter to the view
 * and registers the service. The other members pass an entity into the view, read the edited
 * entity back, and load the view with itself as the host control.
 */
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    public class EditFoodSecurityPresenter : CommonBasePresenter, IEditFoodSecurityPresenter
    {
        private IEditFoodSecurityView _editFoodSecurityView = null;
        private IEditFoodSecurityService _foodService = null;

        public EditFoodSecurityPresenter(IEditFoodSecurityView editFoodSecurityView, IEditFoodSecurityService foodService)
        {
            _editFoodSecurityView = editFoodSecurityView;
            _foodService = foodService;
            _editFoodSecurityView.EditFoodSecurityPresenter = this;
            RegisterService(_foodService);
        }


        public UserControl FoodSecurityControl
        {
            // This is null when the view object is not a UserControl, and LoadView passes that
            // null on to the view.
            get { return _editFoodSecurityView as UserControl; }
        }

        public void ShowView(Sp_foodSecurity foodSecurity)
        {
            _editFoodSecurityView.ShowView(foodSecurity);
        }

        public Sp_foodSecurity GetFoodSecurityViewEntity()
        {
            return _editFoodSecurityView.GetViewEntity();
        }

        public void LoadView()
        {
            _editFoodSecurityView.LoadView(FoodSecurityControl);
        }

    }
}
