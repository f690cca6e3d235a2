// OrderListAndDetailView: the tool's main view that OrderListPresenter shows in the tool's tab, holding the SMS menu view (OrderListView, part 062);
// no part holds this tool's, copied from projects/jalrero.OrderSaleQuery/View/OrderListAndDetailView.cs (after part 127's) and fitted to this tool.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.IPresenter;

namespace jalrero.OrderCRM.View
{
    public class OrderListAndDetailView : XtraUserControl
    {
        private OrderListView orderListView;

        public OrderListAndDetailView()
        {
            orderListView = new OrderListView();
            orderListView.Dock = DockStyle.Fill;
            Controls.Add(orderListView);
            Name = "OrderListAndDetailView";
            Size = new System.Drawing.Size(965, 583);
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        /// <summary>
        /// 在工具的界面中显示
        /// </summary>
        public void ShowView()
        {
            if (null != CommonData.ToolView)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public OrderListView GetOrderListView()
        {
            return this.orderListView;
        }
    }
}
