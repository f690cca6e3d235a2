// AddDzmdInfoPresenter: this tool's copy of the Douyin tool's (part 186), on the order module LogisticsTmp's written views as the JD tool's copy takes them (no part of this tool holds it or its views).
using Jalrero.OrderCommon.LogisticsTmp.View;
using jalrero.DYDDOrderPrint.IPresenter;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        private AddDzmdInfoView _addDzmdInfoView;
        private OrdertipsView _ordertipsView;

        public AddDzmdInfoView View
        {
            get
            {
                if (_addDzmdInfoView == null)
                {
                    _addDzmdInfoView = new AddDzmdInfoView();
                }
                return _addDzmdInfoView;
            }
        }

        public OrdertipsView OrdertipsView
        {
            get
            {
                if (_ordertipsView == null)
                {
                    _ordertipsView = new OrdertipsView();
                }
                return _ordertipsView;
            }
        }

        /// <summary>
        /// Both methods show a modal dialog and return only after it closes.
        /// </summary>
        public void Start()
        {
            View.ShowDialog();
        }

        public void BuyDzOrderPrint()
        {
            OrdertipsView.ShowDialog();
        }
    }
}
