// AddDzmdInfoPresenter: this tool's copy of the Mengtui tool's presenter of the same name (part 245), which no part of this tool holds (this tool's daos and services are that tool's copies).
using Renrafen.ToolBox.Common;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.View;


namespace jalrero.VPHOrderPrint.Presenter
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
