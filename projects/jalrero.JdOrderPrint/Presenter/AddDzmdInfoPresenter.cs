// AddDzmdInfoPresenter.cs: this tool's copy of the Pinduoduo tool's file of the same name (part 202), joined to the order module's written views (no part of this tool holds it).
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.JdOrderPrint.IPresenter;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the e-waybill setup dialog and the purchase prompt; both views are created on
    /// first use and kept for reuse.
    /// </summary>
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        private AddDzmdInfoView _addDzmdInfoView;

        public AddDzmdInfoView View
        {
            get
            {
                if (_addDzmdInfoView == null)
                    _addDzmdInfoView = new AddDzmdInfoView();
                return _addDzmdInfoView;
            }
        }

        private OrdertipsView _ordertipsView;

        public OrdertipsView OrdertipsView
        {
            get
            {
                if (_ordertipsView == null)
                    _ordertipsView = new OrdertipsView();
                return _ordertipsView;
            }
        }

        /// <summary>
        /// 新增打印项
        /// </summary>
        public void Start()
        {
            View.ShowDialog();
        }

        /// <summary>
        /// Opens the purchase-prompt dialog modally.
        /// </summary>
        public void BuyDzOrderPrint()
        {
            OrdertipsView.ShowDialog();
        }
    }
}
