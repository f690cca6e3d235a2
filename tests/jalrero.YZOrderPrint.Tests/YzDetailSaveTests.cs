using System;
using System.Linq;
using System.Windows.Forms;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.YZOrderPrint.Tests
{
    public sealed partial class YzJobTests
    {
        /// <summary>
        /// The detail pane's 保存 on the list as the tool opens it, with two orders selected: the order shown in the pane is saved as itself,
        /// and the other row keeps its own order.
        /// </summary>
        [Fact]
        public void DetailSave_WithTwoOrdersSelected_LeavesEachRowItsOwnOrder()
        {
            _market.Put("youzan", "orders", "[" + Order("E1001", "WAIT_SELLER_SEND_GOODS", 30, null) + "," + Order("E1005", "WAIT_SELLER_SEND_GOODS", 10, null).Replace("李四", "王五") + "]");
            Assert.True(DownloadByCreateTime("WAIT_SELLER_SEND_GOODS").IsOk);
            ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().Start();
            Control list = CommonData.ToolView.GetCurrentDisplayView();
            DataGridView grid = (DataGridView)list.Controls.Find("dgvOrderList", true)[0];
            // the first order clicked, the second added to the selection
            grid.CurrentCell = grid.Rows[0].Cells["colShop"];
            grid.Rows[1].Selected = true;
            // the save's answer (保存成功) is closed as the user does
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.Close();
            };
            user.Start();

            ((IButtonControl)list.Controls.Find("btnSave", true)[0]).PerformClick();
            user.Stop();

            // each row still holds its own order (its Tag), which the list's other jobs read
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(Convert.ToInt32(r.Cells["colOrderId"].Value), ((Bill_order)r.Tag).Id));
        }
    }
}
