using System.Linq;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.View;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    public sealed partial class KsJobTests
    {
        /// <summary>
        /// The started list with the downloaded orders 5001 and 5004.
        /// </summary>
        private DataGridView StartListOfTwo()
        {
            Assert.True(DownloadByCreateTime("3").IsOk);
            _market.Put("ks", "orders", "[" + Order("5004", "30", 10).Replace("张三", "李四") + "]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
            DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            Control list = grid;
            while (!(list is OrderListView)) list = list.Parent;
            // the start's 20-second promotion timer would fire in a later test's container
            ((Timer)typeof(OrderListView).GetField("_timerStartPreferential", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(list)).Stop();
            return grid;
        }

        /// <summary>
        /// A click on a button of the list, which is not shown on a screen here.
        /// </summary>
        private static void Click(Control button)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { System.EventArgs.Empty });
        }

        /// <summary>
        /// 保存 in the detail while two orders are selected (the detail shows the list's first selected one): that order keeps its own
        /// fields and gets the note, the other stays as it was.
        /// </summary>
        [Fact]
        public void SaveDetail_WithTwoOrdersSelected_SavesTheShownOrder()
        {
            DataGridView grid = StartListOfTwo();
            grid.CurrentCell = grid.Rows[1].Cells["orderCode"];
            grid.Rows[0].Selected = true;
            Bill_order shown = (Bill_order)grid.SelectedRows[0].Tag;
            Bill_order other = (Bill_order)grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag != shown).Tag;
            Control view = CommonData.ToolView.GetCurrentDisplayView();
            view.Controls.Find("txtSellerRemark", true)[0].Text = "送小礼品";

            // the user's OK to 保存成功！
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.DialogResult = DialogResult.OK;
            };
            user.Start();

            Click(view.Controls.Find("btnSave", true)[0]);

            user.Stop();

            Bill_order saved = _db.GetEntityByKey<Bill_order>(shown.Id);
            Assert.Equal(new[] { shown.Ordercode, "送小礼品" }, new[] { saved.Ordercode, saved.Orderremark });
            Assert.Equal(other.Ordercode, _db.GetEntityByKey<Bill_order>(other.Id).Ordercode);
        }
    }
}
