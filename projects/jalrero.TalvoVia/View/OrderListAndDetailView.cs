// OrderListAndDetailView: no part of this tool holds it; written after the Amazon tool's OrderListAndDetailView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// OrderListAndDetailView: the tool's main view that OrderListPresenter shows in the tool's tab, holding the order list (OrderListView);
// no part holds this tool's, written from the KS order tool's copy (part 127) and OrderListPresenter's calls, in its plainest form.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IPresenter;

namespace jalrero.TalvoVia.View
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
