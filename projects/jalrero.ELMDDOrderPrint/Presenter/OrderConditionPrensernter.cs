// OrderConditionPrensernter: the download conditions panel (OrderConditionView, part 242) for the download dialog; no part of this tool holds
// it, written after the Douyin factory tool's (part 205).
using System.Windows.Forms;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class OrderConditionPrensernter : IOrderConditionPrensernter, IPresenterBase
    {
        private OrderConditionView _orderConditionView;

        public OrderConditionView View
        {
            get
            {
                if (_orderConditionView == null || _orderConditionView.IsDisposed)
                {
                    _orderConditionView = new OrderConditionView();
                    _orderConditionView.Prensernter = this;
                }
                return _orderConditionView;
            }
        }

        public bool Check()
        {
            return View.Check();
        }

        public OrderConditionEntity GetConditionValue(int sysId)
        {
            return View.GetConditionValue(sysId);
        }

        /// <summary>
        /// 放进下载窗口的条件面板
        /// </summary>
        public UserControl DisplayView
        {
            get { return View; }
        }
    }
}
