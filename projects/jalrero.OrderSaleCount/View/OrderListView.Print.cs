// OrderListView (part 067): its order menu (打印快递单, 打印发货单, 套打, 全选) is in its designer half but no part attaches it or handles its items.
// Joined as the sister tools' list views do (part 071 OrderListView.SearchAndContextMenu/.ToolbarActions: tsPrint*_Click → OrderListPresenter.PrintLogistics/PrintDelivery/
// PrintDeliveryAndLogistics with the selected orders, "请选择需要打印的订单" when there are none). This view lists statistics, not orders:
// a selected row of 销售统计 stands for the orders it counts (that day's orders of the chosen shop). The delivery-note and 套打 items,
// hidden in the designer because the sister tools print those from their toolbar, are shown: this view has no such toolbar button.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.View
{
    public partial class OrderListView
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dgvOrderList.ContextMenuStrip = contextMenuOrder;
            tsPrintDelivery.Visible = true;
            tsPrintTogher.Visible = true;
            tsPrintLogistics.Click += delegate { PrintSelected(OrderListPresenter.PrintLogistics); };
            tsPrintDelivery.Click += delegate { PrintSelected(OrderListPresenter.PrintDelivery); };
            tsPrintTogher.Click += delegate { PrintSelected(OrderListPresenter.PrintDeliveryAndLogistics); };
            tsSelectAll.Click += delegate { dgvOrderList.SelectAll(); };
        }

        private void PrintSelected(Action<IList<Bill_order>> print)
        {
            List<Bill_order> orders = new List<Bill_order>();
            if (_searchType == 0)
            {
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    DateTime day = DataConvert.ToDateTime(row.Cells["searchTime"].Value);
                    orders.AddRange(OrderListPresenter.GetSaleOrders(day.ToString("yyyy-MM-dd 00:00:00"), day.AddDays(1).ToString("yyyy-MM-dd 00:00:00"), shopId));
                }
            }
            if (orders.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            print(orders);
        }
    }
}
