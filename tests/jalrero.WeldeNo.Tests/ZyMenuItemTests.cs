using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.WeldeNo.Tests
{
    /// <summary>
    /// The list's 导出, 批量修改 and 列表显示设置 items as a user clicks them in the started list: each opens its dialog through the
    /// presenter the list's presenter resolves from the tool's registers, and the dialog does its job on the chosen order.
    /// </summary>
    public partial class OrderJobTests
    {
        /// <summary>
        /// 导出 (tool bar) with an order chosen opens the export dialog, whose table holds the order's number and receiver.
        /// </summary>
        [Fact]
        public void TheExportItemOpensTheExportOfTheChosenOrder()
        {
            StartShellWithTool();
            string code = EnterOrder("卫一", "茶杯", 2);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);
                DataTable table = null;

                Use<ExportOrderView>(dialog =>
                {
                    table = dialog.ExportOrderPresenter.GetExportOrderTable();
                    Click(dialog, "关闭");
                }, () => Item(list, "tsdExport").PerformClick());

                DataRow row = table.Rows.Cast<DataRow>().Single();
                Assert.Equal(code, row["订单编号"]);
                Assert.Equal("卫一", row["收货人姓名"]);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 批量修改 → 打印信息: 确定 with an express template, a printer and a start number gives the chosen order the template's courier and that number.
        /// </summary>
        [Fact]
        public void ThePrintInfoItemGivesTheOrderTheTemplatesCourierAndNumber()
        {
            StartShellWithTool();
            string code = EnterOrder("蒋二", "茶盘", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);

                Use<BatchEditPrintInfoView>(dialog =>
                {
                    ComboBox printer = (ComboBox)dialog.ViewShip.Controls.Find("cmbPrinter", true).Single();
                    printer.Items.Add("打印机4");
                    printer.SelectedItem = "打印机4";
                    ((ComboBox)dialog.ViewShip.Controls.Find("cmbShipTemplate", true).Single()).Text = "顺丰速运";
                    ((RadioButton)dialog.ViewShip.Controls.Find("rdoAdd", true).Single()).Checked = true;
                    dialog.ViewShip.Controls.Find("txtLogisticNo", true).Single().Text = "100000000001";
                    Click(dialog, "确定");
                }, () => Item(list, "tsPrintInfo").PerformClick());

                Bill_order order = ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code);
                Assert.Equal("顺丰速运:100000000001", order.Logisticscompany + ":" + order.Logisticsno);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 批量修改 → 卖家备注: 确定 writes the typed note to the chosen order; the detail pane's 保存 of a changed note saves it as well.
        /// </summary>
        [Fact]
        public void TheSellerNoteItemAndTheDetailsSaveKeepTheNote()
        {
            StartShellWithTool();
            string code = EnterOrder("沈三", "茶匙", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);

                Use<BatchEditSellerNoteView>(dialog =>
                {
                    dialog.Controls.Find("txtRemark", true).Single().Text = "先发顺丰";
                    ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                }, () => Item(list, "tsSellerRemark").PerformClick());

                IOrderListService orders = ObjectGetter.GetService<IOrderListService>();
                Assert.Equal("先发顺丰", orders.GetOrderByOrderCode(code).Orderremark);
                Bill_order order = orders.GetOrderByOrderCode(code);
                order.Orderremark = "改发圆通";
                Assert.True(list.OrderListPresenter.SaveOrderDetail(order));
                Assert.Equal("改发圆通", orders.GetOrderByOrderCode(code).Orderremark);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// Right-click → 批量修改 → 发货人信息: 确定 gives the chosen order the sender chosen in the dialog.
        /// </summary>
        [Fact]
        public void TheSenderInfoItemGivesTheOrderTheChosenSender()
        {
            StartShellWithTool();
            string code = EnterOrder("韩四", "茶叶", 1);
            IManageDeleveryService senders = ObjectGetter.GetService<IManageDeleveryService>();
            senders.UpdateOrInsertDeliveryAddresses(new Bill_deliveryAddress { Contact = "发货人乙", Province = "浙江省", City = "杭州市", District = "西湖区", Streetaddress = "文二路2号" });
            Bill_deliveryAddress sender = senders.GetBillDeliveryAddressesList().Last(a => a.Contact == "发货人乙");
            senders.SetDefult(sender.Id);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                Choose(list, code);

                Use<BatchEditSalerInfoView>(dialog => ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick(), () => Item(list, "tsBatchSenderInfo").PerformClick());

                Assert.Equal(sender.Id, ObjectGetter.GetService<IOrderListService>().GetOrderByOrderCode(code).Deliveryaddressid);
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>
        /// 系统设置 → 列表显示设置: a column of the list's page hidden and saved in the dialog is no longer among the list's columns.
        /// </summary>
        [Fact]
        public void TheColumnSettingItemHidesAColumnOfTheList()
        {
            StartShellWithTool();
            EnterOrder("杨五", "茶桌", 1);
            Form shell = null;
            try
            {
                OrderListView list = StartList(out shell);
                string hidden = null;

                Use<ColumnShowsSetView>(dialog =>
                {
                    ListBox grids = dialog.Controls.OfType<ListBox>().First();
                    grids.SelectedItem = grids.Items.Cast<Bill_grid>().Single(g => g.Gridcode == "DDY(KDD)"); // the list's opening 待打印(快递单)
                    ListBox shown = dialog.Controls.OfType<ListBox>().ElementAt(2);
                    shown.SelectedIndex = shown.Items.Count - 1;
                    hidden = ((Bill_gridColumn)shown.SelectedItem).Columnname;
                    Click(dialog, "<< 隐藏");
                    Click(dialog, "保存");
                }, () => Item(list, "tsColumnVisableSetting").PerformClick());

                Assert.DoesNotContain(hidden, list.dgvOrderList.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            }
            finally
            {
                shell?.Close();
            }
        }

        /// <summary>The order's row alone selected in the list.</summary>
        private static void Choose(OrderListView list, string code)
        {
            list.dgvOrderList.ClearSelection();
            list.dgvOrderList.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as Bill_order)?.Ordercode == code).Selected = true;
        }

        private static ToolStripItem Item(OrderListView list, string name)
        {
            return (ToolStripItem)typeof(OrderListView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
        }

        private static void Click(Control dialog, string text)
        {
            Func<Control, IEnumerable<Control>> all = null;
            all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            all(dialog).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>Starts the job; once its dialog shows, the user's steps run in it, and a dialog still open after them is closed.</summary>
        private static void Use<T>(Action<T> user, Action start) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                try
                {
                    user(dialog);
                }
                catch (Exception)
                {
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                start();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
