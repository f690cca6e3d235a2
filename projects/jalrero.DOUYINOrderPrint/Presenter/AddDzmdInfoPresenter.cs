/*
 * Holds two lazily created dialogs and opens each one with ShowDialog on request: Start shows the
 * add view and BuyDzOrderPrint shows the order tips view. Each getter builds its view on first
 * read, so a view assigned through a setter beforehand is used instead. Neither view is given a
 * reference back to this presenter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Extra;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.Presenter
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
            set
            {
                _addDzmdInfoView = value;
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
            set
            {
                _ordertipsView = value;
            }
        }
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
