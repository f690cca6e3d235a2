/*
 * Exposes a lazily created OrderConditionView as a user control and forwards validation and the
 * reading of query conditions to it.
 */
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 订单查询设置Presenter
    /// </summary>
    public class OrderConditionPrensernter : IOrderConditionPrensernter, IPresenterBase
    {
        private OrderConditionView _orderConditionView;

        /// <summary>
        /// 订单查询设置界面，控制器调用视图
        /// </summary>
        public OrderConditionView View
        {
            get
            {
                if (_orderConditionView == null)
                {
                    _orderConditionView = new OrderConditionView();
                    // The back-reference is set only for a view created here; a view assigned
                    // through the setter keeps whatever presenter it already had.
                    _orderConditionView.Prensernter = this;
                }
                return _orderConditionView;
            }
            set { _orderConditionView = value; }
        }

        public bool Check()
        {
            return View.Check();
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <returns>查询条件</returns>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return View.GetConditionValue(sysId);
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public UserControl DisplayView
        {
            // Returns the same instance as View, creating it if needed, so the host and Check or
            // GetConditionValue all work on one control.
            get { return View; }
        }
    }
}
