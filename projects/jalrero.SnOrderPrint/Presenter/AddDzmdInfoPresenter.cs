// AddDzmdInfoPresenter: the Suning tool's copy of the MT tool's (projects/jalrero.MTOrderPrint/Presenter/AddDzmdInfoPresenter.cs); no Suning part holds it.
using Renrafen.ToolBox.Common;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.View;


namespace jalrero.SnOrderPrint.Presenter
{
    /// <summary>
    /// Opens the electronic waybill info dialogs; both views are made lazily and can be replaced
    /// through their setters.
    /// </summary>
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {
        private AddDzmdInfoView _addDzmdInfoView;
        private OrdertipsView _ordertipsView;
        public AddDzmdInfoPresenter()
        {}
        public AddDzmdInfoView View
        {
            get {
                if (_addDzmdInfoView == null)
                {
                    _addDzmdInfoView = new AddDzmdInfoView();
                }
                return _addDzmdInfoView;
            }
            set { _addDzmdInfoView = value; }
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

            set { _ordertipsView = value; }
        }

        /// <summary>
        /// Shows the dialog modally; the view is kept and shown again on later calls, not disposed
        /// here.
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
