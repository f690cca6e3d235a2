// OrderConditionPrensernter: the presenter of the download condition control OrderConditionView (part 090); no part of this tool holds it,
// written after the Pinduoduo and Kuaishou tools' OrderConditionPrensernter (parts 202, 222): it only reads the values back from its view.
using System.Windows.Forms;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IPresenter;
using jalrero.WMOrderPrint.View;

namespace jalrero.WMOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the order condition control, which the download dialog embeds.
    /// </summary>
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

        /// <summary>
        /// The same lazily built view as a UserControl, for the dialog that hosts it.
        /// </summary>
        public UserControl DisplayView
        {
            get { return View; }
        }
    }
}
