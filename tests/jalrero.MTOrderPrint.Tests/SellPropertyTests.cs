using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using Xunit;

namespace jalrero.MTOrderPrint.Tests
{
    public sealed partial class MtJobTests
    {
        /// <summary>
        /// Right-click 查询该销售属性所有订单 on an order in 所有订单 lists the orders of its sales property (白色: MT1001 and MT1003, not the
        /// 黑色 MT1004), over the tool database its script makes.
        /// </summary>
        [Fact]
        public void SameSellPropertyItem_InAllOrders_ListsTheOrdersOfThatProperty()
        {
            _market.Put("mt", "orders", "[" + Order("MT1001", "1", "0", 60) + "," + Order("MT1003", "1", "1", 90) + "," + Order("MT1004", "1", "0", 30).Replace("白色", "黑色") + "]");
            View.OrderListView list = OpenListWithOrders();
            ((ComboBox)list.Controls.Find("cmbOrderState", true)[0]).SelectedValue = "-1";
            DataGridView grid = Grid(list);
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "MT1001").Cells["orderCode"];

            try
            {
                typeof(View.OrderListView).GetMethod("tsSelectOrderBySellerProperty_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                list.DisposeTimer();
            }

            Assert.Equal(new[] { "MT1001", "MT1003" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((Bill_order)r.Tag).Ordercode).OrderBy(c => c).ToArray());
        }
    }
}
