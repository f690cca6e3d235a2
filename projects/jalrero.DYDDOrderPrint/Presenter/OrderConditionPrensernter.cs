/*
 * Supplies two filter panels, one for ordinary orders and one for distribution orders, each
 * created on first use, to a host that embeds them as UserControls, validates them and reads the
 * chosen conditions. Each presenter call goes straight to the matching panel, so the host never
 * touches the panels directly.
 */
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class OrderConditionPrensernter : IOrderConditionPrensernter
    {
        private OrderConditionView _orderConditionView;
        private DistrOrderConditionView _distrOrderConditionView;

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
            // Setting this property replaces the cached panel. Setting it to null makes the next
            // get build a new panel.
            set { _orderConditionView = value; }
        }

        public DistrOrderConditionView DistrView
        {
            get
            {
                if (_distrOrderConditionView == null)
                {
                    _distrOrderConditionView = new DistrOrderConditionView();
                    _distrOrderConditionView.Prensernter = this;
                }
                return _distrOrderConditionView;
            }
            set { _distrOrderConditionView = value; }
        }

        public bool Check()
        {
            return View.Check();
        }
        public bool DistrCheck()
        {
            return DistrView.Check();
        }
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return View.GetConditionValue(sysId);
        }
        public OrderConditionEntity GetDistrConditionValue()
        {
            return DistrView.GetDistrConditionValue();
        }

        /// <summary>
        /// Returning View through its getter creates the panel here if it does not exist yet, so
        /// the host can embed it before any check runs.
        /// </summary>
        public UserControl DisplayView
        {
            get { return View; }
        }

        public UserControl DisplayDistrView
        {
            get { return DistrView; }
        }
    }
}
