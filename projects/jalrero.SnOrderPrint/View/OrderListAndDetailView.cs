// OrderListAndDetailView: this tool's copy of the Taobao order tool's (projects/jalrero.OrderPrint/View/OrderListAndDetailView.cs), which no part of this tool holds.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.IPresenter;

namespace jalrero.SnOrderPrint.View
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
