/*
 * Shows two modal dialogs on request. The presenter keeps one AddDzmdInfoView and one
 * OrdertipsView, and each is created on the first read of its property unless a caller has already
 * assigned one. Start and BuyDzOrderPrint each open the matching form with ShowDialog, so the call
 * blocks until that form closes.
 */
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.IView;

namespace jalrero.OrderPrint.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter 
    {
        #region   定义界面接口
        private AddDzmdInfoView _addDzmdInfoView;
        private OrdertipsView _ordertipsView;
        #endregion
        #region   构造函数
        public AddDzmdInfoPresenter()
        {

        }
        #endregion   

        #region  界面属性
        /// <summary>
        /// The form is created on first read. The setter lets a caller inject a form; assigning
        /// null makes the next read build a fresh one.
        /// </summary>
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
        #endregion
        #region IAddDzmdInfoPresenter 成员
        /// <summary>
        /// 界面启动
        /// </summary>
        public void Start()
        {
            View.ShowDialog();
        }
        /// <summary>
        /// 购买电子面单打印
        /// </summary>
        public void BuyDzOrderPrint()
        {
            // The same OrdertipsView object is reused on every call, so a later prompt opens the
            // form instance that was shown before.
            OrdertipsView.ShowDialog();
        }
        #endregion
    }
}
