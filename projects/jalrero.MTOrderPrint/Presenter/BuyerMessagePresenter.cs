/*
 * Shows a buyer message dialog and forwards a show or hide choice to the constructor-supplied
 * service.
 */
#region using namespace

#region System Default
using System.Windows.Forms;

#endregion System Default

#region Renrafen.Common

using Renrafen.ToolBox.Common;

#endregion Renrafen.Common


using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

#endregion using namespace

namespace jalrero.MTOrderPrint.Presenter
{
    public class BuyerMessagePresenter : IBuyerMessagePresenter
    {
        #region fields

		private BuyerMessageView _buyerMessageView;

		private IBuyerMessageService _buyerMessageService;

        #endregion fields

        #region ctor

		public BuyerMessagePresenter(IBuyerMessageService buyerMessageService)
		{
			_buyerMessageService = buyerMessageService;
		}

        #endregion ctor
		
        #region properties

        /// <summary>
        /// Created on first read and linked back to this presenter. A view assigned through the
        /// setter is used as is, without its Presenter being set here.
        /// </summary>
        public BuyerMessageView View
		{
			get
			{
				if (_buyerMessageView == null)
				{
					_buyerMessageView = new BuyerMessageView();
					_buyerMessageView.Presenter = this;
				}
				return _buyerMessageView;
			}
			set
			{
				_buyerMessageView = value;
			}
		}

        #endregion properties


        public void Start()
        {
			View.ShowDialog(); 
        }

		public void SetBuyerMessage(bool showMessage)
		{
			// Passes the flag straight to the service; nothing is stored in the presenter.
			_buyerMessageService.SetBuyerMessage(showMessage);
		}

    }
}
