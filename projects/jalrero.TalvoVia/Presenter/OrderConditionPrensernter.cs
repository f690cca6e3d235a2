// OrderConditionPrensernter: no part of this tool holds it; written after the FCC tool's OrderConditionPrensernter (part 197), the sister tool whose written classes this tool's follow.
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.TalvoVia.Presenter
{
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
            set
            {
                _orderConditionView = value;
            }
        }

        public bool Check()
        {
            return View.Check();
        }

        public OrderConditionEntity GetConditionValue(int shopId)
        {
            return View.GetConditionValue(shopId);
        }

        public UserControl DisplayView
        {
            get
            {
                return View;
            }
        }
    }
}
