/*
 * Opens two modal dialogs: Start shows the AddDzmdInfoView, and BuyDzOrderPrint shows the
 * OrdertipsView. Each view is created the first time its property is read and is then kept, so
 * repeated calls show the same form instance unless a caller replaces it through the setter.
 */
using System.Windows.Forms;
using FQSDK;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    ///  添加等值面单
    /// </summary>
    public class AddDzmdInfoPresenter:IAddDzmdInfoPresenter, IPresenterBase
    {


        private AddDzmdInfoView _addDzmdInfoView;

        public AddDzmdInfoView View
        {
            get
            {
                // The view is created on demand, and no presenter is attached to it here.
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

        private OrdertipsView _ordertipsView;

        public OrdertipsView OrdertipsView
        {
            get
            {
                if(_ordertipsView==null)
                {
                   _ordertipsView=new OrdertipsView();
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
            // ShowDialog blocks until the user closes the form, so Start returns only after the
            // dialog is dismissed.
            View.ShowDialog();
        }

        /// <summary>
        /// 购买电子面单打印
        /// </summary>
        public void BuyDzOrderPrint()
        {
            OrdertipsView.ShowDialog();
        }


    }
}
