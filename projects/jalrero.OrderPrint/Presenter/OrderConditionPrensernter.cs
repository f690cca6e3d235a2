/*
 * Wraps the order-condition user control. The view is created lazily with this presenter as its
 * back-reference. DisplayView exposes that same instance so another form can embed it. Check and
 * GetConditionValue read from that embedded control.
 */
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Presenter
{
    public class OrderConditionPrensernter : IOrderConditionPrensernter
    {
        private OrderConditionView _orderConditionView;
        /// <summary>
        /// The setter allows another view to be substituted; the getter recreates one only while
        /// the field is null.
        /// </summary>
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
            set { _orderConditionView = value; }
        }

        #region IOrderConditionPrensernter 成员

        public bool Check()
        {
           return View.Check();
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            // The view builds the condition entity itself, taking sysId as a parameter.
            return View.GetConditionValue(sysId);
        }

        /// <summary>
        /// 属性试图
        /// </summary>
        public UserControl DisplayView
        {
            // Returns the cached view, so the control embedded elsewhere is the one Check and
            // GetConditionValue read.
            get { return View; }
        }

        #endregion
    }
}
