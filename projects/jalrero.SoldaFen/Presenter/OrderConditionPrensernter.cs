/*
 * Thin presenter over the order condition user control. It creates the control on first access,
 * links it back to itself, and forwards validation and condition building to it. DisplayView
 * returns the same control typed as a UserControl.
 */
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.SoldaFen.Presenter
{
    public class OrderConditionPrensernter : IOrderConditionPrensernter
    {
        private OrderConditionView _orderConditionView;

        public OrderConditionView View
        {
            get
            {
                if (_orderConditionView == null)
                {
                    _orderConditionView = new OrderConditionView();
                    _orderConditionView.Prensernter = this;
                }

                return _orderConditionView;
            }
            set
            {
                _orderConditionView = value;
            }
        }

        public bool Check()
        {
            return View.Check();
        }

        /// <summary>
        /// The view builds the condition entity for the given shop; this presenter adds nothing to
        /// it.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            return View.GetConditionValue(shopId);
        }

        public UserControl DisplayView
        {
            get
            {
                return View;
            }
        }
    }
}
