/*
 * Wraps the order-condition user control. DisplayView exposes the control for hosting, and Check
 * and GetConditionValue forward to it. The View getter creates the control on first use and links
 * it back to this presenter; a control assigned through the setter is used as it is.
 */
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.Presenter
{
    public class OrderConditionPrensernter:IOrderConditionPrensernter
    {
        private OrderConditionView _orderConditionView;

        public OrderConditionView View
        {
            get
            {
                if(_orderConditionView ==null)
                {
                    _orderConditionView = new OrderConditionView();
                    _orderConditionView.Prensernter = this;

                }
                return _orderConditionView;
            }
            // Assigning null makes the next get build and link a new control.
            set { _orderConditionView = value; }
        }

        public bool Check()
        {
            return View.Check();
        }

        /// <summary>
        /// The system id is passed through unchanged to the control.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return View.GetConditionValue(sysId);
        }

        public System.Windows.Forms.UserControl DisplayView
        {
            get { return View; }
        }
    }
}
