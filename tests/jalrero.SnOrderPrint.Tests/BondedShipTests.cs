using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.SnOrderPrint.Tests
{
    public sealed partial class SnJobTests
    {
        /// <summary>
        /// 苏宁保税区发货 (the tool bar's 国内发货 drop-down) on the list as the tool opens it: the chosen paid order of Suning's bonded delivery (disType 3), which
        /// Suning does not hold in after-sale, goes to the ship dialog.
        /// </summary>
        [Fact]
        public void BondedShip_FromTheList_HandsTheChosenBondedOrderToTheShipDialog()
        {
            JObject bonded = JObject.Parse(Order("SN9", "10", 1, "孙九"));
            bonded["orderDetail"][0]["disType"] = "3";
            _market.Put("suning", "orders", "[" + bonded + "]");
            Assert.True(Download("10").IsOk);
            // the order modules' database, which the tool's start opens before the list
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            // the SMS module the tool folder holds, whose sending service the ship dialog takes (the shell registers the folder's modules)
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService).Assembly).Build(ObjectGetter.Container);
            ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().Start();
            Control view = CommonData.ToolView.GetCurrentDisplayView();
            ((ComboBox)view.Controls.Find("cmbOrderState", true)[0]).SelectedValue = "1"; // 待发货订单
            DataGridView grid = (DataGridView)view.Controls.Find("dgvOrderList", true)[0];
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((Bill_order)r.Tag).Ordercode == "SN9").Selected = true;
            List<string> handed = null;
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form dialog = Application.OpenForms.OfType<View.BatchSendItemView>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                user.Stop();
                handed = ((DataGridView)typeof(View.BatchSendItemView).GetField("dgvOrders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["orderCode"].Value).ToList();
                dialog.Close();
            };
            user.Start();

            Control list = grid;
            while (!(list is View.OrderListView)) list = list.Parent;
            ((ToolStripMenuItem)typeof(View.OrderListView).GetField("toolStripSNBSQ", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).PerformClick();

            Assert.Equal(new[] { "SN9" }, handed);
        }
    }
}
