/*
 * Wraps the order condition control. The view is created lazily and linked back to this presenter.
 * DisplayView hands it out as a UserControl for other dialogs to host, and Check and
 * GetConditionValue forward to that same view.
 */
using Jalrero.OrderCommon.Common;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.View;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.AliC2MOrderPrint.Presenter
{
   public class OrderConditionPrensernter:IOrderConditionPrensernter
    
    {
#region Variable

    private OrderConditionView _orderConditionView;
  

        #endregion
#region property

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
        #endregion
#region Function

        /// <summary>
        /// 检测条件
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
           return this.View.Check();
        }

        /// <summary>
        /// 获取条件界面的值
        /// </summary>
        /// <returns></returns>
        public DbEntity.ViewEntity.OrderConditionEntity GetConditionValue(int sysId)
        {
           // sysId is the shop's system id; the download presenter looks it up from a shop id
           // before calling this.
           return this.View.GetConditionValue(sysId);
        }

        public UserControl DisplayView
        {
            // Returns the same lazily built view, so the hosting dialog and this presenter share
            // one instance.
            get { return this.View; }
        }
#endregion
    }
}
