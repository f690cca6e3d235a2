/*
 * Starts order printing by handing off to the order list presenter, which is looked up through
 * ObjectGetter the first time it is needed unless one has already been assigned through the
 * property.
 */
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IPresenter;

namespace jalrero.TalvoVia.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter 
    {
        jalrero.TalvoVia.IPresenter.IOrderListPresenter _orderListPresneter;
        public jalrero.TalvoVia.IPresenter.IOrderListPresenter OrderListPresenter
        {
            get
            {
                // A value set through the setter is kept, so the lookup runs only while the field
                // is still null.
                if (_orderListPresneter == null)
                    _orderListPresneter = ObjectGetter.GetPresenter<jalrero.TalvoVia.IPresenter.IOrderListPresenter>();
                return _orderListPresneter;
            }
            set
            {
                _orderListPresneter = value;
            }
        }

        public void Start()
        {
            OrderListPresenter.Start();
            
        }


        
    }
}
