// OrderConditionPrensernter: the presenter of the download conditions (OrderConditionView) that the download dialog hosts; no part of this tool holds it,
// written after the Taobao tool's copy (projects/jalrero.OrderPrint/Presenter/OrderConditionPrensernter.cs).
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.View;

namespace jalrero.CaiGouDan.Presenter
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
