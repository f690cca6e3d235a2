/*
 * Wraps a lazily created order-condition control, so a host can embed it through DisplayView and
 * pass Check and GetConditionValue on to it.
 */
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Presenter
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
            // A view assigned here is used as is; only views built by the getter get Prensernter
            // set, and assigning null makes the next read build one.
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
            get
            {
                return View;
            }
        }
    }
}
