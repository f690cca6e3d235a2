// OrderConditionPrensernter: the presenter of the download dialog's condition control (OrderConditionView, part 234), which the download
// presenter asks for the chosen conditions; no part of this tool holds it, written after the Kuaishou tool's (part 222).
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.Presenter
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
