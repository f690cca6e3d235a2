using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.View;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.KSOrderPrint.Tests
{
    public sealed partial class KsJobTests
    {
        /// <summary>
        /// The downloaded 已付款 orders 5001, 5004 and 5005 (each of another receiver: no merge prompt) with their waybill numbers KS5001...;
        /// the list started as the tool starts it, with 5001 alone chosen, or all.
        /// </summary>
        private OrderListView StartListOfWaitingOrders(bool chooseAll)
        {
            _market.Put("ks", "orders", "[" + Order("5001", "30", 30) + "," + Order("5004", "30", 10).Replace("张三", "李四") + "," + Order("5005", "30", 5).Replace("张三", "王五") + "]");
            Assert.True(DownloadByCreateTime("3").IsOk);
            _db.ExecuteNonQuery("update bill_order set logisticsno='KS'||ordercode");
            // the order modules the ship presenter takes (its 发货提醒 SMS), whose registers the shell runs from the tool folder
            foreach (Assembly module in typeof(Presenter.BatchSendItemPresenter).GetConstructors()[0].GetParameters().Select(p => p.ParameterType.Assembly).Where(a => a.GetName().Name.StartsWith("Jalrero.OrderCommon.")).Distinct())
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module).Build(ObjectGetter.Container);
            }
            ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
            Control list = CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvOrderList", true)[0];
            while (!(list is OrderListView)) list = list.Parent;
            // the start's 20-second promotion timer would fire in a later test's container
            ((System.Windows.Forms.Timer)typeof(OrderListView).GetField("_timerStartPreferential", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
            DataGridView grid = (DataGridView)list.Controls.Find("dgvOrderList", true)[0];
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Selected = chooseAll || ((Bill_order)row.Tag).Ordercode == "5001";
            }
            return (OrderListView)list;
        }

        /// <summary>
        /// Clicks the list's 批量发货 and hands the ship dialog to user on each tick until user answers true (within a minute); the dialog is
        /// closed after. Any other window that opens is closed and named in the failure.
        /// </summary>
        private static void UseShipDialog(OrderListView list, Func<BatchSendItemView, bool> user)
        {
            BatchSendItemView dialog = null;
            List<string> others = new List<string>();
            DateTime deadline = DateTime.Now.AddMinutes(1);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // a wait window (the 发货提醒 SMS after the ship) closes itself first
                if (Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "ProgressForm"))
                {
                    return;
                }
                dialog = dialog ?? Application.OpenForms.OfType<BatchSendItemView>().FirstOrDefault(f => f.Visible);
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is BatchSendItemView) && (dialog == null || f.GetType().Name != "MessageBoxForm")).ToList())
                {
                    others.Add(other.GetType().Name + ": " + string.Join(" ", other.Controls.Cast<Control>().Select(c => c.Text)));
                    other.Close();
                }
                if (dialog != null && (user(dialog) || DateTime.Now > deadline))
                {
                    timer.Stop();
                    dialog.IsSendItem = false;
                    dialog.Close();
                }
            };
            timer.Start();
            try
            {
                typeof(OrderListView).GetMethod("tsBatchSendGoods_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                timer.Stop();
                if (dialog != null)
                {
                    dialog.IsSendItem = false;
                    dialog.Close();
                }
            }
            Assert.Empty(others);
            Assert.True(DateTime.Now < deadline, "the ship dialog did not end within a minute");
        }

        private static void Click(Control dialog, string text)
        {
            Stack<Control> controls = new Stack<Control>(new[] { dialog });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (control is Button && control.Text == text)
                {
                    ((Button)control).PerformClick();
                    return;
                }
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
            throw new InvalidOperationException(text + " is not in the dialog");
        }

        /// <summary>
        /// All rows chosen, then the last courier of the box above the list, as a user picks it; gives its name.
        /// </summary>
        private static string ChooseCourierForAll(BatchSendItemView dialog)
        {
            Field<DataGridView>(dialog, "dgvOrders").SelectAll();
            ComboBox company = Field<ComboBox>(dialog, "cmbCompany");
            company.SelectedIndex = company.Items.Count - 1;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(company, new object[] { EventArgs.Empty });
            return company.Text;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// 批量发货 of the started list (part 220's dialog): 添加 puts the order of a typed waybill number on the list, the courier chosen above
        /// the list goes to the chosen rows, and 发货 ships both orders with it.
        /// </summary>
        [Fact]
        public void ShipDialog_AddsTheOrderOfATypedWaybill_AndShipsBothWithTheCourierChosen()
        {
            OrderListView list = StartListOfWaitingOrders(false);
            string[] results = null;
            string courier = null;

            UseShipDialog(list, dialog =>
            {
                DataGridView grid = Field<DataGridView>(dialog, "dgvOrders");
                if (courier == null)
                {
                    Field<TextBox>(dialog, "txtLogisticNo").Text = "KS5004";
                    Click(dialog, "添加");
                    courier = ChooseCourierForAll(dialog);
                    Click(dialog, "发货");
                    return false;
                }
                results = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["state"].Value)).ToArray();
                return results.All(r => r.Length > 0);
            });

            Assert.Equal(new[] { "发货成功", "发货成功" }, results);
            JArray shipped = JArray.Parse(_market.Read("ks", "orders"));
            Assert.Equal(new[] { "KS5001", "KS5004" }, shipped.Where(o => o["orderLogisticsInfo"] != null).Select(o => (string)o["orderLogisticsInfo"][0]["expressNo"]).ToArray());
            Assert.All(_db.GetEntityListByWhere<Bill_order>("ordercode in ('5001','5004')"), o => Assert.Equal(courier, o.Logisticscompany));
        }

        /// <summary>
        /// 取消 while the dialog ships three orders, answered 是 while an order's call to Kuaishou is held (at an address that takes it and does
        /// not answer): the ship ends with that order (its call then dropped), and no later order is sent.
        /// </summary>
        [Fact]
        public void ShipDialog_Cancel_WhileShipping_StopsBeforeTheNextOrder()
        {
            OrderListView list = StartListOfWaitingOrders(true);
            TcpListener held = new TcpListener(IPAddress.Loopback, 0);
            held.Start();
            List<TcpClient> calls = new List<TcpClient>();
            string market = Environment.GetEnvironmentVariable("MARKETSERVER_URL");
            int stage = 0;
            string[] results = null;
            try
            {
                UseShipDialog(list, dialog =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (stage == 0)
                    {
                        ChooseCourierForAll(dialog);
                        // Kuaishou's address from here on: the listener that holds the calls
                        Environment.SetEnvironmentVariable("MARKETSERVER_URL", "http://127.0.0.1:" + ((IPEndPoint)held.LocalEndpoint).Port + "/");
                        Click(dialog, "发货");
                        stage = 1;
                    }
                    else if (stage == 1 && held.Pending())
                    {
                        calls.Add(held.AcceptTcpClient());
                        stage = 2;
                        // the user's 取消 while shipping, its question answered at the next tick
                        dialog.BeginInvoke((Action)(() => Click(dialog, "取消")));
                    }
                    else if (stage == 2 && box != null)
                    {
                        box.DialogResult = DialogResult.Yes;
                        stage = 3;
                    }
                    else if (stage == 3 && box == null)
                    {
                        calls[0].Close();
                        stage = 4;
                    }
                    else if (stage == 4)
                    {
                        while (held.Pending())
                        {
                            calls.Add(held.AcceptTcpClient());
                        }
                        results = Field<DataGridView>(dialog, "dgvOrders").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["state"].Value)).ToArray();
                        return Field<Label>(dialog, "lblInfo").Text == "发货结束";
                    }
                    return false;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("MARKETSERVER_URL", market);
                calls.ForEach(c => c.Close());
                held.Stop();
            }

            Assert.Single(calls);
            Assert.Equal(string.Empty, results[2]);
            Assert.Equal(30, _db.GetFristEntityByWhere<Bill_order>("ordercode={0}", "5005").State);
        }
    }
}
