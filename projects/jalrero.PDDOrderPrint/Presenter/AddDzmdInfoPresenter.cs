/*
 * Opens two modal dialogs on request: one for adding an electronic waybill print item and one
 * showing order tips. Each dialog is created lazily on first use and kept for later calls. No
 * presenter is assigned to either view here, and callers can replace either one through the
 * property setters.
 */
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.View;
using jalrero.PDDOrderPrint.Common;


namespace jalrero.PDDOrderPrint.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter
    {

        /// <summary>
        /// Backing field for View; it stays null until the getter first runs or a caller sets it.
        /// </summary>
        private AddDzmdInfoView _addDzmdInfoView;

        /// <summary>
        /// Creates the form on first read, so Start always has a form to show unless a caller
        /// explicitly sets null and then reads again.
        /// </summary>
        public AddDzmdInfoView View
        {
            get
            {
                if (_addDzmdInfoView == null)
                    _addDzmdInfoView = new AddDzmdInfoView();
                return _addDzmdInfoView;
            }
            set
            {
                _addDzmdInfoView = value;
            }
        }

        private OrdertipsView _ordertipsView;

        /// <summary>
        /// Same lazy pattern as View; a caller-supplied instance replaces the cached one.
        /// </summary>
        public OrdertipsView OrdertipsView
        {
            get
            {
                if (_ordertipsView == null)
                    _ordertipsView = new OrdertipsView();
                return _ordertipsView;
            }
            set
            {
                _ordertipsView = value;
            }
        }

        #region IDzmdInfoPresenter Members

        /// <summary>
        /// 新增打印项
        /// </summary>
        public void Start()
        {
            // Blocks until the user closes the dialog; the same cached form is reused on each
            // call.
            View.ShowDialog();
        }



        public void BuyDzOrderPrint()
        {
            // Opens the tips dialog modally and blocks until it is closed.
            OrdertipsView.ShowDialog();        
        }

        #endregion        
    }
}
