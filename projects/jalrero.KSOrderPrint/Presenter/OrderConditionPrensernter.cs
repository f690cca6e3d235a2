/*
 * Wraps the order condition control. The single OrderConditionView, created on first access, is
 * exposed as DisplayView for embedding in another form, and Check and GetConditionValue read from
 * that same view. Both therefore see what the user entered in the embedded control.
 */
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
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
                    _orderConditionView=new OrderConditionView();
                    _orderConditionView.Prensernter = this;
                }
                return _orderConditionView;
            }
            set { _orderConditionView = value; }
        }
        public bool Check()
        {
            return View.Check();
        }

        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return View.GetConditionValue(sysId);
        }

        public UserControl DisplayView
        {
            get { return View; }
        }
    }
}
