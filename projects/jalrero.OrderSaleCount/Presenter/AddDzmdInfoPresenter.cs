/*
 * Opens two modal dialogs: the electronic waybill settings view and the print-filter instructions
 * view. Each view is created lazily on first use and kept for later calls, so a second call
 * reopens the same form instance.
 */
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Presenter
{
    public class AddDzmdInfoPresenter : IAddDzmdInfoPresenter, IPresenterBase
    {
        private AddDzmdInfoView _addDzmdInfoView;//电子面单设置

        #region 属性
        /// <summary>
        /// Created on the first read when nothing was assigned; the setter lets a caller put in a
        /// prepared view, and assigning null makes the next read create a new one.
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

        private OrdertipsView _ordertipsView;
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


        public AddDzmdInfoPresenter()
        { }

        #region IAddDzmdInfoPresenter 成员
        /// <summary>
        /// 打开面单配置页面
        /// </summary>
        public void Start()
        {
            // ShowDialog blocks until the user closes the settings window.
            View.ShowDialog();
        }
        /// <summary>
        /// 打开打印滤镜配置说明
        /// </summary>
        public void BuyDzOrderPrint()
        {
            // Reuses the cached OrdertipsView, so the tips dialog keeps its state between
            // openings.
            OrdertipsView.ShowDialog();
        }
        #endregion
    }
}
