using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace jalrero.JdOrderPrint.Tests
{
    /// <summary>
    /// 批量修改 → 打印信息's 预览结果 and e-waybill print, and 批量发货's 批量修改 (批量设置快递: numbering, the kept choices), each dialog
    /// started as the tool starts it.
    /// </summary>
    public partial class JdOrderTests
    {
        /// <summary>
        /// 打印信息 → 预览结果 with a printer and a start number: the list shows the numbers by the courier's rule, and nothing is saved.
        /// </summary>
        [Fact]
        public void PrintInfoPreviewShowsTheNumbersAndSavesNothing()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            IList<Bill_order> handedBack = null;
            string[] shown = null;

            UseDialog<View.BatchEditPrintInfoView>(view =>
            {
                object numbers = view.ViewShip;
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ((TextBox)Field(numbers, "txtLogisticNo")).Text = "100000000001";
                Click(view, "btnPreview_Click");
                shown = ((DataGridView)Field(view, "dgvPrintInfo")).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["logisticsNo"].Value)).ToArray();
            }, () => ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(orders.Select(o => o.Id).ToList(), out handedBack));

            Assert.Equal(new[] { "100000000001", "100000000010" }, shown);
            Assert.All(toolDb.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.True(string.IsNullOrEmpty(o.Logisticsno)));
            Assert.Empty(handedBack);
        }

        /// <summary>
        /// 打印信息 → 确定 with an e-waybill template and the cainiao print component: the check's marks are no error; the print asks
        /// for the component, which is not here, and offers its install (answered no), so nothing is printed or saved.
        /// </summary>
        [Fact]
        public void PrintInfoWithAnEwaybillTemplateAsksForThePrintComponent()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            toolDb.Insert(new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate { ShipTemplateName = "系统-电子面单-圆通速递", Tmpname = "系统-电子面单-圆通速递", Shipcompanyid = 2, Shipcompanyname = "圆通速递", Show = true, IsDzmd = true, Modifytime = DateTime.Now });
            IList<Bill_order> handedBack = null;
            string asked = null;

            KeepingUserConfig(() => UseDialog<View.BatchEditPrintInfoView>(view =>
            {
                object numbers = view.ViewShip;
                ChoosePrinter((ComboBox)Field(numbers, "cmbPrinter"));
                ComboBox templates = (ComboBox)Field(numbers, "cmbShipTemplate");
                templates.SelectedIndex = templates.Items.Cast<object>().ToList().FindIndex(t => templates.GetItemText(t).Contains("圆通"));
                ((ComboBox)Field(numbers, "cmbPrintTool")).SelectedValue = "sszgtool";
                Assert.Contains("电子面单", view.Presenter.Check());
                Timer user = new Timer { Interval = 50 };
                user.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    user.Stop();
                    asked = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.DialogResult = DialogResult.Cancel;
                };
                user.Start();
                try
                {
                    Click(view, "btnOK_Click");
                }
                finally
                {
                    user.Stop();
                }
            }, () => ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(orders.Select(o => o.Id).ToList(), out handedBack)), "jdTool", "ShipTemplate");

            Assert.Contains("菜鸟组件", asked);
            Assert.All(toolDb.GetEntityListByWhere<Bill_order>("1=1"), o => Assert.True(string.IsNullOrEmpty(o.Logisticsno)));
        }

        /// <summary>
        /// 批量发货 → 批量修改 (批量设置快递) → 确定 with a courier and a start number: the ship dialog's rows get the courier and the
        /// numbers by the courier's rule, and the courier, 合并运单号 and the step are kept, so that the dialog opens on that courier the
        /// next time.
        /// </summary>
        [Fact]
        public void ShipInfoNumbersTheOrdersAndKeepsTheChoices()
        {
            StartShell();
            Session toolDb = OpenToolDb();
            IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
            // the SMS module's registers (the ship presenter sends the ship SMS through it), of the copy the tool is bound to
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Presenter.BatchSendItemPresenter).GetConstructors().Single().GetParameters()[2].ParameterType.Assembly)
                .Build(ObjectGetter.Container);
            string[] rows = null;
            object reopenedOn = null;
            string chosen = null;
            string[] kept = null;

            KeepingUserConfig(() =>
            {
                UseDialog<View.BatchSendItemView>(send =>
                {
                    UseDialog<View.BatchEditShipInfoView>(view =>
                    {
                        ComboBox couriers = (ComboBox)Field(view, "cmbShipTemplate");
                        couriers.SelectedIndex = couriers.Items.Cast<DataRowView>().ToList().FindIndex(r => r["Shipcompanyname"].ToString() == "顺丰速运");
                        chosen = Convert.ToString(couriers.SelectedValue);
                        ((TextBox)Field(view, "txtLogisticNo")).Text = "100000000001";
                        ((CheckBox)Field(view, "chkUnite")).Checked = true;
                        Click(view, "btnEdit_Click");
                    }, () => Click(send, "btnBatchEdit_Click"));
                    rows = ((DataGridView)Field(send, "dgvOrders")).Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["orderCode"].Value + ":" + r.Cells["logisticsCompany"].Value + ":" + r.Cells["logisticsNo"].Value).ToArray();
                    UseDialog<View.BatchEditShipInfoView>(again => reopenedOn = ((ComboBox)Field(again, "cmbShipTemplate")).SelectedValue, () => Click(send, "btnBatchEdit_Click"));
                }, () => ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(0, orders));
                kept = new[] { "LogisticShipCompanyId", "UniteLogisticNo", "AddRude" }.Select(key => ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", key, "")).ToArray();
            }, "ShipTemplate");

            Assert.Equal(new[] { "9101:" + chosen + ":100000000001", "9102:" + chosen + ":100000000010" }, rows);
            Assert.Equal(new[] { chosen, "True", "1" }, kept);
            Assert.Equal(chosen, Convert.ToString(reopenedOn));
        }

        /// <summary>
        /// 批量发货 of 待收货 orders (the buyer-confirm mode, where state 2 is sendable): once a send has shipped them, a later 发货 in
        /// the same dialog (a scan turns it on again) sends none of them a second time.
        /// </summary>
        [Fact]
        public void ShippedOrdersAreNotSentAgainInTheBuyerConfirmMode()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("jd", "shops", Shops);
                StartShell();
                Session toolDb = OpenToolDb();
                IList<Bill_order> orders = PrintableOrders(toolDb, AddShop(_pin, "JD-TOKEN-8001"));
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Presenter.BatchSendItemPresenter).GetConstructors().Single().GetParameters()[2].ParameterType.Assembly)
                    .Build(ObjectGetter.Container);
                string[] numbers = { "100000000001", "100000000010" };
                for (int i = 0; i < orders.Count; i++)
                {
                    orders[i].State = 2;
                    orders[i].Logisticsno = numbers[i];
                }
                bool sentAgain = true;

                UseDialog<View.BatchSendItemView>(send =>
                {
                    foreach (DataGridViewRow row in ((DataGridView)Field(send, "dgvOrders")).Rows)
                    {
                        DataGridViewComboBoxCell courier = (DataGridViewComboBoxCell)row.Cells["logisticsCompany"];
                        courier.Value = ((DataTable)courier.DataSource).Rows.Cast<DataRow>().First(r => r["Shipcompanyname"].ToString() == "顺丰速运")["Shipcompanyid"];
                    }
                    // the send's result as the ship service hands it back: both shipped
                    send.RefreshOrderView(orders.Select(o => new SendItemStateEntity { orderId = o.Id, Success = true }).ToList());
                    ((Control)Field(send, "btnSend")).Enabled = true;
                    Click(send, "btnSend_Click");
                    sentAgain = send.IsSendItem;
                    // a send that started anyway is let finish before the dialog closes
                    DateTime until = DateTime.Now.AddSeconds(60);
                    while (send.IsSendItem && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                }, () => ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(0, orders, true));

                Assert.False(sentAgain);
            }
        }

        /// <summary>
        /// Runs the job and sets the user settings of the given sections (of AppConfig) that it changes back as they were: the shell's
        /// database, which holds them, outlives the test.
        /// </summary>
        private static void KeepingUserConfig(Action job, params string[] sections)
        {
            Dictionary<string, Dictionary<string, string>> before = sections.ToDictionary(section => section, section => ToolServer.ConfigData.GetUserConfigBySection("AppConfig", section));
            try
            {
                job();
            }
            finally
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> section in before)
                {
                    ToolServer.ConfigData.DeleteUserConfigBySection("AppConfig", section.Key);
                    foreach (KeyValuePair<string, string> setting in section.Value)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", section.Key, setting.Key, setting.Value);
                    }
                }
            }
        }
    }
}
