using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.View;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace jalrero.OrderSaleCount.Tests
{
    /// <summary>
    /// 打印发货单 as the statistics view's order menu opens it (OrdersPrintPresenter.StartDeliveryView), over the tool set up as its job tests set
    /// it up (their data and helpers), with the controls of parts 220 and 228's print windows.
    /// </summary>
    public class DeliveryPrintDialogTests
    {
        private static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Opens the delivery-note window for two orders of one receiver and hands it to user once it is shown; closed after.
        /// </summary>
        private static void UseDeliveryPrint(StatisticsJobTests tool, Action<DeliveryPrintView> user)
        {
            Session own = (Session)Call(tool, "OwnDbWith", new object[] { new[] { new[] { "0", "P1", "2026-12-10 09:00:00", "杯子", "SKU-1" }, new[] { "0", "P2", "2026-12-10 10:00:00", "碗", "SKU-2" } } });
            own.ExecuteNonQuery("update bill_order set receivername = '李雷', receivermobile = '13900000000', receiverdistrict = '江苏省 南京市 玄武区', receiverstreetaddress = '中山路1号', state = 2");
            Call(tool, "WithOrderModules");
            IList<Bill_order> orders = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>().GetSaleOrders("2026-12-10 00:00:00", "2026-12-11 00:00:00", 0);
            DeliveryPrintView window = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                window = Application.OpenForms.OfType<DeliveryPrintView>().FirstOrDefault(f => f.Visible);
                if (window != null)
                {
                    timer.Stop();
                    try
                    {
                        user(window);
                    }
                    finally
                    {
                        window.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                ObjectGetter.GetPresenter<IPresenter.IOrdersPrintPresenter>().StartDeliveryView(orders);
            }
            finally
            {
                timer.Stop();
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.Close();
                }
            }
            Assert.NotNull(window);
        }

        /// <summary>
        /// 合并打印 shows how many notes print: the two orders of one receiver make one; unticked, 拆分打印 makes one a order.
        /// </summary>
        [Fact]
        public void DeliveryPrint_CountsOneNoteForTheOrdersOfOneReceiver_AndOneAnOrderSplit()
        {
            using (StatisticsJobTests tool = new StatisticsJobTests())
            {
                List<string> counts = new List<string>();
                UseDeliveryPrint(tool, window =>
                {
                    CheckBox merge = FindCheckBox(window);
                    counts.Add(merge.Text);
                    merge.Checked = false;
                    counts.Add(merge.Text);
                });

                Assert.Equal(new[] { "合并打印(合并后共1)单", "拆分打印(拆分后共2)单" }, counts);
            }
        }

        /// <summary>
        /// 打印效果设置 of the delivery-note chooser opens the layout settings (paper, fonts, margins) of the chosen delivery note's layout.
        /// </summary>
        [Fact]
        public void DeliveryPrint_LayoutSettings_OpenForTheChosenDeliveryNote()
        {
            using (StatisticsJobTests tool = new StatisticsJobTests())
            {
                string opened = null;
                UseDeliveryPrint(tool, window =>
                {
                    ComboBox templates = (ComboBox)typeof(ChoosePrinterAndTmpView).GetField("cmbInvoiceTmp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.ChoosePrinterAndTmpView1);
                    // its layout in the order modules' folder, as the install ships it
                    if (!System.IO.File.Exists(System.IO.Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report", templates.Text + ".grf")))
                    {
                        typeof(StatisticsJobTests).GetMethod("WriteTemplate", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { templates.Text, new[] { "receiverName" } });
                    }
                    Timer settings = new Timer { Interval = 100 };
                    settings.Tick += delegate
                    {
                        Form layout = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is DeliveryPrintView));
                        if (layout != null)
                        {
                            settings.Stop();
                            opened = layout.GetType().Name;
                            layout.Close();
                        }
                    };
                    settings.Start();
                    try
                    {
                        window.ChoosePrinterAndTmpView1.Controls.OfType<Button>().Single(b => b.Text == "打印效果设置").PerformClick();
                    }
                    finally
                    {
                        settings.Stop();
                    }
                });

                Assert.Equal("DeleverBillSetCnteView", opened);
            }
        }

        private static CheckBox FindCheckBox(Control window)
        {
            Stack<Control> controls = new Stack<Control>(new[] { window });
            while (controls.Count > 0)
            {
                Control control = controls.Pop();
                if (control is CheckBox && control.Text.Contains("打印"))
                {
                    return (CheckBox)control;
                }
                foreach (Control child in control.Controls)
                {
                    controls.Push(child);
                }
            }
            return null;
        }
    }
}
