// OrderConditionPrensernter.cs: this tool's copy of the Kuaishou tool's file of the same name (part 222), for the Beibei tool (no part of this tool holds it);
// it hands the download the chosen states as Beibei's order statuses.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the order condition control, which is embedded in the download dialog instead
    /// of shown on its own.
    /// </summary>
    public class OrderConditionPrensernter : IOrderConditionPrensernter
    {
        private OrderConditionView _orderConditionView;
        public OrderConditionView View
        {
            get
            {
                if (_orderConditionView == null)
                {
                    _orderConditionView=new OrderConditionView();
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
        /// The conditions depend on the given system id, so the same control serves shops of
        /// different systems.
        /// </summary>
        public OrderConditionEntity GetConditionValue(int sysId)
        {
            OrderConditionEntity condition = View.GetConditionValue(sysId);
            // The view names its states 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭 (0: all); the download asks Beibei by Beibei's
            // order statuses (OrderStateGetter.GetOrderStateByState: 2 待发货, 3 已发货, 4 交易成功, 5 and 6 交易关闭).
            if (condition.State != "0")
            {
                List<string> statuses = new List<string>();
                foreach (string state in condition.State.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    statuses.Add(state == "4" ? "5;6" : (int.Parse(state) + 1).ToString());
                }
                condition.State = string.Join(";", statuses);
            }
            return condition;
        }

        /// <summary>
        /// Exposes the lazily created view as a plain UserControl for hosting.
        /// </summary>
        public UserControl DisplayView
        {
            get { return View; }
        }
    }
}
